// Stands in for the framework's screen services in Ixlelin.Framework: captions, messages, the
// live blocks of signed-on users, button sets and custom fields, read from stubs/framework.sql.
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZCaptions
    {
        private Dictionary<string, string> _captions;

        public string ZZLiveBlock { get; set; }
        public string DbName { get; set; }
        public string LOGON_LANG { get; set; }
        public StreamContext Trans { get; set; }

        // Rows of the user's language are read last, so they win over the others.
        public void LoadCaption()
        {
            _captions = new Dictionary<string, string>();
            foreach (XContext row in Trans.Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION ORDER BY LOGON_LANG = @p0", LOGON_LANG ?? ""))
                _captions[row.getValue("UID_CODE") + "|" + row.getValue("LABEL_ID")] = row.getValue("CAPTION");
        }

        // The screen's caption of the label, else the common one, else the label id.
        public string Caption(string cUID_CODE, string cLabel)
        {
            if (_captions == null) LoadCaption();
            string caption;
            return _captions.TryGetValue(cUID_CODE + "|" + cLabel, out caption) || _captions.TryGetValue("|" + cLabel, out caption) ? caption : cLabel;
        }

        public string Caption(string cLabel) { return Caption("", cLabel); }
    }

    public class MessageInfo
    {
        public string DbName { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        // The message of the Logistic code, filled with the caption of the field ({0}) and refx ({1}).
        public string XMessageInfo(string cUID_CODE, string cName, string cLogistic, string cRefx)
        {
            List<XContext> rows = Trans.Query("SELECT MESSAGE FROM ZZMESSAGE WHERE LOGISTIC = @p0 AND UID_CODE IN (@p1, '') " +
                "ORDER BY UID_CODE = @p1 DESC, LOGON_LANG = @p2 DESC LIMIT 1", cLogistic, cUID_CODE, Trans.LOGON_LANG ?? "");
            string template = rows.Count > 0 ? rows[0].getValue("MESSAGE") : cLogistic + ": {0} {1}";
            ZZCaptions captions = new ZZCaptions { Trans = Trans, LOGON_LANG = Trans.LOGON_LANG };
            return string.Format(template, captions.Caption(cUID_CODE, "lbl_" + cName), cRefx);
        }
    }

    public class XLiveBlock
    {
        public string LOGON_LANG { get; set; }
    }

    // The live blocks (sessions) of signed-on users, in ZZLIVEBLOCK.
    public class XLiveManagement
    {
        private static readonly XLiveManagement Instance = new XLiveManagement();

        public static XLiveManagement getInstance() { return Instance; }

        public string DbName { get; set; }

        private XContext Block(string cLiveBlock)
        {
            StreamContext context = new StreamContext { DbName = DbName };
            try
            {
                List<XContext> rows = context.Query("SELECT * FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock ?? "");
                return rows.Count > 0 ? rows[0] : null;
            }
            finally { context.Close(); }
        }

        public XLiveBlock this[string cLiveBlock]
        {
            get
            {
                XContext block = Block(cLiveBlock);
                return block == null ? null : new XLiveBlock { LOGON_LANG = block.getValue("LOGON_LANG") };
            }
        }

        public string ZZLOGON_ID(string cLiveBlock)
        {
            XContext block = Block(cLiveBlock);
            return block == null ? "" : block.getValue("LOGON_ID");
        }

        public bool CheckValidRequest(string cLiveBlock)
        {
            XContext block = Block(cLiveBlock);
            return block != null && block.getBoolean("VALID_FLAG");
        }

        // Records the screen the block last opened, and when.
        public void CheckIn(string cLiveBlock, string cDbName, string cUID_CODE)
        {
            StreamContext context = new StreamContext { DbName = cDbName };
            try
            {
                context.Execute("UPDATE ZZLIVEBLOCK SET UID_CODE = @p1, CHECKIN_TIME = @p2 WHERE LIVE_BLOCK = @p0", cLiveBlock, cUID_CODE, DateTime.Now);
            }
            finally { context.Close(); }
        }
    }

    // The buttons of each set in BTNS_CODE (split by ';') of one class, for the stage, with their captions.
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public string STAGE_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<XContext> BTNS { get; private set; }

        public void Action()
        {
            List<XContext> buttons = new List<XContext>();
            foreach (string code in BTNS_CODE.Split(';'))
                if (code != "")
                    buttons.AddRange(Trans.Query("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @p0 AND BTN_CLASS_CODE = @p1 AND STAGE_CODE IN ('', @p2) ORDER BY ORDINAL",
                        code, BTN_CLASS_CODE, string.IsNullOrEmpty(STAGE_CODE) ? "VIEW" : STAGE_CODE));
            ZZCaptions captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG };
            foreach (XContext button in buttons)
                button.setValue("CAPTION", captions.Caption(UID_CODE, button.getValue("LABEL_ID")));
            BTNS = buttons.Count == 0 ? null : buttons;
        }
    }

    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public string LOGON_LANG { get; set; }
        public StreamContext Trans { get; set; }
        public List<XContext> ZZCDFS { get; private set; }

        // The custom fields defined for the screen, in their order.
        public void Process()
        {
            ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
