// Stands in for the framework's list panel WebCellsPanel and the Spliter of PICKUP keys.
using System;
using System.Collections.Generic;
using System.Web.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Wxf;

namespace Ixlelin.Framework.UI
{
    public class WebCellsPanel : AComponent
    {
        public string UID_CODE { get; set; }
        public string ZZLOGON_ID { get; set; }
        public string USQL_CODE { get; set; } = "";
        public string ZZMUKI_EDITION { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        public bool IsRender { get; set; }
        public bool WxfLook_Up { get; set; }
        public int PageSize { get; set; }
        public VContexts VIEW_STATUS { get; set; }

        public void AddXWhereClause(string cKind, string cColumns, string cValue) { }
    }
}

namespace Ixlelin.Framework.Util
{
    public class Spliter
    {
        public Spliter(string cText) { }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }
        public List<object> XObject { get; private set; } = new List<object>();
        public string this[string cName] { get { return ""; } }

        public void Split() { }
    }
}
