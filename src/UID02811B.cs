/*
 * Runs the data-entry events of a web panel that reads and writes one UID02811BE record.
 * UID02811BUI overrides the BaseAction hooks, and each handler passes the entity held by
 * _UID02811BV to the matching _UID02811BM call. Only a successful result is copied back into the
 * view, together with the event status and stage. Process opens a writeable StreamContext, hands
 * it to _UID02811BM, runs base.Process, and on any thrown exception records it and rolls back; its
 * finally block closes the context. Process uses base.DbName, which OnInit copies from the view,
 * so OnInit needs to run before Process.
 */
using System;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel {
	/// <summary>
	/// A success is judged the same way in every handler: an empty Exceptions list on the returned
	/// entity, except OnRetrieve, which uses DATA_STATUS_CODE. The view's Exceptions list is
	/// replaced at the end of every handler, so it shows only the outcome of the latest event.
	/// </summary>
	public class UID02811BUI : Ixlelin.Framework.Business.BaseAction {
		/// <summary>
		/// Passed as the source tag on every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02811BC";
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// This is an instance field, so it is reused by OnRetrieve and OnUserDef. A Data entry set
		/// by an earlier LOOKUP stays in place unless it is overwritten, including during the
		/// OnRetrieve("NEXT") call made by OnDelete.
		/// </summary>
		private Ixlelin.Framework.Business.XEventArgs _XEventArgs = new Ixlelin.Framework.Business.XEventArgs();
		private Ixlelin.UserPanel.UID02811BM _UID02811BM = new UID02811BM();
		private Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
        private Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
        private Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();
		/// <summary>
		/// Supplies the entity, lookup text, option, panel store and event status/stage. It also
		/// receives the result entity, view status and exceptions.
		/// </summary>
		private UID02811BV _UID02811BV = new Ixlelin.UserPanel.UID02811BV();
			
		public UID02811BUI () {
		}
		/// <summary>
		/// cDefined_Code chooses how the arguments are prepared: LOOKUP, PICKUP or ACTIVETAB. Any
		/// other code, such as "NEXT" from OnDelete, skips straight to the retrieve. In every case
		/// FG_NO is then reloaded from the panel key "UID02811A","XFG_NO" before Retrieves runs.
		/// </summary>
		public override void OnRetrieve( string cDefined_Code ) {
			_XEventArgs.UDEF_CODE = cDefined_Code;
			// FG_DT and FG_NO are set on the object obtained here, and that same object is what
			// Retrieves receives.
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BV.Entity;
			if (cDefined_Code == "LOOKUP") {
				// There are three lookup modes: a named column, the ZZLOOKUP_ANY_COLUMN marker, or
				// an empty option that defaults to FG_DT. Each mode saves the lookup text and
				// column under "UID02811B" so that ACTIVETAB can restore them.
				if (_UID02811BV.ZZWebOption != "") {
					if (_UID02811BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN") {
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02811BV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02811BV.ZZWebOption;
						_UID02811BV.ZZPanels["UID02811B", "lookup"] = _UID02811BV.ZZLookup;
						_UID02811BV.ZZPanels["UID02811B", "column"] = _UID02811BV.ZZWebOption;
					}
					else {
						// Builds a list in which every column name is prefixed by ';'. After two
						// appends the string is ";FGNDTLM.FG_NO;FGNDTLM.FG_DT". It holds every
						// FGNDTLM-mapped property of UID02811BE except SERIAL_NO and TRANS_QTY.
						string oAnyColumn = "";
						oAnyColumn += ";FGNDTLM.FG_NO";
						oAnyColumn += ";FGNDTLM.FG_DT";
						oAnyColumn += ";FGNDTLM.TRANS_WO_NO";
						oAnyColumn += ";FGNDTLM.ITEM_NO";
						oAnyColumn += ";FGNDTLM.UOM_CODE";
						oAnyColumn += ";FGNDTLM.TRANS_UDFX1";
						oAnyColumn += ";FGNDTLM.TRANS_UDFX3";
						oAnyColumn += ";FGNDTLM.TRANS_UDFX4";
						oAnyColumn += ";FGNDTLM.REFX_NO";
						oAnyColumn += ";FGNDTLM.TRANS_RMK";
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02811BV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = oAnyColumn;
						_UID02811BV.ZZPanels["UID02811B", "lookup"] = _UID02811BV.ZZLookup;
						// The panel keeps the marker rather than the built list. A restored option
						// therefore takes this branch again, and the list is rebuilt on the next
						// LOOKUP.
						_UID02811BV.ZZPanels["UID02811B", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else {
					// The search column is FG_DT, but the stored column is the empty option
					// itself. After an ACTIVETAB restore the option is still empty, so the next
					// LOOKUP defaults to FG_DT again.
					_XEventArgs.Data["LOOKUP_DATA"] = _UID02811BV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "FG_DT";
					_UID02811BV.ZZPanels["UID02811B", "lookup"] = _UID02811BV.ZZLookup;
					_UID02811BV.ZZPanels["UID02811B", "column"] = _UID02811BV.ZZWebOption;
				}
			}
			else if (cDefined_Code == "PICKUP") {
				// ZZEventOpts is split into pairs on '|', and each pair into key and value on '='.
				// Base64 decoding is switched on, which matches the shape PK_DATA produces: the
				// Base64 of "FG_DT=<value>". Only FG_DT is read from the result.
				Ixlelin.Framework.Util.Spliter oEventOpts = new Ixlelin.Framework.Util.Spliter(_UID02811BV.ZZEventOpts);
				oEventOpts.Separator = '|';
				oEventOpts.Separatorb = '=';
				oEventOpts.DecodeBase64 = true;
				oEventOpts.Split();
				_UID02811BE.FG_DT = oEventOpts["FG_DT"];
			}
			else if (cDefined_Code == "ACTIVETAB") {				
				// Restores the lookup text, column and stage saved under the "UID02811B" panel
				// key. This lets a tab switch repeat the earlier search.
				_UID02811BV.ZZLookup = _UID02811BV.ZZPanels["UID02811B", "lookup"];
				_UID02811BV.ZZWebOption = _UID02811BV.ZZPanels["UID02811B", "column"];
				_UID02811BV.ZZEventStage = _UID02811BV.ZZPanels["UID02811B", "stage"];
				oWebWxfPanel.VIEW_STATUS = _UID02811BV.ZZPanels.getVContexts("UID02811B", "view_status");
				// LkWin Data frm UID02811A...
				_UID02811BE.FG_NO=_UID02811BV.ZZPanels["UID02811A","XFG_NO"];
			}
			// LkWin Data frm UID02811A...
			_UID02811BE.FG_NO=_UID02811BV.ZZPanels["UID02811A","XFG_NO"];
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE1 "); 
			// Retrieves receives the shared _XEventArgs and the entity. _XEventArgs carries
			// UDEF_CODE plus any lookup Data, and the entity already carries the FG_NO reloaded
			// just above.
			Ixlelin.UserPanel.UID02811BE _UID02811BE1 = _UID02811BM.Retrieves(_XEventArgs, _UID02811BE);
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02811BE1.DATA_STATUS_CODE); 
			// Logs each returned exception for tracing only; the loop does not change control
			// flow.
			foreach (LogisticException ex in _UID02811BE1.Exceptions) {
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx); 
			}			
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + _UID02811BE1.Exceptions.Count); 
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,_UID02811BE1.FG_DT);
			if (cDefined_Code == "LOOKUP") {	
				// The result is adopted only when DATA_STATUS_CODE is "Verified". Any other
				// status, including the entity default "Unproven", leaves the current view entity
				// in place.
				if (_UID02811BE1.DATA_STATUS_CODE == "Verified") {
					_UID02811BV.Entity = _UID02811BE1;				
					_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
					_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
				}
			}
			else {	
				if (_UID02811BE1.DATA_STATUS_CODE == "Verified") {
					_UID02811BV.Entity = _UID02811BE1;				
					_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
					_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
				}
			}
			// Copied whether or not the result was verified. An unverified retrieve therefore
			// keeps the old entity on screen alongside the new errors.
			_UID02811BV.Exceptions = _UID02811BE1.Exceptions;				
		}		
		/// <summary>
		/// Asks _UID02811BM for a defaulted entity, starting from the view's current one. The
		/// transaction is committed only when no exceptions came back.
		/// </summary>
		public override void OnDefault() {	
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BM.Default(_UID02811BV.Entity);			
			if ( _UID02811BE.Exceptions.Count == 0 ) {
				// base.Trans is the context opened in Process. The commit happens before the view
				// adopts the new entity. When exceptions are returned, nothing here commits or
				// rolls back.
				base.Trans.Commit();	
				_UID02811BV.Entity = _UID02811BE;
				_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
				_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
			}
			_UID02811BV.Exceptions = _UID02811BE.Exceptions;				
		}
		/// <summary>
		/// Uses the same commit-then-adopt pattern as OnDefault and adds trace output of the status
		/// and exceptions.
		/// </summary>
		public override void OnUpdate() {
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BM.Update(_UID02811BV.Entity);	
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02811BE.DATA_STATUS_CODE); 
			foreach (LogisticException ex in _UID02811BE.Exceptions) {
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx); 
			}			
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + _UID02811BE.Exceptions.Count); 
			// Any exception returned by Update blocks both the commit and the view refresh, so the
			// edited entity stays in the view.
			if ( _UID02811BE.Exceptions.Count == 0 ) {
				base.Trans.Commit();	
				_UID02811BV.Entity = _UID02811BE;
				_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
				_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
			}
			_UID02811BV.Exceptions = _UID02811BE.Exceptions;				
		}		
		/// <summary>
		/// Uses the same pattern as OnUpdate, with AddNew creating the record from the view's
		/// entity.
		/// </summary>
		public override void OnAddNew() {	
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BM.AddNew(_UID02811BV.Entity);
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...DATA_STATUS_CODE2 " + _UID02811BE.DATA_STATUS_CODE); 
			foreach (LogisticException ex in _UID02811BE.Exceptions) {
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Exceptions " + ex.Name + " - " + ex.Logistic + " - " + ex.Refx); 
			}			
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456...Count " + _UID02811BE.Exceptions.Count); 			
			if ( _UID02811BE.Exceptions.Count == 0 ) {
				base.Trans.Commit();	
				_UID02811BV.Entity = _UID02811BE;
				_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
				_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
			}
			_UID02811BV.Exceptions = _UID02811BE.Exceptions;				
		}		
		/// <summary>
		/// After a successful delete and commit, OnRetrieve("NEXT") loads a record to show in place
		/// of the deleted one. That retrieve goes through the default branch, so FG_NO comes from
		/// the UID02811A panel key.
		/// </summary>
		public override void OnDelete() {	
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BM.Delete(_UID02811BV.Entity);			
			if ( _UID02811BE.Exceptions.Count == 0 ) {
				base.Trans.Commit();	
				OnRetrieve("NEXT");
				_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
				_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
			}
			// On the success path this replaces the exceptions set by the inner OnRetrieve with
			// Delete's empty list, so retrieve errors from that reload are not shown.
			_UID02811BV.Exceptions = _UID02811BE.Exceptions;				
		}		
		/// <summary>
		/// Fills the shared arguments with the action code, the defined code, the current view
		/// status and the Sender "UID02811B", then calls UserDefine.
		/// </summary>
		public override void OnUserDef( string cAction_Code, string cDefined_Code ) {
			_XEventArgs.UDEF_CODE = cDefined_Code;
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02811BV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02811B";
			Ixlelin.UserPanel.UID02811BE _UID02811BE = _UID02811BM.UserDefine(_XEventArgs, _UID02811BV.Entity);	
			// Unlike the other handlers, no Commit is called here. A success only refreshes the
			// view entity, status and stage.
			if ( _UID02811BE.Exceptions.Count == 0 ) {
				_UID02811BV.Entity = _UID02811BE;
				_UID02811BV.ZZVIEW_STATUS_CODE = _UID02811BV.ZZEventStatus;
				_UID02811BV.ZZVIEW_STAGEU_CODE = _UID02811BV.ZZEventStage;
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,cAction_Code + "," + cDefined_Code);
			}
			_UID02811BV.Exceptions = _UID02811BE.Exceptions;				
		}		
		/// <summary>
		/// The order of steps matters: the context is created and made writeable, then handed to
		/// _UID02811BM along with ZZLiveBlock before Initialize runs. Only after that does
		/// base.Process run.
		/// </summary>
		public override void Process() {		
			try {					
				base.Trans = new StreamContext(base.DbName);					
				base.Trans.Writeable = true;					
				this._UID02811BM.Trans = base.Trans;					
				this._UID02811BM.ZZLiveBlock = _UID02811BV.ZZLiveBlock;					
				this._UID02811BM.Initialize();					
				base.Process();					
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"Process");			
			} 
			catch( Dot.StreamObject.LogisticException oLogisticException ) {				
				// A LogisticException is added as it is. Other exception types are wrapped below
				// with the sender, type name and message, so the view's list holds only
				// LogisticException items.
				_UID02811BV.Exceptions.Add( oLogisticException );				
				Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, oLogisticException );				
				try {					
					// A failure during rollback is only traced, so the error reported to the view
					// stays the original one.
					base.Trans.RollBack();				
				}				
				catch ( Exception oException ) {					
					Dot.StreamObject.ZZTrace.Error( ZFILE_NAME, oException );				
				}			
			}			
			catch ( Exception oException ) {				
				_UID02811BV.Exceptions.Add( new Dot.StreamObject.LogisticException( "UID02811B", oException.GetType().Name, oException.Message ) );
				Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, oException );				
				try {					
					base.Trans.RollBack();				
				}				
				catch ( Exception oRollBackException ) {				
					Dot.StreamObject.ZZTrace.Error( ZFILE_NAME, oRollBackException );
				}			
			}			
			finally {				
				// Closes the context on both the success and the failure paths, after any Commit
				// made by a handler.
				base.Trans.Close();					
				Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"Finally");			
			}		
		}
		/// <summary>
		/// The view is initialised from the HTTP context first, because every value copied below is
		/// read from it. setValue is called last, after the model has its logon id.
		/// </summary>
		public override void OnInit(HttpContext objHttpContext) {
			_UID02811BV.OnInit(objHttpContext);
			base.DbName = _UID02811BV.DbName;
			base.ZZEventArgs = _UID02811BV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02811BV.ZZVIEW_STATUS_CODE;
			_UID02811BM.ZZLOGON_ID = _UID02811BV.ZZLOGON_ID;			
			_UID02811BV.setValue();
		}
		/// <summary>
		/// getValue runs before the view renders.
		/// </summary>
		public override void Render(HtmlTextWriter objTextWriter) {
			_UID02811BV.getValue();			
			_UID02811BV.Render( objTextWriter );
		}
	}
	
	/// <summary>
	/// Holds one record. Properties tagged with AttributeMapping name their table and column,
	/// either FGNDTLM or VARIABLE. The status, security, audit and PK_DATA members carry no mapping
	/// attribute.
	/// </summary>
	public class UID02811BE : EntityObject {		
		#region variable field...
		private string _FG_NO = "";
		private string _FG_DT = "";
		private string _COMP_CODE = "";
		private int _SERIAL_NO = 0;
		private string _TRANS_CODE = "";
		private string _WH_CODE = "";
		/// <summary>
		/// Has no initializer, so it stays DateTime.MinValue until it is set.
		/// </summary>
		private DateTime _TRANS_DATE;
		private string _TRANS_WO_NO = "";
		private string _CTR_CODE = "";
		private decimal _REQ_QTY = 0;
		private decimal _XFG_QTY = 0;
		private string _ITEM_NO = "";
		private string _ITEM_NAME01 = "";
		private string _UOM_CODE = "";
		private string _ITEM_NAME02 = "";
		private string _TRANS_UDFX1 = "";
		private string _TRANS_UDFX3 = "";
		private string _TRANS_UDFX4 = "";
		private decimal _TRANS_QTY = 0;
		private string _REFX_NO = "";
		private string _TRANS_RMK = "";
		/// <summary>
		/// A public field rather than a property. Handlers treat Count == 0 as success.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();		
		private string _DATA_ATVT_CODE = "";		
		/// <summary>
		/// Starts as "Unproven", which OnRetrieve does not accept. A retrieve must set it to
		/// "Verified" before its entity is shown.
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";		
		private string _ATVT_CODE = "";		
		private string _P_DATA = "";		
		private Wxf _Wxf = new Wxf();		
      	private string _USECURITY_CODE1 = "";       
      	private string _USECURITY_CODE2 = "";       
      	private string _USECURITY_CODE3 = "";       
      	private string _USECURITY_CODE4 = "";       
      	private string _USECURITY_CODE5 = "";       
      	private string _USECURITY_CODE6 = "";       
      	/// <summary>
      	/// Starts at 50 unless it is set.
      	/// </summary>
      	private int    _USECURITY_RIGHT = 50;       
      	private string _UZADD_DATE = "";       
      	private string _UZADD_USER = "";       
      	private string _UZCHG_DATE = "";       
      	private string _UZCHG_USER = "";       
		#endregion
		#region Map attribute to table...
		/// <summary>
		/// FG_NO is the field OnRetrieve loads from the UID02811A panel before every retrieve.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="FG_NO")]		
		public string FG_NO {			
			get {				
				return _FG_NO;			
			}			
			set {				
				_FG_NO = value;			
			}		
		}		
		/// <summary>
		/// FG_DT is read by PICKUP, used as the default lookup column, and encoded by PK_DATA.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="FG_DT")]		
		public string FG_DT {			
			get {				
				return _FG_DT;			
			}			
			set {				
				_FG_DT = value;			
			}		
		}
		/// <summary>
		/// Properties mapped to the VARIABLE table are COMP_CODE, TRANS_CODE, WH_CODE, TRANS_DATE,
		/// CTR_CODE, REQ_QTY, XFG_QTY, ITEM_NAME01 and ITEM_NAME02.
		/// </summary>
		[AttributeMapping(TableName="VARIABLE", ColumnName="COMP_CODE")]		
		public string COMP_CODE {			
			get {				
				return _COMP_CODE;			
			}			
			set {				
				_COMP_CODE = value;			
			}		
		}		
		/// <summary>
		/// An int mapped to FGNDTLM. It is not in the ZZLOOKUP_ANY_COLUMN list, so that lookup does
		/// not search it.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="SERIAL_NO")]		
		public int SERIAL_NO {			
			get {				
				return _SERIAL_NO;			
			}			
			set {				
				_SERIAL_NO = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="TRANS_CODE")]		
		public string TRANS_CODE {			
			get {				
				return _TRANS_CODE;			
			}			
			set {				
				_TRANS_CODE = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="WH_CODE")]		
		public string WH_CODE {			
			get {				
				return _WH_CODE;			
			}			
			set {				
				_WH_CODE = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="TRANS_DATE")]		
		public DateTime TRANS_DATE {			
			get {				
				return _TRANS_DATE;			
			}			
			set {				
				_TRANS_DATE = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_WO_NO")]		
		public string TRANS_WO_NO {			
			get {				
				return _TRANS_WO_NO;			
			}			
			set {				
				_TRANS_WO_NO = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="CTR_CODE")]		
		public string CTR_CODE {			
			get {				
				return _CTR_CODE;			
			}			
			set {				
				_CTR_CODE = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="REQ_QTY")]		
		public decimal REQ_QTY {			
			get {				
				return _REQ_QTY;			
			}			
			set {				
				_REQ_QTY = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="XFG_QTY")]		
		public decimal XFG_QTY {			
			get {				
				return _XFG_QTY;			
			}			
			set {				
				_XFG_QTY = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="ITEM_NO")]		
		public string ITEM_NO {			
			get {				
				return _ITEM_NO;			
			}			
			set {				
				_ITEM_NO = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME01")]		
		public string ITEM_NAME01 {			
			get {				
				return _ITEM_NAME01;			
			}			
			set {				
				_ITEM_NAME01 = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="UOM_CODE")]		
		public string UOM_CODE {			
			get {				
				return _UOM_CODE;			
			}			
			set {				
				_UOM_CODE = value;			
			}		
		}		
		[AttributeMapping(TableName="VARIABLE", ColumnName="ITEM_NAME02")]		
		public string ITEM_NAME02 {			
			get {				
				return _ITEM_NAME02;			
			}			
			set {				
				_ITEM_NAME02 = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX1")]		
		public string TRANS_UDFX1 {			
			get {				
				return _TRANS_UDFX1;			
			}			
			set {				
				_TRANS_UDFX1 = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX3")]		
		public string TRANS_UDFX3 {			
			get {				
				return _TRANS_UDFX3;			
			}			
			set {				
				_TRANS_UDFX3 = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_UDFX4")]		
		public string TRANS_UDFX4 {			
			get {				
				return _TRANS_UDFX4;			
			}			
			set {				
				_TRANS_UDFX4 = value;			
			}		
		}		
		/// <summary>
		/// A decimal FGNDTLM column that is also left out of the any-column lookup list.
		/// </summary>
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_QTY")]		
		public decimal TRANS_QTY {			
			get {				
				return _TRANS_QTY;			
			}			
			set {				
				_TRANS_QTY = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="REFX_NO")]		
		public string REFX_NO {			
			get {				
				return _REFX_NO;			
			}			
			set {				
				_REFX_NO = value;			
			}		
		}		
		[AttributeMapping(TableName="FGNDTLM", ColumnName="TRANS_RMK")]		
		public string TRANS_RMK {			
			get {				
				return _TRANS_RMK;			
			}			
			set {				
				_TRANS_RMK = value;			
			}		
		}		
     	/// <summary>
     	/// Compared with "Verified" in OnRetrieve to decide whether the retrieved entity replaces
     	/// the view's.
     	/// </summary>
     	public string DATA_STATUS_CODE {       	
     		get {       		
     			return _DATA_STATUS_CODE;       	
     		}       	
     		set {       		
     			_DATA_STATUS_CODE = value;       	
     		}       
     	}       
     	public string DATA_ATVT_CODE {       	
     		get {       		
     			return _DATA_ATVT_CODE;       	
     		}       	
     		set {       		
     			_DATA_ATVT_CODE = value;       	
     		}       
     	}       
     	public string ATVT_CODE {       	
     		get {       		
     			return _ATVT_CODE;       	
     		}       	
     		set {       		
     			_ATVT_CODE = value;       	
     		}       
     	}       
     	public string P_DATA {       	
     		get {       		
     			return _P_DATA;       	
     		}       	
     		set {       		
     			_P_DATA = value;       	
     		}       
     	}       
     	public Dot.StreamObject.Wxf Wxf {       	
     		get {       		
     			return _Wxf;       	
     		}       	
     		set {       		
     			_Wxf = value;       	
     		}       
     	}       
     	/// <summary>
     	/// Recomputed on every read, and holds only FG_DT, not FG_NO. For FG_DT "X" it returns the
     	/// Base64 of "FG_DT=X", the form PICKUP parses back.
     	/// </summary>
     	public string PK_DATA {       	
     		get {       		
     			return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("FG_DT=" + FG_DT);       	
     		}       
     	}       
     	/// <summary>
     	/// One of six string security slots, paired with the integer USECURITY_RIGHT. None of them
     	/// is mapped by AttributeMapping.
     	/// </summary>
     	public string USECURITY_CODE1 {       	
     		get {       		
     			return _USECURITY_CODE1;       	
     		}       	
     		set {       		
     			_USECURITY_CODE1 = value;       	
     		}       
     	}       
     	public string USECURITY_CODE2 {       	
     		get {       		
     			return _USECURITY_CODE2;       	
     		}       	
     		set {       		
     			_USECURITY_CODE2 = value;       	
     		}       
     	}       
     	public string USECURITY_CODE3 {       	
     		get {       		
     			return _USECURITY_CODE3;       	
     		}       	
     		set {       		
     			_USECURITY_CODE3 = value;       	
     		}       
     	}       
     	public string USECURITY_CODE4 {       	
     		get {       		
     			return _USECURITY_CODE4;       	
     		}       	
     		set {       		
     			_USECURITY_CODE4 = value;       	
     		}       
     	}       
     	public string USECURITY_CODE5 {       	
     		get {       		
     			return _USECURITY_CODE5;       	
     		}       	
     		set {       		
     			_USECURITY_CODE5 = value;       	
     		}       
     	}       
     	public string USECURITY_CODE6 {       	
     		get {       		
     			return _USECURITY_CODE6;       	
     		}       	
     		set {       		
     			_USECURITY_CODE6 = value;       	
     		}       
     	}       
     	public int USECURITY_RIGHT {       	
     		get {       		
     			return _USECURITY_RIGHT;       	
     		}       	
     		set {       		
     			_USECURITY_RIGHT = value;       	
     		}       
     	}       
     	/// <summary>
     	/// The audit dates are kept as strings, unlike TRANS_DATE, which is a DateTime.
     	/// </summary>
     	public string UZADD_DATE {       	
     		get {       		
     			return _UZADD_DATE;       	
     		}       	
     		set {       		
     			_UZADD_DATE = value;       	
     		}       
     	}       
     	public string UZADD_USER {       	
     		get {       		
     			return _UZADD_USER;       	
     		}       	
     		set {       		
     			_UZADD_USER = value;       	
     		}       
     	}       
     	public string UZCHG_DATE {       	
     		get {       		
     			return _UZCHG_DATE;       	
     		}       	
     		set {       		
     			_UZCHG_DATE = value;       	
     		}       
     	}       
     	public string UZCHG_USER {       	
     		get {       		
     			return _UZCHG_USER;       	
     		}       	
     		set {       		
     			_UZCHG_USER = value;       	
     		}       
     	}       
		#endregion
	}
}
