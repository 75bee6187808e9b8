// Stands in for the framework's list panel WebCellsPanel, which runs a stored list query (ZZUSQL),
// and the Spliter of PICKUP keys.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Wxf;

namespace Ixlelin.Framework.UI
{
    // The rows of the stored query USQL_CODE under its filters, PageSize a page; the page is posted in
    // the field of its Name and kept in VIEW_STATUS. Each row picks its record up; the row whose key
    // is Pointer_Value is marked.
    public class WebCellsPanel : AComponent
    {
        private readonly Condition _where = new Condition(" AND ");
        private List<XContext> _rows;
        private string[] _keys;
        private int _page, _pages;

        public string UID_CODE { get; set; }
        public string ZZLOGON_ID { get; set; }
        public string USQL_CODE { get; set; } = "";
        public string ZZMUKI_EDITION { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        public bool IsRender { get; set; }
        public bool WxfLook_Up { get; set; }
        public int PageSize { get; set; }
        public VContexts VIEW_STATUS { get; set; }

        // ZZLOOKUP_ANY_COLUMN: the value in any of the columns (split by ';'); else in the one column.
        public void AddXWhereClause(string cKind, string cColumns, string cValue)
        {
            if (cKind != "ZZLOOKUP_ANY_COLUMN")
            {
                _where.AddExpressClause(cColumns, cValue);
                return;
            }
            Condition any = _where.GetNewCondition();
            foreach (string column in cColumns.Split(';'))
                if (column != "") any.AddExpressClause(column, cValue);
        }

        public override void Process()
        {
            if (USQL_CODE == "") return;
            XContext query = Trans.Query("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", USQL_CODE)[0];
            _keys = query.getValue("KEY_COLUMNS").Split(';');
            ZZDataPermission permission = new ZZDataPermission { Trans = Trans, TABLE_NAME = query.getValue("TABLE_NAME"), ZZLOGON_ID = ZZLOGON_ID };
            permission.AccessCondition(_where);
            List<object> args = new List<object>();
            string where = _where.ToSql(args);
            string sql = query.getValue("SQL_TEXT") + (where == "" ? "" : " WHERE " + where);
            int count = Trans.Query("SELECT COUNT(*) AS ROWS_COUNT FROM (" + sql + ")", args.ToArray())[0].getInteger("ROWS_COUNT");
            _pages = Math.Max(1, (count + PageSize - 1) / PageSize);
            int page;
            if (!int.TryParse(Text, out page)) page = VIEW_STATUS == null ? 1 : VIEW_STATUS.getInteger("PAGE");
            _page = ZZEventArgs == "LOOKUP" ? 1 : Math.Min(Math.Max(page, 1), _pages);
            VIEW_STATUS = new VContexts();
            VIEW_STATUS.setValue("PAGE", _page);
            _rows = Trans.Query(sql + " ORDER BY " + string.Join(", ", Array.ConvertAll(_keys, Condition.Quote))
                + " LIMIT " + PageSize + " OFFSET " + (_page - 1) * PageSize, args.ToArray());
        }

        public override void Render(HtmlTextWriter w)
        {
            if (!IsRender || _rows == null) return;
            List<string> columns = new List<string>(_rows.Count == 0 ? new string[0] : _rows[0].Names);
            ZZCaptions captions = new ZZCaptions { Trans = Trans, LOGON_LANG = LOGON_LANG };
            w.Write("<table class=\"list\"><tr>");
            foreach (string column in columns) w.Write("<th>" + E(captions.Caption(UID_CODE, "lbl_" + column)) + "</th>");
            w.Write("</tr>");
            foreach (XContext row in _rows)
            {
                StringBuilder key = new StringBuilder();
                foreach (string column in _keys) key.Append((key.Length == 0 ? "" : "|") + column + "=" + row.getValue(column));
                string pk = ZZGeneral.Base64Encoder(key.ToString());
                w.Write("<tr" + (pk == Pointer_Value ? " class=\"current\"" : "") + ">");
                for (int i = 0; i < columns.Count; i++)
                    w.Write("<td>" + (i > 0 ? E(row.getValue(columns[i]))
                        : "<a href=\"#\" onclick=\"" + E("ZZEvent('RETRIEVE','VIEW','PICKUP','" + pk + "');return false") + "\">" + E(row.getValue(columns[i])) + "</a>") + "</td>");
                w.Write("</tr>");
            }
            w.Write("</table><div class=\"pages\"><input type=\"hidden\" name=\"" + E(Name) + "\" value=\"" + _page + "\">");
            for (int page = 1; page <= _pages && _pages > 1; page++)
                w.Write(page == _page ? " <b>" + page + "</b>"
                    : " <a href=\"#\" onclick=\"" + E("ZZPage('" + Name + "'," + page + ");return false") + "\">" + page + "</a>");
            w.Write("</div>");
        }
    }
}

namespace Ixlelin.Framework.Util
{
    // Splits "name=value|name=value" (after Base64 decoding when DecodeBase64) into its names, in order,
    // and their values.
    public class Spliter
    {
        private readonly string _text;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public Spliter(string cText) { _text = cText ?? ""; }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }
        public List<object> XObject { get; private set; } = new List<object>();
        public string this[string cName] { get { string value; return _values.TryGetValue(cName, out value) ? value : ""; } }

        public void Split()
        {
            string text = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(_text)) : _text;
            foreach (string pair in text.Split(Separator))
            {
                if (pair == "") continue;
                string[] part = pair.Split(new[] { Separatorb }, 2);
                XObject.Add(part[0]);
                _values[part[0]] = part.Length > 1 ? part[1] : "";
            }
        }
    }
}
