/*
 * Loads, checks and saves purchase order header rows in table PORHDTM, keyed by PO_NO, for a
 * framework that drives it through the overridden base methods at the end of the class. Initialize
 * hands the live block and the read transaction to the helper objects and loads the user's data
 * rights; the other methods expect this to have run, since it is the only place the helpers get
 * them. Retrieve builds one query from the navigation code in the event arguments and copies the
 * first row found into the properties. AddNew and Update run Validate first, which confirms each
 * reference code exists, then write the header; Delete removes the header and then its PORDTLM
 * detail rows. The query fields, the extra conditions from AddCondition and the permission
 * object's TABLE_NAME are shared state that each method overwrites or reads in turn.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
using Ixlelin.Entity;

//******************************************************************
//* Business Class Name               
//*						UID02580ABB.cs
//* Title Name                        
//*						    PRCH - PO
//* 
//* Version : 0.0.0.0
//******************************************************************
namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Holds one PO header's fields as properties, exposes them by column name through Type and the
    /// indexer, and routes each base lifecycle hook to a private method of the same name with a
    /// leading underscore.
    /// </summary>
    public class UID02580ABB : XBBusinessLogic
    {
        /// <summary>
        ///  Declare Private Constant
        /// </summary>
        private const string ZFILE_NAME = "UID02580ABB";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Declare Private Variable
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Row-level security filter. Its TABLE_NAME decides which table's rules are added to a
        /// query, so it must be set to the table being read before each AccessCondition call.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Document-level rights checks; each action method asks it for one right (ACCESS, ADDNEW,
        /// UPDATE, DELETE, POSTED, Approve) before doing anything else.
        /// </summary>
        private ZZDocsPermission objZZDocsPermission = new ZZDocsPermission();
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Scratch query objects shared by every method; each new lookup replaces them, so after
        /// any call they describe the last query that ran.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private EntityContainer objEntityContainer;
        private Condition objCondition;
        /// <summary>
        /// Extra equal or not-equal conditions supplied through AddCondition. Nothing in this class
        /// removes them, so every condition added stays in force for each later Retrieve and Update
        /// on this object.
        /// </summary>
        private List<XContext> XCondObject = new List<XContext>();

        /// <summary>
        ///  Declare Private Member Variable
        /// </summary>
        private string _PO_NO = "";
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _CCY_CODE = "";
        private string _PO_PMT_CODE = "";
        private decimal _XCHG_RATE = 0;
        /// <summary>
        /// Has no initializer, so it starts as default(DateTime), that is DateTime.MinValue, until
        /// it is set or defaulted.
        /// </summary>
        private DateTime _PO_REQ_DATE;
        private string _VEN_CODE = "";
        private string _BUYER_CODE = "";
        private string _DELY_CODE = "";
        private string _PO_ODTP_RMKS01 = "";

        /// <summary>
        ///  Constructor Method
        /// </summary>
        public UID02580ABB()
        {
            // The rights checks below pass the same code as a literal string, so a change here
            // must be made there too.
            objDefault.UID_CODE = "UID02580A";
        }

        //******************************************************************
        //* Initialize
        //******************************************************************
        private void _Initialize()
        {
            // Passes the shared live block and the read-mode transaction to each helper; the
            // helpers read through these, so they must be set before any query runs.
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = base.ReadMode;
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = ReadMode;

            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = ReadMode;
            _DataPermission.TABLE_NAME = "PORHDTM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            // Loads the logged-on user's access authority for PORHDTM. _AddNew calls this again
            // after lookups have moved TABLE_NAME elsewhere, before it reads ACCESS_AUTH.
            _DataPermission.DataAccessRight();
            
            objZZDocsPermission.ZZLiveBlock = ZZLiveBlock;
            objZZDocsPermission.Trans = ReadMode;

        }

        //******************************************************************
        //* Mandatory Field Setting
        //******************************************************************
        private void _Verify()
        {
            // The trim is stored back through the setter, so a PO_NO padded with spaces stays
            // trimmed after validation.
            PO_NO = PO_NO.Trim();
            // Required fields are tested in this order and the first empty one throws, so only one
            // missing field is reported per call. PO_PMT_CODE, DELY_CODE, PO_REQ_DATE, ODTP_STATUS
            // and the remarks are not required here.
            if (objDefault.IsNull(ODTP_CODE))
                throw new LogisticException("ODTP_CODE", "DataMiss", "Validate");
            if (objDefault.IsNull(COMP_CODE))
                throw new LogisticException("COMP_CODE", "DataMiss", "Validate");
            if (objDefault.IsNull(CCY_CODE))
                throw new LogisticException("CCY_CODE", "DataMiss", "Validate");
            if (objDefault.IsNull(XCHG_RATE))
                throw new LogisticException("XCHG_RATE", "DataMiss", "Validate");
            if (objDefault.IsNull(VEN_CODE))
                throw new LogisticException("VEN_CODE", "DataMiss", "Validate");
            if (objDefault.IsNull(BUYER_CODE))
                throw new LogisticException("BUYER_CODE", "DataMiss", "Validate");
            
            // Each reference check reads at most one row from its table with the security filter
            // applied; a code that exists but is hidden from the user counts as not found.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("ODTP_CODE", ODTP_CODE);
            // TABLE_NAME is set before each AccessCondition call, so the security filter follows
            // the table being checked. It is left on the last table checked, and _Retrieve,
            // _AddNew and _Update set it back to PORHDTM.
            _DataPermission.TABLE_NAME ="ZUODTPTM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            // No row raises DataNotFd with the field name and the code that failed, so the caller
            // can show which value was rejected.
            if (objEntityContainer.Count == 0)
                throw new LogisticException("ODTP_CODE", "DataNotFd", ODTP_CODE);
            else
            {
                ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    // The property is replaced with the code as stored in the reference row, so
                    // later writes use the stored form.
                    ODTP_CODE = objEntity.ODTP_CODE;
                }
                else
                    throw new LogisticException("ODTP_CODE", "DataNotFd", ODTP_CODE);
            }

            // Same pattern as the order type check, against the company table.
            objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("COMP_CODE", COMP_CODE);
            _DataPermission.TABLE_NAME ="ZNCOMPTM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count == 0)
                throw new LogisticException("COMP_CODE", "DataNotFd", COMP_CODE);
            else
            {
                ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    COMP_CODE = objEntity.COMP_CODE;
                }
                else
                    throw new LogisticException("COMP_CODE", "DataNotFd", COMP_CODE);
            }

            // Only the existence of the currency is checked here; unlike _Default, the exchange
            // rate is left as given.
            objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("CCY_CODE", CCY_CODE);
            _DataPermission.TABLE_NAME ="CCYRTBM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count == 0)
                throw new LogisticException("CCY_CODE", "DataNotFd", CCY_CODE);
            else
            {
                CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    CCY_CODE = objEntity.CCY_CODE;
                }
                else
                    throw new LogisticException("CCY_CODE", "DataNotFd", CCY_CODE);
            }

            // Payment term is optional: it is checked only when given, and an unknown value still
            // throws. The reference column is PMT_CODE while the property is PO_PMT_CODE.
            if (!objDefault.IsNull(PO_PMT_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("PMT_CODE", PO_PMT_CODE);
                _DataPermission.TABLE_NAME ="PMTCDTM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    throw new LogisticException("PO_PMT_CODE", "DataNotFd", PO_PMT_CODE);
                else
                {
                    PMTCDTMEntity objEntity = (PMTCDTMEntity)objEntityContainer[0];
                    if (objEntity.IsPersistent)
                    {
                        PO_PMT_CODE = objEntity.PMT_CODE;
                    }
                    else
                        throw new LogisticException("PO_PMT_CODE", "DataNotFd", PO_PMT_CODE);
                }
            }

            // Vendor is required and looked up the same way as the company.
            objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("VEN_CODE", VEN_CODE);
            _DataPermission.TABLE_NAME ="VENRTBM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count == 0)
                throw new LogisticException("VEN_CODE", "DataNotFd", VEN_CODE);
            else
            {
                VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    VEN_CODE = objEntity.VEN_CODE;
                }
                else
                    throw new LogisticException("VEN_CODE", "DataNotFd", VEN_CODE);
            }

            
            // Buyer is required and looked up the same way as the vendor.
            objRetrieveEntity = new CriteriaRetrieve(typeof(BUYERTMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("BUYER_CODE", BUYER_CODE);
            _DataPermission.TABLE_NAME ="BUYERTM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count == 0)
                throw new LogisticException("BUYER_CODE", "DataNotFd", BUYER_CODE);
            else
            {
                BUYERTMEntity objEntity = (BUYERTMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    BUYER_CODE = objEntity.BUYER_CODE;
                }
                else
                    throw new LogisticException("BUYER_CODE", "DataNotFd", BUYER_CODE);
            }

            // Delivery code is optional and, like the payment term, checked only when present.
            if (!objDefault.IsNull(DELY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(DELYTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.GetNewCondition();
                objCondition.AddEqualTo("DELY_CODE", DELY_CODE);
                _DataPermission.TABLE_NAME ="DELYTBM";
                _DataPermission.AccessCondition(objCondition);
                ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
                objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    throw new LogisticException("DELY_CODE", "DataNotFd", DELY_CODE);
                else
                {
                    DELYTBMEntity objEntity = (DELYTBMEntity)objEntityContainer[0];
                    if (objEntity.IsPersistent)
                    {
                        DELY_CODE = objEntity.DELY_CODE;
                    }
                    else
                        throw new LogisticException("DELY_CODE", "DataNotFd", DELY_CODE);
                }
            }

        }

        //******************************************************************
        //* Hook Default Value
        //******************************************************************
        private void _Default()
        {
            // Each getDefault call receives the current value and its result replaces the
            // property, so every field listed passes through the default rules on each call.
            PO_NO = objDefault.getDefault("PO_NO", PO_NO);
            ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", ODTP_STATUS);
            ODTP_CODE = objDefault.getDefault("ODTP_CODE", ODTP_CODE);
            COMP_CODE = objDefault.getDefault("COMP_CODE", COMP_CODE);
            CCY_CODE = objDefault.getDefault("CCY_CODE", CCY_CODE);
            PO_PMT_CODE = objDefault.getDefault("PO_PMT_CODE", PO_PMT_CODE);
            XCHG_RATE = objDefault.getDefault("XCHG_RATE", XCHG_RATE);
            PO_REQ_DATE = objDefault.getDefault("PO_REQ_DATE", PO_REQ_DATE);
            VEN_CODE = objDefault.getDefault("VEN_CODE", VEN_CODE);
            BUYER_CODE = objDefault.getDefault("BUYER_CODE", BUYER_CODE);
            DELY_CODE = objDefault.getDefault("DELY_CODE", DELY_CODE);
            PO_ODTP_RMKS01 = objDefault.getDefault("PO_ODTP_RMKS01", PO_ODTP_RMKS01);

            // The currency lookup runs after the defaults, so it uses the defaulted CCY_CODE. A
            // missing row is not an error here: the values are simply left as they are.
            objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
            objRetrieveEntity.Top = 1;
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("CCY_CODE", CCY_CODE);
            _DataPermission.TABLE_NAME ="CCYRTBM";
            _DataPermission.AccessCondition(objCondition);
            ZZDebug.Write(ZFILE_NAME, objRetrieveEntity.SqlString);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            if (objEntityContainer.Count > 0)
            {
                CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
                    CCY_CODE = objEntity.CCY_CODE;
                    // When the currency is found its stored rate overwrites XCHG_RATE, replacing
                    // any rate the caller or the default rules set.
                    XCHG_RATE = objEntity.XCHG_RATE;
                }
            }
        }

        //******************************************************************
        //* Document Action Method
        //******************************************************************

        //Retrieve -----------
        public void _Retrieve(XEventArgs objEventArgs)
        {
            // Reading requires the ACCESS right; without it nothing is queried.
            if (!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID, "ACCESS"))
                throw new LogisticException("UID02580A", "NotAccessRight", "DataBOF");
            
            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            // Up to two rows are fetched and only the first is used; DATA_NUMBER below receives
            // the row count, so it is 0, 1 or 2.
            objRetrieveEntity.Top = 2;
            objCondition = objRetrieveEntity.GetNewCondition();

            ZZSetting objSetting = new ZZSetting();
            objSetting.ZZLOGON_ID = base.ZZLOGON_ID;
            objSetting.Trans = base.ReadMode;
            // cBoolean sets the browse direction; every branch passes it, or its negation, to
            // OrderBy so that the wanted row always comes first.
            bool cBoolean = objSetting.getBoolean("ZZOrderByAsc", "YES");

            string[] Select;
            Condition condObject;
            string ColumnName;
            int i;
            XContext oXContext;
            string cColumnPage;
            string[] aColumnPage;
            PORHDTMEntity objEntity;
            // The event's UDEF_CODE picks the navigation mode; codes not listed fall to the
            // default case and act as a direct load by PO_NO.
            switch(objEventArgs.UDEF_CODE)
            {
                case "FIRST" :
                    objRetrieveEntity.OrderBy("PO_NO", cBoolean);
                    break;
                case "NEXT" :
                    // NEXT reads from PREV_DATA when it is set and from the current PO_NO
                    // otherwise. With cBoolean true and a key of PO0005 the query keeps keys
                    // greater than PO0005 in ascending order, so the first row is the next one.
                    if (PREV_DATA == "") {
                        if (cBoolean) {
							objCondition.AddGreaterThan("PO_NO", PO_NO);
                        }
                        else {
							objCondition.AddLessThan("PO_NO", PO_NO);
                        }
                    }
                    else {
                        if (cBoolean) {
							objCondition.AddGreaterThan("PO_NO", PREV_DATA);
                        }
                        else {
							objCondition.AddLessThan("PO_NO", PREV_DATA);
                        }                        
                    }
                    objRetrieveEntity.OrderBy("PO_NO", cBoolean);
				    DATA_STATUS = "DATA";
                    break;
                case "PREV" :
                    if (cBoolean) {
                        // PREV keeps keys on the other side of the current one and reverses the
                        // order, so the nearest key comes first: ascending with PO0005 gives keys
                        // less than PO0005 sorted descending, first row PO0004.
                        objCondition.AddLessThan("PO_NO", PO_NO); 
                    }
                    else {
                        objCondition.AddGreaterThan("PO_NO", PO_NO);
                    }
                    objRetrieveEntity.OrderBy("PO_NO", !cBoolean);
				    DATA_STATUS = "DATA";
                    break;
                case "LAST" :
                    // LAST needs no condition; reversing the order puts the final key in the first
                    // row.
                    objRetrieveEntity.OrderBy("PO_NO", !cBoolean);
                    break;
                case "CANCEL" :
                    objRetrieveEntity.OrderBy("PO_NO", cBoolean);
                    break;
                case "LOOKUP" :
                    // A COLUMN_REFX with no ';' is one column, matched against this object's
                    // current value of that column through getValue, which accepts bare and
                    // PORHDTM-qualified names.
                    if (COLUMN_REFX.IndexOf(";") < 0) {
                        objCondition.AddExpressClause(COLUMN_REFX, getValue(COLUMN_REFX));
                    }
                    else {
                        // With several columns separated by ';', only entries that contain a '.'
                        // get a clause, each compared with COLUMN_DATA inside a nested condition;
                        // empty entries from a trailing ';' are skipped. For
                        // "PORHDTM.VEN_CODE;VEN_CODE" only the first entry is used.
                        Select = COLUMN_REFX.Split(';');
                        condObject = objCondition.GetNewCondition();
                        foreach(string entry in Select)
                        {
                            ColumnName = entry;
                            if (ColumnName != "") {
                                if (ColumnName.IndexOf(".") >= 0) {
						            condObject.AddExpressClause(ColumnName, COLUMN_DATA);
						        }
                            }
                        }
                    }
                    objRetrieveEntity.OrderBy("PO_NO", cBoolean);
                    break;
                case "ACTIVETAB":
						// ACTIVETAB, like the default case, loads the exact PO_NO when one is set
						// and otherwise the first row in browse order.
						if (PO_NO != "")
						{
							objCondition.AddEqualTo("PO_NO", PO_NO);
						}
						objRetrieveEntity.OrderBy("PO_NO", cBoolean);
						break;
                default:
                    if (PO_NO != "") {
						objCondition.AddEqualTo("PO_NO", PO_NO);
                    }
                    objRetrieveEntity.OrderBy("PO_NO", cBoolean);
				    break;
            }

            // Caller-added conditions narrow every mode: Option "<>" gives a not-equal clause and
            // any other Option gives an equal clause on Name and Value.
            for(i=0; i<XCondObject.Count; i++)
            {
                oXContext = (XContext)XCondObject[i];
                if (oXContext.getValue("Option")=="<>") 
                {
                    objCondition.AddNotEqualTo(oXContext.getValue("Name"), oXContext.getValue("Value")); 
                }
                else 
                {
                    objCondition.AddEqualTo(oXContext.getValue("Name"), oXContext.getValue("Value")); 
                }
            }
           
            // Reset to PORHDTM because earlier lookups may have left TABLE_NAME on a reference
            // table.
            _DataPermission.TABLE_NAME = "PORHDTM";
            _DataPermission.AccessCondition(objCondition);
            objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity);
            DATA_NUMBER = objEntityContainer.Count;
            // An empty result is reported by mode: NEXT gives DataEOF, PREV gives DataBOF, and
            // FIRST or LAST gives DataBlank.
            if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
                throw new LogisticException("PO_NO", "DataEOF", "DataEOF");
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
                throw new LogisticException("PO_NO", "DataBOF", "DataBOF");
            else if (objEntityContainer.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || 
                    objEventArgs.UDEF_CODE == "LAST")) {
                throw new LogisticException("PO_NO", "DataBlank", "DataBlank");
				}
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") {
                // An empty single-column LOOKUP reports DataNotFd on the bare column name:
                // "PORHDTM.VEN_CODE" is split at the dot and reported as VEN_CODE. A multi-column
                // LOOKUP with no rows throws nothing and leaves the properties unchanged.
                if (COLUMN_REFX.IndexOf(";") < 0) {
                    cColumnPage = COLUMN_REFX;
                    if (cColumnPage.IndexOf('.') > 0) {
						aColumnPage = cColumnPage.Split('.');
						cColumnPage = aColumnPage[1];
                    }
                    throw new LogisticException(cColumnPage, "DataNotFd", getValue(COLUMN_REFX));
				}
            }
            else if (objEntityContainer.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") {
                // With no row for ACTIVETAB, CANCEL or any other code, the fields are run through
                // _Default instead of raising an error, which prepares a blank form.
                Default();
            }
            else if (objEntityContainer.Count == 0) {
					Default();
				}
            else 
            {
                // The first row is copied into every property, and the audit and security values
                // go to the U-prefixed base fields, with dates turned into strings by _Convert.
                objEntity = (PORHDTMEntity) objEntityContainer[0];
                if (objEntity.IsPersistent)
                {
					PO_NO = objEntity.PO_NO;
                    ODTP_STATUS = objEntity.ODTP_STATUS;
                    ODTP_CODE = objEntity.ODTP_CODE;
                    COMP_CODE = objEntity.COMP_CODE;
                    CCY_CODE = objEntity.CCY_CODE;
                    PO_PMT_CODE = objEntity.PO_PMT_CODE;
                    XCHG_RATE = objEntity.XCHG_RATE;
                    PO_REQ_DATE = objEntity.PO_REQ_DATE;
                    VEN_CODE = objEntity.VEN_CODE;
                    BUYER_CODE = objEntity.BUYER_CODE;
                    DELY_CODE = objEntity.DELY_CODE;
                    PO_ODTP_RMKS01 = objEntity.PO_ODTP_RMKS01;
                    UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    UZADD_USER = objEntity.ZADD_USER;
                    UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    UZCHG_USER = objEntity.ZCHG_USER;
                    USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
					DATA_STATUS = "DATA";
                }
                else
                    throw new LogisticException(objEventArgs.UDEF_CODE, "XXX", "");
            }
        }

        //RetrieveParent -----------
        public void _RetrieveParent(XEventArgs objEventArgs)
        {
            
        }

        //AddNew -----------
        private void _AddNew()
        {
            // Creating needs the ADDNEW right, checked before validation or key generation.
            if (!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID, "ADDNEW"))
                throw new LogisticException("UID02580A", "NotAddnewRight", "DataBOF");
            ATVT_CODE = "ADDNEW";

            // Validation runs before a number is generated, so a missing or unknown code fails
            // before ZZHDKeyLib is called.
            Validate();
            PORHDTMEntity objEntity = new PORHDTMEntity();

            // The order number comes from ZZHDKeyLib using the write transaction, the company, the
            // order type and class "PO"; it replaces any PO_NO the caller set.
            ZZHDKeyLib objKeyLib = new ZZHDKeyLib();
            objKeyLib.Trans = base.Trans;
            objKeyLib.COMP_CODE = COMP_CODE;
            objKeyLib.ODTP_CODE = ODTP_CODE;
            objKeyLib.ODTP_CLASS_CODE = "PO";
            objKeyLib.Process();
            PO_NO = objKeyLib.ORD_NO;
            
            objEntity.PO_NO = PO_NO;
            // Loads by the new key; if a row already exists the insert stops with DataExist rather
            // than overwriting it.
            Trans.DoRetrieveObject(objEntity);
            if (objEntity.IsPersistent)
                throw new LogisticException("PO_NO", "DataExist", PO_NO);
            
            objEntity.ZADD_DATE = objDefault.ZADD_DATE;
            objEntity.ZADD_USER = objDefault.ZADD_USER;
            // TABLE_NAME is put back on PORHDTM and the rights reloaded, because _Verify left both
            // on the last reference table checked; the security codes below are read from this
            // authority.
            _DataPermission.TABLE_NAME ="PORHDTM";
            _DataPermission.DataAccessRight();

            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            UZADD_USER = objEntity.ZADD_USER;
            // ZCHG_DATE and ZCHG_USER are not set on a new entity, so the change fields show
            // whatever the new entity holds.
            UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            UZCHG_USER = objEntity.ZCHG_USER;
            USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
            
            objEntity.PO_NO = PO_NO;
            objEntity.ODTP_STATUS = ODTP_STATUS;
            objEntity.ODTP_CODE = ODTP_CODE;
            objEntity.COMP_CODE = COMP_CODE;
            objEntity.CCY_CODE = CCY_CODE;
            objEntity.PO_PMT_CODE = PO_PMT_CODE;
            objEntity.XCHG_RATE = XCHG_RATE;
            objEntity.PO_REQ_DATE = PO_REQ_DATE;
            objEntity.VEN_CODE = VEN_CODE;
            objEntity.BUYER_CODE = BUYER_CODE;
            objEntity.DELY_CODE = DELY_CODE;
            objEntity.PO_ODTP_RMKS01 = PO_ODTP_RMKS01;
            // A new order always starts as Draft whatever status was given; the property is
            // updated too so the caller sees it.
            ODTP_STATUS = "Draft";
            objEntity.ODTP_STATUS = ODTP_STATUS;

            // Saves through the transaction; no Commit is called in this method.
            Trans.SaveChanges(objEntity);
        }

        //Update ----------- 
        private void _Update()
        {
            // Updating needs the UPDATE right.
            if (!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID, "UPDATE"))
                throw new LogisticException("UID02580A", "NotUpdateRight", "");
            ATVT_CODE = "UPDATE";
            
            // An update needs a key, since the target row is found by PO_NO alone plus any added
            // conditions.
            if (PO_NO == "")
                throw new LogisticException("PO_NO", "DataMiss", PO_NO);

            Validate();
            // No Top is set; DoAsEntity returns a single entity or null.
            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("PO_NO", PO_NO);
            XContext oXContext;

            // The caller's extra conditions also narrow which row may be updated.
            for(int i=0; i<XCondObject.Count; i++)
            {
                oXContext = (XContext)XCondObject[i];
                if (oXContext.getValue("Option")=="<>") 
                {
                    objCondition.AddNotEqualTo(oXContext.getValue("Name"), oXContext.getValue("Value")); 
                }
                else 
                {
                    objCondition.AddEqualTo(oXContext.getValue("Name"), oXContext.getValue("Value")); 
                }
            }

            _DataPermission.TABLE_NAME = "PORHDTM";
            // Uses the update rules of the security filter rather than the read rules, so a row
            // the user can see may still be left out here.
            _DataPermission.UpdateCondition(objCondition);
            ZZTrace.Write(ZFILE_NAME, "SQLString=" + objRetrieveEntity.SqlString);
            EntityObject objTarget = Trans.DoAsEntity(objRetrieveEntity);
            // Both a null result and a non-persistent entity are reported as DataNotFd with an
            // empty value.
            if (objTarget != null)
            {
                PORHDTMEntity objEntity = (PORHDTMEntity)objTarget;
                if (objEntity.IsPersistent)
                {
                    // Only the change stamp is refreshed; the add stamp and security codes of the
                    // stored row are kept and copied back into the U-prefixed fields.
                    objEntity.ZCHG_DATE = objDefault.ZCHG_DATE;
                    objEntity.ZCHG_USER = objDefault.ZCHG_USER;
                    UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    UZADD_USER = objEntity.ZADD_USER;
                    UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    UZCHG_USER = objEntity.ZCHG_USER;
                    USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    objEntity.PO_NO = PO_NO;
                    // The status is written from the property, so unlike AddNew the caller can
                    // change it here.
                    objEntity.ODTP_STATUS = ODTP_STATUS;
                    objEntity.ODTP_CODE = ODTP_CODE;
                    objEntity.COMP_CODE = COMP_CODE;
                    objEntity.CCY_CODE = CCY_CODE;
                    objEntity.PO_PMT_CODE = PO_PMT_CODE;
                    objEntity.XCHG_RATE = XCHG_RATE;
                    objEntity.PO_REQ_DATE = PO_REQ_DATE;
                    objEntity.VEN_CODE = VEN_CODE;
                    objEntity.BUYER_CODE = BUYER_CODE;
                    objEntity.DELY_CODE = DELY_CODE;
                    objEntity.PO_ODTP_RMKS01 = PO_ODTP_RMKS01;
                    
                    Trans.SaveChanges(objEntity);
                }
                else
                {
                    throw new LogisticException("PO_NO", "DataNotFd", "");
                }
            }
            else
            {
                throw new LogisticException("PO_NO", "DataNotFd", "");
            }
        }

        //Delete -----------
        private void _Delete()
        {
            // Deleting needs the DELETE right.
            if (!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID, "DELETE"))
                throw new LogisticException("UID02580A", "NotDeleteRight", "");
            ATVT_CODE = "DELETE";
            if (PO_NO == "")
                throw new LogisticException("PO_NO", "DataMiss", "");

            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            objCondition = objRetrieveEntity.GetNewCondition();
            objCondition.AddEqualTo("PO_NO", PO_NO);
            // The filter adds the delete rules to the header query before it is read.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objTarget = Trans.DoAsEntity(objRetrieveEntity);
            if (objTarget != null)
            {
                if (objTarget.IsPersistent)
                {
                    // The header is deleted first, then every PORDTLM detail row with the same
                    // PO_NO is fetched by key alone and deleted one by one.
                    Trans.DoDeleteObject(objTarget);
                    CriteriaRetrieve objRetrieveEntity_ = new CriteriaRetrieve(typeof(PORDTLMEntity));
                    objCondition = objRetrieveEntity_.GetNewCondition();
                    objCondition.AddEqualTo("PO_NO", PO_NO);
                    // Declared locally, so the class field of the same name is left as it was.
                    EntityContainer objEntityContainer = Trans.DoAsEntityContainer(objRetrieveEntity_);
                    for(int i=0; i < objEntityContainer.Count; i++)
                    {
                        PORDTLMEntity objEntity = (PORDTLMEntity)objEntityContainer[i];
                        Trans.DoDeleteObject(objEntity);
                    }
                }
                else
                {
                    throw new LogisticException("PO_NO", "DataNotFd", "");
                }
            }
            else
            {
                throw new LogisticException("PO_NO", "DataNotFd", "");
            }
        }

        //PNMLEvent ------
        private void _PNMLEvent(object sender, PNMLEventArgs e)
        {
        }

        //Post -----------
        private void _Post()
        {
            // Raises NotPostRight when the user lacks the POSTED right and otherwise returns
            // without changing any data.
            if(!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID,"POSTED"))
				throw new LogisticException("UID02580A", "NotPostRight", "DataBOF");           
        }
        
        //Approve -----------
        public void _Approve()
        {
            // Raises NotAccessRight when the user lacks the Approve right; no data is changed.
            if (!objZZDocsPermission.AccessRight("UID02580A", base.ZZLOGON_ID, "Approve"))
                throw new LogisticException("UID02580A", "NotAccessRight", "DataBOF");
           
        }

        //TriggerBef ---------
        private void _TriggerBef(string cAction)
        {
        }

        //Trigger ---------
        private void _Trigger(string cAction)
        {
        }

        //TriggerAft ---------
        private void _TriggerAft(string cAction)
        {
        }

        //UserDefine Method
        private void _UserDefine(XEventArgs cMethod)
        {
            // Only the POST event is handled: the rights check runs and the transaction is then
            // committed. Other events do nothing.
            if (cMethod.Events == "POST") 
            {
                _Post();
                Trans.Commit();
            }
        }

        // Other Business Method
        public void AddCondition(XContext oXContext)
        {
            // The condition is kept for the object's life; see XCondObject.
            XCondObject.Add(oXContext);
        }

        //******************************************************************
        //* Property
        //******************************************************************
        public string PK_DATA
        {
            get
            {
                // Gives the record key as the text "PO_NO=" plus the current number,
                // Base64-encoded; it reflects whatever PO_NO holds at the time of the call.
                return ZZGeneral.Base64Encoder("PO_NO=" + PO_NO);
            }
        }
        
        /// <summary>
        /// The property setters store values as given, with no trim or check; _Verify is where
        /// PO_NO is trimmed and codes are confirmed.
        /// </summary>
        public string PO_NO
        {
            get
            {
                return _PO_NO;
            }
            set
            {
                _PO_NO = value;
            }
        }

        public string ODTP_STATUS
        {
            get
            {
                return _ODTP_STATUS;
            }
            set
            {
                _ODTP_STATUS = value;
            }
        }

        public string ODTP_CODE
        {
            get
            {
                return _ODTP_CODE;
            }
            set
            {
                _ODTP_CODE = value;
            }
        }

        public string COMP_CODE
        {
            get
            {
                return _COMP_CODE;
            }
            set
            {
                _COMP_CODE = value;
            }
        }

        public string CCY_CODE
        {
            get
            {
                return _CCY_CODE;
            }
            set
            {
                _CCY_CODE = value;
            }
        }

        public string PO_PMT_CODE
        {
            get
            {
                return _PO_PMT_CODE;
            }
            set
            {
                _PO_PMT_CODE = value;
            }
        }

        public decimal XCHG_RATE
        {
            get
            {
                return _XCHG_RATE;
            }
            set
            {
                _XCHG_RATE = value;
            }
        }

        /// <summary>
        /// Holds DateTime.MinValue until a retrieve, default or assignment sets it.
        /// </summary>
        public DateTime PO_REQ_DATE
        {
            get
            {
                return _PO_REQ_DATE;
            }
            set
            {
                _PO_REQ_DATE = value;
            }
        }

        public string VEN_CODE
        {
            get
            {
                return _VEN_CODE;
            }
            set
            {
                _VEN_CODE = value;
            }
        }

        public string BUYER_CODE
        {
            get
            {
                return _BUYER_CODE;
            }
            set
            {
                _BUYER_CODE = value;
            }
        }

        public string DELY_CODE
        {
            get
            {
                return _DELY_CODE;
            }
            set
            {
                _DELY_CODE = value;
            }
        }

        public string PO_ODTP_RMKS01
        {
            get
            {
                return _PO_ODTP_RMKS01;
            }
            set
            {
                _PO_ODTP_RMKS01 = value;
            }
        }

        //******************************************************************
        //* Method
        //******************************************************************
		
        public string Type(string cName)
        {

            // Returns "C" for text, "N" for the numeric rate and "D" for the date, accepting bare
            // or PORHDTM-qualified names in any case: "porhdtm.xchg_rate" becomes
            // "PORHDTM.XCHG_RATE" and gives "N". Unknown names return null.
            switch(cName.ToUpper())
            {
                case "PORHDTM.PO_NO":
                case "PO_NO":
                    return "C";
                case "PORHDTM.ODTP_STATUS":
                case "ODTP_STATUS":
                    return "C";
                case "PORHDTM.ODTP_CODE":
                case "ODTP_CODE":
                    return "C";
                case "PORHDTM.COMP_CODE":
                case "COMP_CODE":
                    return "C";
                case "PORHDTM.CCY_CODE":
                case "CCY_CODE":
                    return "C";
                case "PORHDTM.PO_PMT_CODE":
                case "PO_PMT_CODE":
                    return "C";
                case "PORHDTM.XCHG_RATE":
                case "XCHG_RATE":
                    return "N";
                case "PORHDTM.PO_REQ_DATE":
                case "PO_REQ_DATE":
                    return "D";
                case "PORHDTM.VEN_CODE":
                case "VEN_CODE":
                    return "C";
                case "PORHDTM.BUYER_CODE":
                case "BUYER_CODE":
                    return "C";
                case "PORHDTM.DELY_CODE":
                case "DELY_CODE":
                    return "C";
                case "PORHDTM.PO_ODTP_RMKS01":
                case "PO_ODTP_RMKS01":
                    return "C";
                default:
                    return null;
            }
        }
        
        //O-R Mapping Property
        public object this[string sAttributeName]
        {
            get
            {
                // Reads return text: strings and the date pass through _Convert.ToString, and the
                // rate goes through ZZGeneral.FormatNumber with 7. An unknown name throws with the
                // name in the message.
                switch(sAttributeName.ToUpper())
                {
                    case "PORHDTM.PO_NO":
                    case "PO_NO":
                        return _Convert.ToString(_PO_NO);
                    case "PORHDTM.ODTP_STATUS":
                    case "ODTP_STATUS":
                        return _Convert.ToString(_ODTP_STATUS);
                    case "PORHDTM.ODTP_CODE":
                    case "ODTP_CODE":
                        return _Convert.ToString(_ODTP_CODE);
                    case "PORHDTM.COMP_CODE":
                    case "COMP_CODE":
                        return _Convert.ToString(_COMP_CODE);
                    case "PORHDTM.CCY_CODE":
                    case "CCY_CODE":
                        return _Convert.ToString(_CCY_CODE);
                    case "PORHDTM.PO_PMT_CODE":
                    case "PO_PMT_CODE":
                        return _Convert.ToString(_PO_PMT_CODE);
                    case "PORHDTM.XCHG_RATE":
                    case "XCHG_RATE":
                        return ZZGeneral.FormatNumber(_XCHG_RATE, 7);
                    case "PORHDTM.PO_REQ_DATE":
                    case "PO_REQ_DATE":
                        return _Convert.ToString(_PO_REQ_DATE);
                    case "PORHDTM.VEN_CODE":
                    case "VEN_CODE":
                        return _Convert.ToString(_VEN_CODE);
                    case "PORHDTM.BUYER_CODE":
                    case "BUYER_CODE":
                        return _Convert.ToString(_BUYER_CODE);
                    case "PORHDTM.DELY_CODE":
                    case "DELY_CODE":
                        return _Convert.ToString(_DELY_CODE);
                    case "PORHDTM.PO_ODTP_RMKS01":
                    case "PO_ODTP_RMKS01":
                        return _Convert.ToString(_PO_ODTP_RMKS01);
                    default:
                        throw new Exception("get Invalid Member[" + sAttributeName + "]");
                }
            }
            set
            {
                // Writes convert the incoming object through _Convert to the field's type and go
                // straight to the backing field; an unknown name throws.
                switch(sAttributeName.ToUpper())
                {
                    case "PO_NO":
                    case "PORHDTM.PO_NO":
                        _PO_NO = _Convert.ToString(value);
                        break;
                    case "ODTP_STATUS":
                    case "PORHDTM.ODTP_STATUS":
                        _ODTP_STATUS = _Convert.ToString(value);
                        break;
                    case "ODTP_CODE":
                    case "PORHDTM.ODTP_CODE":
                        _ODTP_CODE = _Convert.ToString(value);
                        break;
                    case "COMP_CODE":
                    case "PORHDTM.COMP_CODE":
                        _COMP_CODE = _Convert.ToString(value);
                        break;
                    case "CCY_CODE":
                    case "PORHDTM.CCY_CODE":
                        _CCY_CODE = _Convert.ToString(value);
                        break;
                    case "PO_PMT_CODE":
                    case "PORHDTM.PO_PMT_CODE":
                        _PO_PMT_CODE = _Convert.ToString(value);
                        break;
                    case "XCHG_RATE":
                    case "PORHDTM.XCHG_RATE":
                        _XCHG_RATE = _Convert.ToDecimal(value);
                        break;
                    case "PO_REQ_DATE":
                    case "PORHDTM.PO_REQ_DATE":
                        _PO_REQ_DATE = _Convert.ToDateTime(value);
                        break;
                    case "VEN_CODE":
                    case "PORHDTM.VEN_CODE":
                        _VEN_CODE = _Convert.ToString(value);
                        break;
                    case "BUYER_CODE":
                    case "PORHDTM.BUYER_CODE":
                        _BUYER_CODE = _Convert.ToString(value);
                        break;
                    case "DELY_CODE":
                    case "PORHDTM.DELY_CODE":
                        _DELY_CODE = _Convert.ToString(value);
                        break;
                    case "PO_ODTP_RMKS01":
                    case "PORHDTM.PO_ODTP_RMKS01":
                        _PO_ODTP_RMKS01 = _Convert.ToString(value);
                        break;
                    default:
                        throw new Exception("set Invalid Member[" + sAttributeName + "]");
                }
            }
        }

        //update CDF
        public void setCDFValue(string cName, string cValue)
        {
        }

        public string getCDFValue(string cName)
        {
            return ("");
        }
        
        /// <summary>
        /// Goes through the indexer, so an unknown column name throws instead of returning null;
        /// LOOKUP in _Retrieve relies on this to read the current value of COLUMN_REFX.
        /// </summary>
        public string getValue(string cName)
        {
            return this[cName].ToString();
        }
        
        //Method
        public void Initialize()
        {
            // Sets up the helpers; run this before any other method, as they read through the
            // objects it configures.
            _Initialize();
        }

        public override void Update()
        {
           _Update();
        }
        
        /// <summary>
        /// Validate is the public entry point for the reference checks, and AddNew and Update call
        /// it themselves.
        /// </summary>
        public override void Validate()
        {
            _Verify();
        }
        
        /// <summary>
        /// Also called by Retrieve when a load finds no row.
        /// </summary>
        public override void Default()
        {
            _Default();
        }

        public override void Retrieve(XEventArgs objEventArgs)
        {
            _Retrieve(objEventArgs);
        }

        public override void RetrieveParent(XEventArgs objEventArgs)
        {
            _RetrieveParent(objEventArgs);
        }

        public override void AddNew()
        {
            _AddNew();
        }

        public override void Delete()
        {
            _Delete();
        }

        public override void PNMLEvent(object sender, PNMLEventArgs e)
        {
            _PNMLEvent(sender, e);
        }

        /// <summary>
        /// Runs only the rights check; unlike the POST event of UserDefine it does not commit.
        /// </summary>
        public override void Post()
        {
               _Post();
        }
        public override void Approve()
        {
            _Approve();
        }
        /// <summary>
        /// A POST event here checks rights and then commits the transaction.
        /// </summary>
        public override void UserDefine(XEventArgs cMethod)
        {
            _UserDefine(cMethod);
        }

        public override void Trigger(string cAction)
        {
            _Trigger(cAction);
        }
        
        public override void TriggerBef(string cAction)
        {
            _TriggerBef(cAction);
        }
        
        public override void TriggerAft(string cAction)
        {
            _TriggerAft(cAction);
        }
    }
}
