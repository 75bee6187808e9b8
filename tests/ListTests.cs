/*
 * Tests of the screen's lookup list, list paging, row picking, tab return and custom fields. Each
 * test drives the screen through Page and reads the rendered HTML with regexes. The constructor
 * seeds seventeen HQ orders and one order with another security code. It then gives three orders
 * vendor V002 and a remark to two of them, so each lookup has a known set of hits. Some tests
 * first change settings or custom-field rows with Exec, then render.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace UID02580A.Tests
{
    public class ListTests : TestDb
    {
        /// <summary>
        /// A RETRIEVE event with LOOKUP arguments posted while PO000001 is shown, with the quick
        /// data left open so each test appends its search text and, if needed,
        /// &amp;Txt_Quick_Field.
        /// </summary>
        private const string Lookup = "ZZEventStatus=RETRIEVE&ZZEventArgs=LOOKUP&Txt_PORHDTM_PO_NO=PO000001&Txt_Quick_Data=";

        public ListTests()
        {
            // Seeds PO000001 to PO000017; ToString("000000") pads 7 to "000007".
            for (int i = 1; i <= 17; i++) SeedPO("PO" + i.ToString("000000"));
            // The only order with security code BRANCH instead of the default HQ; the paging test
            // expects 15 plus 2 listed rows, so this order is not expected in the list.
            SeedPO("PO999999", "BRANCH");
            // These two orders are the only hits for "URGENT", so the asserts expect the
            // any-column lookup to match the lowercase remark.
            Exec("UPDATE PORHDTM SET VEN_CODE = 'V002', PO_ODTP_RMKS01 = 'urgent' WHERE PO_NO IN ('PO000007', 'PO000008')");
            // Vendor V002 without the remark, so a vendor lookup lists three orders but a remark
            // lookup lists only two.
            Exec("UPDATE PORHDTM SET VEN_CODE = 'V002' WHERE PO_NO = 'PO000005'");
        }

        /// <summary>
        /// Joins, in page order, the order number of each anchor whose tag contains PICKUP; it
        /// yields an empty string when no rows are listed.
        /// </summary>
        private static string Listed(string html)
        {
            return string.Join(",", Regex.Matches(html, "PICKUP[^>]*>(PO\\d+)</a>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        /// <summary>
        /// Returns an empty string when no row has class current, because a failed match has an
        /// empty group.
        /// </summary>
        private static string Current(string html)
        {
            return Regex.Match(html, "<tr class=\"current\"><td><a [^>]*>(PO\\d+)</a>").Groups[1].Value;
        }

        [Fact]
        public void LookupOverAnyColumnLoadsOneHitAndListsSeveral()
        {
            // With one hit, the screen loads that order and keeps the lookup in any-column mode
            // through a hidden field.
            string html = Page(Lookup + "PO000005");
            Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\">", html);
            Assert.StartsWith("PO000005", Field(html, "PO_NO"));
            // With two hits, the asserts expect the posted PO000001 to stay shown while the list
            // narrows to the hits.
            html = Page(Lookup + "URGENT&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN");
            Assert.StartsWith("PO000001", Field(html, "PO_NO"));
            Assert.Equal("PO000007,PO000008", Listed(html));
        }

        [Fact]
        public void LookupOverOneColumnWhenAnyColumnIsOff()
        {
            // Turning the setting off makes the screen render a column select instead of the
            // hidden field.
            Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZLOOKUP_ANY_COLUMN'");
            string html = Page(Lookup + "V002&Txt_Quick_Field=PORHDTM.VEN_CODE");
            Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"PORHDTM.PO_NO\">PO No.</option>", html);
            Assert.StartsWith("PO000001", Field(html, "PO_NO"));
            Assert.Equal("PO000005,PO000007,PO000008", Listed(html));
            // Without Txt_Quick_Field, the fragment "00002" is expected to match on PO No., the
            // first column in the select.
            Assert.StartsWith("PO000002", Field(Page(Lookup + "00002"), "PO_NO"));
            // A vendor that appears on no order gives a not-found message naming it.
            Assert.Equal("Vendor V009 was not found.", Message(Page(Lookup + "V009&Txt_Quick_Field=PORHDTM.VEN_CODE")));
        }

        [Fact]
        public void ListPagesTheOrdersAndMarksTheShownOne()
        {
            string html = Page("Txt_PORHDTM_PO_NO=PO000003");
            // A first page holds fifteen of the seventeen listed orders.
            Assert.Equal(15, Listed(html).Split(',').Length);
            Assert.Equal("PO000003", Current(html));
            // The pager call for page 2, with its quotes HTML-encoded as &#39;.
            Assert.Contains("ZZPage(&#39;Wxf&#39;,2)", html);
            // Wxf carries the page number: page 2 holds the last two orders, and the hidden field
            // keeps the page for the next post.
            html = Page("Txt_PORHDTM_PO_NO=PO000003&Wxf=2");
            Assert.Equal("PO000016,PO000017", Listed(html));
            Assert.Contains("name=\"Wxf\" value=\"2\"", html);
        }

        [Fact]
        public void PickingARowLoadsItsOrder()
        {
            // The pick key is Base64 of "PO_NO=PO000016". It is URL-escaped in the request because
            // Base64 can contain +, / and =.
            string key = Convert.ToBase64String(Encoding.UTF8.GetBytes("PO_NO=PO000016"));
            string html = Page("ZZEventStatus=RETRIEVE&ZZEventArgs=PICKUP&Txt_PORHDTM_PO_NO=PO000001&Wxf=2&ZZEventOpts=" + Uri.EscapeDataString(key));
            Assert.StartsWith("PO000016", Field(html, "PO_NO"));
            Assert.Equal("PO000016", Current(html));
            // The rendered row carries the same key back in its PICKUP call.
            Assert.Contains("PICKUP&#39;,&#39;" + key + "&#39;", html);
        }

        [Fact]
        public void TabReturnBringsBackLookupColumnStagePageAndOrder()
        {
            // The first two requests set the lookup text, then the order, stage and page. The
            // ACTIVETAB request posts none of these, so the asserts expect the screen to bring
            // them back from the earlier requests.
            Page(Lookup + "PO0000&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN");
            Page("ZZEventStatus=RETRIEVE&ZZEventStage=UPDATE&Txt_PORHDTM_PO_NO=PO000016&Wxf=2&Txt_Quick_Data=PO0000");
            string html = Page("ZZEventStatus=RETRIEVE&ZZEventArgs=ACTIVETAB");
            Assert.StartsWith("PO000016", Field(html, "PO_NO"));
            Assert.Contains("name=\"Txt_Quick_Data\" value=\"PO0000\"", html);
            Assert.Contains("name=\"ZZStageCode\" value=\"UPDATE\"", html);
            // "PO0000" matches all seventeen HQ orders, so page 2 again holds the last two.
            Assert.Equal("PO000016,PO000017", Listed(html));
        }

        [Fact]
        public void CustomFieldsAppearByTheirType()
        {
            // Custom-field rows of types D, L, N and C. The asserts expect a date input, a hidden
            // input plus checkbox, and plain text inputs, in that order. Only QTY, whose ninth
            // value is 'N', is expected to show the required marker.
            Exec("INSERT INTO ZZCDF VALUES ('UID02580A', 'DUE', 'D', 'Due', '', 0, 0, 'ADDNEW', 'Y', 200000), " +
                 "('UID02580A', 'RUSH', 'L', 'Rush', '', 0, 0, 'ADDNEW', 'Y', 200001), " +
                 "('UID02580A', 'QTY', 'N', 'Quantity', '', 10, 2, 'ADDNEW', 'N', 200002), " +
                 "('UID02580A', 'NOTE', 'C', '', 'lbl_PO_ODTP_RMKS01', 20, 0, 'ADDNEW', 'Y', 200003)");
            string html = Page("ZZEventStatus=DEFAULT&ZZEventStage=ADDNEW");
            Assert.Contains("<th>Due</th><td colspan=\"1\"><input type=\"date\" name=\"Txt_CDF_DUE\"", html);
            Assert.Contains("<th>Rush</th><td colspan=\"1\"><input type=\"hidden\" name=\"Txt_CDF_RUSH\" value=\"\"><input type=\"checkbox\"", html);
            Assert.Contains("<th>Quantity<span class=\"req\">*</span></th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_QTY\"", html);
            // NOTE has an empty caption and a label key, and its heading is expected to read
            // "Remarks".
            Assert.Contains("<th>Remarks</th><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_NOTE\"", html);
        }
    }
}
