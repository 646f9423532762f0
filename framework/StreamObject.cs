/*
 * Maps the table entities onto a SQLite file through Mono.Data.Sqlite. StreamContext owns one
 * connection and at most one open transaction, and every command it builds is bound to that
 * transaction; entity calls find the table and columns through the AttributeMapping attributes and
 * take the key from the table's declared primary key. CriteriaRetrieve and Condition turn terms
 * into a WHERE text whose @pN placeholders number the values in the order they join one shared
 * list. Query returns rows as VContexts of text, QueryRows reads a finished SQL text forward, and
 * Wxf collects a search's grid rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject {
	/// <summary>
	/// One connection to the SQLite file that the application setting named DbName points at
	/// (relative paths are taken from the application's base folder). Writeable starts a
	/// transaction; Commit starts the next one so the context stays usable; Close rolls back
	/// whatever was not committed.
	/// </summary>
	public class StreamContext {
		/// <summary>
		/// Opened by the constructor and closed only by Close, so each context must be closed by
		/// its creator, as ZZCaptions does in a finally block.
		/// </summary>
		private SqliteConnection _Connection;
		/// <summary>
		/// Null while the context is read-only; Writeable sets it, Commit replaces it and RollBack
		/// clears it. A command takes the value it has when created, so one made before Writeable
		/// runs outside the transaction.
		/// </summary>
		private SqliteTransaction _Transaction;
		/// <summary>
		/// Static and keyed by table name alone, so one entry serves every context and every
		/// database file, and it is never refreshed.
		/// </summary>
		private static Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
		/// <summary>The application's settings (Web.config for the page), read once.</summary>
		internal static readonly NameValueCollection Settings = ConfigurationManager.AppSettings;

		public StreamContext(string DbName) {
			// DbName is the key of an application setting, not a path; a null name is looked up as
			// "".
			string cFile = Settings[DbName ?? ""];
			if (String.IsNullOrEmpty(cFile)) {
				throw new ConfigurationErrorsException("No database file is set for '" + DbName + "'");
			}
			// Path.Combine returns cFile unchanged when it is already rooted, so only relative
			// settings are placed under the base folder.
			cFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cFile);
			// FailIfMissing makes a wrong path throw instead of creating an empty database; WAL
			// lets readers run beside the one writer.
			_Connection = new SqliteConnection("Data Source=" + cFile + ";FailIfMissing=True;Journal Mode=WAL;Default Timeout=30");
			_Connection.Open();
		}
		public bool Writeable {
			set {
				// Setting false does nothing, and setting true again keeps the transaction already
				// open.
				if (value && _Transaction == null) {
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}
		public void Commit() {
			// Needs a transaction opened by Writeable; the new one begins at once so later
			// commands still run inside a transaction.
			_Transaction.Commit();
			_Transaction = _Connection.BeginTransaction();
		}
		public void RollBack() {
			if (_Transaction != null) {
				_Transaction.Rollback();
				_Transaction = null;
			}
		}
		public void Close() {
			// Rolling back first discards everything written since the last Commit.
			RollBack();
			_Connection.Close();
		}
		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria) {
			List<EntityObject> objEntitys = new List<EntityObject>();
			List<object> oValues = new List<object>();
			// Where appends each value to oValues as it writes its placeholder, so @p0 is
			// oValues[0], @p1 is oValues[1], and so on.
			string cWhere = objCriteria.Where(oValues);
			string cSQL = "SELECT * FROM " + QuoteName(TableOf(objCriteria.EntityType));
			if (cWhere != "") {
				cSQL += " WHERE " + cWhere;
			}
			cSQL += objCriteria.OrderText();
			// Top 0 leaves out LIMIT and returns every matching row.
			if (objCriteria.Top > 0) {
				cSQL += " LIMIT " + objCriteria.Top;
			}
			using (SqliteCommand oCommand = Command(cSQL, oValues.ToArray()))
			using (SqliteDataReader oReader = oCommand.ExecuteReader()) {
				while (oReader.Read()) {
					// The entity type needs a public parameterless constructor.
					EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
					Fill(objEntity, oReader);
					objEntitys.Add(objEntity);
				}
			}
			return objEntitys;
		}
		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject {
			// The cast throws when the criteria's entity type is not T.
			return RetrieveEntitys(objCriteria).ConvertAll(o => (T)o);
		}
		/// <summary>The first entity the criteria find, or null.</summary>
		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria) {
			// This changes the caller's criteria, so reusing them afterwards still returns at most
			// one row.
			objCriteria.Top = 1;
			List<EntityObject> objEntitys = RetrieveEntitys(objCriteria);
			return objEntitys.Count > 0 ? objEntitys[0] : null;
		}
		/// <summary>Fills the entity from the row that holds its key values; Verified tells whether one did.</summary>
		public void RetrieveEntity(EntityObject objEntity) {
			List<object> oValues = new List<object>();
			// KeyWhere needs the table to declare a primary key; its values start at @p0 here.
			string cSQL = "SELECT * FROM " + QuoteName(TableOf(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, oValues);
			using (SqliteCommand oCommand = Command(cSQL, oValues.ToArray()))
			using (SqliteDataReader oReader = oCommand.ExecuteReader()) {
				// With no matching row the entity is left untouched and Verified keeps its earlier
				// value.
				if (oReader.Read()) {
					Fill(objEntity, oReader);
				}
			}
		}
		/// <summary>Inserts an entity that was not read from the database, updates one that was (by its key).</summary>
		public void SaveChanges(EntityObject objEntity) {
			List<object> oValues = new List<object>();
			List<string> cColumns = new List<string>();
			foreach (PropertyInfo oProperty in Mapped(objEntity.GetType())) {
				oValues.Add(oProperty.GetValue(objEntity, null));
				cColumns.Add(QuoteName(Mapping(oProperty).ColumnName));
			}
			string cTable = QuoteName(TableOf(objEntity.GetType()));
			string cSQL;
			// Example with columns A and B and key A: SET "A" = @p0, "B" = @p1, then KeyWhere
			// appends the key value as the third value, giving WHERE "A" = @p2.
			if (objEntity.Verified) {
				List<string> cSets = new List<string>();
				for (int i = 0; i < cColumns.Count; i++) {
					cSets.Add(cColumns[i] + " = @p" + i);
				}
				cSQL = "UPDATE " + cTable + " SET " + String.Join(", ", cSets) + " WHERE " + KeyWhere(objEntity, oValues);
			}
			else {
				List<string> cParameters = new List<string>();
				for (int i = 0; i < cColumns.Count; i++) {
					cParameters.Add("@p" + i);
				}
				// Verified stays false after the insert, so saving the same object again runs a
				// second INSERT.
				cSQL = "INSERT INTO " + cTable + " (" + String.Join(", ", cColumns) + ") VALUES (" + String.Join(", ", cParameters) + ")";
			}
			using (SqliteCommand oCommand = Command(cSQL, oValues.ToArray())) {
				oCommand.ExecuteNonQuery();
			}
		}
		public void DeleteEntity(EntityObject objEntity) {
			List<object> oValues = new List<object>();
			using (SqliteCommand oCommand = Command("DELETE FROM " + QuoteName(TableOf(objEntity.GetType())) + " WHERE " + KeyWhere(objEntity, oValues), oValues.ToArray())) {
				oCommand.ExecuteNonQuery();
			}
		}

		/// <summary>A command on this context's connection and transaction; the values bind to @p0, @p1, ...</summary>
		internal SqliteCommand Command(string cSQL, params object[] oValues) {
			SqliteCommand oCommand = _Connection.CreateCommand();
			// A null transaction leaves the command in SQLite's autocommit mode.
			oCommand.Transaction = _Transaction;
			oCommand.CommandText = cSQL;
			for (int i = 0; i < oValues.Length; i++) {
				object oValue = oValues[i];
				if (oValue is DateTime) {
					// MinValue becomes "" so an unset date is stored as empty text; Fill reverses
					// this.
					oValue = (DateTime)oValue == DateTime.MinValue ? "" : ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
				}
				else if (oValue is decimal) {
					// Invariant text keeps the decimal's exact digits and a '.' separator in any
					// culture.
					oValue = ((decimal)oValue).ToString(CultureInfo.InvariantCulture);
				}
				// A null value binds as SQL NULL.
				oCommand.Parameters.AddWithValue("@p" + i, oValue ?? DBNull.Value);
			}
			return oCommand;
		}
		/// <summary>The rows of a query, each column's value as text ("" for NULL).</summary>
		internal List<VContexts> Query(string cSQL, params object[] oValues) {
			List<VContexts> objRows = new List<VContexts>();
			using (SqliteCommand oCommand = Command(cSQL, oValues))
			using (SqliteDataReader oReader = oCommand.ExecuteReader()) {
				while (oReader.Read()) {
					VContexts objRow = new VContexts();
					for (int i = 0; i < oReader.FieldCount; i++) {
						// Convert.ToString gives "" for DBNull, which VContexts also returns for a
						// missing name; a later column with the same name overwrites an earlier
						// one.
						objRow[oReader.GetName(i)] = Convert.ToString(oReader.GetValue(i), CultureInfo.InvariantCulture);
					}
					objRows.Add(objRow);
				}
			}
			return objRows;
		}
		/// <summary>The primary key columns of a table, as db/schema.sql declares them.</summary>
		internal List<string> KeysOf(string cTable) {
			// The cache is shared by all contexts, so reads and writes to it are locked.
			lock (_Keys) {
				if (!_Keys.ContainsKey(cTable)) {
					// Ordering by pk gives a composite key's columns in declared order; a table
					// without a primary key caches an empty list.
					_Keys[cTable] = Query("SELECT name FROM pragma_table_info(@p0) WHERE pk > 0 ORDER BY pk", cTable).ConvertAll(o => o["name"]);
				}
				return _Keys[cTable];
			}
		}
		internal bool HasColumn(string cTable, string cColumn) {
			// Not cached: each call runs a query.
			return Query("SELECT name FROM pragma_table_info(@p0) WHERE name = @p1", cTable, cColumn).Count > 0;
		}
		/// <summary>The LIKE pattern (with ESCAPE '\') that matches a text containing the value.</summary>
		internal static string ContainsPattern(string cValue) {
			// Backslashes are doubled first so the escapes added next stay single; "5%_a" becomes
			// "%5\%\_a%".
			return "%" + cValue.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
		}
		/// <summary>COLUMN or TABLE.COLUMN as quoted SQL identifiers.</summary>
		internal static string QuoteName(string cName) {
			List<string> cParts = new List<string>();
			foreach (string cPart in cName.Split('.')) {
				// An embedded quote is doubled; every dot splits the name, so "T.C" becomes
				// "T"."C".
				cParts.Add("\"" + cPart.Replace("\"", "\"\"") + "\"");
			}
			return String.Join(".", cParts);
		}
		internal static string TableOf(Type oType) {
			// Throws when the type has no mapped property.
			return Mapping(Mapped(oType)[0]).TableName;
		}
		private static AttributeMapping Mapping(PropertyInfo oProperty) {
			return (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
		}
		private static List<PropertyInfo> Mapped(Type oType) {
			return new List<PropertyInfo>(oType.GetProperties()).FindAll(o => Mapping(o) != null);
		}
		private string KeyWhere(EntityObject objEntity, List<object> oValues) {
			string cTable = TableOf(objEntity.GetType());
			List<string> cTerms = new List<string>();
			foreach (string cKey in KeysOf(cTable)) {
				// The column name must match the key exactly; a key column with no mapped property
				// leaves oProperty null.
				PropertyInfo oProperty = Mapped(objEntity.GetType()).Find(o => Mapping(o).ColumnName == cKey);
				oValues.Add(oProperty.GetValue(objEntity, null));
				// The placeholder index follows the values already in oValues, which lets
				// SaveChanges put the SET values first.
				cTerms.Add(QuoteName(cKey) + " = @p" + (oValues.Count - 1));
			}
			return String.Join(" AND ", cTerms);
		}
		private static void Fill(EntityObject objEntity, SqliteDataReader oReader) {
			foreach (PropertyInfo oProperty in Mapped(objEntity.GetType())) {
				// GetOrdinal throws when a mapped column is missing from the result; SELECT *
				// returns them all.
				object oValue = oReader.GetValue(oReader.GetOrdinal(Mapping(oProperty).ColumnName));
				if (oProperty.PropertyType == typeof(string)) {
					oValue = oValue == DBNull.Value ? "" : Convert.ToString(oValue, CultureInfo.InvariantCulture);
				}
				else if (oProperty.PropertyType == typeof(DateTime)) {
					string cDate = oValue == DBNull.Value ? "" : Convert.ToString(oValue, CultureInfo.InvariantCulture);
					oValue = cDate == "" ? DateTime.MinValue : DateTime.Parse(cDate, CultureInfo.InvariantCulture);
				}
				else {
					// NULL becomes 0 before conversion, and ChangeType narrows SQLite's integer or
					// real value to the property type, such as int or decimal.
					oValue = Convert.ChangeType(oValue == DBNull.Value ? 0 : oValue, oProperty.PropertyType, CultureInfo.InvariantCulture);
				}
				oProperty.SetValue(objEntity, oValue, null);
			}
			// Set even when the caller built the entity, so a filled entity is updated, not
			// inserted, by SaveChanges.
			objEntity.Verified = true;
		}
	}

	/// <summary>The base of the table entities; Verified is true only for an entity read from the database.</summary>
	public class EntityObject {
		private bool _Verified = false;
		public bool Verified {
			get { return _Verified; }
			// Only this assembly can mark an entity as read.
			internal set { _Verified = value; }
		}
	}

	/// <summary>Maps a property to a table column; Name is the key of a query column in a Wxf.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute {
		public string TableName { get; set; }
		public string ColumnName { get; set; }
		/// <summary>
		/// Wxf.XDeclare uses Name as the grid column; ZZQLite sets it to the query's alias or,
		/// without one, the column.
		/// </summary>
		public string Name { get; set; }
	}

	public class CriteriaRetrieve {
		private List<Condition> _Conditions = new List<Condition>();
		private List<string> _Orders = new List<string>();
		internal Type EntityType;
		public CriteriaRetrieve(Type oEntityType) {
			EntityType = oEntityType;
		}
		/// <summary>At most this many rows; 0 for all.</summary>
		public int Top { get; set; }
		public Condition NewCondition() {
			Condition objCondition = new Condition();
			_Conditions.Add(objCondition);
			return objCondition;
		}
		public void OrderBy(string cColumn, bool bAscending) {
			// Each call adds one ordering key, applied in call order.
			_Orders.Add(StreamContext.QuoteName(cColumn) + (bAscending ? " ASC" : " DESC"));
		}
		internal string Where(List<object> oValues) {
			List<string> cParts = new List<string>();
			foreach (Condition objCondition in _Conditions) {
				string cPart = objCondition.Build(oValues);
				// Conditions with no terms are skipped, so no empty "()" reaches the SQL.
				if (cPart != "") {
					cParts.Add("(" + cPart + ")");
				}
			}
			return String.Join(" AND ", cParts);
		}
		internal string OrderText() {
			return _Orders.Count > 0 ? " ORDER BY " + String.Join(", ", _Orders) : "";
		}
	}

	/// <summary>
	/// Terms AND-ed together; the conditions made by NewCondition() on it form one group whose
	/// members are OR-ed, and that group is AND-ed with the terms. An empty column adds nothing.
	/// </summary>
	public class Condition {
		private List<string[]> _Terms = new List<string[]>();
		private List<Condition> _Group = new List<Condition>();
		internal Condition() {
		}
		public void Equals(string cColumn, string cValue) {
			Add(cColumn, "=", cValue);
		}
		public void GreaterThan(string cColumn, string cValue) {
			Add(cColumn, ">", cValue);
		}
		public void LessThan(string cColumn, string cValue) {
			Add(cColumn, "<", cValue);
		}
		/// <summary>The column contains the value.</summary>
		public void Expression(string cColumn, string cValue) {
			// Build turns the value into a contains pattern, so a % or _ in it matches only
			// itself.
			Add(cColumn, "LIKE", cValue);
		}
		public Condition NewCondition() {
			Condition objCondition = new Condition();
			_Group.Add(objCondition);
			return objCondition;
		}
		internal void Add(string cColumn, string cOperator, string cValue) {
			// An empty column is dropped silently; a null value becomes "", compared as empty
			// text.
			if (!String.IsNullOrEmpty(cColumn)) {
				_Terms.Add(new string[] { cColumn, cOperator, cValue ?? "" });
			}
		}
		internal string Build(List<object> oValues) {
			List<string> cParts = new List<string>();
			foreach (string[] cTerm in _Terms) {
				// Example: terms A = x plus a group of B < y and C LIKE z build "A" = @p0 AND
				// (("B" < @p1) OR ("C" LIKE @p2 ESCAPE '\')).
				if (cTerm[1] == "LIKE") {
					oValues.Add(StreamContext.ContainsPattern(cTerm[2]));
					cParts.Add(StreamContext.QuoteName(cTerm[0]) + " LIKE @p" + (oValues.Count - 1) + " ESCAPE '\\'");
				}
				else {
					oValues.Add(cTerm[2]);
					cParts.Add(StreamContext.QuoteName(cTerm[0]) + " " + cTerm[1] + " @p" + (oValues.Count - 1));
				}
			}
			List<string> cGroup = new List<string>();
			foreach (Condition objCondition in _Group) {
				string cPart = objCondition.Build(oValues);
				if (cPart != "") {
					cGroup.Add("(" + cPart + ")");
				}
			}
			if (cGroup.Count > 0) {
				cParts.Add("(" + String.Join(" OR ", cGroup) + ")");
			}
			return String.Join(" AND ", cParts);
		}
	}

	/// <summary>A forward reader over a SQL text that stops after Top rows (0: no limit).</summary>
	public class QueryRows {
		private StreamContext _Trans;
		private SqliteCommand _Command;
		private SqliteDataReader _Reader;
		private int _Count = 0;
		/// <summary>
		/// EOF reads true until Open has found a row.
		/// </summary>
		private bool _EOF = true;
		public QueryRows(StreamContext Trans) {
			_Trans = Trans;
		}
		public string CommandText { get; set; }
		public int Top { get; set; }
		public bool EOF {
			get { return _EOF; }
		}
		public object this[int i] {
			get { return _Reader.GetValue(i); }
		}
		public void Open() {
			// No values are bound, so CommandText must already hold its values as literals.
			_Command = _Trans.Command(CommandText);
			_Reader = _Command.ExecuteReader();
			_Count = 0;
			MoveNext();
		}
		public void MoveNext() {
			// The limit is checked before Read, so the reader never passes it: with Top 2, Open
			// reads row 1, MoveNext reads row 2, and the next MoveNext sets EOF without reading.
			_EOF = (Top > 0 && _Count >= Top) || !_Reader.Read();
			_Count++;
		}
		public void Close() {
			_Reader.Close();
			_Command.Dispose();
		}
	}

	/// <summary>The grid that a search fills: one column per query column, and PK_DATA for each row's key.</summary>
	public class Wxf : DataTable {
		private DataRow _Row;
		public void XDeclareStart() {
			Rows.Clear();
			Columns.Clear();
		}
		public void XDeclare(AttributeMapping objAttributeMapping) {
			Columns.Add(objAttributeMapping.Name, typeof(object));
		}
		public void XDeclareFinal() {
			Columns.Add("PK_DATA", typeof(string));
		}
		public void AddNew() {
			_Row = NewRow();
		}
		public object this[string cName] {
			// AddNew must run first; a null value is stored as DBNull.
			set { _Row[cName] = value ?? DBNull.Value; }
		}
		public string PK_DATA {
			set { _Row["PK_DATA"] = value; }
		}
		public void Update() {
			Rows.Add(_Row);
		}
	}

	/// <summary>A row of named text values: "" for a name never set.</summary>
	public class VContexts : Dictionary<string, string> {
		public new string this[string cKey] {
			get {
				string cValue;
				// A name stored with a null value also reads as "".
				return TryGetValue(cKey, out cValue) && cValue != null ? cValue : "";
			}
			set { base[cKey] = value; }
		}
		public string getValue(string cKey) {
			return this[cKey];
		}
		public int getInteger(string cKey) {
			decimal dValue;
			decimal.TryParse(this[cKey], NumberStyles.Number, CultureInfo.InvariantCulture, out dValue);
			// The cast truncates toward zero, so "3.9" gives 3; unparsable text gives 0, and a
			// value beyond int's range throws OverflowException.
			return (int)dValue;
		}
		public bool getBoolean(string cKey) {
			string cValue = this[cKey].ToUpperInvariant();
			// Only these four spellings, in any letter case, are true; "NO", "" and anything else
			// give false.
			return cValue == "YES" || cValue == "Y" || cValue == "1" || cValue == "TRUE";
		}
	}

	public class LogisticException : Exception {
		private string _Name;
		private string _Logistic;
		private string _Refx;
		public LogisticException(string Name, string Logistic, string Refx) : base(Name + " " + Logistic + " " + Refx) {
			_Name = Name;
			_Logistic = Logistic;
			_Refx = Refx;
		}
		public string Name {
			get { return _Name; }
		}
		public string Logistic {
			get { return _Logistic; }
		}
		public string Refx {
			get { return _Refx; }
		}
	}

	/// <summary>Trace lines to the standard error output: Debug only while IXLELIN_DEBUG_LOG is on, Error always.</summary>
	public static class ZZTrace {
		/// <summary>
		/// A process-wide switch shared by every caller.
		/// </summary>
		public static bool IXLELIN_DEBUG_LOG = false;
		public static void Debug(string cFile, string cMessage) {
			if (IXLELIN_DEBUG_LOG) {
				Console.Error.WriteLine("DEBUG " + cFile + " " + cMessage);
			}
		}
		public static void Error(string cFile, Exception oException) {
			// The exception's ToString includes its type, message and stack trace.
			Console.Error.WriteLine("ERROR " + cFile + " " + oException);
		}
		public static void Error(string cFile, string cMessage) {
			Console.Error.WriteLine("ERROR " + cFile + " " + cMessage);
		}
	}
}
