/*
 * Drives one web form over the PORHDTM columns. Each request builds the controls, checks the
 * session and access rights, runs the requested action against a UID02580ABB instance, then
 * renders the window. _Init must run first: it creates objWebPanels, oXForm and both stream
 * contexts that later steps use, and it sets Authorize. _Process calls base.Process only when
 * Authorize is true, _Process_Aft feeds the grids, and _Render writes HTML and closes the
 * read-only context. Save copies control text into the business object before each action, and
 * Restore copies the results back. Values that must survive round trips are kept in objWebPanels
 * and objXStatus.
 */
using System;
using System.IO;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;
using System.Text;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Wxf;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel{
    /// <summary>
    /// Each override in the first region forwards to a private underscore-prefixed method, so the
    /// behaviour lives in those private methods. Every control is a field created at construction,
    /// so within one request the same instance is configured by _Init, filled by Restore and read
    /// by Save.
    /// </summary>
    public class UID02580AUI: Ixlelin.Framework.Business.BaseAction {

        /// <summary>
        /// Tag passed as the first argument of every ZZDebug and ZZTrace write in this class, so
        /// log lines from this form can be picked out by it.
        /// </summary>
        private const String ZFILE_NAME = "UID02580AUI";
        /// <summary>
        /// Read once, in _Init, where it is handed to oWebWxfPanel.ZZMUKI_EDITION; the detail panel
        /// is given no edition.
        /// </summary>
        private const String IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Created in _Init only inside the branch where the ACCESS right is granted. Every fixed
        /// control, each custom-field control and the dependency list are added to it before it is
        /// given to oWindow, and _Render later adds function and print buttons to it inside try
        /// blocks.
        /// </summary>
        private Ixlelin.Framework.UI.XForm  oXForm;
        /// <summary>
        /// Not created here: _Init takes it from the dbTab it builds. Values are addressed by the
        /// pair ("UID02580A", name). The names used are lookup, column, stage, view_status and
        /// XPO_NO. They are written during retrieve and render and read back by the ACTIVETAB
        /// retrieve.
        /// </summary>
        private Ixlelin.Framework.UI.WebPanels objWebPanels;
        /// <summary>
        /// Holds the record being edited as string values indexed by column name, plus properties
        /// such as COLUMN_REFX, DATA_STATUS and DATA_NUMBER. Save writes to it and Restore reads
        /// from it, both with the same twelve column names, so a column added to one must be added
        /// to the other.
        /// </summary>
        private UID02580ABB oBusinessLogic=new UID02580ABB();
        /// <summary>
        /// Answers AccessRight queries in _Init. ACCESS decides whether the form is built at all,
        /// and SECURITY_CODE decides whether the security, stage and audit captions are put on it.
        /// </summary>
        private Ixlelin.Framework.ZZDocsPermission _DocsPermission = new Ixlelin.Framework.ZZDocsPermission();

        //        FORM windows
        private Ixlelin.Framework.Business.XEventArgs objXEventArgs= new Ixlelin.Framework.Business.XEventArgs();
        /// <summary>
        /// Filled from the request in _Init through OnInit; it supplies the ZZ* state values,
        /// LOGON_LANG and ZZLiveBlock, and the PICKUP retrieve reads ZZEventOpts from it. _Render
        /// writes ZZXNowState and ZZStageCode back and hands it to oWindow, which is how those two
        /// values reach the next request's _Init.
        /// </summary>
        private Ixlelin.Framework.UI.XStatus    objXStatus=new Ixlelin.Framework.UI.XStatus();

        /// <summary>
        /// Its Text is the search value typed by the user. Retrieve stores it in objWebPanels under
        /// lookup, and _Process_Aft uses it in the main grid's where clause.
        /// </summary>
        private Ixlelin.Framework.UI.WebLookup  objWebLookup=new Ixlelin.Framework.UI.WebLookup();
        /// <summary>
        /// Its Text is the chosen lookup column: empty, the key ZZLOOKUP_ANY_COLUMN, or one of the
        /// PORHDTM.* keys added in _Init. Both retrieve methods and _Process_Aft branch on which of
        /// these it holds.
        /// </summary>
        private Ixlelin.Framework.UI.WebOption  objWebOption=new Ixlelin.Framework.UI.WebOption();

        /// <summary>
        /// The page container. _Init adds the panels, lookup, form and grid to it and sets access
        /// messages on it, _Process shows exception messages through it, and _Render adds the
        /// toolbar and renders it.
        /// </summary>
        private Ixlelin.Framework.UI.Window oWindow    =new Ixlelin.Framework.UI.Window();
        /// <summary>
        /// _Render replaces this with the button set the toolbar creates, and that replacement is
        /// what is added to the window.
        /// </summary>
        private Ixlelin.Framework.UI.WebBTNS    objWebBTNS=new Ixlelin.Framework.UI.WebBTNS();

        //SQL select
        private Ixlelin.Framework.UI.WebCellsPanel   oWebWxfPanel=new Ixlelin.Framework.UI.WebCellsPanel();
        /// <summary>
        /// Second grid panel, named Dtl in _Init. _Init sets its USQL_CODE to an empty string, and
        /// with that value the check in _Init does not add it to the window. _Process_Aft still
        /// gives it the key and contexts and calls its Process.
        /// </summary>
        private Ixlelin.Framework.UI.WebCellsPanel   oWebWxfDetal=new Ixlelin.Framework.UI.WebCellsPanel();

        //   Form Input
        
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE1=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// The six USECURITY_CODE captions are filled by Restore from the business object and are
        /// put on the form only when the user holds the SECURITY_CODE right. NEW_LINE is set only
        /// on the odd-numbered ones, so they sit in pairs.
        /// </summary>
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE2=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE3=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE4=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE5=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_CODE6=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// The audit captions UZADD_DATE, UZADD_USER, UZCHG_DATE and UZCHG_USER follow the same
        /// rule: Restore fills them, and they go on the form only with the SECURITY_CODE right.
        /// </summary>
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_UZADD_DATE=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_UZADD_USER=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_UZCHG_DATE=new Ixlelin.Framework.UI.WebCaption();

        private Ixlelin.Framework.UI.WebCaption objPORHDTM_UZCHG_USER=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// Restore fills this one from a non-string property through ToString, unlike the other
        /// captions.
        /// </summary>
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USECURITY_RIGHT=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// Not filled by Restore; _Render sets it to the current ZZStageCode just before rendering.
        /// </summary>
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_USTAGE_CODE=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// Hidden box carrying UXDIR_CODE from the business object. Restore fills it, and _Init
        /// gives it STAGEU_STATUS HIDDEN and Index 102002.
        /// </summary>
        private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE=new Ixlelin.Framework.UI.WebHideBox();

        /// <summary>
        /// _Init sets its text to the screen code UID02580A, and Restore does not change it.
        /// </summary>
        private Ixlelin.Framework.UI.WebCaption objPORHDTM_XUID_CODE=new Ixlelin.Framework.UI.WebCaption();

        /// <summary>
        /// Collects the controls _Init creates from custom-field definition rows. They are added to
        /// oXForm as well, but Save, Restore and Empty neither read nor write them.
        /// </summary>
        private System.Collections.Generic.List<Ixlelin.Framework.Business.AComponent> _ZZCDFElect= new System.Collections.Generic.List<Ixlelin.Framework.Business.AComponent>();

        /// <summary>
        /// Name of the action in progress. _Retrieve, _RetrieveParent, _AddNew, _Update and _Delete
        /// each set it on entry through the ATVT_CODE property.
        /// </summary>
        private String  _ATVT_CODE ="";
        /// <summary>
        /// Starts as NONE. Retrieve and user actions copy it from the business object, add and
        /// update set it to DATA, and _Render hands it to the toolbar.
        /// </summary>
        private String  _DATA_STATUS ="NONE";
        private bool    _AjaxCallback=false;

        //        Caption
        private Ixlelin.Framework.ZZCaptions   objULabel =new Ixlelin.Framework.ZZCaptions();
        //        USRDefine
        private Ixlelin.Framework.ZZUSRDefine  objZZUSRDefine =new Ixlelin.Framework.ZZUSRDefine();

        /// <summary>
        /// Key field: 12 characters, first on the form at Index 102000. A plain retrieve takes the
        /// key from its text, and _Initialize may prefill it from the request.
        /// </summary>
        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_PO_NO=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_ODTP_STATUS=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_ODTP_CODE=new Ixlelin.Framework.UI.WebTextBox();

        /// <summary>
        /// Each WebBrowser field is paired with the text box above it in _Init through the Browser
        /// property; only the text box carries the value that Save and Restore move.
        /// </summary>
        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_ODTP_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_COMP_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_COMP_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_CCY_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_CCY_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_PO_PMT_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_PO_PMT_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        /// <summary>
        /// Numeric entry that _Init sets to length 15 with 7 decimal places. Unlike the code fields
        /// it gets no browser.
        /// </summary>
        private Ixlelin.Framework.UI.WebFloatBox objPORHDTM_XCHG_RATE=new Ixlelin.Framework.UI.WebFloatBox();

        /// <summary>
        /// Date entry. Besides its own caption, _Init gives it a Title from the shared
        /// lbl_Date_Column_Title caption.
        /// </summary>
        private Ixlelin.Framework.UI.WebDateBox objPORHDTM_PO_REQ_DATE=new Ixlelin.Framework.UI.WebDateBox();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_VEN_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_VEN_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_BUYER_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_BUYER_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        private Ixlelin.Framework.UI.WebTextBox objPORHDTM_DELY_CODE=new Ixlelin.Framework.UI.WebTextBox();

        private Ixlelin.Framework.UI.WebBrowser objPORHDTM_DELY_CODEBrw=new Ixlelin.Framework.UI.WebBrowser();

        /// <summary>
        /// Remarks memo, 60 characters long and spanning 4 columns; it is the only fixed control
        /// with a COLSPAN above 1.
        /// </summary>
        private Ixlelin.Framework.UI.WebMemoBox objPORHDTM_PO_ODTP_RMKS01=new Ixlelin.Framework.UI.WebMemoBox();



        /// <summary>
        /// .ctor
        /// </summary>
        public UID02580AUI() {            
        }


        #region Override Method
        /// <summary>
        /// Entry points called through the base class. Each only forwards to the matching private
        /// method below, so behaviour changes belong there.
        /// </summary>
        public override void OnRetrieve(String cDefined_Code) {
            this._Retrieve(cDefined_Code);
        }
        public override void OnRetrieveParent(String cDefined_Code) {
            this._RetrieveParent(cDefined_Code);
        }
        public override void OnAddNew() {
            this._AddNew();
        }
        public override void OnUpdate() {
            this._Update();
        }
        public override void OnDelete() {
            this._Delete();
        }
        public override void OnUserDef(String cAction_Code,String cDefined_Code) {
            this._UserDef(cAction_Code, cDefined_Code);
        }
        public override void OnInit(System.Web.HttpContext objHttpContext) {
            this._Init(objHttpContext);
        }
        /// <summary>
        /// Forwards to _Process_Bef, whose body is empty, so nothing runs in this step.
        /// </summary>
        public override void Process_Bef() {
            this._Process_Bef();
        }
        public override void Process() {
            this._Process();
        }
        public override void Process_Aft() {
            this._Process_Aft();
        }
        /// <summary>
        /// The HtmlTextWriter overload builds and writes the page; the VContexts overload reaches a
        /// method that returns without writing.
        /// </summary>
        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter) {
            this._Render(objTextWriter);
        }
        public override void Render(Ixlelin.Framework.Wxf.VContexts oVContexts) {
            this._Render(oVContexts);
        }
        public override void OnDefault() {
            this._Default();
        }
        #endregion
        
        #region Feild Method
        /// <summary>
        /// Copies the twelve editable controls into the business object by column name, each as the
        /// control's Text string. Every add, update, delete and user action calls this first, so
        /// the business object acts on what is in the controls rather than on the values it held
        /// before.
        /// </summary>
        private void Save(){
            oBusinessLogic["PO_NO"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text;
            oBusinessLogic["ODTP_STATUS"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Text;
            oBusinessLogic["ODTP_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Text;
            oBusinessLogic["COMP_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Text;
            oBusinessLogic["CCY_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Text;
            oBusinessLogic["PO_PMT_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Text;
            // The rate and the date go in as the raw Text of a float box and a date box, with no
            // conversion here.
            oBusinessLogic["XCHG_RATE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Text;
            oBusinessLogic["PO_REQ_DATE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Text;
            oBusinessLogic["VEN_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Text;
            oBusinessLogic["BUYER_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Text;
            oBusinessLogic["DELY_CODE"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Text;
            oBusinessLogic["PO_ODTP_RMKS01"]=((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Text;
        }
        
        /// <summary>
        /// Copies the same twelve values back into the controls, then fills the security, audit and
        /// directory captions from business object properties. Retrieve, add, update and user
        /// actions call it after the business call, so the form shows what the business object
        /// holds after the action, including values it changed.
        /// </summary>
        private void Restore(){
            // Keeps the current key in objWebPanels under XPO_NO; the ACTIVETAB retrieve reads it
            // back to reload the same record when the tab is shown again.
            objWebPanels["UID02580A","XPO_NO"]=oBusinessLogic.getValue("PO_NO");
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text=oBusinessLogic.getValue("PO_NO");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Text=oBusinessLogic.getValue("ODTP_STATUS");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Text=oBusinessLogic.getValue("ODTP_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Text=oBusinessLogic.getValue("COMP_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Text=oBusinessLogic.getValue("CCY_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Text=oBusinessLogic.getValue("PO_PMT_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Text=oBusinessLogic.getValue("XCHG_RATE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Text=oBusinessLogic.getValue("PO_REQ_DATE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Text=oBusinessLogic.getValue("VEN_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Text=oBusinessLogic.getValue("BUYER_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Text=oBusinessLogic.getValue("DELY_CODE");
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Text=oBusinessLogic.getValue("PO_ODTP_RMKS01");

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE1).Text=oBusinessLogic.USECURITY_CODE1;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE2).Text=oBusinessLogic.USECURITY_CODE2;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE3).Text=oBusinessLogic.USECURITY_CODE3;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE4).Text=oBusinessLogic.USECURITY_CODE4;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE5).Text=oBusinessLogic.USECURITY_CODE5;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE6).Text=oBusinessLogic.USECURITY_CODE6;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_RIGHT).Text=oBusinessLogic.USECURITY_RIGHT.ToString();

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_DATE).Text=oBusinessLogic.UZADD_DATE;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_USER).Text=oBusinessLogic.UZADD_USER;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_DATE).Text=oBusinessLogic.UZCHG_DATE;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_USER).Text=oBusinessLogic.UZCHG_USER;
            ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).Text = this.oBusinessLogic.UXDIR_CODE;
        }
        
        /// <summary>
        /// Fills the twelve editable controls with the business object's defaults and logs each
        /// value, leaving the captions as they are. It ends by setting the current state and stage
        /// from the event state and stage read in _Init.
        /// </summary>
        private void _Default(){
            // Must run before the copies below, which read what Default has put in the business
            // object.
            oBusinessLogic.Default();
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text=oBusinessLogic.getValue("PO_NO");
            ZZDebug.Write(ZFILE_NAME,"PO_NO="+oBusinessLogic.getValue("PO_NO"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Text=oBusinessLogic.getValue("ODTP_STATUS");
            ZZDebug.Write(ZFILE_NAME,"ODTP_STATUS="+oBusinessLogic.getValue("ODTP_STATUS"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Text=oBusinessLogic.getValue("ODTP_CODE");
            ZZDebug.Write(ZFILE_NAME,"ODTP_CODE="+oBusinessLogic.getValue("ODTP_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Text=oBusinessLogic.getValue("COMP_CODE");
            ZZDebug.Write(ZFILE_NAME,"COMP_CODE="+oBusinessLogic.getValue("COMP_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Text=oBusinessLogic.getValue("CCY_CODE");
            ZZDebug.Write(ZFILE_NAME,"CCY_CODE="+oBusinessLogic.getValue("CCY_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Text=oBusinessLogic.getValue("PO_PMT_CODE");
            ZZDebug.Write(ZFILE_NAME,"PO_PMT_CODE="+oBusinessLogic.getValue("PO_PMT_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Text=oBusinessLogic.getValue("XCHG_RATE");
            ZZDebug.Write(ZFILE_NAME,"XCHG_RATE="+oBusinessLogic.getValue("XCHG_RATE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Text=oBusinessLogic.getValue("PO_REQ_DATE");
            ZZDebug.Write(ZFILE_NAME,"PO_REQ_DATE="+oBusinessLogic.getValue("PO_REQ_DATE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Text=oBusinessLogic.getValue("VEN_CODE");
            ZZDebug.Write(ZFILE_NAME,"VEN_CODE="+oBusinessLogic.getValue("VEN_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Text=oBusinessLogic.getValue("BUYER_CODE");
            ZZDebug.Write(ZFILE_NAME,"BUYER_CODE="+oBusinessLogic.getValue("BUYER_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Text=oBusinessLogic.getValue("DELY_CODE");
            ZZDebug.Write(ZFILE_NAME,"DELY_CODE="+oBusinessLogic.getValue("DELY_CODE"));
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Text=oBusinessLogic.getValue("PO_ODTP_RMKS01");
            ZZDebug.Write(ZFILE_NAME,"PO_ODTP_RMKS01="+oBusinessLogic.getValue("PO_ODTP_RMKS01"));
            

            // The closing pair used by every action: ZZXNowState and ZZStageCode take
            // ZZEventStatus and ZZEventStage. _Render later stores them back into objXStatus.
            this.ZZXNowState  =this.ZZEventStatus;
            this.ZZStageCode  =this.ZZEventStage;
        }
        
        /// <summary>
        /// Clears the twelve editable controls and the matching business values; _Delete calls it
        /// after the delete is committed. The captions and the hidden directory box keep their
        /// text.
        /// </summary>
        private void Empty(){
            // Records the key before it is cleared. Without this step the previous key would be
            // gone, because the lines below set it to an empty string.
            oBusinessLogic.PREV_DATA=oBusinessLogic.PO_NO;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Text="";
            
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Text="";
            
            // The business values are cleared as well as the controls, so the NEXT retrieve that
            // follows in _Delete starts from empty strings.
            oBusinessLogic["PO_NO"]="";
            oBusinessLogic["ODTP_STATUS"]="";
            oBusinessLogic["ODTP_CODE"]="";
            oBusinessLogic["COMP_CODE"]="";
            oBusinessLogic["CCY_CODE"]="";
            oBusinessLogic["PO_PMT_CODE"]="";
            oBusinessLogic["XCHG_RATE"]="";
            oBusinessLogic["PO_REQ_DATE"]="";
            oBusinessLogic["VEN_CODE"]="";
            oBusinessLogic["BUYER_CODE"]="";
            oBusinessLogic["DELY_CODE"]="";
            oBusinessLogic["PO_ODTP_RMKS01"]="";
        }
        #endregion

        #region Trigger Definition
        /// <summary>
        /// Business-logic hooks. Trigger runs TriggerBef, the business Trigger and TriggerAft, in
        /// that order, for the same action name.
        /// </summary>
        public override void TriggerBef(String cAction) {        	
            oBusinessLogic.TriggerBef(cAction);
        }
        public override void Trigger(String cAction) {
            this.TriggerBef(cAction);
            oBusinessLogic.Trigger(cAction);
            this.TriggerAft(cAction);
        }
        /// <summary>
        /// After the business hook, only ODTP_STATUS is copied back to its control, so a status the
        /// hook changed becomes visible without a full Restore.
        /// </summary>
        public override void TriggerAft(String cAction) {
            oBusinessLogic.TriggerAft(cAction);
            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Text=oBusinessLogic.getValue("ODTP_STATUS");
        }
        #endregion

        #region Retrieve Method
        /// <summary>
        /// Loads a record according to cDefined_Code. LOOKUP sets search criteria from the lookup
        /// pair, PICKUP loads values passed in ZZEventOpts, and ACTIVETAB restores what
        /// objWebPanels kept. Any other code, such as FIRST or NEXT, uses the key in the PO_NO text
        /// box. The business Retrieve then runs with the event arguments and Restore fills the
        /// form.
        /// </summary>
        private void _Retrieve(String cDefined_Code) {
            this.ATVT_CODE="RETRIEVE";
            // The code reaches the business object only through objXEventArgs, which Retrieve
            // receives below.
            objXEventArgs.UDEF_CODE = cDefined_Code;
            if( cDefined_Code == "LOOKUP" ) {
                // An empty column means none was chosen on this request; the else branch below
                // then reuses the column already held in COLUMN_REFX.
                if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text != "") {
                    if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text != "ZZLOOKUP_ANY_COLUMN"){
                        // Single column: the lookup text is stored under the option key itself,
                        // and COLUMN_REFX names that column. For example, option PORHDTM.VEN_CODE
                        // with text V01 sets oBusinessLogic["PORHDTM.VEN_CODE"] to V01.
                        oBusinessLogic[((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text] = ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        oBusinessLogic.COLUMN_REFX =((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text;
                        
                        // Stored so that the ACTIVETAB branch can put the same lookup text and
                        // column back into the controls on a later request.
                        objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        objWebPanels["UID02580A","column"]=oBusinessLogic.COLUMN_REFX;
                    }else{
                        // Any-column search builds the list of ten searchable columns, each
                        // prefixed with a semicolon:
                        // ";PORHDTM.PO_NO;PORHDTM.ODTP_STATUS;...;PORHDTM.PO_ODTP_RMKS01".
                        // XCHG_RATE and PO_REQ_DATE are not in it. The same list is built in
                        // _RetrieveParent and in _Process_Aft, so a new searchable column must be
                        // added in all three.
                        String cColumns="";
                        cColumns +=";PORHDTM.PO_NO";
                        
                        cColumns +=";PORHDTM.ODTP_STATUS";
                        
                        cColumns +=";PORHDTM.ODTP_CODE";
                        
                        cColumns +=";PORHDTM.COMP_CODE";
                        
                        cColumns +=";PORHDTM.CCY_CODE";
                        
                        cColumns +=";PORHDTM.PO_PMT_CODE";
                        
                        cColumns +=";PORHDTM.VEN_CODE";
                        
                        cColumns +=";PORHDTM.BUYER_CODE";
                        
                        cColumns +=";PORHDTM.DELY_CODE";
                        
                        cColumns +=";PORHDTM.PO_ODTP_RMKS01";
                        
                        // In this branch the search text goes to COLUMN_DATA instead of a named
                        // column, and COLUMN_REFX carries the whole list.
                        oBusinessLogic.COLUMN_DATA =((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        oBusinessLogic.COLUMN_REFX =cColumns;
                        
                        objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        // Stores the marker rather than the list, so ACTIVETAB restores the
                        // any-column choice in the option control.
                        objWebPanels["UID02580A","column"]="ZZLOOKUP_ANY_COLUMN";
                    }
                } else {
                    // No column chosen: the text is written into whichever column COLUMN_REFX
                    // names at this point, and COLUMN_REFX is then reset to PO_NO. For example, if
                    // it still held VEN_CODE, the text lands in VEN_CODE, and the next request
                    // without a column starts from PO_NO.
                    oBusinessLogic[oBusinessLogic.COLUMN_REFX] = ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                    oBusinessLogic.COLUMN_REFX ="PO_NO";
                    objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                    objWebPanels["UID02580A","column"]=oBusinessLogic.COLUMN_REFX;
                }
            } else if( cDefined_Code == "PICKUP" ){
                // PICKUP values arrive as one string in ZZEventOpts. Pairs are separated by '|'
                // and name from value by '=', and DecodeBase64 is set on the Spliter so that it
                // decodes Base64.
                String cWindowOpts=objXStatus["ZZEventOpts"];
                
                Ixlelin.Framework.Util.Spliter oSpliter=new Ixlelin.Framework.Util.Spliter(cWindowOpts);
                
                oSpliter.Separator  ='|';
                oSpliter.Separatorb ='=';
                oSpliter.DecodeBase64 = true;
                
                oSpliter.Split();
                
                // Each id in XObject is used as a business key and given its split value, so each
                // name in ZZEventOpts becomes a key of oBusinessLogic exactly as written.
                for(int this_count=0; this_count< oSpliter.XObject.Count; this_count++){
                    String cObjectId=(String)oSpliter.XObject[this_count];
                    oBusinessLogic[cObjectId] = oSpliter[cObjectId];
                }
            } else if( cDefined_Code == "ACTIVETAB" ){
                ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text=objWebPanels["UID02580A","lookup"];
                ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text=objWebPanels["UID02580A","column"];
                // Restores the lookup controls and the stage saved by an earlier retrieve and by
                // _Render, then sets the key kept under XPO_NO so the same record is reloaded.
                this.ZZEventStage=objWebPanels["UID02580A","stage"];
                
                oWebWxfPanel.VIEW_STATUS=objWebPanels.getVContexts("UID02580A","view_status");
                oBusinessLogic["PO_NO"]=objWebPanels["UID02580A","XPO_NO"];
            }else {
                // Default branch: the key comes from the PO_NO text box, so FIRST, NEXT and any
                // other code use whatever it holds. After Empty in _Delete, that is an empty
                // string.
                oBusinessLogic.PO_NO = ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text;
            }

            oBusinessLogic.Retrieve(objXEventArgs);

            // Copied here so that _Render's toolbar receives the status this retrieve produced.
            DATA_STATUS=oBusinessLogic.DATA_STATUS;

            ZZTrace.Write(ZFILE_NAME,"cDefined_Code ="  + cDefined_Code);
            ZZTrace.Write(ZFILE_NAME,"DATA_NUMBER ="    + oBusinessLogic.DATA_NUMBER);
            // A lookup refills the form only when exactly one record matched (DATA_NUMBER 1); with
            // none or several, the controls keep what they hold. Every other retrieve calls
            // Restore unconditionally.
            if( cDefined_Code == "LOOKUP" ) {
                if( oBusinessLogic.DATA_NUMBER == 1 ) {
                    this.Restore();
                }
            } else {
                this.Restore();
            }
            this.ZZXNowState  = this.ZZEventStatus;
            this.ZZStageCode  = this.ZZEventStage;
        }

        /// <summary>
        /// Handles the criteria the same way as _Retrieve, calls RetrieveParent on the business
        /// object, and then reloads through _Retrieve("FIRST"). That second call overwrites
        /// ATVT_CODE, UDEF_CODE and DATA_STATUS and takes the key branch, so the record shown is
        /// the one whose key is in the PO_NO text box at that point.
        /// </summary>
        private void _RetrieveParent(String cDefined_Code) {
            this.ATVT_CODE="RETRIEVE";
            objXEventArgs.UDEF_CODE = cDefined_Code;
            
            if( cDefined_Code == "LOOKUP" ) {
                if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text != "") {
                    if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text != "ZZLOOKUP_ANY_COLUMN"){
                        oBusinessLogic[((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text] = ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        oBusinessLogic.COLUMN_REFX =((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text;
                        
                        objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        objWebPanels["UID02580A","column"]=oBusinessLogic.COLUMN_REFX;
                    }else{
                        String cColumns="";
                        cColumns +=";PORHDTM.PO_NO";
                        
                        cColumns +=";PORHDTM.ODTP_STATUS";
                        
                        cColumns +=";PORHDTM.ODTP_CODE";
                        
                        cColumns +=";PORHDTM.COMP_CODE";
                        
                        cColumns +=";PORHDTM.CCY_CODE";
                        
                        cColumns +=";PORHDTM.PO_PMT_CODE";
                        
                        cColumns +=";PORHDTM.VEN_CODE";
                        
                        cColumns +=";PORHDTM.BUYER_CODE";
                        
                        cColumns +=";PORHDTM.DELY_CODE";
                        
                        cColumns +=";PORHDTM.PO_ODTP_RMKS01";
                        
                        oBusinessLogic.COLUMN_DATA =((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        oBusinessLogic.COLUMN_REFX =cColumns;
                        
                        objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                        objWebPanels["UID02580A","column"]="ZZLOOKUP_ANY_COLUMN";
                    }
                } else {
                    oBusinessLogic[oBusinessLogic.COLUMN_REFX] = ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                    oBusinessLogic.COLUMN_REFX ="PO_NO";
                    objWebPanels["UID02580A","lookup"]=((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text;
                    objWebPanels["UID02580A","column"]=oBusinessLogic.COLUMN_REFX;
                }
            } else if( cDefined_Code == "PICKUP" ){
                String cWindowOpts=objXStatus["ZZEventOpts"];
                
                Ixlelin.Framework.Util.Spliter oSpliter=new Ixlelin.Framework.Util.Spliter(cWindowOpts);
                
                oSpliter.Separator  ='|';
                oSpliter.Separatorb ='=';
                oSpliter.DecodeBase64 = true;
                
                oSpliter.Split();
                
                for(int this_count=0; this_count< oSpliter.XObject.Count; this_count++){
                    String cObjectId=(String)oSpliter.XObject[this_count];
                    oBusinessLogic[cObjectId] = oSpliter[cObjectId];
                }
            } else if( cDefined_Code == "ACTIVETAB" ){
                ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text=objWebPanels["UID02580A","lookup"];
                ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text=objWebPanels["UID02580A","column"];
                this.ZZEventStage=objWebPanels["UID02580A","stage"];
                
                oWebWxfPanel.VIEW_STATUS=objWebPanels.getVContexts("UID02580A","view_status");
                oBusinessLogic["PO_NO"]=objWebPanels["UID02580A","XPO_NO"];
            }else {
                oBusinessLogic.PO_NO = ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text;
            }

            oBusinessLogic.RetrieveParent(objXEventArgs);

            DATA_STATUS=oBusinessLogic.DATA_STATUS;

            ZZTrace.Write(ZFILE_NAME,"cDefined_Code ="  + cDefined_Code);
            ZZTrace.Write(ZFILE_NAME,"DATA_NUMBER ="    + oBusinessLogic.DATA_NUMBER);
            if( cDefined_Code == "LOOKUP" ) {
                if( oBusinessLogic.DATA_NUMBER == 1 ) {
                    
                }
            } else {
                
            }
            // The nested retrieve performs the Restore and sets ZZXNowState and ZZStageCode
            // itself; the two lines below then set them again from the base values.
            this._Retrieve("FIRST");
            base.ZZXNowState  = base.ZZEventStatus;
            base.ZZStageCode  = base.ZZEventStage;
        }
        #endregion

        #region AddNew
        /// <summary>
        /// Runs Save, then the business AddNew, then a commit on the writable context, then
        /// Restore. If AddNew throws, the commit and Restore are skipped and the exception passes
        /// to the caller.
        /// </summary>
        private void _AddNew() {
            this.ATVT_CODE="ADDNEW";
            this.Save();
            oBusinessLogic.AddNew();
            // Commits base.Trans, the writable context that _Init creates and also hands to the
            // business object.
            this.Trans.Commit();
            this.Restore();
            base.ZZXNowState  = base.ZZEventStatus;
            base.ZZStageCode  = base.ZZEventStage;
            // Marks the form as showing a record; _Render passes this to the toolbar.
            this.DATA_STATUS="DATA";
            
        }
        #endregion
        #region Update
        /// <summary>
        /// Same sequence as _AddNew with the business Update: controls saved, change committed,
        /// results restored, DATA_STATUS set to DATA.
        /// </summary>
        private void _Update() {
            this.ATVT_CODE="UPDATE";
            this.Save();    
            oBusinessLogic.Update();        
            this.Trans.Commit();
            this.Restore();
            base.ZZXNowState  = base.ZZEventStatus;
            base.ZZStageCode  = base.ZZEventStage;
            this.DATA_STATUS="DATA";
        
        }
        #endregion
        #region Delete
        /// <summary>
        /// Saves the controls so the business Delete acts on the displayed record, commits, clears
        /// the form with Empty, then moves on with OnRetrieve("NEXT"). DATA_STATUS is not set here;
        /// the NEXT retrieve copies it from the business object.
        /// </summary>
        private void _Delete() {
            this.ATVT_CODE="DELETE";
            this.Save();
            oBusinessLogic.Delete();
            this.Trans.Commit();
            this.Empty();
            // Goes through the public override, so it runs _Retrieve with NEXT. That branch reads
            // the PO_NO text box, which Empty has just cleared, while PREV_DATA still holds the
            // deleted key.
            this.OnRetrieve("NEXT");
            base.ZZXNowState  = base.ZZEventStatus;
            base.ZZStageCode  = base.ZZEventStage;
        }
        #endregion
        #region User Define Method
        /// <summary>
        /// Runs a user-defined action. The event arguments carry the defined code, the action code,
        /// the state before the action and the sender id; then the controls are saved, UserDefine
        /// runs and Restore shows the result.
        /// </summary>
        private void _UserDef(String cAction_Code,String cDefined_Code) {
            objXEventArgs.UDEF_CODE = cDefined_Code;
            objXEventArgs.Events    = cAction_Code;
            // Taken before the state is updated below, so the business object sees the state the
            // form was in when the user acted.
            objXEventArgs.STATUS_CODE = base.ZZXNowState;
            objXEventArgs.Sender    = "UID02580A";
            //   Save
            this.Save();

            oBusinessLogic.UserDefine(objXEventArgs);

            this.Restore();

            base.ZZXNowState  = base.ZZEventStatus;
            base.ZZStageCode  = base.ZZEventStage;
            
            ZZDebug.Write(ZFILE_NAME,cAction_Code + "," + cDefined_Code);
            // Read last, after Restore, so it reflects the business object after UserDefine.
            DATA_STATUS=oBusinessLogic.DATA_STATUS;
        }
        #endregion

        #region Process Method
        /// <summary>
        /// Runs base.Process only when _Init set Authorize, inside exception handling that shows a
        /// message on oWindow and rolls back the writable context. The catches are tried in the
        /// order written, so a LogisticException is handled by the first block even if it would
        /// also match a later type. Trans.Close in finally runs on every path, including the
        /// unauthorized one.
        /// </summary>
        private void _Process() {
            try {   
                //  Section  Process
              if (base.Authorize) {
                    base.Process();       
                }
            } catch( LogisticException logisticEx ) {
		        ZZTrace.Write(ZFILE_NAME,"=========================================1");
                try {
                    // Licence codes get a caption built as lbl_ plus the code, so LicenseNotAllow
                    // looks up lbl_LicenseNotAllow, and it is shown as the window's XMessage. Any
                    // other code is turned into a message box through MessageInfo.
                    if( logisticEx.Logistic == "LicenseNotAllow" || logisticEx.Logistic == "InvalidLicense" ) {
                        // A fresh caption object is built here with the read-only context, so the
                        // message does not rely on the objULabel configured in _Init.
                        objULabel=new Ixlelin.Framework.ZZCaptions();
                        objULabel.LOGON_LANG=this.LOGON_LANG;
                        objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                        objULabel.Trans=this.ReadMode;
                        
                        oWindow.XMessage = objULabel.Caption(this.UID_CODE,"lbl_"+logisticEx.Logistic);
                    } else {
                        Ixlelin.Framework.MessageInfo objMsgInfo=new Ixlelin.Framework.MessageInfo();
                        objMsgInfo.DbName=this.DbName;
                        objMsgInfo.Trans=this.ReadMode;
                        objMsgInfo.ZZLiveBlock=base.ZZLiveBlock;

                        // MessageInfo builds the text from the screen id and the exception's Name,
                        // Logistic and Refx values, reading through the read-only context.
                        oWindow.MessageBox(objMsgInfo.XMessageInfo("UID02580A", logisticEx.Name,logisticEx.Logistic,logisticEx.Refx));
                        ZZTrace.Write(ZFILE_NAME, "LogisticException,Message=[" +
                              logisticEx.Message + "," +
                               logisticEx.Name    + ",Logistic\\" +
                               logisticEx.Logistic + "," +
                               logisticEx.Refx +
                              "]<HR>Source=[" +
                              logisticEx.Source + "]<HR>StackTrace=[" +
                              logisticEx.StackTrace +"]<HR>TargetSite=[" +
                              logisticEx.TargetSite + "]");
                    }
                } catch(Exception oEx) {
                }

		        ZZTrace.Write(ZFILE_NAME,"=========================================1-1");
                // Rollback has its own try, separate from building the message, so a failure while
                // building the message does not stop the rollback, and a rollback failure is only
                // traced.
                try {
		            ZZTrace.Write(ZFILE_NAME,"=========================================1-2");
                    this.Trans.RollBack();

		            ZZTrace.Write(ZFILE_NAME,"=========================================1-3");
                } catch(Exception oEx) {
		            ZZTrace.Write(ZFILE_NAME,"=========================================1-4");
                    ZZTrace.Write(ZFILE_NAME, "ObjectException,Message=[" +
                          oEx.Message + "]<HR>Source=[" +
                          oEx.Source + "]<HR>StackTrace=[" +
                          oEx.StackTrace +"]<HR>TargetSite=[" +
                          oEx.TargetSite + "]");
                }
		        ZZTrace.Write(ZFILE_NAME,"=========================================1-5");
            } catch( ObjectException objEx ) {
		        // An ObjectException or any other exception is handled alike: the message, source,
		        // stack and target site are traced, the message is shown in a box, and a rollback
		        // is attempted whose own failure is ignored.
		        ZZTrace.Write(ZFILE_NAME,"=========================================2");
                ZZTrace.Write(ZFILE_NAME, "ObjectException,Message=[" +
                      objEx.Message + "]<HR>Source=[" +
                      objEx.Source + "]<HR>StackTrace=[" +
                      objEx.StackTrace +"]<HR>TargetSite=[" +
                      objEx.TargetSite + "]");
                oWindow.MessageBox(objEx.Message);

                try {
                    this.Trans.RollBack();
                } catch (Exception e1){
                }
            } catch( Exception oEx ) {
		        ZZTrace.Write(ZFILE_NAME,"=========================================3");

                ZZTrace.Write(ZFILE_NAME, "Exception,Message=[" +
                      oEx.Message + "]<HR>Source=[" +
                      oEx.Source + "]<HR>StackTrace=[" +
                      oEx.StackTrace +"]<HR>TargetSite=[" +
                      oEx.TargetSite + "]");
                oWindow.MessageBox(oEx.Message);
                try {
                    this.Trans.RollBack();
                } catch (Exception e1){
                }
            } finally {
                // Closes the writable context on every path; the read-only context is closed
                // separately, at the end of _Render.
                this.Trans.Close();
                ZZDebug.Write(ZFILE_NAME, "Finally");
            }
        }
        private void _Process_Bef() {
        }
        /// <summary>
        /// Prepares and runs both grids after the action. It adds the lookup filter to the main
        /// grid, points both grids at the current record's key with the read-only context,
        /// processes them, then checks in with XLiveManagement. Any exception is traced and not
        /// rethrown, so a grid failure does not stop the request from continuing.
        /// </summary>
        private void _Process_Aft() {
            oWebWxfPanel.ZZEventArgs=base.ZZEventArgs;
            try {
                if( oWebWxfPanel.USQL_CODE!="") {
                    // A filter is added only when a column and a search text are both present.
                    if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text!="" && ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text!="") {
                        String cColumns="";
                        //--------------------  PORHDTM
                        cColumns +=";PORHDTM.PO_NO";
                        cColumns +=";PORHDTM.ODTP_STATUS";
                        cColumns +=";PORHDTM.ODTP_CODE";
                        cColumns +=";PORHDTM.COMP_CODE";
                        cColumns +=";PORHDTM.CCY_CODE";
                        cColumns +=";PORHDTM.PO_PMT_CODE";
                        cColumns +=";PORHDTM.VEN_CODE";
                        cColumns +=";PORHDTM.BUYER_CODE";
                        cColumns +=";PORHDTM.DELY_CODE";
                        cColumns +=";PORHDTM.PO_ODTP_RMKS01";
                        ZZTrace.Write(ZFILE_NAME,"lookup_xxxxxx"+((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text);
                        // The option text decides among three filter forms. Text containing ';' is
                        // a column list used as given, the ZZLOOKUP_ANY_COLUMN key is expanded to
                        // the ten-column list above, and anything else is one column passed with
                        // an empty first argument. For example, PORHDTM.BUYER_CODE with text B1
                        // gives AddXWhereClause("", "PORHDTM.BUYER_CODE", "B1").
                        if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text.IndexOf(";") >= 0) {
                            oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text, ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text);
                        } else if( ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text== "ZZLOOKUP_ANY_COLUMN") {
                            oWebWxfPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", cColumns, ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text);
                        } else {
                            oWebWxfPanel.AddXWhereClause("", ((Ixlelin.Framework.Business.AComponent)this.objWebOption).Text, ((Ixlelin.Framework.Business.AComponent)this.objWebLookup).Text);
                        }
                    }
                }
                if( this.oWebWxfDetal.USQL_CODE!="") {
                }
                // Both grids get the business object's PK_DATA as their pointer value, so they
                // follow the record that the action just left in the business object.
                oWebWxfPanel.Pointer_Value       = oBusinessLogic.PK_DATA;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfPanel).Trans              = this.ReadMode;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfPanel).DbName             = this.DbName;
                oWebWxfDetal.Pointer_Value       = oBusinessLogic.PK_DATA;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfDetal).Trans              = this.ReadMode;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfDetal).DbName             = this.DbName;
                
                ((Ixlelin.Framework.Business.AComponent)oWebWxfPanel).Process();        
                ((Ixlelin.Framework.Business.AComponent)oWebWxfDetal).Process();
               
		        // Checks in the live block for this database and screen; this is reached only if
		        // the grid processing above did not throw.
		        XLiveManagement objXLiveManagement=XLiveManagement.getInstance();
        		objXLiveManagement.DbName=this.DbName;
        		objXLiveManagement.CheckIn(base.ZZLiveBlock,this.DbName,this.UID_CODE);
            } catch(Exception objEx) {
                ZZTrace.Write(ZFILE_NAME, "Exception,Message=[" +
                      objEx.Message + "]<HR>Source=[" +
                      objEx.Source + "]<HR>StackTrace=[" +
                      objEx.StackTrace +"]<HR>TargetSite=[" +
                      objEx.TargetSite + "]");
            } finally {
            }
        }
        #endregion

        #region Initialize
        /// <summary>
        /// When the request value lnk_PORHDTM_PO_NO is not empty, it replaces the key text box's
        /// content. _Init calls this only when ZZXNowBlock is empty.
        /// </summary>
        private void _Initialize() {
            if( Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_PORHDTM_PO_NO")!="") {
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Text = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_PORHDTM_PO_NO");
            }
        }
        #endregion


        #region Init
        /// <summary>
        /// Builds everything one request needs, in an order the later steps depend on. It sets the
        /// screen code, database, state values, both stream contexts, language, captions and
        /// panels, then runs the authorization checks and, when access is granted, builds the whole
        /// form. It ends by wiring the business object, which happens whether or not access was
        /// granted.
        /// </summary>
        private void _Init(System.Web.HttpContext objHttpContext) {
            // Set first because the captions, permissions, tabs, options and buttons configured
            // below all key on UID_CODE.
            base.UID_CODE    ="UID02580A";
            base.DbName      =Ixlelin.Framework.Util.ZZGeneral.DbName();

            objXStatus.OnInit(objHttpContext);
            objXStatus["ZZXUID_CODE"]   =this.UID_CODE;
            // The same query code string is assigned to the main grid's USQL_CODE later in this
            // method.
            objXStatus["ZZUSQL_CODE"]   ="QID02580A";
            //  初始化 Web UI 與屬性狀態
            ZZLiveBlock     =objXStatus["ZZLiveBlock"];
            // These values bring back the event and state of the previous round trip; _Render
            // writes ZZXNowState and ZZStageCode into objXStatus, which closes that loop.
            ZZEventStatus   =objXStatus["ZZEventStatus"];
            ZZEventStage    =objXStatus["ZZEventStage"];
            ZZEventArgs     =objXStatus["ZZEventArgs"];
            ZZXNowState     =objXStatus["ZZXNowState"];
            ZZStageCode     =objXStatus["ZZStageCode"];
            

            LOGON_LANG      =objXStatus["LOGON_LANG"];
                        
            this.oWindow.ZZLiveBlock =this.ZZLiveBlock;
            
            // Two stream contexts on the same database. Trans is writable and is the one the
            // actions commit, roll back and close. ReadMode is read-only and is shared by
            // captions, lookups, permissions, grids, toolbars and the window.
            base.Trans=new StreamContext();
            base.Trans.DbName=base.DbName;
            base.Trans.Writeable = true;
            base.Trans.LOGON_LANG=base.LOGON_LANG;
            base.Trans.ZZLiveBlock=this.ZZLiveBlock;
            base.ReadMode=new StreamContext();
            base.ReadMode.DbName=base.DbName;
            base.ReadMode.LOGON_LANG=base.LOGON_LANG;
            base.ReadMode.ZZLiveBlock=this.ZZLiveBlock;
            base.ReadMode.Writeable  = false;
		
            XLiveManagement objXLiveManagement=XLiveManagement.getInstance();
            objXLiveManagement.DbName=this.DbName;
            // When the status carries no language, it is taken from the live block held by
            // XLiveManagement, if there is one, and written back into objXStatus for the next
            // request. This runs before objULabel and the panels are configured, so they receive
            // the resolved language.
            if(base.LOGON_LANG=="") {                
                Object objXLive=objXLiveManagement[this.ZZLiveBlock];
                if( objXLive!=null ) {
                    Ixlelin.Framework.XLiveBlock fooXLiveBlock=(Ixlelin.Framework.XLiveBlock)objXLive;
                    base.LOGON_LANG=fooXLiveBlock.LOGON_LANG;
                    objXStatus["LOGON_LANG"]=base.LOGON_LANG;
                }
            }
            // An empty logon id returned here is what the first authorization check below treats
            // as a timed-out session.
            base.ZZLOGON_ID=objXLiveManagement.ZZLOGON_ID(base.ZZLiveBlock);
      
            this.objULabel=new Ixlelin.Framework.ZZCaptions();
            this.objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
            this.objULabel.Trans=this.ReadMode;
            this.objULabel.DbName=base.DbName;
            this.objULabel.LOGON_LANG=base.LOGON_LANG;

            oWebWxfPanel.ZZMUKI_EDITION=IXLELIN_EDITION;
            oWebWxfPanel.LOGON_LANG=base.LOGON_LANG;
            oWebWxfDetal.LOGON_LANG=base.LOGON_LANG;
            // The main grid is named Wxf and the detail grid Dtl; only the main grid was given the
            // edition above.
            oWebWxfPanel.Name="Wxf";
            oWebWxfDetal.Name="Dtl";

            this._DocsPermission.ZZLiveBlock=this.ZZLiveBlock ;
            this._DocsPermission.Trans=this.ReadMode;
            oBusinessLogic.ZZLiveBlock=this.ZZLiveBlock;
            
            // The dbTab is created with the screen code and language, and its Panels become
            // objWebPanels. This must happen before any retrieve or render, because those index
            // objWebPanels directly.
            Ixlelin.Framework.UI.dbTab objDocsTab=new Ixlelin.Framework.UI.dbTab();
            objDocsTab.ZZLiveBlock  =base.ZZLiveBlock;
            objDocsTab.UID_CODE     =this.UID_CODE;
            objDocsTab.LOGON_LANG   =this.LOGON_LANG;
            objDocsTab.Trans        =this.ReadMode;
            objDocsTab.Create();
            
            this.objWebPanels=objDocsTab.Panels;
            this.oWindow.AddPanels(this.objWebPanels);

            // Reads settings through the writable context; below it is used only for the
            // ZZLOOKUP_ANY_COLUMN switch.
            ZZSetting objZZSetting=new ZZSetting();
            objZZSetting.Trans=base.Trans;
            // Authorization is checked in three steps, stopping at the first failure. No logon id
            // gives lbl_Sessiontimeout, and a request rejected by CheckValidRequest gives
            // lbl_InValidLogin; only after both pass is the ACCESS right checked. Authorize stays
            // false in the failing cases, so _Process skips base.Process and the window shows the
            // message.
            if(this.ZZLOGON_ID.Equals("")) {
                base.Authorize=false;
                this.oWindow.XMessage = this.objULabel.Caption(this.UID_CODE, "lbl_Sessiontimeout");
            } else if( !objXLiveManagement.CheckValidRequest(base.ZZLiveBlock) ) {
                   base.Authorize=false;
                   this.oWindow.XMessage = this.objULabel.Caption(this.UID_CODE, "lbl_InValidLogin");
            } else if( this._DocsPermission.AccessRight(this.UID_CODE,base.ZZLOGON_ID,"ACCESS") ) {
                base.Authorize=true;
                oBusinessLogic.ZZLOGON_ID  =base.ZZLOGON_ID;
                String cWhere="";
                this.objULabel.LoadCaption();

                //S--Web Option--
                ((Ixlelin.Framework.Business.AComponent)objWebOption).Name="Txt_Quick_Field";
                ((Ixlelin.Framework.Business.AComponent)objWebOption).STAGEU_STATUS = "VIEW";
                ((Ixlelin.Framework.Business.AComponent)objWebOption).UID_STAGE_CODE = "VIEW";
                // When the setting is on, the any-column entry is added before the single columns,
                // and the option control's STAGEU_STATUS and STAGE_CODE become HIDDEN.
                bool canDisplayColumn=objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
                if( canDisplayColumn) {
                    objWebOption.Add("ZZLOOKUP_ANY_COLUMN", this.objULabel.Caption (this.UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                    ((Ixlelin.Framework.Business.AComponent)objWebOption).STAGEU_STATUS = "HIDDEN";
                    ((Ixlelin.Framework.Business.AComponent)objWebOption).STAGE_CODE = "HIDDEN";
                }
                
                // Option keys carry the table prefix, as in PORHDTM.PO_NO, and are the values the
                // option control's Text can take. These are the same ten columns that make up the
                // any-column list.
                objWebOption.Add("PORHDTM.PO_NO", this.objULabel.Caption (this.UID_CODE, "lbl_PO_NO"));
                
                objWebOption.Add("PORHDTM.ODTP_STATUS", this.objULabel.Caption (this.UID_CODE, "lbl_ODTP_STATUS"));
                
                objWebOption.Add("PORHDTM.ODTP_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_ODTP_CODE"));
                
                objWebOption.Add("PORHDTM.COMP_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_COMP_CODE"));
                
                objWebOption.Add("PORHDTM.CCY_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_CCY_CODE"));
                
                objWebOption.Add("PORHDTM.PO_PMT_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_PO_PMT_CODE"));
                
                objWebOption.Add("PORHDTM.VEN_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_VEN_CODE"));
                
                objWebOption.Add("PORHDTM.BUYER_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_BUYER_CODE"));
                
                objWebOption.Add("PORHDTM.DELY_CODE", this.objULabel.Caption (this.UID_CODE, "lbl_DELY_CODE"));
                
                objWebOption.Add("PORHDTM.PO_ODTP_RMKS01", this.objULabel.Caption (this.UID_CODE, "lbl_PO_ODTP_RMKS01"));
                //E--Web Option--

                //S--Web Lookup--
                ((Ixlelin.Framework.Business.AComponent)objWebLookup).UGET_CODE="QDD02580A";
                ((Ixlelin.Framework.Business.AComponent)objWebLookup).ZZLiveBlock=objXStatus["ZZLiveBlock"];
                ((Ixlelin.Framework.Business.AComponent)objWebLookup).LOGON_LANG=this.LOGON_LANG;
                ((Ixlelin.Framework.Business.AComponent)objWebLookup).Trans=this.ReadMode;
                // The lookup takes its column choices from the option control built above and is
                // added to the window with UGET_CODE QDD02580A.
                objWebLookup.XWebOption=objWebOption;
                this.oWindow.AddLookUp(objWebLookup);
                //E--Web Lookup--

                Ixlelin.Framework.XOption objXOption=new Ixlelin.Framework.XOption();
                objXOption.ZZLiveBlock    =objXStatus["ZZLiveBlock"];
                objXOption.UID_CODE=this.UID_CODE;
                objXOption.Trans=this.ReadMode;
                objXOption.LOGON_LANG=base.LOGON_LANG;

                Ixlelin.Framework.XDepend objXDepend=new Ixlelin.Framework.XDepend();
                objXDepend.ZZLiveBlock    =objXStatus["ZZLiveBlock"];
                objXDepend.UID_CODE=this.UID_CODE;
                objXDepend.Trans=this.ReadMode;
                objXDepend.LOGON_LANG=base.LOGON_LANG;
                objXDepend.ZZLOGON_ID=base.ZZLOGON_ID;

                Ixlelin.Framework.ZZCDF objZZCDF=new Ixlelin.Framework.ZZCDF();
                objZZCDF.UID_CODE=this.UID_CODE;
                objZZCDF.Trans=this.ReadMode;
                objZZCDF.LOGON_LANG=base.LOGON_LANG;

                //  ZZWFormAttr
                oXForm=new Ixlelin.Framework.UI.XForm();
                // Each fixed control below is configured the same way: a Name of Txt_PORHDTM_ plus
                // the column, a length, a STAGEU_STATUS, a Compulsory flag and a caption from lbl_
                // plus the column. Index goes from 102000 for PO_NO and 105000 for ODTP_STATUS up
                // to 115000 in steps of 1000. NEW_LINE alternates true and false, so fields sit
                // two to a line, and the remarks memo takes a line of its own.
                oXForm.ZZLiveBlock       =base.ZZLiveBlock;
                oXForm.UID_CODE          =this.UID_CODE;
                oXForm.DbName            =base.DbName;
                oXForm.LOGON_LANG        =base.LOGON_LANG;        
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Name="Txt_PORHDTM_PO_NO";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Length=12;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).STAGEU_STATUS  ="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_PO_NO");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).Index           =102000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO);

                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Name="Txt_PORHDTM_ODTP_STATUS";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).STAGEU_STATUS  ="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_ODTP_STATUS");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).Index           =105000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).NEW_LINE                   = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS).LINE_REVEAL               = false;

                // PO_NO and ODTP_STATUS have an empty STAGEU_STATUS, ODTP_CODE and COMP_CODE list
                // only ADDNEW, and the remaining fixed fields list ADDNEW,UPDATE. Compulsory is
                // true for ODTP_CODE, COMP_CODE, CCY_CODE, XCHG_RATE, VEN_CODE and BUYER_CODE.
                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS);

                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Name="Txt_PORHDTM_ODTP_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).STAGEU_STATUS  ="ADDNEW";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_ODTP_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).Index           =106000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).LINE_REVEAL               = false;

                // Fields with a browser are paired after AddObject. The text box's Browser is set
                // and the browser gets its UGET_CODE and ACTIVE_FIELD. The empty OnBlurEvents set
                // earlier is replaced by a RefreshData call that names the same UGET_CODE and the
                // control's own Name, so renaming a control means editing that script string too.
                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE);
                this.objPORHDTM_ODTP_CODE.Browser=this.objPORHDTM_ODTP_CODEBrw;
                this.objPORHDTM_ODTP_CODEBrw.UGET_CODE="BXD20060A";
                this.objPORHDTM_ODTP_CODEBrw.Data_Viewer="";
                // ACTIVE_FIELD names the column in the browsed source, here ZUODTPTM.ODTP_CODE,
                // which is not the PORHDTM column the text box edits.
                this.objPORHDTM_ODTP_CODEBrw.ACTIVE_FIELD="ZUODTPTM.ODTP_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).OnBlurEvents="RefreshData('BXD20060A','XREF','Txt_PORHDTM_ODTP_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE).UGET_CODE="BXD20060A";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Name="Txt_PORHDTM_COMP_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).STAGEU_STATUS  ="ADDNEW";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_COMP_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).Index           =107000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).NEW_LINE                   = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE);
                this.objPORHDTM_COMP_CODE.Browser=this.objPORHDTM_COMP_CODEBrw;
                this.objPORHDTM_COMP_CODEBrw.UGET_CODE="COMP_CODE";
                this.objPORHDTM_COMP_CODEBrw.Data_Viewer="";
                this.objPORHDTM_COMP_CODEBrw.ACTIVE_FIELD="ZNCOMPTM.COMP_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).OnBlurEvents="RefreshData('COMP_CODE','XREF','Txt_PORHDTM_COMP_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE).UGET_CODE="COMP_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Name="Txt_PORHDTM_CCY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Length=3;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_CCY_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).Index           =108000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE);
                this.objPORHDTM_CCY_CODE.Browser=this.objPORHDTM_CCY_CODEBrw;
                this.objPORHDTM_CCY_CODEBrw.UGET_CODE="BXD20231A";
                this.objPORHDTM_CCY_CODEBrw.Data_Viewer="";
                this.objPORHDTM_CCY_CODEBrw.ACTIVE_FIELD="CCYRTBM.CCY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).OnBlurEvents="RefreshData('BXD20231A','XREF','Txt_PORHDTM_CCY_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE).UGET_CODE="BXD20231A";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Name="Txt_PORHDTM_PO_PMT_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_PO_PMT_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).Index           =109000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).NEW_LINE                   = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE);
                this.objPORHDTM_PO_PMT_CODE.Browser=this.objPORHDTM_PO_PMT_CODEBrw;
                this.objPORHDTM_PO_PMT_CODEBrw.UGET_CODE="PAY_CODE";
                this.objPORHDTM_PO_PMT_CODEBrw.Data_Viewer="";
                this.objPORHDTM_PO_PMT_CODEBrw.ACTIVE_FIELD="PMTCDTM.PMT_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).OnBlurEvents="RefreshData('PAY_CODE','XREF','Txt_PORHDTM_PO_PMT_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE).UGET_CODE="PAY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Name="Txt_PORHDTM_XCHG_RATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Length=15;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Decimal_Point=7;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_XCHG_RATE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).Index           =110000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE).LINE_REVEAL               = false;

                // The rate gets no Browser or RefreshData script, and neither does the date that
                // follows.
                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE);
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Name="Txt_PORHDTM_PO_REQ_DATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Length=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_PO_REQ_DATE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Index           =111000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).NEW_LINE                   = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).LINE_REVEAL               = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE).Title = this.objULabel.Caption ("lbl_Date_Column_Title");

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE);

                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Name="Txt_PORHDTM_VEN_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_VEN_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).Index           =112000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE);
                this.objPORHDTM_VEN_CODE.Browser=this.objPORHDTM_VEN_CODEBrw;
                this.objPORHDTM_VEN_CODEBrw.UGET_CODE="VEN_CODE";
                this.objPORHDTM_VEN_CODEBrw.Data_Viewer="";
                this.objPORHDTM_VEN_CODEBrw.ACTIVE_FIELD="VENRTBM.VEN_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).OnBlurEvents="RefreshData('VEN_CODE','XREF','Txt_PORHDTM_VEN_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE).UGET_CODE="VEN_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Name="Txt_PORHDTM_BUYER_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Compulsory = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_BUYER_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).Index           =113000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).NEW_LINE                   = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE);
                this.objPORHDTM_BUYER_CODE.Browser=this.objPORHDTM_BUYER_CODEBrw;
                this.objPORHDTM_BUYER_CODEBrw.UGET_CODE="BUYER_CODE";
                this.objPORHDTM_BUYER_CODEBrw.Data_Viewer="";
                this.objPORHDTM_BUYER_CODEBrw.ACTIVE_FIELD="BUYERTM.BUYER_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).OnBlurEvents="RefreshData('BUYER_CODE','XREF','Txt_PORHDTM_BUYER_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE).UGET_CODE="BUYER_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Name="Txt_PORHDTM_DELY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Length=8;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_DELY_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).COLSPAN                    = 1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).Index           =114000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE);
                this.objPORHDTM_DELY_CODE.Browser=this.objPORHDTM_DELY_CODEBrw;
                this.objPORHDTM_DELY_CODEBrw.UGET_CODE="DELY_CODE";
                this.objPORHDTM_DELY_CODEBrw.Data_Viewer="";
                this.objPORHDTM_DELY_CODEBrw.ACTIVE_FIELD="DELYTBM.DELY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).OnBlurEvents="RefreshData('DELY_CODE','XREF','Txt_PORHDTM_DELY_CODE');";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE).UGET_CODE="DELY_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Name="Txt_PORHDTM_PO_ODTP_RMKS01";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).OnBlurEvents="";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Length=60;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Height=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Decimal_Point=0;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).STAGEU_STATUS  ="ADDNEW,UPDATE";
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Compulsory = false;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_PO_ODTP_RMKS01");
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).COLSPAN                    = 4;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).ROWSPAN                    =1;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).Index           =115000;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).NEW_LINE                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).NEW_CELL                   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01).LINE_REVEAL               = false;

                oXForm.AddObject((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01);

              

                // Loads the custom-field definitions for this screen through the read-only
                // context; each row becomes one extra control.
                objZZCDF.Process();

                Ixlelin.Framework.Business.AComponent objAComponent ;
                // The control type follows CDF_TP_CODE: D gives a date box, L a check box and N a
                // float box. Any other code, including an empty one, gives a text box.
                foreach(Dot.StreamObject.XContext objCDFRow in objZZCDF.ZZCDFS) {
                    if( objCDFRow.getValue("CDF_TP_CODE")=="D" ) {
                        objAComponent = new Ixlelin.Framework.UI.WebDateBox();
                    } else if( objCDFRow.getValue("CDF_TP_CODE")=="L" ) {
                        objAComponent = new Ixlelin.Framework.UI.WebCheckBox();
                    } else if( objCDFRow.getValue("CDF_TP_CODE")=="N" ) {
                        objAComponent = new Ixlelin.Framework.UI.WebFloatBox();
                    } else {
                        objAComponent = new Ixlelin.Framework.UI.WebTextBox();
                    }
                    //UID_CODE.CDF_CODE => CDF.CDFDEFINE.CDF_CODE
                    objAComponent.Name         ="Txt_CDF_" + objCDFRow.getValue("CDF_CODE");
                    // Length, decimals, stages and order come from the row. Height is fixed at 1,
                    // whereas the fixed controls use 0.
                    objAComponent.Length       =objCDFRow.getInteger("CDF_LENGTH");
                    objAComponent.Height       =1;
                    objAComponent.Decimal_Point=objCDFRow.getInteger("DECIMAL_POINT") ;
                    objAComponent.STAGEU_STATUS=objCDFRow.getValue("STAGEU_STATUS");
                    // A row whose COLUMN_NULLABLE is false becomes compulsory.
                    objAComponent.Compulsory = !objCDFRow.getBoolean("COLUMN_NULLABLE");
        
                    // With a LABEL_ID the caption is looked up like the fixed captions; without
                    // one, the row's CDF_NAME01 text is shown as it is.
                    if(objCDFRow.getValue("LABEL_ID")!="") {
                        objAComponent.Caption = this.objULabel.Caption(this.UID_CODE,objCDFRow.getValue("LABEL_ID"));
                    } else {
                        objAComponent.Caption = objCDFRow.getValue("CDF_NAME01");
                    }
                    objAComponent.COLSPAN=1;
            		objAComponent.ROWSPAN=1;
                    // ORDINAL becomes the Index, so these controls are ordered by the same numbers
                    // as the fixed controls, which use 102000 to 115000.
                    objAComponent.Index  =objCDFRow.getInteger("ORDINAL");
                    objAComponent.NEW_LINE=true;
                    objAComponent.NEW_CELL=true;
                    objAComponent.LINE_REVEAL=false;
                    objAComponent.OBJECT_CLASS="";
                    // Each control is named Txt_CDF_ plus CDF_CODE, so the code A1 gives
                    // Txt_CDF_A1, and two rows with the same code would produce two controls with
                    // one name.
                    _ZZCDFElect.Add(objAComponent);
                    oXForm.AddObject(objAComponent);
                }


                // Configured here with the stage read in _Init; _Render sets it up again with the
                // stage current at render time before it applies it to the controls.
                this.objZZUSRDefine.ZZLiveBlock   =base.ZZLiveBlock;
                this.objZZUSRDefine.UID_CODE   =this.UID_CODE;
                this.objZZUSRDefine.Trans=this.ReadMode;
                this.objZZUSRDefine.DbName        =base.DbName;
                this.objZZUSRDefine.STAGE_CODE    =base.ZZStageCode;

                // The security, stage and audit captions are added with AuthObject instead of
                // AddObject, and only for users holding the SECURITY_CODE right. Without that
                // right Restore still fills them, but they are not added to oXForm here.
                if(this._DocsPermission.AccessRight(this.UID_CODE,base.ZZLOGON_ID,"SECURITY_CODE")){
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE1).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE1).Name="Txt_PORHDTM_USECURITY_CODE1";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE1).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE1");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE1);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE2).Name="Txt_PORHDTM_USECURITY_CODE2";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE2).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE2");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE2);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE3).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE3).Name="Txt_PORHDTM_USECURITY_CODE3";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE3).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE3");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE3);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE4).Name="Txt_PORHDTM_USECURITY_CODE4";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE4).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE4");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE4);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE5).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE5).Name="Txt_PORHDTM_USECURITY_CODE5";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE5).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE5");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE5);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE6).Name="Txt_PORHDTM_USECURITY_CODE6";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_CODE6).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_CODE6");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_CODE6);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_RIGHT).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_RIGHT).Name="Txt_PORHDTM_USECURITY_RIGHT";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USECURITY_RIGHT).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USECURITY_RIGHT");

                    this.oXForm.AuthObject(this.objPORHDTM_USECURITY_RIGHT);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USTAGE_CODE).NEW_LINE = false;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USTAGE_CODE).Name="Txt_PORHDTM_USTAGE_CODE";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USTAGE_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_USTAGE_CODE");

                    this.oXForm.AuthObject(this.objPORHDTM_USTAGE_CODE);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_DATE).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_DATE).Name="Txt_PORHDTM_UZADD_DATE";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_DATE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_UZADD_DATE");

                    this.oXForm.AuthObject(this.objPORHDTM_UZADD_DATE);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_USER).Name="Txt_PORHDTM_UZADD_USER";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZADD_USER).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_UZADD_USER");

                    this.oXForm.AuthObject(this.objPORHDTM_UZADD_USER);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_DATE).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_DATE).Name="Txt_PORHDTM_UZCHG_DATE";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_DATE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_UZCHG_DATE");

                    this.oXForm.AuthObject(this.objPORHDTM_UZCHG_DATE);


                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_USER).Name="Txt_PORHDTM_UZCHG_USER";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_UZCHG_USER).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_UZCHG_USER");

                    this.oXForm.AuthObject(this.objPORHDTM_UZCHG_USER);

                }
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).Name       = "Txt_DATA_VFS_UXDIR_CODE";
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).Caption    = this.objULabel.Caption (this.UID_CODE, "lbl_UXDIR_CODE");
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).NEW_CELL   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).NEW_LINE   = true;
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).Index      = 102002 ;
                ((Ixlelin.Framework.Business.AComponent)this.objDATA_VFS_UXDIR_CODE).STAGEU_STATUS="HIDDEN";
                // The hidden directory box is added for every authorized user, outside the
                // SECURITY_CODE check.
                oXForm.AddObject(this.objDATA_VFS_UXDIR_CODE);
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XUID_CODE).NEW_LINE = true;

                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XUID_CODE).Name="Txt_PORHDTM_XUID_CODE";
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XUID_CODE).Caption = this.objULabel.Caption (this.UID_CODE, "lbl_XUID_CODE");
                    ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XUID_CODE).Text    = "UID02580A";

                    // Despite its indentation, this is outside the SECURITY_CODE check too: the
                    // XUID_CODE caption is registered for every authorized user.
                    this.oXForm.AuthObject(this.objPORHDTM_XUID_CODE);

                String cDefined =this.objULabel.Caption (this.UID_CODE, "lbl_XUID_CODE");
                              
                // Dependencies are computed once every control is on the form, then attached to it
                // before the form is given to the window.
                objXDepend.XAction();
                oXForm.AddXDepend(objXDepend.Depends);
                this.oWindow.AddWebForm(this.oXForm);
                if (base.ZZEventStatus=="ADDNEW") {
                } else if (base.ZZEventStatus=="UPDATE") {
                }
                ///
                /// Wxf Panel
                ///
                oWebWxfPanel.UID_CODE    =this.UID_CODE;
                oWebWxfPanel.ZZLOGON_ID  =base.ZZLOGON_ID;
                // Main grid: query code QID02580A, 15 rows per page, VIEW stage.
                oWebWxfPanel.USQL_CODE   ="QID02580A";
                ((Ixlelin.Framework.Business.AComponent)oWebWxfPanel).ZZLiveBlock   =base.ZZLiveBlock;
                oWebWxfPanel.LOGON_LANG=base.LOGON_LANG;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfPanel).STAGEU_STATUS="VIEW";
                oWebWxfPanel.IsRender    = true;
                oWebWxfPanel.PageSize    =15;
                ///
                /// Detal Panel
                ///
                oWebWxfDetal.UID_CODE    =this.UID_CODE;
                oWebWxfDetal.ZZLOGON_ID  =base.ZZLOGON_ID;
                // Detail grid: an empty query code, 10 rows per page, a height of 200, lookup
                // turned off.
                oWebWxfDetal.USQL_CODE   ="";
                ((Ixlelin.Framework.Business.AComponent)oWebWxfDetal).ZZLiveBlock   =base.ZZLiveBlock;
                oWebWxfDetal.LOGON_LANG=base.LOGON_LANG;
                ((Ixlelin.Framework.Business.AComponent)oWebWxfDetal).STAGEU_STATUS="VIEW";
                oWebWxfDetal.IsRender    = true;
                oWebWxfDetal.PageSize    =10;
                oWebWxfDetal.WxfLook_Up  =false;
                oWebWxfDetal.Height      =200;
                
                // A grid joins the window only when its query code is not empty; with the values
                // set just above, that is the main grid alone.
                if( oWebWxfPanel.USQL_CODE!="" ) {
                    this.oWindow.AddWxfPanel(oWebWxfPanel);
                }
                if( this.oWebWxfDetal.USQL_CODE!="" ) {
                    this.oWindow.AddWxfDetail(this.oWebWxfDetal);
                }

            } else {
                // ACCESS denied: the message comes from lbl_AccessRight and Authorize becomes
                // false, and no form, lookup or grid has been built in this case.
                objULabel.ZZLiveBlock=objXStatus["ZZLiveBlock"];
                this.oWindow.XMessage =this.objULabel.Caption (this.UID_CODE, "lbl_AccessRight");

                this.Authorize=false;
            }
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).DbName              =base.DbName;
            ((Ixlelin.Framework.Business.AComponent) this.oWindow).OnInit(objHttpContext);
            // _Initialize runs only when ZZXNowBlock is empty, and it runs after the controls are
            // configured, so the prefilled key lands in a configured control.
            if(objXStatus["ZZXNowBlock"]=="") {
                this._Initialize();
            }
            // The business object is wired last, in every case including denied access, with both
            // contexts, the language and the stage from objXStatus. Initialize is called only
            // after all of these are set.
            this.oBusinessLogic.LOGON_LANG   =base.LOGON_LANG;
            this.oBusinessLogic.Trans        =base.Trans;
            this.oBusinessLogic.ReadMode     =base.ReadMode;
            this.oBusinessLogic.STAGE_CODE   =objXStatus["ZZStageCode"];
            this.oBusinessLogic.Initialize();
            
        }
        #endregion

        #region Render To HTML
        /// <summary>
        /// Writes the page. It first saves the grid view status and the stage into objWebPanels for
        /// a later ACTIVETAB retrieve. Then it builds the toolbar, function and print buttons,
        /// applies user definitions to the twelve controls, stores the state in objXStatus for the
        /// next request, renders the window and closes ReadMode.
        /// </summary>
        private void _Render(System.Web.UI.HtmlTextWriter objTextWriter) {
            // Logs whether objWebPanels was set; it is assigned only in _Init, and the next line
            // indexes it directly.
            ZZDebug.Write(ZFILE_NAME,this.objWebPanels==null);
            this.objWebPanels.setValue("UID02580A", "view_status", oWebWxfPanel.VIEW_STATUS);
            this.objWebPanels["UID02580A","stage"]=base.ZZStageCode;

            // The toolbar is built from the BASIC button set for this screen and stage, and it
            // also receives DATA_STATUS.
            Ixlelin.Framework.UI.dbToolbar objToolbar=new Ixlelin.Framework.UI.dbToolbar();
            objToolbar.BTNS_CODE   ="BASIC;";
            objToolbar.UID_CODE    =this.UID_CODE;
            objToolbar.STAGE_CODE  =base.ZZStageCode;
            objToolbar.Trans       =this.ReadMode;
            objToolbar.LOGON_LANG  =this.LOGON_LANG;
            objToolbar.DATA_STATUS =DATA_STATUS;
            objToolbar.LOGON_LANG=base.LOGON_LANG;
            objToolbar.Create();      
            // The toolbar's buttons replace objWebBTNS, and that is the set added to the window
            // below.
            this.objWebBTNS        =objToolbar.XWebBTNS;
            //S-FUNS-
            Ixlelin.Framework.ZZBTNS objZZFuns=new ZZBTNS();
            // Function buttons come from UID02580A_FUNS and Basic_VFS. They are added to oXForm
            // only when not null, and any exception while adding them is caught so the page still
            // renders.
            objZZFuns.BTNS_CODE="UID02580A_FUNS;Basic_VFS";
            objZZFuns.UID_CODE  =this.UID_CODE;
            objZZFuns.BTN_CLASS_CODE="FUNS";
            objZZFuns.LOGON_LANG=base.LOGON_LANG;
            objZZFuns.STAGE_CODE=base.ZZStageCode;
            objZZFuns.Trans=this.ReadMode;
            objZZFuns.Action();
            try {
                if (objZZFuns.BTNS!=null){this.oXForm.AddXFuns(objZZFuns.BTNS);}
                } catch(Exception fooException) {
            }
            //E-FUNS-
            //S-PRINTS-
            Ixlelin.Framework.ZZBTNS objZZPrints=new ZZBTNS();
            // Print buttons come from ADVANCE and UID02580A and are added with the same null check
            // and try.
            objZZPrints.BTNS_CODE="ADVANCE;UID02580A";
            objZZPrints.UID_CODE=this.UID_CODE;
            objZZPrints.BTN_CLASS_CODE="PRINT";
            objZZPrints.STAGE_CODE=base.ZZStageCode;
            objZZPrints.Trans=this.ReadMode;
            objZZPrints.LOGON_LANG=this.LOGON_LANG;
            objZZPrints.Action();
            try {
                if (objZZPrints.BTNS!=null){this.oXForm.AddXPrints(objZZPrints.BTNS);}
                } catch(Exception fooException) {
            }
            //E-PRINTS-
            this.oWindow.AddToolBar(this.objWebBTNS);

            // User definitions use the render-time stage and are applied once per editable
            // control, with table PORHDTM and the column name; the custom-field controls and
            // captions are not passed.
            this.objZZUSRDefine.ZZLiveBlock=base.ZZLiveBlock;
            this.objZZUSRDefine.UID_CODE=this.UID_CODE;
            this.objZZUSRDefine.STAGE_CODE=base.ZZStageCode;
            this.objZZUSRDefine.Trans=this.ReadMode;

            ((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_USTAGE_CODE).Text=base.ZZStageCode;

            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_NO,"PORHDTM","PO_NO");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_STATUS,"PORHDTM","ODTP_STATUS");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_ODTP_CODE,"PORHDTM","ODTP_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_COMP_CODE,"PORHDTM","COMP_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_CCY_CODE,"PORHDTM","CCY_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_PMT_CODE,"PORHDTM","PO_PMT_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_XCHG_RATE,"PORHDTM","XCHG_RATE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_REQ_DATE,"PORHDTM","PO_REQ_DATE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_VEN_CODE,"PORHDTM","VEN_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_BUYER_CODE,"PORHDTM","BUYER_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_DELY_CODE,"PORHDTM","DELY_CODE");
            this.objZZUSRDefine.USRDefine((Ixlelin.Framework.Business.AComponent)this.objPORHDTM_PO_ODTP_RMKS01,"PORHDTM","PO_ODTP_RMKS01");




            ((Ixlelin.Framework.Business.AComponent)this.oWindow).UID_STAGE_CODE=base.ZZXNowState;
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).STAGE_CODE=base.ZZStageCode;
            // These two writes carry the state to the next request, where _Init reads them back
            // from objXStatus.
            objXStatus["ZZXNowState"]=base.ZZXNowState;
            objXStatus["ZZStageCode"]=base.ZZStageCode;
            this.oWindow.WindowsStatus=objXStatus;
            
            this.oWindow.UID_CODE  = "UID02580A";

            ((Ixlelin.Framework.Business.AComponent)this.oWindow).LOGON_LANG=base.LOGON_LANG;
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).APP_PATH=base.APP_PATH;
            this.oWindow.Template ="";
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).Trans=this.ReadMode;
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).Render(objTextWriter);
           
            StringBuilder objStringBuffer=new StringBuilder();
            StringWriter objTextBlock=new StringWriter(objStringBuffer);
            ((Ixlelin.Framework.Business.AComponent)this.oWindow).CodeBlock(objTextBlock);
            // Release StreamBean Connection
            this.ReadMode.Close();
        }
         
        /// <summary>
        /// Returns at once, so rendering through VContexts writes nothing for this form.
        /// </summary>
        private void  _Render(Ixlelin.Framework.Wxf.VContexts oVContexts) {
            return;
        } 
        #endregion

        #region Properties Defined
        /// <summary>
        /// Plain wrapper over _ATVT_CODE with no checks; each action method sets it on entry.
        /// </summary>
        public String ATVT_CODE {
            get {
                return _ATVT_CODE;
            }
            set {
                _ATVT_CODE = value;
            }
        } 

        /// <summary>
        /// Plain wrapper over _DATA_STATUS. The actions set it from the business object or to DATA,
        /// and _Render reads it when it builds the toolbar.
        /// </summary>
        public String DATA_STATUS {
            get {
                return _DATA_STATUS;
            }
            set {
                _DATA_STATUS = value;
            }
        } 
        #endregion
    }
}
