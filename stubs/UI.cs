// Stands in for the framework's Ixlelin.Framework.UI: the window that renders a screen as one
// HTML page, its form, fields, toolbar, lookup and the panels kept per live block.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Wxf;

namespace Ixlelin.Framework.UI
{
    public class XStatus
    {
        private static readonly string[] Fields = { "ZZLiveBlock", "ZZEventStatus", "ZZEventStage", "ZZEventArgs",
            "ZZEventOpts", "ZZXNowState", "ZZStageCode", "ZZXNowBlock", "LOGON_LANG" };
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string this[string cName]
        {
            get { string value; return _values.TryGetValue(cName, out value) ? value : ""; }
            set { _values[cName] = value ?? ""; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string field in Fields)
                _values[field] = ZZGeneral.Posted(objHttpContext, field) ?? "";
        }

        internal IEnumerable<KeyValuePair<string, string>> Values { get { return _values; } }
    }

    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
        protected override string InputType { get { return "date"; } }
    }

    public class WebHideBox : AComponent
    {
    }

    public class WebMemoBox : AComponent
    {
        protected override void Input(TextWriter w, string cReadonly)
        {
            w.Write("<textarea name=\"" + E(Name) + "\" id=\"" + E(Name) + "\" rows=\"2\" cols=\"" + Length + "\"" + cReadonly + ">" + E(Text) + "</textarea>");
        }
    }

    // A check box posts Y or N through a hidden field of its Name.
    public class WebCheckBox : AComponent
    {
        protected override void Input(TextWriter w, string cReadonly)
        {
            w.Write("<input type=\"hidden\" name=\"" + E(Name) + "\" value=\"" + E(Text) + "\"><input type=\"checkbox\" id=\"" + E(Name) + "\""
                + (Text == "Y" ? " checked" : "")
                + (cReadonly == "" ? " onchange=\"this.previousSibling.value=this.checked?'Y':'N'\"" : " onclick=\"return false\"") + ">");
        }
    }

    public class WebCaption : AComponent
    {
        protected override void Input(TextWriter w, string cReadonly)
        {
            w.Write("<span id=\"" + E(Name) + "\">" + E(Text) + "</span>");
        }
    }

    // A select of its items; its value is the first item until another is chosen.
    public class WebOption : AComponent
    {
        private readonly List<string[]> _items = new List<string[]>();

        public void Add(string cValue, string cCaption) { _items.Add(new[] { cValue, cCaption }); }

        public override string Text
        {
            get { return base.Text != "" || _items.Count == 0 ? base.Text : _items[0][0]; }
            set { base.Text = value ?? ""; }
        }

        public override void Render(HtmlTextWriter w)
        {
            if (STAGEU_STATUS == "HIDDEN")
            {
                RenderField(w, "");
                return;
            }
            w.Write("<select name=\"" + E(Name) + "\">");
            foreach (string[] item in _items)
                w.Write("<option value=\"" + E(item[0]) + "\"" + (item[0] == Text ? " selected" : "") + ">" + E(item[1]) + "</option>");
            w.Write("</select>");
        }
    }

    public class WebLookup : AComponent
    {
        public WebLookup() { Name = "Txt_Quick_Data"; }

        public WebOption XWebOption { get; set; }

        internal void Render(TextWriter w, string cButton)
        {
            w.Write("<div class=\"lookup\">");
            XWebOption.Render(new HtmlTextWriter(w));
            w.Write("<input type=\"text\" name=\"" + E(Name) + "\" value=\"" + E(Text) + "\"> "
                + Html.Button("RETRIEVE", "VIEW", "LOOKUP", "", cButton) + "</div>");
        }
    }

    public class WebBTNS : AComponent
    {
        internal readonly List<XContext> Buttons = new List<XContext>();

        public override void Render(HtmlTextWriter w)
        {
            w.Write("<div class=\"toolbar\">");
            foreach (XContext button in Buttons) w.Write(Html.Button(button));
            w.Write("</div>");
        }
    }

    internal static class Html
    {
        internal static string Button(XContext b)
        {
            return Button(b.getValue("EVENT_STATUS"), b.getValue("EVENT_STAGE"), b.getValue("EVENT_ARGS"), "", b.getValue("CAPTION"));
        }

        // A button that posts the form with this event.
        internal static string Button(string cStatus, string cStage, string cArgs, string cOpts, string cCaption)
        {
            return "<button type=\"button\" onclick=\"" + AComponent.E("ZZEvent(" + Js(cStatus) + "," + Js(cStage) + "," + Js(cArgs) + "," + Js(cOpts) + ")")
                + "\">" + AComponent.E(cCaption) + "</button>";
        }

        internal static string Js(string value)
        {
            return "'" + HttpUtility.JavaScriptStringEncode(value) + "'";
        }
    }

    // The basic toolbar: the buttons of BTNS_CODE for the stage, those for DATA_STATUS only when it matches.
    public class dbToolbar
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string STAGE_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public string DATA_STATUS { get; set; }
        public StreamContext Trans { get; set; }
        public WebBTNS XWebBTNS { get; private set; }

        public void Create()
        {
            ZZBTNS buttons = new ZZBTNS { BTNS_CODE = BTNS_CODE, UID_CODE = UID_CODE, BTN_CLASS_CODE = "TOOLBAR",
                LOGON_LANG = LOGON_LANG, STAGE_CODE = STAGE_CODE, Trans = Trans };
            buttons.Action();
            XWebBTNS = new WebBTNS();
            foreach (XContext button in buttons.BTNS ?? new List<XContext>())
                if (button.getValue("DATA_STATUS") == "" || button.getValue("DATA_STATUS") == DATA_STATUS)
                    XWebBTNS.Buttons.Add(button);
        }
    }

    public class XForm
    {
        private readonly List<AComponent> _fields = new List<AComponent>();
        private readonly List<AComponent> _auth = new List<AComponent>();
        private readonly List<XContext> _buttons = new List<XContext>();

        public string ZZLiveBlock { get; set; }
        public string UID_CODE { get; set; }
        public string DbName { get; set; }
        public string LOGON_LANG { get; set; }

        internal IEnumerable<AComponent> Fields { get { return _fields; } }

        public void AddObject(AComponent objComponent) { _fields.Add(objComponent); }
        public void AuthObject(AComponent objComponent) { _auth.Add(objComponent); }
        public void AddXFuns(List<XContext> objButtons) { _buttons.AddRange(objButtons); }
        public void AddXPrints(List<XContext> objButtons) { _buttons.AddRange(objButtons); }

        // XDepend hands no dependencies (see StandIns.cs), so there are none to apply.
        public void AddXDepend(List<XContext> objDepends) { }

        // Fields by Index, a new row at each NEW_LINE; the record info; the function buttons.
        internal void Render(TextWriter w, string cStage)
        {
            List<AComponent> fields = _fields.OrderBy(f => f.Index).ToList();
            w.Write("<table class=\"form\"><tr>");
            foreach (AComponent field in fields.Where(f => f.STAGEU_STATUS != "HIDDEN"))
            {
                if (field.NEW_LINE) w.Write("</tr><tr>");
                w.Write("<th>" + AComponent.E(field.Caption) + (field.Compulsory ? "<span class=\"req\">*</span>" : "")
                    + "</th><td colspan=\"" + (field.COLSPAN * 2 - 1) + "\">");
                field.RenderField(w, cStage);
                w.Write("</td>");
            }
            w.Write("</tr></table>");
            foreach (AComponent field in fields.Where(f => f.STAGEU_STATUS == "HIDDEN")) field.RenderField(w, cStage);
            w.Write("<div class=\"funs\">");
            foreach (XContext button in _buttons) w.Write(Html.Button(button));
            w.Write("</div><table class=\"info\"><tr>");
            foreach (AComponent field in _auth)
                w.Write((field.NEW_LINE ? "</tr><tr>" : "") + "<th>" + AComponent.E(field.Caption) + "</th><td id=\"" + AComponent.E(field.Name) + "\">" + AComponent.E(field.Text) + "</td>");
            w.Write("</tr></table>");
        }
    }

    public class Window : AComponent
    {
        private WebLookup _lookup;
        private XForm _form;
        private WebBTNS _toolbar;
        private readonly List<WebCellsPanel> _lists = new List<WebCellsPanel>();

        public string UID_CODE { get; set; } = "";
        public string Template { get; set; }
        public string XMessage { get; set; } = "";
        public XStatus WindowsStatus { get; set; }

        public void MessageBox(string cMessage) { XMessage = cMessage; }
        public void AddPanels(WebPanels objPanels) { }
        public void AddLookUp(WebLookup objLookup) { _lookup = objLookup; }
        public void AddWebForm(XForm objForm) { _form = objForm; }
        public void AddWxfPanel(WebCellsPanel objPanel) { _lists.Add(objPanel); }
        public void AddWxfDetail(WebCellsPanel objPanel) { _lists.Add(objPanel); }
        public void AddToolBar(WebBTNS objToolbar) { _toolbar = objToolbar; }

        public override void OnInit(HttpContext objHttpContext)
        {
            List<AComponent> components = new List<AComponent>(_lists);
            if (_form != null) components.AddRange(_form.Fields);
            if (_lookup != null) components.AddRange(new AComponent[] { _lookup, _lookup.XWebOption });
            foreach (AComponent component in components) component.OnInit(objHttpContext);
        }

        private string Page { get { return APP_PATH.TrimEnd('/') + "/" + UID_CODE + ".aspx"; } }

        public override void Render(HtmlTextWriter w)
        {
            ZZCaptions captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG };
            string stage = STAGE_CODE == "" ? "VIEW" : STAGE_CODE;
            string title = captions.Caption(UID_CODE, "lbl_" + UID_CODE);
            w.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + E(title) + "</title><style>"
                + "body{font-family:sans-serif;margin:1em}th{text-align:right;font-weight:normal;padding-right:.5em}"
                + ".req{color:#c00}.msg{background:#fee;border:1px solid #c00;padding:.5em;margin:.5em 0}"
                + ".toolbar,.lookup,.funs{margin:.5em 0}.info{color:#555;font-size:small}.list td{padding:0 .5em}.list .current{background:#ffd}"
                + "input[readonly],textarea[readonly]{background:#eee}</style></head><body>"
                + "<form id=\"ZZForm\" method=\"post\" action=\"" + E(Page) + "\">"
                + "<div class=\"tab\"><a href=\"" + E(Page + "?ZZLiveBlock=" + HttpUtility.UrlEncode(ZZLiveBlock) + "&ZZEventStatus=RETRIEVE&ZZEventArgs=ACTIVETAB")
                + "\">" + E(title) + "</a> <small>" + E(stage) + "</small></div>");
            if (XMessage != "") w.Write("<div class=\"msg\">" + E(XMessage) + "</div>");
            if (_form != null)
            {
                if (_toolbar != null) _toolbar.Render(w);
                if (_lookup != null) _lookup.Render(w, captions.Caption("lbl_Lookup"));
                _form.Render(w, stage);
                foreach (WebCellsPanel list in _lists) list.Render(w);
            }
            foreach (KeyValuePair<string, string> status in WindowsStatus.Values)
            {
                string value = status.Key == "ZZEventStatus" || status.Key == "ZZEventArgs" || status.Key == "ZZEventOpts" ? ""
                    : status.Key == "ZZXNowBlock" ? "Y" : status.Value;
                w.Write("<input type=\"hidden\" name=\"" + E(status.Key) + "\" value=\"" + E(value) + "\">");
            }
            w.Write("<script>");
            CodeBlock(w);
            w.Write("</script></form></body></html>");
        }

        public override void CodeBlock(TextWriter w)
        {
            w.Write("function ZZEvent(status,stage,args,opts){var f=document.getElementById('ZZForm');"
                + "f.ZZEventStatus.value=status;f.ZZEventStage.value=stage;f.ZZEventArgs.value=args;f.ZZEventOpts.value=opts;f.submit();}"
                + "function ZZPage(name,page){var f=document.getElementById('ZZForm');f[name].value=page;ZZEvent('RETRIEVE',f.ZZStageCode.value,'','');}"
                // Stands in for the client RefreshData: the code pickers are not rebuilt, so a field left refreshes nothing.
                + "function RefreshData(uget,mode,field){}");
        }
    }

    // The panels of one live block, kept in memory across its requests.
    public class dbTab
    {
        private static readonly Dictionary<string, WebPanels> Blocks = new Dictionary<string, WebPanels>();

        public string ZZLiveBlock { get; set; }
        public string UID_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            lock (Blocks)
            {
                WebPanels panels;
                if (!Blocks.TryGetValue(ZZLiveBlock ?? "", out panels))
                    Blocks[ZZLiveBlock ?? ""] = panels = new WebPanels();
                Panels = panels;
            }
        }
    }

    public class WebPanels
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public string this[string cUID_CODE, string cName]
        {
            get { return Get(cUID_CODE, cName) as string ?? ""; }
            set { setValue(cUID_CODE, cName, value); }
        }

        public VContexts getVContexts(string cUID_CODE, string cName) { return Get(cUID_CODE, cName) as VContexts; }

        public void setValue(string cUID_CODE, string cName, object value)
        {
            lock (_values) _values[cUID_CODE + "|" + cName] = value;
        }

        private object Get(string cUID_CODE, string cName)
        {
            object value;
            lock (_values) return _values.TryGetValue(cUID_CODE + "|" + cName, out value) ? value : null;
        }
    }
}

namespace Ixlelin.Framework.Wxf
{
    public class VContexts : XContext
    {
    }
}
