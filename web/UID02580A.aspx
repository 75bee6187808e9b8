<%@ Page Language="C#" %>
<script runat="server">
    // The page the web server calls: it hands the request to the screen UID02580A and nothing more.
    protected override void Render(HtmlTextWriter writer)
    {
        Ixlelin.UserPanel.UID02580AUI screen = new Ixlelin.UserPanel.UID02580AUI();
        screen.OnInit(Context);
        screen.Process_Bef();
        screen.Process();
        screen.Process_Aft();
        screen.Render(writer);
    }
</script>
