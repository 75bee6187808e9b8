// Plain stand-ins for framework parts that this project does not rebuild: XOption (screen options),
// XDepend (field dependencies: none), ZZUSRDefine (user field definitions: none) and WebBrowser
// (the code picker window: none). They hold what the screen sets and do nothing more.
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework
{
    public class XOption
    {
        public string ZZLiveBlock { get; set; }
        public string UID_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public StreamContext Trans { get; set; }
    }

    public class XDepend
    {
        public string ZZLiveBlock { get; set; }
        public string UID_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }
        public List<XContext> Depends { get; private set; } = new List<XContext>();

        public void XAction() { }
    }

    public class ZZUSRDefine
    {
        public string ZZLiveBlock { get; set; }
        public string UID_CODE { get; set; }
        public string DbName { get; set; }
        public string STAGE_CODE { get; set; }
        public StreamContext Trans { get; set; }

        public void USRDefine(AComponent objComponent, string cTable, string cColumn) { }
    }
}

namespace Ixlelin.Framework.UI
{
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }
    }
}
