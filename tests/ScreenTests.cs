/*
 * Tests of opening, access checks, adding, refused saves, browsing, editing, deleting and posting.
 * Each test builds a request through Page and checks field values, the message div or row counts
 * in the database. NewPO is the post of a complete new order, and tests derive other events from
 * it with string Replace. Replacing "ADDNEW" changes both ZZEventStatus and ZZStageCode, so
 * Replace("ADDNEW", "DELETE") posts a DELETE event in DELETE stage.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace UID02580A.Tests
{
    public class ScreenTests : TestDb
    {
        /// <summary>
        /// Blanking "V001" posts an order without a vendor, and "0.03125" is swapped to test a
        /// malformed rate.
        /// </summary>
        private const string NewPO = "ZZEventStatus=ADDNEW&ZZEventStage=VIEW&ZZStageCode=ADDNEW&Txt_PORHDTM_ODTP_CODE=PO&Txt_PORHDTM_COMP_CODE=C01" +
            "&Txt_PORHDTM_CCY_CODE=TWD&Txt_PORHDTM_XCHG_RATE=0.03125&Txt_PORHDTM_BUYER_CODE=B01&Txt_PORHDTM_VEN_CODE=V001";

        [Fact]
        public void OpenShowsTheCaptionedFormAndTheFirstOrLinkedPO()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            // With nothing posted, the first order is shown read-only.
            string html = Page("");
            Assert.Contains("<title>Purchase order</title>", html);
            Assert.Contains("<th>Vendor<span class=\"req\">*</span></th>", html);
            Assert.Contains(">First</button>", html);
            Assert.Contains(">Post</button>", html);
            Assert.Equal("PO000001 readonly", Field(html, "PO_NO"));
            Assert.StartsWith("PO000002", Field(Page("lnk_PORHDTM_PO_NO=PO000002"), "PO_NO"));
            // A linked order number opens that order, but when ZZXNowBlock=Y is also posted the
            // asserts expect the first order instead.
            Assert.StartsWith("PO000001", Field(Page("lnk_PORHDTM_PO_NO=PO000002&ZZXNowBlock=Y"), "PO_NO"));
        }

        [Fact]
        public void OpenRefusesUnknownOrEndedBlocksAndUsersWithoutAccess()
        {
            // An unknown live block ends the session.
            Assert.Equal("Your session has ended. Please sign on again.", Message(Page("", "NOPE")));
            // A known block whose VALID_FLAG is 'N' is refused with a different message.
            Exec("INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG, VALID_FLAG) VALUES ('OLD', 'DEMO', 'en', 'N')");
            Assert.Equal("This sign-on is no longer valid. Please sign on again.", Message(Page(NewPO, "OLD")));
            // Without the ACCESS right, no form is rendered and the posted new order is not
            // stored.
            Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'ACCESS'");
            string html = Page(NewPO);
            Assert.Equal("You have no right to open this screen.", Message(html));
            Assert.Null(Field(html, "PO_NO"));
            Assert.Equal(0L, Exec("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void NewShowsDefaultsAndSaveStoresTheOrder()
        {
            string html = Page("ZZEventStatus=DEFAULT&ZZEventStage=ADDNEW");
            Assert.Equal("TWD", Field(html, "CCY_CODE"));
            // The default rate is rendered with seven decimals.
            Assert.Equal("0.0312500", Field(html, "XCHG_RATE"));
            Assert.DoesNotContain("readonly", Field(html, "VEN_CODE"));
            // The stage stays ADDNEW, so the next post saves a new order.
            Assert.Contains("value=\"ADDNEW\"", Regex.Match(html, "<input [^>]*name=\"ZZStageCode\"[^>]*>").Value);
            // On an empty table, the save is expected to number the order PO000001, as Draft,
            // added by the logon DEMO.
            html = Page(NewPO);
            Assert.StartsWith("PO000001", Field(html, "PO_NO"));
            Assert.StartsWith("Draft", Field(html, "ODTP_STATUS"));
            Assert.Contains("<td id=\"Txt_PORHDTM_UZADD_USER\">DEMO</td>", html);
            Assert.Equal(1L, Exec("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void RefusedSaveShowsWhyAndStoresNothing()
        {
            string html = Page(NewPO.Replace("V001", ""));
            Assert.Equal("Vendor is required.", Message(html));
            // A refused save leaves the form editable.
            Assert.DoesNotContain("readonly", Field(html, "BUYER_CODE"));
            Assert.Contains("format", Message(Page(NewPO.Replace("0.03125", "abc"))));
            Assert.Equal(0L, Exec("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void ExceptionAfterAWriteRollsTheTransactionBack()
        {
            SeedPO("PO000001");
            // The seeded PO000001 collides with the number the save assigns. The zero ZZKEYLIB
            // count shows that the key-library write made before the failure was undone.
            Assert.Equal("PO No. PO000001 already exists.", Message(Page(NewPO)));
            Assert.Equal(0L, Exec("SELECT COUNT(*) FROM ZZKEYLIB"));
        }

        [Fact]
        public void ToolbarBrowsesTheOrders()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            SeedPO("PO000003");
            Assert.StartsWith("PO000002", Field(Page("ZZEventStatus=RETRIEVE&ZZEventArgs=NEXT&Txt_PORHDTM_PO_NO=PO000001"), "PO_NO"));
            Assert.StartsWith("PO000001", Field(Page("ZZEventStatus=RETRIEVE&ZZEventArgs=PREV&Txt_PORHDTM_PO_NO=PO000002"), "PO_NO"));
            // LAST needs no current order.
            Assert.StartsWith("PO000003", Field(Page("ZZEventStatus=RETRIEVE&ZZEventArgs=LAST"), "PO_NO"));
            Assert.StartsWith("PO000001", Field(Page("ZZEventStatus=RETRIEVE&ZZEventArgs=FIRST&Txt_PORHDTM_PO_NO=PO000003"), "PO_NO"));
            // Cancelling an edit of PO000003 is expected to show PO000001.
            Assert.StartsWith("PO000001", Field(Page("ZZEventStatus=RETRIEVE&ZZEventArgs=CANCEL&ZZStageCode=UPDATE&Txt_PORHDTM_PO_NO=PO000003"), "PO_NO"));
            // NEXT past the end keeps the current order and shows a message.
            string html = Page("ZZEventStatus=RETRIEVE&ZZEventArgs=NEXT&Txt_PORHDTM_PO_NO=PO000003");
            Assert.Equal("This is the last record.", Message(html));
            Assert.StartsWith("PO000003", Field(html, "PO_NO"));
        }

        [Fact]
        public void EditThenSaveUpdatesTheOrder()
        {
            SeedPO("PO000001");
            // The UPDATE stage makes the vendor editable and keeps the order type read-only.
            string html = Page("ZZEventStatus=RETRIEVE&ZZEventStage=UPDATE&Txt_PORHDTM_PO_NO=PO000001");
            Assert.DoesNotContain("readonly", Field(html, "VEN_CODE"));
            Assert.Contains("readonly", Field(html, "ODTP_CODE"));
            // Both ADDNEW occurrences become UPDATE, so this saves PO000001 with vendor V002.
            html = Page(NewPO.Replace("ADDNEW", "UPDATE").Replace("V001", "V002") + "&Txt_PORHDTM_PO_NO=PO000001");
            Assert.Equal("", Message(html));
            Assert.StartsWith("V002", Field(html, "VEN_CODE"));
            // SQLite's || joins the stored vendor and change user into one scalar.
            Assert.Equal("V002|DEMO", Exec("SELECT VEN_CODE || '|' || ZCHG_USER FROM PORHDTM"));
        }

        [Fact]
        public void DeleteShowsTheNextOrderOrTheEnd()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            // Deleting an order shows the next one.
            Assert.StartsWith("PO000002", Field(Page(NewPO.Replace("ADDNEW", "DELETE") + "&Txt_PORHDTM_PO_NO=PO000001"), "PO_NO"));
            // Deleting the last order shows a message and leaves the table empty.
            string html = Page(NewPO.Replace("ADDNEW", "DELETE") + "&Txt_PORHDTM_PO_NO=PO000002");
            Assert.Equal("This is the last record.", Message(html));
            Assert.Equal(0L, Exec("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void PostNeedsThePostedRight()
        {
            SeedPO("PO000001");
            Assert.Equal("", Message(Page("ZZEventStatus=POST&Txt_PORHDTM_PO_NO=PO000001")));
            Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'POSTED'");
            // Without the POSTED right, the refusal names the screen caption.
            Assert.Equal("You have no right to post the Purchase order.", Message(Page("ZZEventStatus=POST&Txt_PORHDTM_PO_NO=PO000001")));
        }
    }
}
