/*
 * Tests for the order screen's business object, run against the database that TestDb provides.
 * Each test seeds rows with SeedPO or Exec, drives Business through Default, AddNew, Retrieve,
 * Update, Delete, UserDefine and Approve, and then checks Business's fields or queries the tables
 * directly. Refused operations are caught by Refusal, which expects a LogisticException and
 * returns its Name and Logistic joined by a space, for example "PO_NO DataEOF". Nothing is written
 * until a test calls Business.Trans.Commit; RollBack undoes it.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Xunit;

namespace UID02580A.Tests
{
    public class BusinessTests : TestDb
    {
        /// <summary>
        /// Passes the event code as UDEF_CODE; the tests use FIRST, NEXT, PREV, LAST, CANCEL,
        /// LOOKUP, ACTIVETAB and the empty code.
        /// </summary>
        private void Retrieve(string code)
        {
            Business.Retrieve(new XEventArgs { UDEF_CODE = code });
        }

        /// <summary>
        /// Gives a record that passes validation; the tests below then spoil one field at a time to
        /// check its refusal.
        /// </summary>
        private void FillNew()
        {
            Business.Default();
            Business.VEN_CODE = "V001";
            Business.BUYER_CODE = "B01";
        }

        [Fact]
        public void DefaultAppliesScreenDefaultsThenRateOfTheCurrency()
        {
            Business.Default();
            Assert.Equal("PO", Business.ODTP_CODE);
            Assert.Equal("C01", Business.COMP_CODE);
            Assert.Equal("TWD", Business.CCY_CODE);
            // The rate is checked after the currency: Default must derive XCHG_RATE from the
            // defaulted CCY_CODE TWD, not leave it at zero.
            Assert.Equal(0.03125m, Business.XCHG_RATE);
        }

        [Fact]
        public void AddNewNumbersStampsAndCommits()
        {
            FillNew();
            // Both values typed here are overwritten by AddNew: the number comes from the key
            // library and the status is reset to Draft.
            Business.PO_NO = "TYPED";
            Business.ODTP_STATUS = "Posted";
            Business.AddNew();
            Assert.Equal("PO000001", Business.PO_NO);
            Assert.Equal("Draft", Business.ODTP_STATUS);
            Assert.Equal("DEMO", Business.UZADD_USER);
            Assert.NotEqual("", Business.UZADD_DATE);
            Assert.Equal("HQ", Business.USECURITY_CODE1);
            Assert.Equal("PRCH", Business.USECURITY_CODE2);
            // A second AddNew in the same transaction takes the next number, so ZZKEYLIB's LAST_NO
            // reads 2 after the commit.
            Business.AddNew();
            Assert.Equal("PO000002", Business.PO_NO);
            Business.Trans.Commit();
            Assert.Equal("Draft|HQ|3", Exec("SELECT ODTP_STATUS || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM PORHDTM WHERE PO_NO = 'PO000001'"));
            Assert.Equal(2L, Exec("SELECT LAST_NO FROM ZZKEYLIB"));
        }

        [Fact]
        public void RolledBackAddNewLeavesNoRow()
        {
            FillNew();
            Business.AddNew();
            // After the rollback no header row is left, so AddNew writes only inside
            // Business.Trans.
            Business.Trans.RollBack();
            Assert.Equal(0L, Exec("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void ValidateReportsMissingAndUnknownCodes()
        {
            FillNew();
            // A single space counts as missing, so the required-field check ignores blanks.
            Business.BUYER_CODE = " ";
            Assert.Equal("BUYER_CODE DataMiss", Refusal(Business.AddNew));
            FillNew();
            // A zero rate with a currency other than the default is refused as missing rather than
            // filled in.
            Business.XCHG_RATE = 0;
            Business.CCY_CODE = "USD";
            Assert.Equal("XCHG_RATE DataMiss", Refusal(Business.AddNew));
            FillNew();
            // An unknown currency gives DataNotFd, which is a failed code lookup rather than a
            // missing value.
            Business.CCY_CODE = "XXX";
            Assert.Equal("CCY_CODE DataNotFd", Refusal(Business.AddNew));
        }

        [Fact]
        public void OptionalCodesAreCheckedOnlyWhenGiven()
        {
            FillNew();
            // Empty optional codes pass Validate; only a code that is given but has no match is
            // refused.
            Business.PO_PMT_CODE = "";
            Business.DELY_CODE = "";
            Business.Validate();
            Business.DELY_CODE = "BOAT";
            Assert.Equal("DELY_CODE DataNotFd", Refusal(Business.Validate));
            Business.DELY_CODE = "";
            Business.PO_PMT_CODE = "N99";
            Assert.Equal("PO_PMT_CODE DataNotFd", Refusal(Business.Validate));
        }

        [Fact]
        public void BrowsingStepsInTheSortOrder()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            SeedPO("PO000003");
            Retrieve("FIRST");
            Assert.Equal("PO000001", Business.PO_NO);
            Assert.Equal("DATA", Business.DATA_STATUS);
            Assert.Equal(2, Business.DATA_NUMBER);
            Retrieve("NEXT");
            Assert.Equal("PO000002", Business.PO_NO);
            Retrieve("LAST");
            Assert.Equal("PO000003", Business.PO_NO);
            Retrieve("PREV");
            Assert.Equal("PO000002", Business.PO_NO);
            // With PO_NO blank, NEXT steps from PREV_DATA: from PO000002 it lands on PO000003.
            Business.PREV_DATA = "PO000002";
            Business.PO_NO = "";
            Retrieve("NEXT");
            Assert.Equal("PO000003", Business.PO_NO);
            // With PREV_DATA cleared and PO000003 the last row, NEXT is refused with DataEOF
            // instead of wrapping around.
            Business.PREV_DATA = "";
            Assert.Equal("PO_NO DataEOF", Refusal(() => Retrieve("NEXT")));
            // CANCEL lands on PO000001 here, so PREV from there is refused with DataBOF.
            Retrieve("CANCEL");
            Assert.Equal("PO000001", Business.PO_NO);
            Assert.Equal("PO_NO DataBOF", Refusal(() => Retrieve("PREV")));
            Business.PO_NO = "PO000002";
            // Both the empty code and ACTIVETAB re-read the PO_NO already set, without moving.
            Retrieve("");
            Assert.Equal("PO000002", Business.PO_NO);
            Retrieve("ACTIVETAB");
            Assert.Equal("PO000002", Business.PO_NO);
        }

        [Fact]
        public void DescendingSettingSwapsTheDirection()
        {
            // With ZZOrderByAsc set to NO, every direction flips: FIRST gives the highest number
            // and LAST the lowest.
            Exec("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZOrderByAsc'");
            SeedPO("PO000001");
            SeedPO("PO000002");
            Retrieve("FIRST");
            Assert.Equal("PO000002", Business.PO_NO);
            Retrieve("NEXT");
            Assert.Equal("PO000001", Business.PO_NO);
            Retrieve("PREV");
            Assert.Equal("PO000002", Business.PO_NO);
            Retrieve("LAST");
            Assert.Equal("PO000001", Business.PO_NO);
        }

        [Fact]
        public void EmptyTableGivesBlankOrDefaults()
        {
            // On an empty table a browse is refused with DataBlank, while the empty code falls
            // back to the defaults and DATA_STATUS NONE.
            Assert.Equal("PO_NO DataBlank", Refusal(() => Retrieve("LAST")));
            Retrieve("");
            Assert.Equal("TWD", Business.CCY_CODE);
            Assert.Equal("NONE", Business.DATA_STATUS);
        }

        [Fact]
        public void SecurityCodesHideOtherUsersOrders()
        {
            // The row is seeded under BRANCH, whereas new orders get HQ (see AddNew above). It is
            // not counted, cannot be browsed and, at Update, counts as not found.
            SeedPO("PO000001", "BRANCH");
            Business.PO_NO = "PO000001";
            Retrieve("");
            Assert.Equal(0, Business.DATA_NUMBER);
            Assert.Equal("PO_NO DataBlank", Refusal(() => Retrieve("FIRST")));
            FillNew();
            Business.PO_NO = "PO000001";
            Assert.Equal("PO_NO DataNotFd", Refusal(Business.Update));
        }

        [Fact]
        public void LookupByOneColumnOrAnyColumn()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            Exec("UPDATE PORHDTM SET VEN_CODE = 'V002', PO_ODTP_RMKS01 = 'urgent' WHERE PO_NO = 'PO000002'");
            // A lookup on one column takes its value from the field named in COLUMN_REFX; a value
            // with no match is refused under the bare column name VEN_CODE.
            Business["PORHDTM.VEN_CODE"] = "V002";
            Business.COLUMN_REFX = "PORHDTM.VEN_CODE";
            Retrieve("LOOKUP");
            Assert.Equal("PO000002", Business.PO_NO);
            Assert.Equal(1, Business.DATA_NUMBER);
            Business["PORHDTM.VEN_CODE"] = "V009";
            Assert.Equal("VEN_CODE DataNotFd", Refusal(() => Retrieve("LOOKUP")));
            // A COLUMN_REFX that starts with ';' makes the lookup match COLUMN_DATA against any
            // listed column. "URGENT" finds 'urgent', so case is ignored; "PO0000" finds both
            // orders, so a part of the value is enough.
            Business.COLUMN_REFX = ";PORHDTM.PO_NO;PORHDTM.PO_ODTP_RMKS01";
            Business.COLUMN_DATA = "URGENT";
            Retrieve("LOOKUP");
            Assert.Equal(1, Business.DATA_NUMBER);
            Business.COLUMN_DATA = "PO0000";
            Retrieve("LOOKUP");
            Assert.Equal(2, Business.DATA_NUMBER);
        }

        [Fact]
        public void UpdateStampsTheChangeAndKeepsTheAddStamp()
        {
            SeedPO("PO000001");
            Business.PO_NO = "PO000001";
            Retrieve("");
            // Update must set ZCHG_USER to DEMO but keep the seeded ZADD_USER SEED, both in the
            // table and in UZADD_USER.
            Business.PO_ODTP_RMKS01 = "changed";
            Business.Update();
            Business.Trans.Commit();
            Assert.Equal("changed|SEED|DEMO", Exec("SELECT PO_ODTP_RMKS01 || '|' || ZADD_USER || '|' || ZCHG_USER FROM PORHDTM"));
            Assert.Equal("SEED", Business.UZADD_USER);
            Business.PO_NO = "";
            Assert.Equal("PO_NO DataMiss", Refusal(Business.Update));
        }

        [Fact]
        public void DeleteRemovesHeaderAndLinesTogether()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            // Two lines of PO000001 and one of PO000002. The delete must remove the header and its
            // lines together, and deleting the same number again gives DataNotFd.
            Exec("INSERT INTO PORDTLM VALUES ('PO000001', 1), ('PO000001', 2), ('PO000002', 1)");
            Business.PO_NO = "PO000001";
            Business.Delete();
            Business.Trans.Commit();
            Assert.Equal(1L, Exec("SELECT COUNT(*) FROM PORHDTM"));
            Assert.Equal("PO000002", Exec("SELECT group_concat(PO_NO) FROM PORDTLM"));
            Assert.Equal("PO_NO DataNotFd", Refusal(Business.Delete));
        }

        [Fact]
        public void AddConditionNarrowsRetrieveAndUpdate()
        {
            SeedPO("PO000001");
            SeedPO("PO000002");
            // A condition is an XContext of Name, Option and Value. The second condition has no
            // Option, and under it the current record no longer matches, so Update reports it as
            // not found.
            XContext notFirst = new XContext();
            notFirst.setValue("Name", "PO_NO");
            notFirst.setValue("Option", "<>");
            notFirst.setValue("Value", "PO000001");
            Business.AddCondition(notFirst);
            Retrieve("FIRST");
            Assert.Equal("PO000002", Business.PO_NO);
            XContext vendor = new XContext();
            vendor.setValue("Name", "VEN_CODE");
            vendor.setValue("Value", "V002");
            Business.AddCondition(vendor);
            Assert.Equal("PO_NO DataNotFd", Refusal(Business.Update));
        }

        [Fact]
        public void PostChecksItsRightAndCommits()
        {
            FillNew();
            Business.AddNew();
            Business.UserDefine(new XEventArgs { Events = "POST" });
            // The row survives this rollback, so POST must commit on its own. Approve is then only
            // expected not to throw.
            Business.Trans.RollBack();
            Assert.Equal(1L, Exec("SELECT COUNT(*) FROM PORHDTM"));
            Business.Approve();
        }

        [Fact]
        public void EachRefusedRightGivesItsException()
        {
            // With no rows in ZZDOCSRIGHT, each operation is refused under the screen code with
            // its own right. Approve is refused as NotAccessRight, not a right of its own.
            Exec("DELETE FROM ZZDOCSRIGHT");
            Business.PO_NO = "PO000001";
            Assert.Equal("UID02580A NotAccessRight", Refusal(() => Retrieve("FIRST")));
            Assert.Equal("UID02580A NotAddnewRight", Refusal(Business.AddNew));
            Assert.Equal("UID02580A NotUpdateRight", Refusal(Business.Update));
            Assert.Equal("UID02580A NotDeleteRight", Refusal(Business.Delete));
            Assert.Equal("UID02580A NotPostRight", Refusal(() => Business.UserDefine(new XEventArgs { Events = "POST" })));
            Assert.Equal("UID02580A NotAccessRight", Refusal(Business.Approve));
        }

        [Fact]
        public void FieldsByNameTypeAndKey()
        {
            // Field names ignore case and may carry the table prefix. A number reads back with
            // seven decimals, a date as yyyy-MM-dd, and Type gives N or D. An unknown name gives a
            // null Type but throws a plain Exception on get and set.
            Business["porhdtm.XCHG_RATE"] = "1.5";
            Business["PO_REQ_DATE"] = "2026-12-01";
            Business.PO_NO = "A1";
            Assert.Equal("1.5000000", Business.getValue("XCHG_RATE"));
            Assert.Equal("2026-12-01", Business.getValue("PORHDTM.PO_REQ_DATE"));
            Assert.Equal("N", Business.Type("xchg_rate"));
            Assert.Equal("D", Business.Type("PORHDTM.PO_REQ_DATE"));
            Assert.Null(Business.Type("NOPE"));
            Assert.Throws<Exception>(() => Business.getValue("NOPE"));
            Assert.Throws<Exception>(() => Business["NOPE"] = "x");
            // PK_DATA is the key written as name=value and then Base64-encoded.
            Assert.Equal("PO_NO=A1", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Business.PK_DATA)));
        }

        /// <summary>
        /// Fails the test unless the action throws a LogisticException; other exceptions are not
        /// accepted.
        /// </summary>
        private static string Refusal(Action action)
        {
            LogisticException ex = Assert.Throws<LogisticException>(action);
            return ex.Name + " " + ex.Logistic;
        }
    }
}
