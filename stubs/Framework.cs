// Stands in for the framework Ixlelin.Framework: rights, defaults, settings and order numbers,
// read from the framework tables of stubs/framework.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cLogistic + " [" + cName + "] " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID_CODE, cLOGON_ID, cRight).Count > 0;
        }
    }

    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; }
        public string ZZLOGON_ID { get; set; }
        public XContext ACCESS_AUTH { get; private set; }

        private XContext Load()
        {
            List<XContext> rows = Trans.Query("SELECT * FROM ZZDATARIGHT WHERE TABLE_NAME = @p0 AND LOGON_ID = @p1", TABLE_NAME, ZZLOGON_ID);
            return rows.Count > 0 ? rows[0] : new XContext();
        }

        public void DataAccessRight()
        {
            ACCESS_AUTH = Load();
        }

        // Each security code the user holds on TABLE_NAME must match the row's.
        public void AccessCondition(Condition objCondition)
        {
            XContext auth = Load();
            for (int i = 1; i <= 6; i++)
                if (auth.getValue("SECURITY_CODE" + i) != "")
                    objCondition.AddEqualTo("ZSECURITY_CODE" + i, auth.getValue("SECURITY_CODE" + i));
        }

        public void UpdateCondition(Condition objCondition) { AccessCondition(objCondition); }

        public void DeleteCondition(Condition objCondition) { AccessCondition(objCondition); }
    }

    public class ZZDefault
    {
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        public DateTime ZADD_DATE { get { return DateTime.Now; } }
        public DateTime ZCHG_DATE { get { return DateTime.Now; } }
        public string ZADD_USER { get { return ZZLOGON_ID; } }
        public string ZCHG_USER { get { return ZZLOGON_ID; } }

        public bool IsNull(string value) { return value == null || value.Trim() == ""; }
        public bool IsNull(decimal value) { return value == 0; }

        private string Configured(string cColumn)
        {
            List<XContext> rows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
            return rows.Count > 0 ? rows[0].getValue("DEFAULT_VALUE") : null;
        }

        public string getDefault(string cColumn, string value)
        {
            return Configured(cColumn) ?? value;
        }

        public decimal getDefault(string cColumn, decimal value)
        {
            string configured = Configured(cColumn);
            return configured == null ? value : decimal.Parse(configured, CultureInfo.InvariantCulture);
        }

        public DateTime getDefault(string cColumn, DateTime value)
        {
            string configured = Configured(cColumn);
            return configured == null ? value : DateTime.Parse(configured, CultureInfo.InvariantCulture);
        }
    }

    public class ZZSetting
    {
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        // The user's own setting first, then the one for every user (LOGON_ID ''), else the default.
        public bool getBoolean(string cName, string cDefault)
        {
            List<XContext> rows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC",
                cName, ZZLOGON_ID ?? "");
            XContext setting = new XContext();
            setting.setValue("VALUE", rows.Count > 0 ? rows[0].getValue("SETTING_VALUE") : cDefault);
            return setting.getBoolean("VALUE");
        }
    }

    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
        public string COMP_CODE { get; set; }
        public string ODTP_CODE { get; set; }
        public string ODTP_CLASS_CODE { get; set; }
        public string ORD_NO { get; private set; }

        // Takes the next number of the company, order type and class inside Trans.
        public void Process()
        {
            Trans.Execute("INSERT OR IGNORE INTO ZZKEYLIB (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, LAST_NO) VALUES (@p0, @p1, @p2, 0)",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE);
            Trans.Execute("UPDATE ZZKEYLIB SET LAST_NO = LAST_NO + 1 WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE);
            int number = Trans.Query("SELECT LAST_NO FROM ZZKEYLIB WHERE COMP_CODE = @p0 AND ODTP_CODE = @p1 AND ODTP_CLASS_CODE = @p2",
                COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE)[0].getInteger("LAST_NO");
            ORD_NO = ODTP_CODE + number.ToString("000000", CultureInfo.InvariantCulture);
        }
    }
}
