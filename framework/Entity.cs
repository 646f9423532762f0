/*
 * Plain data classes for the finished-goods tables that StreamContext reads and writes. Each
 * property carries an AttributeMapping naming its table and column; StreamContext finds them by
 * reflection, takes the table name from one of them and builds SELECT, INSERT, UPDATE and DELETE
 * from the column names. The key is not marked here: StreamContext reads the table's declared
 * primary key and matches it to a property by ColumnName, so every key column needs a mapped
 * property with that exact column name. String properties start as "" so an entity built in code
 * writes empty text, not NULL.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity {
	/// <summary>Table FGNDTLM: finished-goods document line.</summary>
	public class FGNDTLMEntity : EntityObject {
		/// <summary>
		/// Every attribute in a class must name the same table, because StreamContext takes the
		/// table from a single mapped property and uses only ColumnName from the rest. On an entity
		/// read from the database, changing a key property makes the next SaveChanges look for the
		/// row with the new key value, since the UPDATE's WHERE uses the property's current value.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="FG_NO")]
		public string FG_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="FG_DT")]
		public string FG_DT { get; set; } = "";
		/// <summary>
		/// Fill reads a NULL here as 0; ZZHDKeyLib sets a new line's number to MAX(SERIAL_NO) + 1
		/// among the rows sharing its link column's value, so the first line gets 1.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="SERIAL_NO")]
		public int SERIAL_NO { get; set; }
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_WO_NO")]
		public string TRANS_WO_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="UOM_CODE")]
		public string UOM_CODE { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX1")]
		public string TRANS_UDFX1 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX3")]
		public string TRANS_UDFX3 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX4")]
		public string TRANS_UDFX4 { get; set; } = "";
		/// <summary>
		/// Command sends a decimal as invariant text, so 12.5 is bound as "12.5" in any culture;
		/// Fill converts the stored value back with ChangeType and reads NULL as 0.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_QTY")]
		public decimal TRANS_QTY { get; set; }
		[AttributeMapping(TableName="FGNDTLM", ColumnName="REFX_NO")]
		public string REFX_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_RMK")]
		public string TRANS_RMK { get; set; } = "";
		/// <summary>
		/// DateTime.MinValue means no date: Command writes it as "", and Fill turns "" or NULL back
		/// into MinValue; any other value is stored as "yyyy-MM-dd HH:mm:ss".
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZADD_USER")]
		public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZCHG_USER")]
		public string ZCHG_USER { get; set; } = "";
		/// <summary>
		/// ZZDataPermission adds ZSECURITY_CODEn = value for each non-empty SECURITY_CODEn in the
		/// user's data-rights row, so an empty code on the user's side lets every value of that
		/// column through.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get; set; } = "";
		/// <summary>
		/// The presence of this column switches data rights on for the table; a limited user then
		/// sees only rows whose value is at most the user's SECURITY_RIGHT, so a right of 3 admits
		/// rows holding 0 to 3.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
	/// <summary>Table FGNHDTM: finished-goods document header.</summary>
	public class FGNHDTMEntity : EntityObject {
		[AttributeMapping(TableName="FGNHDTM", ColumnName="FG_NO")]
		public string FG_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNHDTM", ColumnName="COMP_CODE")]
		public string COMP_CODE { get; set; } = "";
		[AttributeMapping(TableName="FGNHDTM", ColumnName="REFX_NO")]
		public string REFX_NO { get; set; } = "";
		[AttributeMapping(TableName="FGNHDTM", ColumnName="TRANS_CODE")]
		public string TRANS_CODE { get; set; } = "";
		/// <summary>
		/// Same date rule as ZADD_DATE: MinValue is stored as "" and read back from "" or NULL.
		/// </summary>
		[AttributeMapping(TableName="FGNHDTM", ColumnName="TRANS_DATE")]
		public DateTime TRANS_DATE { get; set; }
		[AttributeMapping(TableName="FGNHDTM", ColumnName="WH_CODE")]
		public string WH_CODE { get; set; } = "";
	}
	/// <summary>Table WORHDTM: work order.</summary>
	public class WORHDTMEntity : EntityObject {
		[AttributeMapping(TableName="WORHDTM", ColumnName="WO_NO")]
		public string WO_NO { get; set; } = "";
		/// <summary>
		/// Like every non-string, non-date property, a NULL in the database is read as 0.
		/// </summary>
		[AttributeMapping(TableName="WORHDTM", ColumnName="ASSM_FG_QTY")]
		public decimal ASSM_FG_QTY { get; set; }
		[AttributeMapping(TableName="WORHDTM", ColumnName="ASSM_REQ_QTY")]
		public decimal ASSM_REQ_QTY { get; set; }
		[AttributeMapping(TableName="WORHDTM", ColumnName="CTR_CODE")]
		public string CTR_CODE { get; set; } = "";
		[AttributeMapping(TableName="WORHDTM", ColumnName="ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
	}
	/// <summary>Table PARTBLM: item.</summary>
	public class PARTBLMEntity : EntityObject {
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO")]
		public string ITEM_NO { get; set; } = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
		public string ITEM_NAME01 { get; set; } = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME02")]
		public string ITEM_NAME02 { get; set; } = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE { get; set; } = "";
	}
	/// <summary>Table UOMTBLM: unit of measure.</summary>
	public class UOMTBLMEntity : EntityObject {
		/// <summary>
		/// With a single mapped column, an UPDATE of a read entity sets UOM_CODE from the same
		/// value its WHERE matches on.
		/// </summary>
		[AttributeMapping(TableName="UOMTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE { get; set; } = "";
	}
	/// <summary>Table WHLOCTM: location in a warehouse.</summary>
	public class WHLOCTMEntity : EntityObject {
		/// <summary>
		/// KeyWhere matches whichever of these columns the table declares as its primary key, in
		/// declared key order.
		/// </summary>
		[AttributeMapping(TableName="WHLOCTM", ColumnName="WH_CODE")]
		public string WH_CODE { get; set; } = "";
		[AttributeMapping(TableName="WHLOCTM", ColumnName="LOC_CODE")]
		public string LOC_CODE { get; set; } = "";
	}
	/// <summary>Table COLORTM: colour.</summary>
	public class COLORTMEntity : EntityObject {
		[AttributeMapping(TableName="COLORTM", ColumnName="COLOR_CODE")]
		public string COLOR_CODE { get; set; } = "";
	}
	/// <summary>Table SIZECDM: size.</summary>
	public class SIZECDMEntity : EntityObject {
		[AttributeMapping(TableName="SIZECDM", ColumnName="SIZE_CODE")]
		public string SIZE_CODE { get; set; } = "";
	}
}
