-- Stands in for the framework's own tables: rights, data security, screen defaults, settings and
-- order numbers, with the rows of the demo user DEMO.
CREATE TABLE ZZDOCSRIGHT (UID_CODE TEXT, LOGON_ID TEXT, RIGHT_CODE TEXT, PRIMARY KEY (UID_CODE, LOGON_ID, RIGHT_CODE));
CREATE TABLE ZZDATARIGHT (TABLE_NAME TEXT, LOGON_ID TEXT, SECURITY_CODE1 TEXT, SECURITY_CODE2 TEXT, SECURITY_CODE3 TEXT,
  SECURITY_CODE4 TEXT, SECURITY_CODE5 TEXT, SECURITY_CODE6 TEXT, SECURITY_RIGHT INTEGER, PRIMARY KEY (TABLE_NAME, LOGON_ID));
CREATE TABLE ZZDEFAULT (UID_CODE TEXT, COLUMN_NAME TEXT, DEFAULT_VALUE TEXT, PRIMARY KEY (UID_CODE, COLUMN_NAME));
CREATE TABLE ZZSETTING (LOGON_ID TEXT, SETTING_CODE TEXT, SETTING_VALUE TEXT, PRIMARY KEY (LOGON_ID, SETTING_CODE));
CREATE TABLE ZZKEYLIB (COMP_CODE TEXT, ODTP_CODE TEXT, ODTP_CLASS_CODE TEXT, LAST_NO INTEGER, PRIMARY KEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE));

INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES
  ('UID02580A', 'DEMO', 'ACCESS'), ('UID02580A', 'DEMO', 'ADDNEW'), ('UID02580A', 'DEMO', 'UPDATE'),
  ('UID02580A', 'DEMO', 'DELETE'), ('UID02580A', 'DEMO', 'POSTED'), ('UID02580A', 'DEMO', 'Approve'),
  ('UID02580A', 'DEMO', 'SECURITY_CODE');
INSERT INTO ZZDATARIGHT VALUES ('PORHDTM', 'DEMO', 'HQ', 'PRCH', '', '', '', '', 3);
INSERT INTO ZZDEFAULT VALUES ('UID02580A', 'ODTP_CODE', 'PO'), ('UID02580A', 'COMP_CODE', 'C01'), ('UID02580A', 'CCY_CODE', 'TWD');
INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'YES'), ('', 'ZZLOOKUP_ANY_COLUMN', 'YES');

-- The screen side: live blocks (the demo sign-in), captions, messages and buttons.
CREATE TABLE ZZLIVEBLOCK (LIVE_BLOCK TEXT PRIMARY KEY, LOGON_ID TEXT, LOGON_LANG TEXT, VALID_FLAG TEXT, UID_CODE TEXT, CHECKIN_TIME TEXT);
CREATE TABLE ZZCAPTION (UID_CODE TEXT, LABEL_ID TEXT, LOGON_LANG TEXT, CAPTION TEXT, PRIMARY KEY (UID_CODE, LABEL_ID, LOGON_LANG));
CREATE TABLE ZZMESSAGE (UID_CODE TEXT, LOGISTIC TEXT, LOGON_LANG TEXT, MESSAGE TEXT, PRIMARY KEY (UID_CODE, LOGISTIC, LOGON_LANG));
CREATE TABLE ZZBTNS (BTNS_CODE TEXT, BTN_CLASS_CODE TEXT, BTN_CODE TEXT, STAGE_CODE TEXT, DATA_STATUS TEXT, EVENT_STATUS TEXT,
  EVENT_STAGE TEXT, EVENT_ARGS TEXT, LABEL_ID TEXT, ORDINAL INTEGER, PRIMARY KEY (BTNS_CODE, BTN_CLASS_CODE, BTN_CODE, STAGE_CODE));

INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG, VALID_FLAG) VALUES ('DEMO-LIVE-BLOCK', 'DEMO', 'en', 'Y');
INSERT INTO ZZCAPTION (UID_CODE, LABEL_ID, LOGON_LANG, CAPTION) VALUES
  ('UID02580A', 'lbl_UID02580A', 'en', 'Purchase order'), ('UID02580A', 'lbl_PO_NO', 'en', 'PO No.'),
  ('UID02580A', 'lbl_ODTP_STATUS', 'en', 'Status'), ('UID02580A', 'lbl_ODTP_CODE', 'en', 'Order type'),
  ('UID02580A', 'lbl_COMP_CODE', 'en', 'Company'), ('UID02580A', 'lbl_CCY_CODE', 'en', 'Currency'),
  ('UID02580A', 'lbl_PO_PMT_CODE', 'en', 'Payment terms'), ('UID02580A', 'lbl_XCHG_RATE', 'en', 'Exchange rate'),
  ('UID02580A', 'lbl_PO_REQ_DATE', 'en', 'Required date'), ('UID02580A', 'lbl_VEN_CODE', 'en', 'Vendor'),
  ('UID02580A', 'lbl_BUYER_CODE', 'en', 'Buyer'), ('UID02580A', 'lbl_DELY_CODE', 'en', 'Delivery'),
  ('UID02580A', 'lbl_PO_ODTP_RMKS01', 'en', 'Remarks'), ('UID02580A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'en', 'Any column'),
  ('UID02580A', 'lbl_USECURITY_CODE1', 'en', 'Security code 1'), ('UID02580A', 'lbl_USECURITY_CODE2', 'en', 'Security code 2'),
  ('UID02580A', 'lbl_USECURITY_CODE3', 'en', 'Security code 3'), ('UID02580A', 'lbl_USECURITY_CODE4', 'en', 'Security code 4'),
  ('UID02580A', 'lbl_USECURITY_CODE5', 'en', 'Security code 5'), ('UID02580A', 'lbl_USECURITY_CODE6', 'en', 'Security code 6'),
  ('UID02580A', 'lbl_USECURITY_RIGHT', 'en', 'Security right'), ('UID02580A', 'lbl_USTAGE_CODE', 'en', 'Stage'),
  ('UID02580A', 'lbl_UZADD_DATE', 'en', 'Added'), ('UID02580A', 'lbl_UZADD_USER', 'en', 'Added by'),
  ('UID02580A', 'lbl_UZCHG_DATE', 'en', 'Changed'), ('UID02580A', 'lbl_UZCHG_USER', 'en', 'Changed by'),
  ('UID02580A', 'lbl_UXDIR_CODE', 'en', 'Folder'), ('UID02580A', 'lbl_XUID_CODE', 'en', 'Screen'),
  ('', 'lbl_Date_Column_Title', 'en', 'yyyy-mm-dd'), ('', 'lbl_Lookup', 'en', 'Find'),
  ('', 'lbl_Sessiontimeout', 'en', 'Your session has ended. Please sign on again.'),
  ('', 'lbl_InValidLogin', 'en', 'This sign-on is no longer valid. Please sign on again.'),
  ('', 'lbl_AccessRight', 'en', 'You have no right to open this screen.'),
  ('', 'lbl_LicenseNotAllow', 'en', 'The licence does not allow this screen.'),
  ('', 'lbl_InvalidLicense', 'en', 'The licence is not valid.'),
  ('', 'lbl_First', 'en', 'First'), ('', 'lbl_Prev', 'en', 'Previous'), ('', 'lbl_Next', 'en', 'Next'),
  ('', 'lbl_Last', 'en', 'Last'), ('', 'lbl_New', 'en', 'New'), ('', 'lbl_Edit', 'en', 'Edit'),
  ('', 'lbl_Delete', 'en', 'Delete'), ('', 'lbl_Save', 'en', 'Save'), ('', 'lbl_Cancel', 'en', 'Cancel'),
  ('', 'lbl_Post', 'en', 'Post');
INSERT INTO ZZMESSAGE (UID_CODE, LOGISTIC, LOGON_LANG, MESSAGE) VALUES
  ('', 'DataMiss', 'en', '{0} is required.'), ('', 'DataNotFd', 'en', '{0} {1} was not found.'),
  ('', 'DataExist', 'en', '{0} {1} already exists.'), ('', 'DataEOF', 'en', 'This is the last record.'),
  ('', 'DataBOF', 'en', 'This is the first record.'), ('', 'DataBlank', 'en', 'There is no data.'),
  ('', 'NotAccessRight', 'en', 'You have no right to open or approve the {0}.'),
  ('', 'NotAddnewRight', 'en', 'You have no right to add a {0}.'),
  ('', 'NotUpdateRight', 'en', 'You have no right to change the {0}.'),
  ('', 'NotDeleteRight', 'en', 'You have no right to delete the {0}.'),
  ('', 'NotPostRight', 'en', 'You have no right to post the {0}.'),
  ('', 'XXX', 'en', 'The record could not be read ({0}).');
INSERT INTO ZZBTNS VALUES
  ('BASIC', 'TOOLBAR', 'FIRST', 'VIEW', '', 'RETRIEVE', 'VIEW', 'FIRST', 'lbl_First', 1),
  ('BASIC', 'TOOLBAR', 'PREV', 'VIEW', 'DATA', 'RETRIEVE', 'VIEW', 'PREV', 'lbl_Prev', 2),
  ('BASIC', 'TOOLBAR', 'NEXT', 'VIEW', 'DATA', 'RETRIEVE', 'VIEW', 'NEXT', 'lbl_Next', 3),
  ('BASIC', 'TOOLBAR', 'LAST', 'VIEW', '', 'RETRIEVE', 'VIEW', 'LAST', 'lbl_Last', 4),
  ('BASIC', 'TOOLBAR', 'NEW', 'VIEW', '', 'DEFAULT', 'ADDNEW', '', 'lbl_New', 5),
  ('BASIC', 'TOOLBAR', 'EDIT', 'VIEW', 'DATA', 'RETRIEVE', 'UPDATE', '', 'lbl_Edit', 6),
  ('BASIC', 'TOOLBAR', 'DELETE', 'VIEW', 'DATA', 'DELETE', 'VIEW', '', 'lbl_Delete', 7),
  ('BASIC', 'TOOLBAR', 'SAVE', 'ADDNEW', '', 'ADDNEW', 'VIEW', '', 'lbl_Save', 8),
  ('BASIC', 'TOOLBAR', 'CANCEL', 'ADDNEW', '', 'RETRIEVE', 'VIEW', 'CANCEL', 'lbl_Cancel', 9),
  ('BASIC', 'TOOLBAR', 'SAVE', 'UPDATE', '', 'UPDATE', 'VIEW', '', 'lbl_Save', 8),
  ('BASIC', 'TOOLBAR', 'CANCEL', 'UPDATE', '', 'RETRIEVE', 'VIEW', 'CANCEL', 'lbl_Cancel', 9),
  ('UID02580A_FUNS', 'FUNS', 'POST', 'VIEW', '', 'POST', 'VIEW', '', 'lbl_Post', 1);

-- The list query of the screen and its custom fields (none defined: a row of ZZCDF adds one).
CREATE TABLE ZZUSQL (USQL_CODE TEXT PRIMARY KEY, TABLE_NAME TEXT, KEY_COLUMNS TEXT, SQL_TEXT TEXT);
CREATE TABLE ZZCDF (UID_CODE TEXT, CDF_CODE TEXT, CDF_TP_CODE TEXT, CDF_NAME01 TEXT, LABEL_ID TEXT, CDF_LENGTH INTEGER,
  DECIMAL_POINT INTEGER, STAGEU_STATUS TEXT, COLUMN_NULLABLE TEXT, ORDINAL INTEGER, PRIMARY KEY (UID_CODE, CDF_CODE));

INSERT INTO ZZUSQL VALUES ('QID02580A', 'PORHDTM', 'PO_NO',
  'SELECT PO_NO, ODTP_STATUS, COMP_CODE, VEN_CODE, BUYER_CODE, CCY_CODE, PO_REQ_DATE, PO_ODTP_RMKS01 FROM PORHDTM');
