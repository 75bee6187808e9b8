// Stands in for the framework's Ixlelin.Framework.Util: conversions, request and setting access,
// trace output.
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(object value)
        {
            if (value is DateTime)
                return (DateTime)value == DateTime.MinValue ? "" : ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        public decimal ToDecimal(object value)
        {
            string text = ToString(value).Trim();
            return text == "" ? 0 : decimal.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture);
        }

        public DateTime ToDateTime(object value)
        {
            if (value is DateTime) return (DateTime)value;
            string text = ToString(value).Trim();
            return text == "" ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public class ZZGeneral
    {
        // The configuration is read once: a change of web.config restarts the application anyway.
        private static readonly string Db = ConfigurationManager.AppSettings["DbName"];

        public static string Base64Encoder(string value)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
        }

        public static string FormatNumber(decimal value, int decimals)
        {
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        public static string XRequest(string cName)
        {
            return Posted(HttpContext.Current, cName) ?? "";
        }

        // A field of the request's form or query string; null when absent.
        internal static string Posted(HttpContext objHttpContext, string cName)
        {
            System.Collections.Specialized.NameValueCollection form = objHttpContext.Request.Form;
            return (form.Count > 0 ? form[cName] : null) ?? objHttpContext.Request.QueryString[cName];
        }

        public static string DbName()
        {
            return Db;
        }
    }

    public class ZZDebug
    {
        public static void Write(string cFile, object message)
        {
            Trace.WriteLine(cFile + ": " + message);
        }
    }

    public class ZZTrace : ZZDebug
    {
    }
}
