// Stands in for the framework's Ixlelin.Framework.Business: the base of business classes and
// their event arguments.
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
    }

    public class PNMLEventArgs : EventArgs
    {
    }

    public class XBBusinessLogic
    {
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
        public string LOGON_LANG { get; set; }
        public string STAGE_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public StreamContext ReadMode { get; set; }

        public string ATVT_CODE { get; set; }
        public string DATA_STATUS { get; set; } = "NONE";
        public int DATA_NUMBER { get; set; }
        public string PREV_DATA { get; set; } = "";
        public string COLUMN_REFX { get; set; } = "";
        public string COLUMN_DATA { get; set; } = "";
        public string UXDIR_CODE { get; set; } = "";

        public string UZADD_DATE { get; set; } = "";
        public string UZADD_USER { get; set; } = "";
        public string UZCHG_DATE { get; set; } = "";
        public string UZCHG_USER { get; set; } = "";
        public string USECURITY_CODE1 { get; set; } = "";
        public string USECURITY_CODE2 { get; set; } = "";
        public string USECURITY_CODE3 { get; set; } = "";
        public string USECURITY_CODE4 { get; set; } = "";
        public string USECURITY_CODE5 { get; set; } = "";
        public string USECURITY_CODE6 { get; set; } = "";
        public int USECURITY_RIGHT { get; set; }

        public virtual void Update() { }
        public virtual void Validate() { }
        public virtual void Default() { }
        public virtual void Retrieve(XEventArgs objEventArgs) { }
        public virtual void RetrieveParent(XEventArgs objEventArgs) { }
        public virtual void AddNew() { }
        public virtual void Delete() { }
        public virtual void PNMLEvent(object sender, PNMLEventArgs e) { }
        public virtual void Post() { }
        public virtual void Approve() { }
        public virtual void UserDefine(XEventArgs cMethod) { }
        public virtual void Trigger(string cAction) { }
        public virtual void TriggerBef(string cAction) { }
        public virtual void TriggerAft(string cAction) { }
    }
}
