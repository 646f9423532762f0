/*
 * Builds, fills and renders one web data-entry screen for a detail record. OnInit must run first.
 * It reads request status and login values, creates the shared StreamContext, lays out the form
 * controls, custom fields and permission-gated audit captions, and registers them with a Window
 * along with a quick-lookup and a paged grid. setValue copies control text into the entity, and
 * getValue copies the entity back into the controls and into the shared panels. Render builds the
 * toolbar, filters the grid by a panel value and by the quick-lookup text, then has the Window
 * write the HTML.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;
using Dot.StreamObject;

namespace Ixlelin.UserPanel{
	public class UID02811BV {
		/// <summary>
		/// Replaced in OnInit by the panels that dbTab creates for this UID. getValue and Render
		/// write keyed values into it, and Render reads the FG_NO filter from it.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs() ;
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission() ;
		/// <summary>
		/// Holds request status values once OnInit has initialised it from the HTTP context. OnInit
		/// reads event and view values from it, and Render writes the view values back so the next
		/// request's OnInit can read them again.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus() ;
		private WebLookup _WebLookup = new WebLookup() ;
		private WebOption _WebOption = new WebOption() ;
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel() ;
		/// <summary>
		/// These captions show security and audit values. OnInit registers all but the last of them
		/// only when the permission check passes. getValue fills their text whether or not they
		/// were registered.
		/// </summary>
		private WebCaption objFGNDTLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objFGNDTLM_UZADD_DATE = new WebCaption();
		private WebCaption objFGNDTLM_UZADD_USER = new WebCaption();
		private WebCaption objFGNDTLM_UZCHG_DATE = new WebCaption();
		private WebCaption objFGNDTLM_UZCHG_USER = new WebCaption();
		private WebCaption objFGNDTLM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objFGNDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box that OnInit always adds to the form, with Index 102002.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		private WebCaption objFGNDTLM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Public so the host page can add errors. Render hands the list to the Window, which
		/// receives it at render time.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		/// <summary>
		/// Collects every custom-field control that OnInit builds from the ZZCDF rows, in the order
		/// the rows are returned.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();
		private string _ATVT_CODE = "";
		private const string ZFILE_NAME = "UID02811BV";
		private const string IXLELIN_EDITION = "MIN";
		private string UID_CODE = "UID02811B";
		private XForm oXForm ;
		private string _DbName = "" ;
		/// <summary>
		/// Starts as "NONE" and is exposed through DATA_STATUS_CODE. Render builds its buttons from
		/// the entity's DATA_STATUS_CODE, not from this field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE" ;
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "" ;
		private string _ZZLOGON_ID = "";
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();
		private UID02811BE _UID02811BEntity = new UID02811BE();
		/// <summary>
		/// Assigned only in OnInit, from DbName. The converter, permissions, dbTab, Window, lookup,
		/// grid, toolbar and buttons all share this one context, so Render depends on OnInit having
		/// run.
		/// </summary>
		private StreamContext Trans;
		/// <summary>
		/// Each text box that has a lookup browser next to it gets that browser attached in OnInit.
		/// Control and browser are given the same UGET_CODE.
		/// </summary>
		private WebTextBox objFGNDTLM_FG_NO = new WebTextBox();
		private WebBrowser objFGNDTLM_FG_NOBrw = new WebBrowser();

		private WebTextBox objFGNDTLM_FG_DT = new WebTextBox();

		private WebTextBox objVARIABLE_COMP_CODE = new WebTextBox();

		private WebDigitBox objFGNDTLM_SERIAL_NO = new WebDigitBox();

		private WebTextBox objVARIABLE_TRANS_CODE = new WebTextBox();

		private WebTextBox objVARIABLE_WH_CODE = new WebTextBox();

		private WebDateBox objVARIABLE_TRANS_DATE = new WebDateBox();

		private WebTextBox objFGNDTLM_TRANS_WO_NO = new WebTextBox();
		private WebBrowser objFGNDTLM_TRANS_WO_NOBrw = new WebBrowser();

		private WebTextBox objVARIABLE_CTR_CODE = new WebTextBox();

		private WebFloatBox objVARIABLE_REQ_QTY = new WebFloatBox();

		private WebFloatBox objVARIABLE_XFG_QTY = new WebFloatBox();

		private WebTextBox objFGNDTLM_ITEM_NO = new WebTextBox();
		private WebBrowser objFGNDTLM_ITEM_NOBrw = new WebBrowser();

		private WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();

		private WebTextBox objFGNDTLM_UOM_CODE = new WebTextBox();
		private WebBrowser objFGNDTLM_UOM_CODEBrw = new WebBrowser();

		private WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();

		private WebTextBox objFGNDTLM_TRANS_UDFX1 = new WebTextBox();
		private WebBrowser objFGNDTLM_TRANS_UDFX1Brw = new WebBrowser();

		private WebTextBox objFGNDTLM_TRANS_UDFX3 = new WebTextBox();
		private WebBrowser objFGNDTLM_TRANS_UDFX3Brw = new WebBrowser();

		private WebTextBox objFGNDTLM_TRANS_UDFX4 = new WebTextBox();
		private WebBrowser objFGNDTLM_TRANS_UDFX4Brw = new WebBrowser();

		private WebFloatBox objFGNDTLM_TRANS_QTY = new WebFloatBox();

		private WebTextBox objFGNDTLM_REFX_NO = new WebTextBox();

		private WebMemoBox objFGNDTLM_TRANS_RMK = new WebMemoBox();

		#region UserControll
		///初始化變數
		public void setValue(){
			// Reads every editable control back into the entity, which mirrors getValue. Each
			// value is converted to the entity's type through _Convert: ToInt for the serial
			// number, ToDateTime for the transaction date, ToDecimal for the three quantities, and
			// ToString for the rest. The security and audit captions are not read back, so their
			// values only flow from the entity to the page.
			_UID02811BEntity.FG_NO = _Convert.ToString(objFGNDTLM_FG_NO.Text);
			_UID02811BEntity.FG_DT = _Convert.ToString(objFGNDTLM_FG_DT.Text);
			// An empty IsPostBack status marks the first request. On that request only, a
			// non-empty lnk_FGNDTLM_FG_DT request value replaces the FG_DT taken from the hidden
			// box. For example, a first load with lnk_FGNDTLM_FG_DT set to X gives FG_DT = X even
			// when the box is empty. On postbacks the box value stands.
			if(_STATUS_DATA["IsPostBack"] == ""){
			    if (ZZGeneral.XRequest("lnk_FGNDTLM_FG_DT") != "")
				{
				    _UID02811BEntity.FG_DT = ZZGeneral.XRequest("lnk_FGNDTLM_FG_DT");
				}
			}
			_UID02811BEntity.COMP_CODE = _Convert.ToString(objVARIABLE_COMP_CODE.Text);
			// SERIAL_NO comes from a digit box and is converted to an integer. The quantity boxes
			// below are converted to decimals.
			_UID02811BEntity.SERIAL_NO = _Convert.ToInt(objFGNDTLM_SERIAL_NO.Text);
			_UID02811BEntity.TRANS_CODE = _Convert.ToString(objVARIABLE_TRANS_CODE.Text);
			_UID02811BEntity.WH_CODE = _Convert.ToString(objVARIABLE_WH_CODE.Text);
			_UID02811BEntity.TRANS_DATE = _Convert.ToDateTime(objVARIABLE_TRANS_DATE.Text);
			_UID02811BEntity.TRANS_WO_NO = _Convert.ToString(objFGNDTLM_TRANS_WO_NO.Text);
			_UID02811BEntity.CTR_CODE = _Convert.ToString(objVARIABLE_CTR_CODE.Text);
			_UID02811BEntity.REQ_QTY = _Convert.ToDecimal(objVARIABLE_REQ_QTY.Text);
			_UID02811BEntity.XFG_QTY = _Convert.ToDecimal(objVARIABLE_XFG_QTY.Text);
			_UID02811BEntity.ITEM_NO = _Convert.ToString(objFGNDTLM_ITEM_NO.Text);
			_UID02811BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID02811BEntity.UOM_CODE = _Convert.ToString(objFGNDTLM_UOM_CODE.Text);
			_UID02811BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID02811BEntity.TRANS_UDFX1 = _Convert.ToString(objFGNDTLM_TRANS_UDFX1.Text);
			_UID02811BEntity.TRANS_UDFX3 = _Convert.ToString(objFGNDTLM_TRANS_UDFX3.Text);
			_UID02811BEntity.TRANS_UDFX4 = _Convert.ToString(objFGNDTLM_TRANS_UDFX4.Text);
			_UID02811BEntity.TRANS_QTY = _Convert.ToDecimal(objFGNDTLM_TRANS_QTY.Text);
			_UID02811BEntity.REFX_NO = _Convert.ToString(objFGNDTLM_REFX_NO.Text);
			_UID02811BEntity.TRANS_RMK = _Convert.ToString(objFGNDTLM_TRANS_RMK.Text);
		}
		/// <summary>
		/// Pushes the entity onto the page, the reverse of setValue. Each value is turned into
		/// control text with _Convert.ToString, except the security and audit strings, which are
		/// assigned directly. USECURITY_RIGHT is turned into text with its own ToString().
		/// </summary>
		public void getValue(){
			// Publishes FG_DT in the shared panels under this UID and the XFG_DT key before the
			// controls are filled. Any code holding the same WebPanels can then read it.
			objWebPanels["UID02811B","XFG_DT"] = _Convert.ToString(_UID02811BEntity.FG_DT);
			objFGNDTLM_FG_NO.Text = _Convert.ToString(_UID02811BEntity.FG_NO);
			objFGNDTLM_FG_DT.Text = _Convert.ToString(_UID02811BEntity.FG_DT);
			objVARIABLE_COMP_CODE.Text = _Convert.ToString(_UID02811BEntity.COMP_CODE);
			objFGNDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02811BEntity.SERIAL_NO);
			objVARIABLE_TRANS_CODE.Text = _Convert.ToString(_UID02811BEntity.TRANS_CODE);
			objVARIABLE_WH_CODE.Text = _Convert.ToString(_UID02811BEntity.WH_CODE);
			objVARIABLE_TRANS_DATE.Text = _Convert.ToString(_UID02811BEntity.TRANS_DATE);
			objFGNDTLM_TRANS_WO_NO.Text = _Convert.ToString(_UID02811BEntity.TRANS_WO_NO);
			objVARIABLE_CTR_CODE.Text = _Convert.ToString(_UID02811BEntity.CTR_CODE);
			objVARIABLE_REQ_QTY.Text = _Convert.ToString(_UID02811BEntity.REQ_QTY);
			objVARIABLE_XFG_QTY.Text = _Convert.ToString(_UID02811BEntity.XFG_QTY);
			objFGNDTLM_ITEM_NO.Text = _Convert.ToString(_UID02811BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02811BEntity.ITEM_NAME01);
			objFGNDTLM_UOM_CODE.Text = _Convert.ToString(_UID02811BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02811BEntity.ITEM_NAME02);
			objFGNDTLM_TRANS_UDFX1.Text = _Convert.ToString(_UID02811BEntity.TRANS_UDFX1);
			objFGNDTLM_TRANS_UDFX3.Text = _Convert.ToString(_UID02811BEntity.TRANS_UDFX3);
			objFGNDTLM_TRANS_UDFX4.Text = _Convert.ToString(_UID02811BEntity.TRANS_UDFX4);
			objFGNDTLM_TRANS_QTY.Text = _Convert.ToString(_UID02811BEntity.TRANS_QTY);
			objFGNDTLM_REFX_NO.Text = _Convert.ToString(_UID02811BEntity.REFX_NO);
			objFGNDTLM_TRANS_RMK.Text = _Convert.ToString(_UID02811BEntity.TRANS_RMK);
			// These captions exist on every instance, but OnInit adds them to the form only when
			// AccessRight allows, so without that right the text set here is not added through
			// AuthObject.
			objFGNDTLM_USECURITY_CODE1.Text = _UID02811BEntity.USECURITY_CODE1;
			objFGNDTLM_USECURITY_CODE2.Text = _UID02811BEntity.USECURITY_CODE2;
			objFGNDTLM_USECURITY_CODE3.Text = _UID02811BEntity.USECURITY_CODE3;
			objFGNDTLM_USECURITY_CODE4.Text = _UID02811BEntity.USECURITY_CODE4;
			objFGNDTLM_USECURITY_CODE5.Text = _UID02811BEntity.USECURITY_CODE5;
			objFGNDTLM_USECURITY_CODE6.Text = _UID02811BEntity.USECURITY_CODE6;
			objFGNDTLM_USECURITY_RIGHT.Text = _UID02811BEntity.USECURITY_RIGHT.ToString();
			objFGNDTLM_UZADD_DATE.Text = _UID02811BEntity.UZADD_DATE;
			objFGNDTLM_UZADD_USER.Text = _UID02811BEntity.UZADD_USER;
			objFGNDTLM_UZCHG_DATE.Text = _UID02811BEntity.UZCHG_DATE;
			objFGNDTLM_UZCHG_USER.Text = _UID02811BEntity.UZCHG_USER;
		}

		#endregion //UserControll
		
		///<summary>
		///初始化Page_Load與Page_PreRender中的共用變數
		///</summary>
		///<param name="HttpContext objHttpContext">HTTP內容物件</param>
		public void OnInit(System.Web.HttpContext objHttpContext){
			// UID_CODE is reset here because every later registration keys on it: the status data,
			// dbTab, captions, lookup, form, grid and the permission check.
			UID_CODE = "UID02811B";
			// DbName must be set before the StreamContext is created below, and before it is
			// copied to the live-block manager, captions, lookup, form, grid and Window.
			DbName = ZZGeneral.DbName();
			// The status data must be initialised from the context before any of the indexer reads
			// below. The next two lines store this screen's UID and query code in it.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02811B";
			// Copies the request's event and view values into the properties. Render later reads
			// ZZEventArgs and the two view codes from these properties.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// One context is created per OnInit call. Every object configured after this point is
			// given this same instance.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME,"...123456...---" + ZZLiveBlock);
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName;
			// The logon id comes from the live-block entry named by ZZLiveBlock, and it drives the
			// permission check further down. The language falls back to the same entry only when
			// the status data carried none.
			ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			if(LOGON_LANG == ""){
				LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			}
			// The converter needs the live block and the context before setValue or getValue use
			// it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// dbTab builds the panels for this UID. They replace the WebPanels created at
			// construction and are handed to the Window. A value assigned to ZZPanels before this
			// call is therefore discarded.
			dbTab objdbTab = new dbTab() ;
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
			objdbTab.Create();
			objWebPanels = objdbTab.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans;
			// Captions are loaded here, before the first Caption call below. Every label and
			// option text in the rest of OnInit depends on this load.
			_Captions.LoadCaption();
			// The quick-field option starts in VIEW status. When the ZZLOOKUP_ANY_COLUMN setting
			// is true ("YES" is the default passed), an any-column entry is added first and the
			// option control is set to HIDDEN.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			if(objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES")){
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE  = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE  = "HIDDEN";
			}
			// These ten columns are the single-column choices of the quick lookup. Render rebuilds
			// the same list as text for the any-column case, so both lists must be kept in step.
			_WebOption.Add("FGNDTLM.FG_NO",_Captions.Caption(UID_CODE,"lbl_FG_NO"));
			_WebOption.Add("FGNDTLM.FG_DT",_Captions.Caption(UID_CODE,"lbl_FG_DT"));
			_WebOption.Add("FGNDTLM.TRANS_WO_NO",_Captions.Caption(UID_CODE,"lbl_TRANS_WO_NO"));
			_WebOption.Add("FGNDTLM.ITEM_NO",_Captions.Caption(UID_CODE,"lbl_ITEM_NO"));
			_WebOption.Add("FGNDTLM.UOM_CODE",_Captions.Caption(UID_CODE,"lbl_UOM_CODE"));
			_WebOption.Add("FGNDTLM.TRANS_UDFX1",_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX1"));
			_WebOption.Add("FGNDTLM.TRANS_UDFX3",_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3"));
			_WebOption.Add("FGNDTLM.TRANS_UDFX4",_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4"));
			_WebOption.Add("FGNDTLM.REFX_NO",_Captions.Caption(UID_CODE,"lbl_REFX_NO"));
			_WebOption.Add("FGNDTLM.TRANS_RMK",_Captions.Caption(UID_CODE,"lbl_TRANS_RMK"));
			// The lookup box carries its own query code and the option list built above, and is
			// registered with the Window. Render reads its Text as the search value.
			_WebLookup.UGET_CODE = "QDD02811B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName ;
			_WebLookup.XWebOption = _WebOption ;
			oWindow.AddLookUp(_WebLookup);
			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			// Dependencies are processed only after all controls have been added, at the end of
			// this method.
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;
			// The custom-field definitions are processed after the fixed controls have been added.
			// Each returned row becomes one more form control.
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			// Every fixed control follows the same block. Name is the client id that the
			// RefreshData calls refer to. Length and Decimal_Point set size and precision.
			// STATUS_CODE "ADDNEW,UPDATE" appears only on the user-entered fields, Compulsory
			// marks required input, and NEW_LINE true starts a new row. Index values rise in
			// layout order from 102000 to 125000.
			objFGNDTLM_FG_NO.Name = "Txt_FGNDTLM_FG_NO";
			objFGNDTLM_FG_NO.OnBlurEvents = "";
			objFGNDTLM_FG_NO.Length = 12;
			objFGNDTLM_FG_NO.Height = 0;
			objFGNDTLM_FG_NO.Decimal_Point = 0;
			objFGNDTLM_FG_NO.STATUS_CODE = "";
			objFGNDTLM_FG_NO.Compulsory = false;
			objFGNDTLM_FG_NO.Caption = _Captions.Caption(UID_CODE,"lbl_FG_NO");
			objFGNDTLM_FG_NO.COLSPAN = 1;
			objFGNDTLM_FG_NO.ROWSPAN = 1;
			objFGNDTLM_FG_NO.Index = 102000;
			objFGNDTLM_FG_NO.NEW_LINE = true;
			objFGNDTLM_FG_NO.NEW_CELL = true;
			objFGNDTLM_FG_NO.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_FG_NO) ;
			// The browser's ACTIVE_FIELD names the column it returns, and the blur handler
			// refreshes data for this box's client id using the same UGET code.
			objFGNDTLM_FG_NO.Browser = objFGNDTLM_FG_NOBrw;
			objFGNDTLM_FG_NOBrw.UGET_CODE = "UGET0023A";
			objFGNDTLM_FG_NOBrw.Data_Viewer = "";
			objFGNDTLM_FG_NOBrw.ACTIVE_FIELD = "FGNHDTM.FG_NO";
			objFGNDTLM_FG_NO.OnBlurEvents = "RefreshData('UGET0023A','XREF','Txt_FGNDTLM_FG_NO');";
			objFGNDTLM_FG_NO.OnBlurEvents = "RefreshData('UGET0023A','VIEW','Txt_FGNDTLM_FG_NO');";
			objFGNDTLM_FG_NO.UGET_CODE = "UGET0023A";
			objFGNDTLM_FG_DT.Name = "Txt_FGNDTLM_FG_DT";
			objFGNDTLM_FG_DT.OnBlurEvents = "";
			objFGNDTLM_FG_DT.Length = 16;
			objFGNDTLM_FG_DT.Height = 0;
			objFGNDTLM_FG_DT.Decimal_Point = 0;
			// FG_DT is hidden, yet setValue and getValue still move it through the entity.
			// getValue also publishes it as XFG_DT.
			objFGNDTLM_FG_DT.STATUS_CODE = "HIDDEN";
			objFGNDTLM_FG_DT.Compulsory = false;
			objFGNDTLM_FG_DT.Caption = _Captions.Caption(UID_CODE,"lbl_FG_DT");
			objFGNDTLM_FG_DT.COLSPAN = 1;
			objFGNDTLM_FG_DT.ROWSPAN = 1;
			objFGNDTLM_FG_DT.Index = 103000;
			objFGNDTLM_FG_DT.NEW_LINE = true;
			objFGNDTLM_FG_DT.NEW_CELL = true;
			objFGNDTLM_FG_DT.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_FG_DT) ;
			objVARIABLE_COMP_CODE.Name = "Txt_VARIABLE_COMP_CODE";
			objVARIABLE_COMP_CODE.OnBlurEvents = "";
			objVARIABLE_COMP_CODE.Length = 8;
			objVARIABLE_COMP_CODE.Height = 0;
			objVARIABLE_COMP_CODE.Decimal_Point = 0;
			objVARIABLE_COMP_CODE.STATUS_CODE = "";
			objVARIABLE_COMP_CODE.Compulsory = false;
			objVARIABLE_COMP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMP_CODE");
			objVARIABLE_COMP_CODE.COLSPAN = 1;
			objVARIABLE_COMP_CODE.ROWSPAN = 1;
			objVARIABLE_COMP_CODE.Index = 104000;
			// NEW_LINE false keeps COMP_CODE on the same row as the hidden FG_DT. The same pattern
			// pairs SERIAL_NO after COMP_CODE, WH_CODE and TRANS_DATE after TRANS_CODE, and so on.
			objVARIABLE_COMP_CODE.NEW_LINE = false;
			objVARIABLE_COMP_CODE.NEW_CELL = true;
			objVARIABLE_COMP_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_COMP_CODE) ;
			objFGNDTLM_SERIAL_NO.Name = "Txt_FGNDTLM_SERIAL_NO";
			objFGNDTLM_SERIAL_NO.OnBlurEvents = "";
			objFGNDTLM_SERIAL_NO.Length = 5;
			objFGNDTLM_SERIAL_NO.Height = 0;
			objFGNDTLM_SERIAL_NO.Decimal_Point = 0;
			objFGNDTLM_SERIAL_NO.STATUS_CODE = "";
			objFGNDTLM_SERIAL_NO.Compulsory = false;
			objFGNDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
			objFGNDTLM_SERIAL_NO.COLSPAN = 1;
			objFGNDTLM_SERIAL_NO.ROWSPAN = 1;
			objFGNDTLM_SERIAL_NO.Index = 105000;
			objFGNDTLM_SERIAL_NO.NEW_LINE = false;
			objFGNDTLM_SERIAL_NO.NEW_CELL = true;
			objFGNDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_SERIAL_NO) ;
			objVARIABLE_TRANS_CODE.Name = "Txt_VARIABLE_TRANS_CODE";
			objVARIABLE_TRANS_CODE.OnBlurEvents = "";
			objVARIABLE_TRANS_CODE.Length = 10;
			objVARIABLE_TRANS_CODE.Height = 0;
			objVARIABLE_TRANS_CODE.Decimal_Point = 0;
			objVARIABLE_TRANS_CODE.STATUS_CODE = "";
			objVARIABLE_TRANS_CODE.Compulsory = false;
			objVARIABLE_TRANS_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_CODE");
			objVARIABLE_TRANS_CODE.COLSPAN = 1;
			objVARIABLE_TRANS_CODE.ROWSPAN = 1;
			objVARIABLE_TRANS_CODE.Index = 106000;
			objVARIABLE_TRANS_CODE.NEW_LINE = true;
			objVARIABLE_TRANS_CODE.NEW_CELL = true;
			objVARIABLE_TRANS_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_TRANS_CODE) ;
			objVARIABLE_WH_CODE.Name = "Txt_VARIABLE_WH_CODE";
			objVARIABLE_WH_CODE.OnBlurEvents = "";
			objVARIABLE_WH_CODE.Length = 10;
			objVARIABLE_WH_CODE.Height = 0;
			objVARIABLE_WH_CODE.Decimal_Point = 0;
			objVARIABLE_WH_CODE.STATUS_CODE = "";
			objVARIABLE_WH_CODE.Compulsory = false;
			objVARIABLE_WH_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_WH_CODE");
			objVARIABLE_WH_CODE.COLSPAN = 1;
			objVARIABLE_WH_CODE.ROWSPAN = 1;
			objVARIABLE_WH_CODE.Index = 107000;
			objVARIABLE_WH_CODE.NEW_LINE = false;
			objVARIABLE_WH_CODE.NEW_CELL = true;
			objVARIABLE_WH_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_WH_CODE) ;
			objVARIABLE_TRANS_DATE.Name = "Txt_VARIABLE_TRANS_DATE";
			objVARIABLE_TRANS_DATE.OnBlurEvents = "";
			objVARIABLE_TRANS_DATE.Length = 10;
			objVARIABLE_TRANS_DATE.Height = 0;
			objVARIABLE_TRANS_DATE.Decimal_Point = 0;
			objVARIABLE_TRANS_DATE.STATUS_CODE = "";
			objVARIABLE_TRANS_DATE.Compulsory = false;
			objVARIABLE_TRANS_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_DATE");
			objVARIABLE_TRANS_DATE.COLSPAN = 1;
			objVARIABLE_TRANS_DATE.ROWSPAN = 1;
			objVARIABLE_TRANS_DATE.Index = 108000;
			objVARIABLE_TRANS_DATE.NEW_LINE = false;
			objVARIABLE_TRANS_DATE.NEW_CELL = true;
			objVARIABLE_TRANS_DATE.LINE_REVEAL = false;
			// Unlike the other captions, the date title is looked up without the UID code.
			objVARIABLE_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
			oXForm.AddObject(objVARIABLE_TRANS_DATE) ;
			objFGNDTLM_TRANS_WO_NO.Name = "Txt_FGNDTLM_TRANS_WO_NO";
			objFGNDTLM_TRANS_WO_NO.OnBlurEvents = "";
			objFGNDTLM_TRANS_WO_NO.Length = 12;
			objFGNDTLM_TRANS_WO_NO.Height = 0;
			objFGNDTLM_TRANS_WO_NO.Decimal_Point = 0;
			// The work-order number is editable only in ADDNEW and UPDATE status and is required.
			// TRANS_QTY and REFX_NO below carry the same two settings.
			objFGNDTLM_TRANS_WO_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_WO_NO.Compulsory = true;
			objFGNDTLM_TRANS_WO_NO.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_WO_NO");
			objFGNDTLM_TRANS_WO_NO.COLSPAN = 1;
			objFGNDTLM_TRANS_WO_NO.ROWSPAN = 1;
			objFGNDTLM_TRANS_WO_NO.Index = 112000;
			objFGNDTLM_TRANS_WO_NO.NEW_LINE = true;
			objFGNDTLM_TRANS_WO_NO.NEW_CELL = true;
			objFGNDTLM_TRANS_WO_NO.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_WO_NO) ;
			objFGNDTLM_TRANS_WO_NO.Browser = objFGNDTLM_TRANS_WO_NOBrw;
			objFGNDTLM_TRANS_WO_NOBrw.UGET_CODE = "UGET0008A";
			objFGNDTLM_TRANS_WO_NOBrw.Data_Viewer = "";
			objFGNDTLM_TRANS_WO_NOBrw.ACTIVE_FIELD = "WORHDTM.WO_NO";
			objFGNDTLM_TRANS_WO_NO.OnBlurEvents = "RefreshData('UGET0008A','XREF','Txt_FGNDTLM_TRANS_WO_NO');";
			objFGNDTLM_TRANS_WO_NO.OnBlurEvents = "RefreshData('UGET0008A','VIEW','Txt_FGNDTLM_TRANS_WO_NO');";
			objFGNDTLM_TRANS_WO_NO.UGET_CODE = "UGET0008A";
			objVARIABLE_CTR_CODE.Name = "Txt_VARIABLE_CTR_CODE";
			objVARIABLE_CTR_CODE.OnBlurEvents = "";
			objVARIABLE_CTR_CODE.Length = 8;
			objVARIABLE_CTR_CODE.Height = 0;
			objVARIABLE_CTR_CODE.Decimal_Point = 0;
			objVARIABLE_CTR_CODE.STATUS_CODE = "";
			objVARIABLE_CTR_CODE.Compulsory = false;
			objVARIABLE_CTR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_CTR_CODE");
			objVARIABLE_CTR_CODE.COLSPAN = 1;
			objVARIABLE_CTR_CODE.ROWSPAN = 1;
			objVARIABLE_CTR_CODE.Index = 113000;
			objVARIABLE_CTR_CODE.NEW_LINE = false;
			objVARIABLE_CTR_CODE.NEW_CELL = true;
			objVARIABLE_CTR_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_CTR_CODE) ;
			objVARIABLE_REQ_QTY.Name = "Txt_VARIABLE_REQ_QTY";
			objVARIABLE_REQ_QTY.OnBlurEvents = "";
			objVARIABLE_REQ_QTY.Length = 10;
			objVARIABLE_REQ_QTY.Height = 0;
			// Quantity boxes keep 2 decimal places. REQ_QTY and XFG_QTY have an empty STATUS_CODE,
			// unlike TRANS_QTY, which is editable in ADDNEW and UPDATE.
			objVARIABLE_REQ_QTY.Decimal_Point = 2;
			objVARIABLE_REQ_QTY.STATUS_CODE = "";
			objVARIABLE_REQ_QTY.Compulsory = false;
			objVARIABLE_REQ_QTY.Caption = _Captions.Caption(UID_CODE,"lbl_REQ_QTY");
			objVARIABLE_REQ_QTY.COLSPAN = 1;
			objVARIABLE_REQ_QTY.ROWSPAN = 1;
			objVARIABLE_REQ_QTY.Index = 114000;
			objVARIABLE_REQ_QTY.NEW_LINE = true;
			objVARIABLE_REQ_QTY.NEW_CELL = true;
			objVARIABLE_REQ_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_REQ_QTY) ;
			objVARIABLE_XFG_QTY.Name = "Txt_VARIABLE_XFG_QTY";
			objVARIABLE_XFG_QTY.OnBlurEvents = "";
			objVARIABLE_XFG_QTY.Length = 10;
			objVARIABLE_XFG_QTY.Height = 0;
			objVARIABLE_XFG_QTY.Decimal_Point = 2;
			objVARIABLE_XFG_QTY.STATUS_CODE = "";
			objVARIABLE_XFG_QTY.Compulsory = false;
			objVARIABLE_XFG_QTY.Caption = _Captions.Caption(UID_CODE,"lbl_XFG_QTY");
			objVARIABLE_XFG_QTY.COLSPAN = 1;
			objVARIABLE_XFG_QTY.ROWSPAN = 1;
			objVARIABLE_XFG_QTY.Index = 115000;
			objVARIABLE_XFG_QTY.NEW_LINE = false;
			objVARIABLE_XFG_QTY.NEW_CELL = true;
			objVARIABLE_XFG_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_XFG_QTY) ;
			objFGNDTLM_ITEM_NO.Name = "Txt_FGNDTLM_ITEM_NO";
			objFGNDTLM_ITEM_NO.OnBlurEvents = "";
			objFGNDTLM_ITEM_NO.Length = 18;
			objFGNDTLM_ITEM_NO.Height = 0;
			objFGNDTLM_ITEM_NO.Decimal_Point = 0;
			objFGNDTLM_ITEM_NO.STATUS_CODE = "";
			objFGNDTLM_ITEM_NO.Compulsory = false;
			objFGNDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NO");
			objFGNDTLM_ITEM_NO.COLSPAN = 1;
			objFGNDTLM_ITEM_NO.ROWSPAN = 1;
			objFGNDTLM_ITEM_NO.Index = 116000;
			objFGNDTLM_ITEM_NO.NEW_LINE = true;
			objFGNDTLM_ITEM_NO.NEW_CELL = true;
			objFGNDTLM_ITEM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_ITEM_NO) ;
			objFGNDTLM_ITEM_NO.Browser = objFGNDTLM_ITEM_NOBrw;
			objFGNDTLM_ITEM_NOBrw.UGET_CODE = "UGET0024A";
			objFGNDTLM_ITEM_NOBrw.Data_Viewer = "";
			objFGNDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objFGNDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0024A','XREF','Txt_FGNDTLM_ITEM_NO');";
			objFGNDTLM_ITEM_NO.UGET_CODE = "UGET0024A";
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME01");
			// The two name boxes and the remark span 4 columns. Every other control spans 1.
			objVARIABLE_ITEM_NAME01.COLSPAN = 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 117000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01) ;
			objFGNDTLM_UOM_CODE.Name = "Txt_FGNDTLM_UOM_CODE";
			objFGNDTLM_UOM_CODE.OnBlurEvents = "";
			objFGNDTLM_UOM_CODE.Length = 6;
			objFGNDTLM_UOM_CODE.Height = 0;
			objFGNDTLM_UOM_CODE.Decimal_Point = 0;
			objFGNDTLM_UOM_CODE.STATUS_CODE = "";
			objFGNDTLM_UOM_CODE.Compulsory = false;
			objFGNDTLM_UOM_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UOM_CODE");
			objFGNDTLM_UOM_CODE.COLSPAN = 1;
			objFGNDTLM_UOM_CODE.ROWSPAN = 1;
			objFGNDTLM_UOM_CODE.Index = 118000;
			objFGNDTLM_UOM_CODE.NEW_LINE = true;
			objFGNDTLM_UOM_CODE.NEW_CELL = true;
			objFGNDTLM_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_UOM_CODE) ;
			objFGNDTLM_UOM_CODE.Browser = objFGNDTLM_UOM_CODEBrw;
			objFGNDTLM_UOM_CODEBrw.UGET_CODE = "UOM_CODE";
			objFGNDTLM_UOM_CODEBrw.Data_Viewer = "";
			objFGNDTLM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objFGNDTLM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_FGNDTLM_UOM_CODE');";
			objFGNDTLM_UOM_CODE.UGET_CODE = "UOM_CODE";
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index = 119000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02) ;
			objFGNDTLM_TRANS_UDFX1.Name = "Txt_FGNDTLM_TRANS_UDFX1";
			objFGNDTLM_TRANS_UDFX1.OnBlurEvents = "";
			objFGNDTLM_TRANS_UDFX1.Length = 12;
			objFGNDTLM_TRANS_UDFX1.Height = 0;
			objFGNDTLM_TRANS_UDFX1.Decimal_Point = 0;
			objFGNDTLM_TRANS_UDFX1.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_UDFX1.Compulsory = false;
			objFGNDTLM_TRANS_UDFX1.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_UDFX1");
			objFGNDTLM_TRANS_UDFX1.COLSPAN = 1;
			objFGNDTLM_TRANS_UDFX1.ROWSPAN = 1;
			objFGNDTLM_TRANS_UDFX1.Index = 120000;
			objFGNDTLM_TRANS_UDFX1.NEW_LINE = true;
			objFGNDTLM_TRANS_UDFX1.NEW_CELL = true;
			objFGNDTLM_TRANS_UDFX1.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_UDFX1) ;
			objFGNDTLM_TRANS_UDFX1.Browser = objFGNDTLM_TRANS_UDFX1Brw;
			objFGNDTLM_TRANS_UDFX1Brw.UGET_CODE = "UGET0011A";
			objFGNDTLM_TRANS_UDFX1Brw.Data_Viewer = "";
			objFGNDTLM_TRANS_UDFX1Brw.ACTIVE_FIELD = "WHLOCTM.LOC_CODE";
			objFGNDTLM_TRANS_UDFX1.OnBlurEvents = "RefreshData('UGET0011A','XREF','Txt_FGNDTLM_TRANS_UDFX1');";
			objFGNDTLM_TRANS_UDFX1.UGET_CODE = "UGET0011A";
			objFGNDTLM_TRANS_UDFX3.Name = "Txt_FGNDTLM_TRANS_UDFX3";
			objFGNDTLM_TRANS_UDFX3.OnBlurEvents = "";
			objFGNDTLM_TRANS_UDFX3.Length = 12;
			objFGNDTLM_TRANS_UDFX3.Height = 0;
			objFGNDTLM_TRANS_UDFX3.Decimal_Point = 0;
			objFGNDTLM_TRANS_UDFX3.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_UDFX3.Compulsory = false;
			objFGNDTLM_TRANS_UDFX3.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3");
			objFGNDTLM_TRANS_UDFX3.COLSPAN = 1;
			objFGNDTLM_TRANS_UDFX3.ROWSPAN = 1;
			objFGNDTLM_TRANS_UDFX3.Index = 121000;
			objFGNDTLM_TRANS_UDFX3.NEW_LINE = false;
			objFGNDTLM_TRANS_UDFX3.NEW_CELL = true;
			objFGNDTLM_TRANS_UDFX3.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_UDFX3) ;
			objFGNDTLM_TRANS_UDFX3.Browser = objFGNDTLM_TRANS_UDFX3Brw;
			objFGNDTLM_TRANS_UDFX3Brw.UGET_CODE = "COLOR_CODE";
			objFGNDTLM_TRANS_UDFX3Brw.Data_Viewer = "";
			objFGNDTLM_TRANS_UDFX3Brw.ACTIVE_FIELD = "COLORTM.COLOR_CODE";
			objFGNDTLM_TRANS_UDFX3.OnBlurEvents = "RefreshData('COLOR_CODE','XREF','Txt_FGNDTLM_TRANS_UDFX3');";
			objFGNDTLM_TRANS_UDFX3.UGET_CODE = "COLOR_CODE";
			objFGNDTLM_TRANS_UDFX4.Name = "Txt_FGNDTLM_TRANS_UDFX4";
			objFGNDTLM_TRANS_UDFX4.OnBlurEvents = "";
			objFGNDTLM_TRANS_UDFX4.Length = 12;
			objFGNDTLM_TRANS_UDFX4.Height = 0;
			objFGNDTLM_TRANS_UDFX4.Decimal_Point = 0;
			objFGNDTLM_TRANS_UDFX4.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_UDFX4.Compulsory = false;
			objFGNDTLM_TRANS_UDFX4.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4");
			objFGNDTLM_TRANS_UDFX4.COLSPAN = 1;
			objFGNDTLM_TRANS_UDFX4.ROWSPAN = 1;
			objFGNDTLM_TRANS_UDFX4.Index = 122000;
			objFGNDTLM_TRANS_UDFX4.NEW_LINE = false;
			objFGNDTLM_TRANS_UDFX4.NEW_CELL = true;
			objFGNDTLM_TRANS_UDFX4.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_UDFX4) ;
			objFGNDTLM_TRANS_UDFX4.Browser = objFGNDTLM_TRANS_UDFX4Brw;
			objFGNDTLM_TRANS_UDFX4Brw.UGET_CODE = "SIZE_CODE";
			objFGNDTLM_TRANS_UDFX4Brw.Data_Viewer = "";
			objFGNDTLM_TRANS_UDFX4Brw.ACTIVE_FIELD = "SIZECDM.SIZE_CODE";
			objFGNDTLM_TRANS_UDFX4.OnBlurEvents = "RefreshData('SIZE_CODE','XREF','Txt_FGNDTLM_TRANS_UDFX4');";
			objFGNDTLM_TRANS_UDFX4.UGET_CODE = "SIZE_CODE";
			objFGNDTLM_TRANS_QTY.Name = "Txt_FGNDTLM_TRANS_QTY";
			objFGNDTLM_TRANS_QTY.OnBlurEvents = "";
			objFGNDTLM_TRANS_QTY.Length = 12;
			objFGNDTLM_TRANS_QTY.Height = 0;
			objFGNDTLM_TRANS_QTY.Decimal_Point = 2;
			objFGNDTLM_TRANS_QTY.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_QTY.Compulsory = true;
			objFGNDTLM_TRANS_QTY.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_QTY");
			objFGNDTLM_TRANS_QTY.COLSPAN = 1;
			objFGNDTLM_TRANS_QTY.ROWSPAN = 1;
			objFGNDTLM_TRANS_QTY.Index = 123000;
			objFGNDTLM_TRANS_QTY.NEW_LINE = true;
			objFGNDTLM_TRANS_QTY.NEW_CELL = true;
			objFGNDTLM_TRANS_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_QTY) ;
			objFGNDTLM_REFX_NO.Name = "Txt_FGNDTLM_REFX_NO";
			objFGNDTLM_REFX_NO.OnBlurEvents = "";
			objFGNDTLM_REFX_NO.Length = 15;
			objFGNDTLM_REFX_NO.Height = 0;
			objFGNDTLM_REFX_NO.Decimal_Point = 0;
			objFGNDTLM_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_REFX_NO.Compulsory = true;
			objFGNDTLM_REFX_NO.Caption = _Captions.Caption(UID_CODE,"lbl_REFX_NO");
			objFGNDTLM_REFX_NO.COLSPAN = 1;
			objFGNDTLM_REFX_NO.ROWSPAN = 1;
			objFGNDTLM_REFX_NO.Index = 124000;
			objFGNDTLM_REFX_NO.NEW_LINE = false;
			objFGNDTLM_REFX_NO.NEW_CELL = true;
			objFGNDTLM_REFX_NO.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_REFX_NO) ;
			objFGNDTLM_TRANS_RMK.Name = "Txt_FGNDTLM_TRANS_RMK";
			objFGNDTLM_TRANS_RMK.OnBlurEvents = "";
			objFGNDTLM_TRANS_RMK.Length = 80;
			objFGNDTLM_TRANS_RMK.Height = 0;
			objFGNDTLM_TRANS_RMK.Decimal_Point = 0;
			objFGNDTLM_TRANS_RMK.STATUS_CODE = "ADDNEW,UPDATE";
			objFGNDTLM_TRANS_RMK.Compulsory = false;
			objFGNDTLM_TRANS_RMK.Caption = _Captions.Caption(UID_CODE,"lbl_TRANS_RMK");
			objFGNDTLM_TRANS_RMK.COLSPAN = 4;
			objFGNDTLM_TRANS_RMK.ROWSPAN = 1;
			objFGNDTLM_TRANS_RMK.Index = 125000;
			objFGNDTLM_TRANS_RMK.NEW_LINE = true;
			objFGNDTLM_TRANS_RMK.NEW_CELL = true;
			objFGNDTLM_TRANS_RMK.LINE_REVEAL = false;
			oXForm.AddObject(objFGNDTLM_TRANS_RMK) ;
			objZZCDF.Process();
			// Each custom-field row picks its control type from CDF_TP_CODE: "D" gives a date box,
			// "L" a check box, "N" a float box, and anything else a text box. For example, a row
			// with type "L" and code "A1" becomes a WebCheckBox named "Txt_CDF_A1".
			foreach (VContexts objVContext in objZZCDF.ZZCDFS){
				AComponent objAComponent;
				if (objVContext.getValue("CDF_TP_CODE") == "D"){
					objAComponent = new WebDateBox() ;
				}else if (objVContext.getValue("CDF_TP_CODE") == "L"){
					objAComponent = new WebCheckBox() ;
				}else if (objVContext.getValue("CDF_TP_CODE") == "N"){
					objAComponent = new WebFloatBox() ;
				}else{
					objAComponent = new WebTextBox() ;
				}
				objAComponent.Name = "Txt_CDF_" + objVContext.getValue("CDF_CODE") ;
				objAComponent.Length = objVContext.getInteger("CDF_LENGTH");
				objAComponent.Height = 1;
				objAComponent.Decimal_Point = objVContext.getInteger("DECIMAL_POINT");
				objAComponent.STATUS_CODE = objVContext.getValue("STATUS_CODE");
				// A field is required exactly when its column is not nullable.
				objAComponent.Compulsory = ! objVContext.getBoolean("COLUMN_NULLABLE");
				// A non-empty LABEL_ID is looked up as a caption for this UID. Otherwise the row's
				// CDF_NAME01 text is shown as the caption.
				if (objVContext.getValue("LABEL_ID") != ""){
					objAComponent.Caption = _Captions.Caption(UID_CODE,objVContext.getValue("LABEL_ID"));
				}else{
					objAComponent.Caption = objVContext.getValue("CDF_NAME01") ;
				}
				objAComponent.COLSPAN = 1;
				objAComponent.ROWSPAN = 1;
				// The row's ORDINAL becomes the Index, so custom fields are placed by their own
				// ordinal values, not after the fixed 1xx000 indexes.
				objAComponent.Index = objVContext.getInteger("ORDINAL") ;
				objAComponent.NEW_LINE = true;
				objAComponent.NEW_CELL = true;
				objAComponent.LINE_REVEAL = false;
				_ZZCDFElect.Add(objAComponent);
				oXForm.AddObject(objAComponent) ;
			}
			// The security, stage and audit captions are added to the form only when the logged-on
			// user has SECURITY_CODE access to this UID. NEW_LINE is set on codes 1, 3 and 5, on
			// the right, and on the two date captions, so the captions appear in pairs per row.
			if (_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE")){ 
				// 文件系安全等級權限-啟用
				objFGNDTLM_USECURITY_CODE1.NEW_LINE = true;
				objFGNDTLM_USECURITY_CODE1.Name = "Txt_FGNDTLM_USECURITY_CODE1";
				objFGNDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE1);
				objFGNDTLM_USECURITY_CODE2.Name = "Txt_FGNDTLM_USECURITY_CODE2";
				objFGNDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE2);
				objFGNDTLM_USECURITY_CODE3.NEW_LINE = true;
				objFGNDTLM_USECURITY_CODE3.Name = "Txt_FGNDTLM_USECURITY_CODE3";
				objFGNDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE3);
				objFGNDTLM_USECURITY_CODE4.Name = "Txt_FGNDTLM_USECURITY_CODE4";
				objFGNDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE4);
				objFGNDTLM_USECURITY_CODE5.NEW_LINE = true;
				objFGNDTLM_USECURITY_CODE5.Name = "Txt_FGNDTLM_USECURITY_CODE5";
				objFGNDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE5);
				objFGNDTLM_USECURITY_CODE6.Name = "Txt_FGNDTLM_USECURITY_CODE6";
				objFGNDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objFGNDTLM_USECURITY_CODE6);
				objFGNDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objFGNDTLM_USECURITY_RIGHT.Name = "Txt_FGNDTLM_USECURITY_RIGHT";
				objFGNDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objFGNDTLM_USECURITY_RIGHT);
				objFGNDTLM_USTAGE_CODE.NEW_LINE = false;
				objFGNDTLM_USTAGE_CODE.Name = "Txt_FGNDTLM_USTAGE_CODE";
				objFGNDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objFGNDTLM_USTAGE_CODE);
				objFGNDTLM_UZADD_DATE.NEW_LINE = true;
				objFGNDTLM_UZADD_DATE.Name = "Txt_FGNDTLM_UZADD_DATE";
				objFGNDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objFGNDTLM_UZADD_DATE);
				objFGNDTLM_UZADD_USER.Name = "Txt_FGNDTLM_UZADD_USER";
				objFGNDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objFGNDTLM_UZADD_USER);
				objFGNDTLM_UZCHG_DATE.NEW_LINE = true;
				objFGNDTLM_UZCHG_DATE.Name = "Txt_FGNDTLM_UZCHG_DATE";
				objFGNDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objFGNDTLM_UZCHG_DATE);
				objFGNDTLM_UZCHG_USER.Name = "Txt_FGNDTLM_UZCHG_USER";
				objFGNDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objFGNDTLM_UZCHG_USER);
			}
			// The hidden box is added for every user. Index 102002 places it between FG_NO
			// (102000) and FG_DT (103000) in the index sequence.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true ;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true ;
			objDATA_VFS_UXDIR_CODE.Index = 102002 ;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			// Added for every user, outside the permission block, with its text fixed to this
			// screen's UID.
			objFGNDTLM_XUID_CODE.NEW_LINE = true;
			objFGNDTLM_XUID_CODE.Name = "Txt_FGNDTLM_XUID_CODE";
			objFGNDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objFGNDTLM_XUID_CODE.Text = "UID02811B";
			oXForm.AuthObject(objFGNDTLM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			// Dependencies are attached after every control exists, and the form goes to the
			// Window only after that.
			objXDepend.Process(); 
			oXForm.AddXDepend(objXDepend.Depends);
			oWindow.AddWebForm(oXForm);
			// The grid starts in VIEW status with 15 rows per page and the same query code
			// registered in the status data. Its OnInit runs on the request context before the
			// look-up flag is set.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02811B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// The grid is registered with the Window only when USQL_CODE is non-empty after the
			// grid's OnInit.
			if (_WebCellsPanel.USQL_CODE != ""){
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			// The Window's own OnInit comes last, after its panels, lookup, form and grid have all
			// been added.
			oWindow.DbName = DbName;
			oWindow.OnInit(objHttpContext);
		}
		///<summary>
		///描繪頁面
		///</summary>
		///<param name="HtmlTextWriter objTextWriter">HTML Writer寫入HTML Object</param>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter){
			// Publishes the grid's view status and the current stage in the shared panels under
			// this UID before any buttons are built.
			objWebPanels.setValue("UID02811B","view_status", _WebCellsPanel.VIEW_STATUS );
			objWebPanels["UID02811B","stage"] = ZZVIEW_STAGEU_CODE;
			// The toolbar is built from the entity's data status. Its resulting button set
			// replaces objWebBTNS, and that set is the one added to the Window below.
			dbToolbar objdbToolbar = new dbToolbar();
			objdbToolbar.BTNS_CODE = "BASIC;";
			objdbToolbar.UID_CODE = UID_CODE;
			objdbToolbar.Trans = Trans ;
			objdbToolbar.DATA_STATUS_CODE = _UID02811BEntity.DATA_STATUS_CODE;
			objdbToolbar.Process();
			objWebBTNS = objdbToolbar.XWebBTNS;
			// The function and print button sets are each built from semicolon-separated button
			// codes for the same data status. The print set also receives the view stage.
			ZZBTNS objFunsBtns = new ZZBTNS();
			objFunsBtns.BTNS_CODE = "UID02811B_FUNS;Basic_VFS";
			objFunsBtns.UID_CODE = UID_CODE;
			objFunsBtns.BTN_CLASS_CODE = "FUNS";
			objFunsBtns.Trans = Trans ;
			objFunsBtns.DATA_STATUS_CODE = _UID02811BEntity.DATA_STATUS_CODE;
			objFunsBtns.Process();
			if(objFunsBtns.BTNS != null) {
			}
			ZZBTNS objPrintBtns = new ZZBTNS();
			objPrintBtns.BTNS_CODE = "ADVANCE;UID02811B";
			objPrintBtns.UID_CODE = UID_CODE;
			objPrintBtns.BTN_CLASS_CODE = "PRINT";
			objPrintBtns.VIEW_STAGEU_CODE  = ZZVIEW_STAGEU_CODE  ; 
			objPrintBtns.Trans = Trans ;
			objPrintBtns.DATA_STATUS_CODE = _UID02811BEntity.DATA_STATUS_CODE;
			objPrintBtns.Process();
			if(objPrintBtns.BTNS != null) {
			}
			oWindow.AddToolBar(objWebBTNS);
			// The stage is shown in its caption and written back to the status data along with the
			// view status. The next request's OnInit reads both values from there.
			objFGNDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// Pointer_Value receives the entity's primary-key data before the grid is processed.
			_WebCellsPanel.Pointer_Value = _UID02811BEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != ""){
				// The grid is limited to rows whose FGNDTLM.FG_NO equals the XFG_NO value that
				// another panel (UID02811A) stored in the shared panels.
				_WebCellsPanel.AddSimpleWhereClause("FGNDTLM","FG_NO", objWebPanels["UID02811A","XFG_NO"]);
				// The quick lookup filters only when both the chosen option and the search text
				// are non-empty. An option containing ";" is passed on as a column list. The bare
				// "ZZLOOKUP_ANY_COLUMN" option is expanded to all ten columns. Any other option
				// searches that one column, with an empty first argument; for example, option
				// "FGNDTLM.ITEM_NO" and text "X" give AddXWhereClause("", "FGNDTLM.ITEM_NO", "X").
				if ((_WebOption.Text != "") && (_WebLookup.Text != "")){
					string WebOption_Text = "";
					// Each append adds a leading semicolon, so the result reads
					// ";FGNDTLM.FG_NO;FGNDTLM.FG_DT;...;FGNDTLM.TRANS_RMK" and matches the option
					// list built in OnInit.
					WebOption_Text = WebOption_Text + ";FGNDTLM.FG_NO";
					WebOption_Text = WebOption_Text + ";FGNDTLM.FG_DT";
					WebOption_Text = WebOption_Text + ";FGNDTLM.TRANS_WO_NO";
					WebOption_Text = WebOption_Text + ";FGNDTLM.ITEM_NO";
					WebOption_Text = WebOption_Text + ";FGNDTLM.UOM_CODE";
					WebOption_Text = WebOption_Text + ";FGNDTLM.TRANS_UDFX1";
					WebOption_Text = WebOption_Text + ";FGNDTLM.TRANS_UDFX3";
					WebOption_Text = WebOption_Text + ";FGNDTLM.TRANS_UDFX4";
					WebOption_Text = WebOption_Text + ";FGNDTLM.REFX_NO";
					WebOption_Text = WebOption_Text + ";FGNDTLM.TRANS_RMK";
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
					if (_WebOption.Text.IndexOf(";") >= 0){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
					}else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN"){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",WebOption_Text,_WebLookup.Text);
					}else{
						_WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
					}
				}
			}
			// Processing runs after every where clause has been added. Clauses added after this
			// call would not be part of this processing.
			_WebCellsPanel.Process();
			// The Window receives the status data, UID, context and exception list before it
			// writes the page, so anything added to Exceptions earlier in the request is handed to
			// it.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02811B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter) ;
		}

		#region 屬性
		///<summary>
		///UIEntity 的 Get/Set 屬性方法說明
		///XBase 使用方式 :
		///	UIEntity = UID02811B類別 .Entity;
		///ASPX(aspx.cs) 使用方式 :
		///	UID02811B類別Entity = UIEntity ;
		///</summary>
		public UID02811BE Entity {
			// Replacing the entity swaps the object that setValue fills, getValue reads, and
			// Render uses for the data status and primary key.
			get { return _UID02811BEntity; }
			set { _UID02811BEntity = value; }
		}
		public string ZZLookup {
			// Passes straight through to the lookup box. Render uses this text as the quick-search
			// value.
			get { return _WebLookup.Text ;  }
			set { _WebLookup.Text = value ; }
		}
		public string ZZWebOption {
			// Passes straight through to the option control. Render treats a value containing ";"
			// as a column list and "ZZLOOKUP_ANY_COLUMN" as all ten columns.
			get { return _WebOption.Text ;  }
			set { _WebOption.Text = value ; }
		}
		public WebPanels ZZPanels{
			// OnInit overwrites this with the dbTab panels, so a value set here is kept only if it
			// is assigned after OnInit.
			get{ return objWebPanels; }
			set{ objWebPanels = value; }
		}
		public string DbName{
			// OnInit overwrites this with ZZGeneral.DbName() before creating the context.
			get { return _DbName ; }
			set { _DbName = value ; }
		}
		public string ZZLiveBlock{
			// OnInit overwrites this from the status data and uses it to look up the logon id and
			// language.
			get { return _ZZLiveBlock ; }
			set { _ZZLiveBlock = value ; }
		}
		public string ZZLOGON_ID{
			// Filled by OnInit from the live block. The SECURITY_CODE permission check uses it.
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
		public string ZZEventOpts{
			get { return _ZZEventOpts; }
			set { _ZZEventOpts = value; }
		}
		public string ZZVIEW_STATUS_CODE{
			// Read by Render, which writes it back into the status data and passes it to the
			// Window and the grid.
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}
		public string ZZVIEW_STAGEU_CODE{
			get { return _ZZVIEW_STAGEU_CODE; }
			set { _ZZVIEW_STAGEU_CODE = value; }
		}
		public string ZZEventStatus{
			get { return _ZZEventStatus; }
			set { _ZZEventStatus = value; }
		}
		public string ZZEventStage{
			get { return _ZZEventStage; }
			set { _ZZEventStage = value; }
		}
		public string ZZEventArgs{
			get { return _ZZEventArgs ; }
			set { _ZZEventArgs = value; }
		}
		public string LOGON_LANG{
			get { return _LOGON_LANG ; }
			set { _LOGON_LANG = value; }
		}
		public string ATVT_CODE{
			get { return _ATVT_CODE ; }
			set { _ATVT_CODE = value; }
		}
		public string DATA_STATUS_CODE{
			// Render builds its buttons from the entity's DATA_STATUS_CODE, so changing this
			// property does not affect the toolbar.
			get { return _DATA_STATUS_CODE ; }
			set { _DATA_STATUS_CODE = value; }
		}
		#endregion //屬性
	}
}
