using System;
using System.Collections.Generic;
using System.Globalization;
using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework {
	/// <summary>Captions from table ZZCAPTION; a label with no stored caption shows as itself.</summary>
	public class ZZCaptions {
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();
		public string DbName { get; set; }
		public void LoadCaption() {
			StreamContext Trans = new StreamContext(DbName);
			try {
				foreach (VContexts objRow in Trans.Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION")) {
					_Captions[objRow["UID_CODE"] + "." + objRow["LABEL_ID"]] = objRow["CAPTION"];
				}
			}
			finally {
				Trans.Close();
			}
		}
		public string Caption(string cUID_CODE, string cLABEL_ID) {
			string cCaption;
			return _Captions.TryGetValue(cUID_CODE + "." + cLABEL_ID, out cCaption) ? cCaption : cLABEL_ID;
		}
		/// <summary>A caption shared by every screen (stored with an empty UID_CODE).</summary>
		public string Caption(string cLABEL_ID) {
			return Caption("", cLABEL_ID);
		}
	}

	/// <summary>The screen's stored defaults (table ZZDEFAULT), used only where the current value is empty.</summary>
	public class ZZDefault {
		public string UID_CODE { get; set; }
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
		public StreamContext Trans { get; set; }
		public string getDefault(string cColumn, string cValue) {
			return String.IsNullOrEmpty(cValue) ? Stored(cColumn, cValue) : cValue;
		}
		public int getDefault(string cColumn, int iValue) {
			return iValue == 0 ? int.Parse(Stored(cColumn, "0"), CultureInfo.InvariantCulture) : iValue;
		}
		public decimal getDefault(string cColumn, decimal dValue) {
			return dValue == 0 ? decimal.Parse(Stored(cColumn, "0"), NumberStyles.Number, CultureInfo.InvariantCulture) : dValue;
		}
		public DateTime getDefault(string cColumn, DateTime dtValue) {
			string cStored = Stored(cColumn, "");
			return dtValue == DateTime.MinValue && cStored != "" ? DateTime.Parse(cStored, CultureInfo.InvariantCulture) : dtValue;
		}
		private string Stored(string cColumn, string cValue) {
			List<VContexts> objRows = Trans.Query("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
			return objRows.Count > 0 ? objRows[0]["DEFAULT_VALUE"] : cValue;
		}
	}

	/// <summary>
	/// A user's data rights on a table (ZZDATARIGHT). On a table that holds the ZSECURITY_ columns,
	/// a user with a data-rights row sees, changes and deletes only the rows whose ZSECURITY_CODEn
	/// equals each of the user's non-empty SECURITY_CODEn and whose ZSECURITY_RIGHT is at most the
	/// user's SECURITY_RIGHT; a user without one is not limited.
	/// </summary>
	public class ZZDataPermission {
		private VContexts _ACCESS_AUTH = new VContexts();
		public string ZZLiveBlock { get; set; }
		public string ZZLOGON_ID { get; set; }
		public StreamContext Trans { get; set; }
		public string TABLE_NAME { get; set; }
		public VContexts ACCESS_AUTH {
			get { return _ACCESS_AUTH; }
		}
		public void DataAccessRight() {
			List<VContexts> objRows = Trans.Query("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID ?? "", TABLE_NAME ?? "");
			_ACCESS_AUTH = objRows.Count > 0 ? objRows[0] : new VContexts();
		}
		public void AccessCondition(Condition objCondition) {
			foreach (string[] cTerm in Terms()) {
				objCondition.Add(cTerm[0], cTerm[1], cTerm[2]);
			}
		}
		public void UpdateCondition(Condition objCondition) {
			AccessCondition(objCondition);
		}
		public void DeleteCondition(Condition objCondition) {
			AccessCondition(objCondition);
		}
		/// <summary>The terms (column, operator, value) that keep the rows outside the rights out of TABLE_NAME.</summary>
		internal List<string[]> Terms() {
			List<string[]> cTerms = new List<string[]>();
			if (_ACCESS_AUTH.Count > 0 && Trans.HasColumn(TABLE_NAME, "ZSECURITY_RIGHT")) {
				for (int i = 1; i <= 6; i++) {
					if (_ACCESS_AUTH["SECURITY_CODE" + i] != "") {
						cTerms.Add(new string[] { TABLE_NAME + ".ZSECURITY_CODE" + i, "=", _ACCESS_AUTH["SECURITY_CODE" + i] });
					}
				}
				cTerms.Add(new string[] { TABLE_NAME + ".ZSECURITY_RIGHT", "<=", _ACCESS_AUTH.getInteger("SECURITY_RIGHT").ToString(CultureInfo.InvariantCulture) });
			}
			return cTerms;
		}
	}

	/// <summary>Document rights (ZZDOCRIGHT): ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE per screen and user.</summary>
	public class ZZDocsPermission {
		public string ZZLiveBlock { get; set; }
		public StreamContext Trans { get; set; }
		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE) {
			return Trans.Query("SELECT 1 FROM ZZDOCRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID ?? "", cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>Settings (ZZSETTING) holding YES or NO.</summary>
	public class ZZSetting {
		public string ZZLOGON_ID { get; set; }
		public StreamContext Trans { get; set; }
		public bool getBoolean(string cSETTING_CODE, string cDefault) {
			List<VContexts> objRows = Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", cSETTING_CODE);
			return (objRows.Count > 0 ? objRows[0]["SETTING_VALUE"] : cDefault).ToUpperInvariant() == "YES";
		}
	}

	/// <summary>Loads a stored query (ZZUSQL) into oZZQLite, with Restrict as its row limit.</summary>
	public class ZZSQLStatement {
		public StreamContext Trans { get; set; }
		public string UID_CODE { get; set; }
		public string ZZLiveBlock { get; set; }
		public int Restrict { get; set; }
		public ZZQLite oZZQLite { get; private set; }
		public void Process(string cUSQL_CODE) {
			List<VContexts> objRows = Trans.Query("SELECT SQL_TEXT, ORDER_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE);
			if (objRows.Count == 0) {
				throw new LogisticException(cUSQL_CODE, "DataNotFd", cUSQL_CODE);
			}
			oZZQLite = new ZZQLite(objRows[0]["SQL_TEXT"], objRows[0]["ORDER_TEXT"], Restrict);
		}
	}

	/// <summary>
	/// A stored query "SELECT TABLE.COLUMN [AS NAME], ... FROM ..." with where clauses added; values
	/// are written into the SQL text as quoted literals (Literal).
	/// </summary>
	public class ZZQLite {
		private string _SQL;
		private string _Order;
		private List<string> _Where = new List<string>();
		private List<AttributeMapping> _AttributeMappings = new List<AttributeMapping>();
		internal int Restrict;
		internal int Offset;
		internal ZZQLite(string cSQL, string cOrder, int iRestrict) {
			_SQL = cSQL;
			_Order = cOrder;
			Restrict = iRestrict;
			int iFrom = cSQL.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
			foreach (string cItem in cSQL.Substring(6, iFrom - 6).Split(',')) {
				string[] cWords = cItem.Trim().Split(' ');
				string[] cNames = cWords[0].Split('.');
				AttributeMapping objAttributeMapping = new AttributeMapping();
				objAttributeMapping.TableName = cNames[0];
				objAttributeMapping.ColumnName = cNames[1];
				objAttributeMapping.Name = cWords[cWords.Length - 1].Contains(".") ? cNames[1] : cWords[cWords.Length - 1];
				_AttributeMappings.Add(objAttributeMapping);
			}
		}
		public string SQLStatement { get; private set; }
		public List<AttributeMapping> AttributeMappings {
			get { return _AttributeMappings; }
		}
		/// <summary>
		/// A contains match of the value on the column, or on any of the ';'-separated columns when
		/// the marker is ZZLOOKUP_ANY_COLUMN; nothing when the column or the value is empty.
		/// </summary>
		public void AddXWhereClause(string cMarker, string cColumns, string cValue) {
			if (String.IsNullOrEmpty(cColumns) || String.IsNullOrEmpty(cValue)) {
				return;
			}
			string cPattern = Literal(StreamContext.ContainsPattern(cValue));
			List<string> cTerms = new List<string>();
			foreach (string cColumn in cMarker == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns }) {
				if (cColumn != "") {
					cTerms.Add(StreamContext.QuoteName(cColumn) + " LIKE " + cPattern + " ESCAPE '\\'");
				}
			}
			if (cTerms.Count > 0) {
				_Where.Add("(" + String.Join(" OR ", cTerms) + ")");
			}
		}
		internal void AddTerm(string cColumn, string cOperator, string cValue) {
			_Where.Add(StreamContext.QuoteName(cColumn) + " " + cOperator + " " + Literal(cValue ?? ""));
		}
		public void Make() {
			SQLStatement = _SQL;
			if (_Where.Count > 0) {
				SQLStatement += " WHERE " + String.Join(" AND ", _Where);
			}
			if (!String.IsNullOrEmpty(_Order)) {
				SQLStatement += " ORDER BY " + _Order;
			}
			if (Restrict > 0) {
				SQLStatement += " LIMIT " + Restrict + " OFFSET " + Offset;
			}
		}
		internal static string Literal(string cValue) {
			return "'" + cValue.Replace("'", "''") + "'";
		}
	}

	/// <summary>A column's metadata: PK_COLUMN_BIT tells whether it is part of its table's primary key.</summary>
	public class ZZCOLUMN {
		public StreamContext Trans { get; set; }
		public bool PK_COLUMN_BIT { get; private set; }
		public void getDefault(string cTable, string cColumn) {
			PK_COLUMN_BIT = Trans.KeysOf(cTable).Contains(cColumn);
		}
	}

	/// <summary>
	/// Numbers a new line: LAST_NO is the next SERIAL_NO among the lines that share the link
	/// column's value, DT_NO the line's key, that value followed by LAST_NO in four digits.
	/// </summary>
	public class ZZHDKeyLib {
		private string _LNK_COLUMN = "";
		public StreamContext Trans { get; set; }
		public string LNK_COLUMN_VALUE { get; set; }
		public string PREFIX_CODE { get; set; }
		public int LAST_NO { get; private set; }
		public string DT_NO { get; private set; }
		public void LNK_COLUMN(string cColumn, string cValue) {
			_LNK_COLUMN = cColumn;
			LNK_COLUMN_VALUE = cValue;
		}
		public void getSerial(string cTable) {
			LAST_NO = Trans.Query("SELECT IFNULL(MAX(SERIAL_NO), 0) + 1 AS LAST_NO FROM " + StreamContext.QuoteName(cTable) + " WHERE " + StreamContext.QuoteName(_LNK_COLUMN) + " = @p0", LNK_COLUMN_VALUE ?? "")[0].getInteger("LAST_NO");
			DT_NO = LNK_COLUMN_VALUE + LAST_NO.ToString("0000", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>The signed-in sessions (ZZLIVEBLOCK): a live block gives its LOGON_ID and LOGON_LANG.</summary>
	public class XLiveManagement {
		private static XLiveManagement _Instance = new XLiveManagement();
		public static XLiveManagement getInstance() {
			return _Instance;
		}
		public string DbName { get; set; }
		public VContexts this[string cLiveBlock] {
			get {
				StreamContext Trans = new StreamContext(DbName);
				try {
					List<VContexts> objRows = Trans.Query("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock ?? "");
					return objRows.Count > 0 ? objRows[0] : new VContexts();
				}
				finally {
					Trans.Close();
				}
			}
		}
	}

	/// <summary>The screen's user-defined fields (ZZCDF), in ORDINAL order.</summary>
	public class ZZCDF {
		public string UID_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public List<VContexts> ZZCDFS { get; private set; }
		public void Process() {
			ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// The buttons (ZZBUTTON) of the ';'-separated sets in BTNS_CODE whose DATA_STATUS list is empty
	/// or holds DATA_STATUS_CODE; BTNS is null when there are none.
	/// </summary>
	public class ZZBTNS {
		public string BTNS_CODE { get; set; }
		public string UID_CODE { get; set; }
		public string BTN_CLASS_CODE { get; set; }
		public string DATA_STATUS_CODE { get; set; }
		public string VIEW_STAGEU_CODE { get; set; }
		public StreamContext Trans { get; set; }
		public WebBTNS BTNS { get; private set; }
		public void Process() {
			WebBTNS objWebBTNS = new WebBTNS();
			foreach (string cSet in BTNS_CODE.Split(';')) {
				foreach (VContexts objRow in Trans.Query("SELECT * FROM ZZBUTTON WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", cSet)) {
					if (objRow["DATA_STATUS"] == "" || Array.IndexOf(objRow["DATA_STATUS"].Split(','), DATA_STATUS_CODE) >= 0) {
						objWebBTNS.Buttons.Add(objRow);
					}
				}
			}
			BTNS = objWebBTNS.Buttons.Count > 0 ? objWebBTNS : null;
		}
	}
}
