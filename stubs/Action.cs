// Stands in for the framework's screen base: BaseAction (the event dispatcher of a screen) and
// AComponent (a field or part of the window).
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public class BaseAction
    {
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string ZZEventStatus { get; set; } = "";
        public string ZZEventStage { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZXNowState { get; set; } = "";
        public string ZZStageCode { get; set; } = "";
        public bool Authorize { get; set; }
        public StreamContext Trans { get; set; }
        public StreamContext ReadMode { get; set; }

        public string APP_PATH
        {
            get { return HttpContext.Current == null ? "" : HttpContext.Current.Request.ApplicationPath ?? ""; }
        }

        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnRetrieveParent(string cDefined_Code) { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnDefault() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Process_Bef() { }
        public virtual void Process_Aft() { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void Render(Ixlelin.Framework.Wxf.VContexts oVContexts) { }
        public virtual void TriggerBef(string cAction) { }
        public virtual void Trigger(string cAction) { }
        public virtual void TriggerAft(string cAction) { }

        // Hands the posted event to its handler; a change or a user event then runs the triggers.
        public virtual void Process()
        {
            switch (ZZEventStatus)
            {
                case "":
                case "RETRIEVE":
                    OnRetrieve(ZZEventArgs);
                    return;
                case "RETRIEVEPARENT":
                    OnRetrieveParent(ZZEventArgs);
                    return;
                case "DEFAULT":
                    OnDefault();
                    return;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                default:
                    OnUserDef(ZZEventStatus, ZZEventArgs);
                    break;
            }
            Trigger(ZZEventStatus);
        }
    }

    public class AComponent
    {
        public string Name { get; set; } = "";
        public virtual string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Title { get; set; } = "";
        public string STAGEU_STATUS { get; set; } = "";
        public string UID_STAGE_CODE { get; set; } = "";
        public string STAGE_CODE { get; set; } = "";
        public string UGET_CODE { get; set; } = "";
        public string OnBlurEvents { get; set; } = "";
        public string OBJECT_CLASS { get; set; } = "";
        public string ZZLiveBlock { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string DbName { get; set; } = "";
        public string APP_PATH { get; set; } = "";
        public StreamContext Trans { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; } = 1;
        public int ROWSPAN { get; set; } = 1;
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }

        // Takes the posted field of its Name, when there is one.
        public virtual void OnInit(HttpContext objHttpContext)
        {
            string posted = ZZGeneral.Posted(objHttpContext, Name);
            if (posted != null) Text = posted;
        }

        public virtual void Process() { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void CodeBlock(TextWriter objTextWriter) { }

        // Editable when STAGEU_STATUS names the stage, hidden when HIDDEN, read-only (still posted) otherwise.
        internal void RenderField(TextWriter w, string cStage)
        {
            if (STAGEU_STATUS == "HIDDEN")
                w.Write("<input type=\"hidden\" name=\"" + E(Name) + "\" value=\"" + E(Text) + "\">");
            else
                Input(w, ("," + STAGEU_STATUS + ",").Contains("," + cStage + ",") ? "" : " readonly");
        }

        protected virtual string InputType { get { return "text"; } }

        protected virtual void Input(TextWriter w, string cReadonly)
        {
            w.Write("<input type=\"" + InputType + "\" name=\"" + E(Name) + "\" id=\"" + E(Name) + "\" value=\"" + E(Text) + "\""
                + (Length > 0 ? " size=\"" + Length + "\" maxlength=\"" + Length + "\"" : "")
                + (Title != "" ? " title=\"" + E(Title) + "\"" : "")
                + (OnBlurEvents != "" ? " onblur=\"" + E(OnBlurEvents) + "\"" : "") + cReadonly + ">");
        }

        internal static string E(string value)
        {
            return HttpUtility.HtmlEncode(value ?? "");
        }
    }
}
