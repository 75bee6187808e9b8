/*
 * xUnit runs the constructor before each test and Dispose after it, so each test gets the rebuilt
 * database and a new DEMO business object. Parallel runs are disabled because all tests share one
 * database file and the static HttpContext.Current. Page fakes a request and runs the screen's
 * steps. Field and Message parse the HTML, and Exec runs raw SQL.
 */
using System;
using System.Configuration;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UID02580A.Tests
{
    // A fresh database from the project's SQL files for each test, and a business class joined to it
    // as the screen joins it.
    public class TestDb : IDisposable
    {
        /// <summary>
        /// Deleted with its WAL and SHM companions before each test.
        /// </summary>
        private const string DbFile = "uid02580a-test.db";
        private static readonly string Connection = ConfigurationManager.ConnectionStrings[ZZGeneral.DbName()].ConnectionString;
        /// <summary>
        /// Business object for logon DEMO, created per test; its contexts are closed in Dispose.
        /// </summary>
        protected UID02580ABB Business;

        // Outside a web host, .NET's configuration cannot be read once a test has set HttpContext.Current:
        // Trace reads it on first use, so it is started here.
        static TestDb()
        {
            System.Diagnostics.Trace.WriteLine("UID02580A.Tests");
        }

        public TestDb()
        {
            // File.Delete does not throw when a file is missing, so the first run works.
            foreach (string suffix in new[] { "", "-wal", "-shm" }) File.Delete(DbFile + suffix);
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "db/schema.sql"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            // Runs the schema and then the framework stubs as one script.
            Exec(File.ReadAllText(Path.Combine(root, "db/schema.sql")) + File.ReadAllText(Path.Combine(root, "stubs/framework.sql")));
            Business = NewBusiness("DEMO");
        }

        protected static UID02580ABB NewBusiness(string logon)
        {
            UID02580ABB business = new UID02580ABB();
            business.ZZLOGON_ID = logon;
            // The writable context is Trans and the read context is ReadMode; both are set before
            // Initialize.
            business.Trans = new StreamContext { DbName = ZZGeneral.DbName(), Writeable = true };
            business.ReadMode = new StreamContext { DbName = ZZGeneral.DbName() };
            business.Initialize();
            return business;
        }

        /// <summary>
        /// Each call opens its own connection and returns the first column of the first row; SQLite
        /// counts come back as long, hence 0L in asserts.
        /// </summary>
        protected static object Exec(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection(Connection))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                    return command.ExecuteScalar();
            }
        }

        protected static void SeedPO(string po, string code1 = "HQ")
        {
            // Seeds an order with fixed USD, rate 1, vendor V001, Draft, second security code PRCH
            // and the given first code.
            Exec("INSERT INTO PORHDTM (PO_NO, ODTP_CODE, COMP_CODE, CCY_CODE, XCHG_RATE, VEN_CODE, BUYER_CODE, ODTP_STATUS, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_CODE2) " +
                 "VALUES ('" + po + "', 'PO', 'C01', 'USD', 1, 'V001', 'B01', 'Draft', 'SEED', '" + code1 + "', 'PRCH')");
        }

        // Drives the screen as web/UID02580A.aspx does, on a request carrying the posted fields.
        protected static string Page(string fields, string block = "DEMO-LIVE-BLOCK")
        {
            StringWriter html = new StringWriter();
            // Every request carries the live block first, then the test's fields. The response
            // writes to a throwaway writer because the HTML comes from Render.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02580A.aspx", "ZZLiveBlock=" + block + "&" + fields),
                new HttpResponse(new StringWriter()));
            UID02580AUI screen = new UID02580AUI();
            // Steps run in the order the page runs them: init, before, process, after, render.
            screen.OnInit(HttpContext.Current);
            screen.Process_Bef();
            screen.Process();
            screen.Process_Aft();
            screen.Render(new HtmlTextWriter(html));
            return html.ToString();
        }

        // The value of a form field, followed by " readonly" when it is read-only.
        protected static string Field(string html, string name)
        {
            // The name must come before the value within one tag. Group 2 is the rest of the tag,
            // so name="Txt_PORHDTM_PO_NO" value="PO000001" readonly gives "PO000001 readonly"; the
            // result is null when there is no such input.
            Match field = Regex.Match(html, "<input [^>]*name=\"Txt_PORHDTM_" + name + "\"[^>]*value=\"([^\"]*)\"([^>]*)>");
            return field.Success ? HttpUtility.HtmlDecode(field.Groups[1].Value) + (field.Groups[2].Value.EndsWith(" readonly") ? " readonly" : "") : null;
        }

        protected static string Message(string html)
        {
            Match message = Regex.Match(html, "<div class=\"msg\">([^<]*)</div>");
            // Returns an empty string when there is no message div, which the tests treat as
            // success.
            return message.Success ? HttpUtility.HtmlDecode(message.Groups[1].Value) : "";
        }

        public virtual void Dispose()
        {
            Business.Trans.Close();
            Business.ReadMode.Close();
            // Clears the request context that Page left set.
            System.Web.HttpContext.Current = null;
        }
    }
}
