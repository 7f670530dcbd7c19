/*
 * Builds and renders a searchable, paged list page over PNSIGNM records, together with a detail
 * form of their fields. OnInit must run first. It reads request status values, creates one
 * StreamContext shared by every helper, and registers panels, a lookup, a form and a grid panel
 * with a Window. Render then builds the toolbars, writes the view codes back into the status, adds
 * where clauses from the lookup text, processes the grid and renders the Window. setValue copies
 * control text into the entity, and getValue copies it back out, so the entity is the exchange
 * point between controls and callers.
 */
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.IO;

namespace Ixlelin.UserPanel
{
    public class UID02212LV
    {
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02212LV";
        /// <summary>
        /// Handed to the grid panel as ZZMUKI_EDITION during OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab creates, so an instance assigned earlier
        /// through ZZPanels is discarded. getValue writes keys under "UID02212L" here, and Render
        /// reads and writes view keys.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Created in OnInit, where every fixed field, custom-field control and caption is added to
        /// it before it is handed to the Window.
        /// </summary>
        private XForm oXForm;
        /// <summary>
        /// Initialised from the HttpContext in OnInit, and the source of the ZZ* values and
        /// LOGON_LANG. setValue reads its IsPostBack entry, and Render writes the view codes back
        /// before passing it to the Window as WindowsStatus.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        /// <summary>
        /// Created in OnInit from DbName and shared with the converter, permission check, dbTab,
        /// settings, lookup, XDepend, ZZCDF, toolbars, grid panel and Window. It stays null until
        /// OnInit runs, which is why Render must follow OnInit.
        /// </summary>
        private StreamContext Trans;
        private WebBTNS objWebBTNS = new WebBTNS();
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// The six security-code and four audit captions are added to the form only when
        /// AccessRight grants SECURITY_CODE in OnInit, but getValue fills their text either way.
        /// </summary>
        private WebCaption objPNSIGNM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objPNSIGNM_UZADD_DATE = new WebCaption();
        private WebCaption objPNSIGNM_UZADD_USER = new WebCaption();
        private WebCaption objPNSIGNM_UZCHG_DATE = new WebCaption();
        private WebCaption objPNSIGNM_UZCHG_USER = new WebCaption();
        private WebCaption objPNSIGNM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objPNSIGNM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box added to the form whatever the permission result.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objPNSIGNM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects one control for each custom-field row processed in OnInit, in row order.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        /// <summary>
        /// Handed to the Window in Render just before it renders.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _ATVT_CODE = "";
        /// <summary>
        /// Key used for captions, panels, permission checks, dependencies and custom fields. OnInit
        /// assigns it the same value again.
        /// </summary>
        private string UID_CODE = "UID02212L";
        private string _DbName = "";
        /// <summary>
        /// Defaults to "NONE" and is reachable only through the DATA_STATUS_CODE property. The
        /// toolbars in Render take the entity's DATA_STATUS_CODE instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        //Systems
        private string _LOGON_LANG = "";
        /// <summary>
        /// Key into XLiveManagement that OnInit uses to read LOGON_ID and, as a fallback,
        /// LOGON_LANG. It is also given to the converter and the Window.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        /// <summary>
        /// Filled from the live block in OnInit and then used as the user for the SECURITY_CODE
        /// access check.
        /// </summary>
        private string _ZZLOGON_ID = "";
        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// Holds the record data moved by setValue and getValue. Render reads its PK_DATA and
        /// DATA_STATUS_CODE.
        /// </summary>
        private UID02212LE _UID02212LEntity = new UID02212LE();
        //Spec fields
        private WebTextBox objPNSIGNM_PN_NET_CODE = new WebTextBox();
        /// <summary>
        /// Browser attached to the net-code text box in OnInit, with UGET0175A and ACTIVE_FIELD
        /// PNNCDTM.PN_NET_CODE.
        /// </summary>
        WebBrowser objPNSIGNM_PN_NET_CODEBrw = new WebBrowser();
        private WebTextBox objVARIABLE_PN_NET_NAME01 = new WebTextBox();
        private WebTextBox objPNSIGNM_PN_WCZ_CODE = new WebTextBox();
        private WebTextBox objPNSIGNM_PN_P_CODE = new WebTextBox();
        private WebMemoBox objPNSIGNM_PN_CONTEXT = new WebMemoBox();
        WebDateBox objPNSIGNM_PN_ENTER_DATE = new WebDateBox();
        WebDateBox objPNSIGNM_PN_LEAVE_DATE = new WebDateBox();
        WebDateBox objPNSIGNM_PN_CANCELLED_DATE = new WebDateBox();
        private WebTextBox objPNSIGNM_PN_SIGN_CODE = new WebTextBox();
        private WebTextBox objPNSIGNM_PN_SIGN_STATUS = new WebTextBox();

        /// <summary>
        /// Reads each control's Text through _Convert into the matching entity field. The three
        /// dates go through ToDateTime and everything else through ToString. The two link overrides
        /// come right after the box copies they replace, so they win.
        /// </summary>
        public void setValue()
        {
            _UID02212LEntity.PN_NET_CODE = _Convert.ToString(objPNSIGNM_PN_NET_CODE.Text);
            _UID02212LEntity.PN_NET_NAME01 = _Convert.ToString(objVARIABLE_PN_NET_NAME01.Text);
            _UID02212LEntity.PN_WCZ_CODE = _Convert.ToString(objPNSIGNM_PN_WCZ_CODE.Text);
            // Only when the IsPostBack status entry is empty, a non-empty request value
            // lnk_PNSIGNM_PN_WCZ_CODE replaces what the box held. For example, with IsPostBack ""
            // and a link value "A1", PN_WCZ_CODE becomes "A1" whatever was typed. When IsPostBack
            // is non-empty, the box value stays.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_PNSIGNM_PN_WCZ_CODE")!= "")
                {
                    _UID02212LEntity.PN_WCZ_CODE = ZZGeneral.XRequest("lnk_PNSIGNM_PN_WCZ_CODE");
                }
            }
            _UID02212LEntity.PN_P_CODE = _Convert.ToString(objPNSIGNM_PN_P_CODE.Text);
            _UID02212LEntity.PN_CONTEXT = _Convert.ToString(objPNSIGNM_PN_CONTEXT.Text);
            _UID02212LEntity.PN_ENTER_DATE = _Convert.ToDateTime(objPNSIGNM_PN_ENTER_DATE.Text);
            _UID02212LEntity.PN_LEAVE_DATE = _Convert.ToDateTime(objPNSIGNM_PN_LEAVE_DATE.Text);
            _UID02212LEntity.PN_CANCELLED_DATE = _Convert.ToDateTime(objPNSIGNM_PN_CANCELLED_DATE.Text);
            _UID02212LEntity.PN_SIGN_CODE = _Convert.ToString(objPNSIGNM_PN_SIGN_CODE.Text);
            // Same override rule as for PN_WCZ_CODE: the link value lnk_PNSIGNM_PN_SIGN_CODE wins
            // only when IsPostBack is empty and the link value is non-empty.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_PNSIGNM_PN_SIGN_CODE")!= "")
                {
                    _UID02212LEntity.PN_SIGN_CODE = ZZGeneral.XRequest("lnk_PNSIGNM_PN_SIGN_CODE");
                }
            }
            _UID02212LEntity.PN_SIGN_STATUS = _Convert.ToString(objPNSIGNM_PN_SIGN_STATUS.Text);
        }


        /// <summary>
        /// Moves the entity into the page, the reverse of setValue. The first two lines publish the
        /// WCZ and SIGN codes into the panel store under UID02212L so that panel consumers can read
        /// them. Then every text box, memo and date box is filled through _Convert.ToString, and
        /// the security and audit captions are filled from the entity directly.
        /// </summary>
        public void getValue()
        {
            objWebPanels["UID02212L", "XPN_WCZ_CODE"] = _Convert.ToString(_UID02212LEntity.PN_WCZ_CODE);
            objWebPanels["UID02212L", "XPN_SIGN_CODE"] = _Convert.ToString(_UID02212LEntity.PN_SIGN_CODE);
            objPNSIGNM_PN_NET_CODE.Text = _Convert.ToString(_UID02212LEntity.PN_NET_CODE);
            objVARIABLE_PN_NET_NAME01.Text = _Convert.ToString(_UID02212LEntity.PN_NET_NAME01);
            objPNSIGNM_PN_WCZ_CODE.Text = _Convert.ToString(_UID02212LEntity.PN_WCZ_CODE);
            objPNSIGNM_PN_P_CODE.Text = _Convert.ToString(_UID02212LEntity.PN_P_CODE);
            objPNSIGNM_PN_CONTEXT.Text = _Convert.ToString(_UID02212LEntity.PN_CONTEXT);
            objPNSIGNM_PN_ENTER_DATE.Text = _Convert.ToString(_UID02212LEntity.PN_ENTER_DATE);
            objPNSIGNM_PN_LEAVE_DATE.Text = _Convert.ToString(_UID02212LEntity.PN_LEAVE_DATE);
            objPNSIGNM_PN_CANCELLED_DATE.Text = _Convert.ToString(_UID02212LEntity.PN_CANCELLED_DATE);
            objPNSIGNM_PN_SIGN_CODE.Text = _Convert.ToString(_UID02212LEntity.PN_SIGN_CODE);
            objPNSIGNM_PN_SIGN_STATUS.Text = _Convert.ToString(_UID02212LEntity.PN_SIGN_STATUS);
            // Security and audit values are assigned without _Convert. USECURITY_RIGHT alone is
            // turned into text with ToString.
            objPNSIGNM_USECURITY_CODE1.Text = _UID02212LEntity.USECURITY_CODE1;
            objPNSIGNM_USECURITY_CODE2.Text = _UID02212LEntity.USECURITY_CODE2;
            objPNSIGNM_USECURITY_CODE3.Text = _UID02212LEntity.USECURITY_CODE3;
            objPNSIGNM_USECURITY_CODE4.Text = _UID02212LEntity.USECURITY_CODE4;
            objPNSIGNM_USECURITY_CODE5.Text = _UID02212LEntity.USECURITY_CODE5;
            objPNSIGNM_USECURITY_CODE6.Text = _UID02212LEntity.USECURITY_CODE6;
            objPNSIGNM_USECURITY_RIGHT.Text = _UID02212LEntity.USECURITY_RIGHT.ToString();
            objPNSIGNM_UZADD_DATE.Text = _UID02212LEntity.UZADD_DATE;
            objPNSIGNM_UZADD_USER.Text = _UID02212LEntity.UZADD_USER;
            objPNSIGNM_UZCHG_DATE.Text = _UID02212LEntity.UZCHG_DATE;
            objPNSIGNM_UZCHG_USER.Text = _UID02212LEntity.UZCHG_USER;
        }

        /// <summary>
        /// Configures the whole page. The steps run in this order: status, then shared Trans and
        /// live-block values, then panels and captions, then lookup options, then fixed fields,
        /// custom fields, permission-gated captions and hidden fields, then dependencies, then the
        /// form, then the grid panel, and last the Window's own OnInit.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02212L";
            // DbName must be set before Trans is built from it and before it is copied to the live
            // manager, captions, lookup, form and grid.
            DbName = ZZGeneral.DbName();
            // Status must be initialised before any of the reads below. The two writes record this
            // page's UID and query codes in it.
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02212L";
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            Trans = new StreamContext(DbName);
            /**----------------------------------------------*/
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // The singleton manager gets DbName before the live block is read. LOGON_LANG falls
            // back to the live block only when the status supplied none.
            XLiveManagement _LiveManagement = XLiveManagement.getInstance();
            _LiveManagement.DbName = DbName;
            _ZZLOGON_ID = _LiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            if (LOGON_LANG == "") {
                LOGON_LANG = _LiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }
            /**----------------------------------------------*/
            /***Convert*/
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;
            /*....................................................*/
            dbTab objdbTab = new dbTab();
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            //system
            ZZSetting _Setting = new ZZSetting();
            _Setting.Trans = Trans;
            /*....................................................*/
            _Captions.LoadCaption();
            // The quick-search option starts in VIEW. When the ZZLOOKUP_ANY_COLUMN setting
            // (queried with "YES") is true, an all-columns entry is added first and STATUS_CODE
            // and VIEW_STAGEU_CODE become HIDDEN.
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            bool bZZLOOKUP_ANY_COLUMN = _Setting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (bZZLOOKUP_ANY_COLUMN == true)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            //_WebOption
            _WebOption.Add("PNSIGNM.PN_NET_CODE", _Captions.Caption(UID_CODE, "lbl_PN_NET_CODE"));
            _WebOption.Add("PNSIGNM.PN_WCZ_CODE", _Captions.Caption(UID_CODE, "lbl_PN_WCZ_CODE"));
            _WebOption.Add("PNSIGNM.PN_P_CODE", _Captions.Caption(UID_CODE, "lbl_PN_P_CODE"));
            _WebOption.Add("PNSIGNM.PN_CONTEXT", _Captions.Caption(UID_CODE, "lbl_PN_CONTEXT"));
            _WebOption.Add("PNSIGNM.PN_SIGN_CODE", _Captions.Caption(UID_CODE, "lbl_PN_SIGN_CODE"));
            _WebOption.Add("PNSIGNM.PN_SIGN_STATUS", _Captions.Caption(UID_CODE, "lbl_PN_SIGN_STATUS"));
            // The lookup is bound to the option list above and registered with the Window. Its
            // Text and the option's Text drive the search in Render.
            _WebLookup.UGET_CODE = "QDD02212L";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
            //.........................................................
            XDepend _XDepend = new XDepend();
            _XDepend.UID_CODE = UID_CODE;
            _XDepend.Trans = Trans;
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;
            /*....................................................*/
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            /*-- UI Spec*/
            /*-----------------------------*/
            //PNSIGNM_PN_NET_CODE
            objPNSIGNM_PN_NET_CODE.Name = "Txt_PNSIGNM_PN_NET_CODE";
            objPNSIGNM_PN_NET_CODE.OnBlurEvents = "";
            objPNSIGNM_PN_NET_CODE.Length = 32;
            objPNSIGNM_PN_NET_CODE.Height = 0;
            objPNSIGNM_PN_NET_CODE.Decimal_Point = 0;
            objPNSIGNM_PN_NET_CODE.STATUS_CODE = "";
            objPNSIGNM_PN_NET_CODE.Compulsory = false;
            objPNSIGNM_PN_NET_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_NET_CODE");
            objPNSIGNM_PN_NET_CODE.COLSPAN = 1;
            objPNSIGNM_PN_NET_CODE.ROWSPAN = 1;
            objPNSIGNM_PN_NET_CODE.Index = 102000;
            objPNSIGNM_PN_NET_CODE.NEW_LINE = true;
            objPNSIGNM_PN_NET_CODE.NEW_CELL = true;
            objPNSIGNM_PN_NET_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_NET_CODE);
            objPNSIGNM_PN_NET_CODE.Browser = objPNSIGNM_PN_NET_CODEBrw;
            objPNSIGNM_PN_NET_CODEBrw.UGET_CODE = "UGET0175A";
            objPNSIGNM_PN_NET_CODEBrw.Data_Viewer = "";
            objPNSIGNM_PN_NET_CODEBrw.ACTIVE_FIELD = "PNNCDTM.PN_NET_CODE";
            objPNSIGNM_PN_NET_CODE.OnBlurEvents = "RefreshData('UGET0175A','XREF','Txt_PNSIGNM_PN_NET_CODE');";
            objPNSIGNM_PN_NET_CODE.OnBlurEvents += "RefreshData('UGET0175A','VIEW','Txt_PNSIGNM_PN_NET_CODE');";
            objPNSIGNM_PN_NET_CODE.UGET_CODE = "UGET0175A";
            //VARIABLE_PN_NET_NAME01
            objVARIABLE_PN_NET_NAME01.Name = "Txt_VARIABLE_PN_NET_NAME01";
            objVARIABLE_PN_NET_NAME01.OnBlurEvents = "";
            objVARIABLE_PN_NET_NAME01.Length = 40;
            objVARIABLE_PN_NET_NAME01.Height = 0;
            objVARIABLE_PN_NET_NAME01.Decimal_Point = 0;
            objVARIABLE_PN_NET_NAME01.STATUS_CODE = "";
            objVARIABLE_PN_NET_NAME01.Compulsory = false;
            objVARIABLE_PN_NET_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_PN_NET_NAME01");
            objVARIABLE_PN_NET_NAME01.COLSPAN = 4;
            objVARIABLE_PN_NET_NAME01.ROWSPAN = 1;
            objVARIABLE_PN_NET_NAME01.Index = 103000;
            objVARIABLE_PN_NET_NAME01.NEW_LINE = true;
            objVARIABLE_PN_NET_NAME01.NEW_CELL = true;
            objVARIABLE_PN_NET_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_PN_NET_NAME01);
            //PNSIGNM_PN_WCZ_CODE
            objPNSIGNM_PN_WCZ_CODE.Name = "Txt_PNSIGNM_PN_WCZ_CODE";
            objPNSIGNM_PN_WCZ_CODE.OnBlurEvents = "";
            objPNSIGNM_PN_WCZ_CODE.Length = 32;
            objPNSIGNM_PN_WCZ_CODE.Height = 0;
            objPNSIGNM_PN_WCZ_CODE.Decimal_Point = 0;
            objPNSIGNM_PN_WCZ_CODE.STATUS_CODE = "";
            objPNSIGNM_PN_WCZ_CODE.Compulsory = false;
            objPNSIGNM_PN_WCZ_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_WCZ_CODE");
            objPNSIGNM_PN_WCZ_CODE.COLSPAN = 1;
            objPNSIGNM_PN_WCZ_CODE.ROWSPAN = 1;
            objPNSIGNM_PN_WCZ_CODE.Index = 104000;
            objPNSIGNM_PN_WCZ_CODE.NEW_LINE = true;
            objPNSIGNM_PN_WCZ_CODE.NEW_CELL = true;
            objPNSIGNM_PN_WCZ_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_WCZ_CODE);
            //PNSIGNM_PN_P_CODE
            objPNSIGNM_PN_P_CODE.Name = "Txt_PNSIGNM_PN_P_CODE";
            objPNSIGNM_PN_P_CODE.OnBlurEvents = "";
            objPNSIGNM_PN_P_CODE.Length = 32;
            objPNSIGNM_PN_P_CODE.Height = 0;
            objPNSIGNM_PN_P_CODE.Decimal_Point = 0;
            objPNSIGNM_PN_P_CODE.STATUS_CODE = "";
            objPNSIGNM_PN_P_CODE.Compulsory = false;
            objPNSIGNM_PN_P_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_P_CODE");
            objPNSIGNM_PN_P_CODE.COLSPAN = 1;
            objPNSIGNM_PN_P_CODE.ROWSPAN = 1;
            objPNSIGNM_PN_P_CODE.Index = 106000;
            objPNSIGNM_PN_P_CODE.NEW_LINE = true;
            objPNSIGNM_PN_P_CODE.NEW_CELL = true;
            objPNSIGNM_PN_P_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_P_CODE);
            //PNSIGNM_PN_CONTEXT
            objPNSIGNM_PN_CONTEXT.Name = "Txt_PNSIGNM_PN_CONTEXT";
            objPNSIGNM_PN_CONTEXT.OnBlurEvents = "";
            objPNSIGNM_PN_CONTEXT.Length = 80;
            objPNSIGNM_PN_CONTEXT.Height = 0;
            objPNSIGNM_PN_CONTEXT.Decimal_Point = 0;
            objPNSIGNM_PN_CONTEXT.STATUS_CODE = "";
            objPNSIGNM_PN_CONTEXT.Compulsory = false;
            objPNSIGNM_PN_CONTEXT.Caption = _Captions.Caption(UID_CODE, "lbl_PN_CONTEXT");
            objPNSIGNM_PN_CONTEXT.COLSPAN = 4;
            objPNSIGNM_PN_CONTEXT.ROWSPAN = 1;
            objPNSIGNM_PN_CONTEXT.Index = 107000;
            objPNSIGNM_PN_CONTEXT.NEW_LINE = true;
            objPNSIGNM_PN_CONTEXT.NEW_CELL = true;
            objPNSIGNM_PN_CONTEXT.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_CONTEXT);
            //PNSIGNM_PN_ENTER_DATE
            objPNSIGNM_PN_ENTER_DATE.Name = "Txt_PNSIGNM_PN_ENTER_DATE";
            objPNSIGNM_PN_ENTER_DATE.OnBlurEvents = "";
            objPNSIGNM_PN_ENTER_DATE.Length = 0;
            objPNSIGNM_PN_ENTER_DATE.Height = 0;
            objPNSIGNM_PN_ENTER_DATE.Decimal_Point = 0;
            objPNSIGNM_PN_ENTER_DATE.STATUS_CODE = "";
            objPNSIGNM_PN_ENTER_DATE.Compulsory = false;
            objPNSIGNM_PN_ENTER_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_ENTER_DATE");
            objPNSIGNM_PN_ENTER_DATE.COLSPAN = 1;
            objPNSIGNM_PN_ENTER_DATE.ROWSPAN = 1;
            objPNSIGNM_PN_ENTER_DATE.Index = 108000;
            objPNSIGNM_PN_ENTER_DATE.NEW_LINE = true;
            objPNSIGNM_PN_ENTER_DATE.NEW_CELL = true;
            objPNSIGNM_PN_ENTER_DATE.LINE_REVEAL = false;
            objPNSIGNM_PN_ENTER_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objPNSIGNM_PN_ENTER_DATE);
            //PNSIGNM_PN_LEAVE_DATE
            objPNSIGNM_PN_LEAVE_DATE.Name = "Txt_PNSIGNM_PN_LEAVE_DATE";
            objPNSIGNM_PN_LEAVE_DATE.OnBlurEvents = "";
            objPNSIGNM_PN_LEAVE_DATE.Length = 0;
            objPNSIGNM_PN_LEAVE_DATE.Height = 0;
            objPNSIGNM_PN_LEAVE_DATE.Decimal_Point = 0;
            objPNSIGNM_PN_LEAVE_DATE.STATUS_CODE = "";
            objPNSIGNM_PN_LEAVE_DATE.Compulsory = false;
            objPNSIGNM_PN_LEAVE_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_LEAVE_DATE");
            objPNSIGNM_PN_LEAVE_DATE.COLSPAN = 1;
            objPNSIGNM_PN_LEAVE_DATE.ROWSPAN = 1;
            objPNSIGNM_PN_LEAVE_DATE.Index = 109000;
            objPNSIGNM_PN_LEAVE_DATE.NEW_LINE = false;
            objPNSIGNM_PN_LEAVE_DATE.NEW_CELL = true;
            objPNSIGNM_PN_LEAVE_DATE.LINE_REVEAL = false;
            objPNSIGNM_PN_LEAVE_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objPNSIGNM_PN_LEAVE_DATE);
            //PNSIGNM_PN_CANCELLED_DATE
            objPNSIGNM_PN_CANCELLED_DATE.Name = "Txt_PNSIGNM_PN_CANCELLED_DATE";
            objPNSIGNM_PN_CANCELLED_DATE.OnBlurEvents = "";
            objPNSIGNM_PN_CANCELLED_DATE.Length = 0;
            objPNSIGNM_PN_CANCELLED_DATE.Height = 0;
            objPNSIGNM_PN_CANCELLED_DATE.Decimal_Point = 0;
            objPNSIGNM_PN_CANCELLED_DATE.STATUS_CODE = "";
            objPNSIGNM_PN_CANCELLED_DATE.Compulsory = false;
            objPNSIGNM_PN_CANCELLED_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_CANCELLED_DATE");
            objPNSIGNM_PN_CANCELLED_DATE.COLSPAN = 1;
            objPNSIGNM_PN_CANCELLED_DATE.ROWSPAN = 1;
            objPNSIGNM_PN_CANCELLED_DATE.Index = 110000;
            objPNSIGNM_PN_CANCELLED_DATE.NEW_LINE = true;
            objPNSIGNM_PN_CANCELLED_DATE.NEW_CELL = true;
            objPNSIGNM_PN_CANCELLED_DATE.LINE_REVEAL = false;
            objPNSIGNM_PN_CANCELLED_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objPNSIGNM_PN_CANCELLED_DATE);
            //PNSIGNM_PN_SIGN_CODE
            objPNSIGNM_PN_SIGN_CODE.Name = "Txt_PNSIGNM_PN_SIGN_CODE";
            objPNSIGNM_PN_SIGN_CODE.OnBlurEvents = "";
            objPNSIGNM_PN_SIGN_CODE.Length = 32;
            objPNSIGNM_PN_SIGN_CODE.Height = 0;
            objPNSIGNM_PN_SIGN_CODE.Decimal_Point = 0;
            objPNSIGNM_PN_SIGN_CODE.STATUS_CODE = "";
            objPNSIGNM_PN_SIGN_CODE.Compulsory = false;
            objPNSIGNM_PN_SIGN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PN_SIGN_CODE");
            objPNSIGNM_PN_SIGN_CODE.COLSPAN = 1;
            objPNSIGNM_PN_SIGN_CODE.ROWSPAN = 1;
            objPNSIGNM_PN_SIGN_CODE.Index = 111000;
            objPNSIGNM_PN_SIGN_CODE.NEW_LINE = true;
            objPNSIGNM_PN_SIGN_CODE.NEW_CELL = true;
            objPNSIGNM_PN_SIGN_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_SIGN_CODE);
            //PNSIGNM_PN_SIGN_STATUS
            objPNSIGNM_PN_SIGN_STATUS.Name = "Txt_PNSIGNM_PN_SIGN_STATUS";
            // Sign-status field, 12 long, with NEW_LINE false.
            objPNSIGNM_PN_SIGN_STATUS.OnBlurEvents = "";
            objPNSIGNM_PN_SIGN_STATUS.Length = 12;
            objPNSIGNM_PN_SIGN_STATUS.Height = 0;
            objPNSIGNM_PN_SIGN_STATUS.Decimal_Point = 0;
            objPNSIGNM_PN_SIGN_STATUS.STATUS_CODE = "";
            objPNSIGNM_PN_SIGN_STATUS.Compulsory = false;
            objPNSIGNM_PN_SIGN_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_PN_SIGN_STATUS");
            objPNSIGNM_PN_SIGN_STATUS.COLSPAN = 1;
            objPNSIGNM_PN_SIGN_STATUS.ROWSPAN = 1;
            objPNSIGNM_PN_SIGN_STATUS.Index = 112000;
            objPNSIGNM_PN_SIGN_STATUS.NEW_LINE = false;
            objPNSIGNM_PN_SIGN_STATUS.NEW_CELL = true;
            objPNSIGNM_PN_SIGN_STATUS.LINE_REVEAL = false;
            oXForm.AddObject(objPNSIGNM_PN_SIGN_STATUS);
            /*-----------------------------*/
            /*-- ZZCDF_Start --*/
            objZZCDF.Process();
            // Builds one control per custom-field row. By type CDF_TP_CODE, "D" gives a date box,
            // "L" and "N" give a check box and a float box, and anything else gives a text box.
            foreach (VContexts row in objZZCDF.ZZCDFS)
            {
                AComponent objControl;
                // The type comparisons are exact and case-sensitive, so "d" or an empty code falls
                // through to a text box.
                if (row.getValue("CDF_TP_CODE") == "D")
                {
                    objControl = new WebDateBox();
                }
                else if (row.getValue("CDF_TP_CODE") == "L")
                {
                    objControl = new WebCheckBox();
                }
                else if (row.getValue("CDF_TP_CODE") == "N")
                {
                    objControl = new WebFloatBox();
                }
                else
                {
                    objControl = new WebTextBox();
                }
                // Each control is named Txt_CDF_ plus CDF_CODE, and its Height is 1 where the
                // fixed fields use 0. Compulsory is the inverse of COLUMN_NULLABLE, so a nullable
                // column gives an optional control. Index comes from ORDINAL.
                objControl.Name = "Txt_CDF_" + row.getValue("CDF_CODE");
                objControl.Length = row.getInteger("CDF_LENGTH");
                objControl.Height = 1;
                objControl.Decimal_Point = row.getInteger("DECIMAL_POINT");
                objControl.STATUS_CODE = row.getValue("STATUS_CODE");
                objControl.Compulsory = !row.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is looked up as a caption; otherwise the raw CDF_NAME01
                // text is shown.
                if (row.getValue("LABEL_ID") != "")
                {
                    objControl.Caption = _Captions.Caption(UID_CODE, row.getValue("LABEL_ID"));
                }
                else
                {
                    objControl.Caption = row.getValue("CDF_NAME01");
                }
                objControl.COLSPAN = 1;
                objControl.ROWSPAN = 1;
                objControl.Index = row.getInteger("ORDINAL");
                objControl.NEW_LINE = true;
                objControl.NEW_CELL = true;
                objControl.LINE_REVEAL = false;
                _ZZCDFElect.Add(objControl);
                oXForm.AddObject(objControl);
            }
            // Whether these captions are added depends on AccessRight for this UID, the logon ID
            // and "SECURITY_CODE". They go in through AuthObject, not AddObject. NEW_LINE is set
            // true on codes 1, 3 and 5, on RIGHT, UZADD_DATE and UZCHG_DATE, and false on
            // USTAGE_CODE.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                //USECURITY_CODE1
                objPNSIGNM_USECURITY_CODE1.NEW_LINE = true;
                objPNSIGNM_USECURITY_CODE1.Name = "Txt_PNSIGNM_USECURITY_CODE1";
                objPNSIGNM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE1);
                //USECURITY_CODE2
                objPNSIGNM_USECURITY_CODE2.Name = "Txt_PNSIGNM_USECURITY_CODE2";
                objPNSIGNM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE2);
                //USECURITY_CODE3
                objPNSIGNM_USECURITY_CODE3.NEW_LINE = true;
                objPNSIGNM_USECURITY_CODE3.Name = "Txt_PNSIGNM_USECURITY_CODE3";
                objPNSIGNM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE3);
                //USECURITY_CODE4
                objPNSIGNM_USECURITY_CODE4.Name = "Txt_PNSIGNM_USECURITY_CODE4";
                objPNSIGNM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE4);
                //USECURITY_CODE5
                objPNSIGNM_USECURITY_CODE5.NEW_LINE = true;
                objPNSIGNM_USECURITY_CODE5.Name = "Txt_PNSIGNM_USECURITY_CODE5";
                objPNSIGNM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE5);
                //USECURITY_CODE6
                objPNSIGNM_USECURITY_CODE6.Name = "Txt_PNSIGNM_USECURITY_CODE6";
                objPNSIGNM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objPNSIGNM_USECURITY_CODE6);
                //USECURITY_RIGHT
                objPNSIGNM_USECURITY_RIGHT.NEW_LINE = true;
                objPNSIGNM_USECURITY_RIGHT.Name = "Txt_PNSIGNM_USECURITY_RIGHT";
                objPNSIGNM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objPNSIGNM_USECURITY_RIGHT);
                //USTAGE_CODE
                objPNSIGNM_USTAGE_CODE.NEW_LINE = false;
                objPNSIGNM_USTAGE_CODE.Name = "Txt_PNSIGNM_USTAGE_CODE";
                objPNSIGNM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objPNSIGNM_USTAGE_CODE);
                //UZADD_DATE
                objPNSIGNM_UZADD_DATE.NEW_LINE = true;
                objPNSIGNM_UZADD_DATE.Name = "Txt_PNSIGNM_UZADD_DATE";
                objPNSIGNM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objPNSIGNM_UZADD_DATE);
                //UZADD_USER
                objPNSIGNM_UZADD_USER.Name = "Txt_PNSIGNM_UZADD_USER";
                objPNSIGNM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objPNSIGNM_UZADD_USER);
                //UZCHG_DATE
                objPNSIGNM_UZCHG_DATE.NEW_LINE = true;
                objPNSIGNM_UZCHG_DATE.Name = "Txt_PNSIGNM_UZCHG_DATE";
                objPNSIGNM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objPNSIGNM_UZCHG_DATE);
                //UZCHG_USER
                objPNSIGNM_UZCHG_USER.Name = "Txt_PNSIGNM_UZCHG_USER";
                objPNSIGNM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objPNSIGNM_UZCHG_USER);
            }
            //DATA_VFS_UXDIR_CODE
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            /*-----------------------------*/
            //PNSIGNM_XUID_CODE
            objPNSIGNM_XUID_CODE.NEW_LINE = true;
            objPNSIGNM_XUID_CODE.Name = "Txt_PNSIGNM_XUID_CODE";
            objPNSIGNM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objPNSIGNM_XUID_CODE.Text = UID_CODE;
            oXForm.AuthObject(objPNSIGNM_XUID_CODE);
            /*-----------------------------*/
            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            /*...................................................*/
            _XDepend.Process();
            oXForm.AddXDepend(_XDepend.Depends);
            oWindow.AddWebForm(oXForm);
            // Grid panel in VIEW with 15 rows per page. Its OnInit runs before WxfLook_Up is set,
            // and it is added to the Window only if USQL_CODE is non-empty.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02212L";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            // Window OnInit runs last, after the panels, lookup, form and grid have been
            // registered.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Produces the page HTML. It stores the view state in the panel store, builds three
        /// toolbar groups, writes the view codes back into the status, filters the grid by the WCZ
        /// code and the quick search, processes the grid and renders the Window. It relies on
        /// Trans, the panels and the grid panel set up in OnInit.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // The grid panel's VIEW_STATUS and the stage code are published under this page's UID
            // in the panel store.
            objWebPanels.setValue(UID_CODE, "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels[UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;
            // Built first but added to the Window after both ZZBTNS groups. Unlike them, it is
            // added with no null check.
            dbToolbar objdbToolbar = new dbToolbar();
            objdbToolbar.BTNS_CODE = "UREAD;";
            objdbToolbar.UID_CODE = UID_CODE;
            objdbToolbar.Trans = Trans;
            objdbToolbar.DATA_STATUS_CODE = _UID02212LEntity.DATA_STATUS_CODE;
            objdbToolbar.Process();
            objWebBTNS = objdbToolbar.XWebBTNS;
            // FUNS-class buttons. Both codes go in one semicolon-separated BTNS_CODE. A null BTNS
            // result adds nothing.
            ZZBTNS objZZBTNS = new ZZBTNS();
            objZZBTNS.BTNS_CODE = "UID02212L_FUNS;Basic_VFS";
            objZZBTNS.UID_CODE = UID_CODE;
            objZZBTNS.BTN_CLASS_CODE = "FUNS";
            objZZBTNS.Trans = Trans;
            objZZBTNS.DATA_STATUS_CODE = _UID02212LEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();
            if (objZZBTNS.BTNS != null)
            {
                oWindow.AddToolBar(objZZBTNS.BTNS);
            }
            // PRINT-class buttons. This is the only button group that also receives the view stage
            // code.
            ZZBTNS objZZBTNS2 = new ZZBTNS();
            objZZBTNS2.BTNS_CODE = "ADVANCE;UID02212L";
            objZZBTNS2.UID_CODE = UID_CODE;
            objZZBTNS2.BTN_CLASS_CODE = "PRINT";
            objZZBTNS2.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objZZBTNS2.Trans = Trans;
            objZZBTNS2.DATA_STATUS_CODE = _UID02212LEntity.DATA_STATUS_CODE;
            objZZBTNS2.Process();
            if (objZZBTNS2.BTNS != null)
            {
                oWindow.AddToolBar(objZZBTNS2.BTNS);
            }
            /**--------List Setup---------*/
            oWindow.AddToolBar(objWebBTNS);
            // The stage caption shows the current stage, and both view codes are written back into
            // status, which the Window receives later as WindowsStatus.
            objPNSIGNM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            /*-----------------*/
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            // The grid gets the view codes, event arguments and the entity's PK_DATA as
            // Pointer_Value before any clause is added.
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            _WebCellsPanel.Pointer_Value = _UID02212LEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // Restricts rows to the PN_WCZ_CODE held in the panel store under UID02212J and
                // XPN_WCZ_CODE.
                _WebCellsPanel.AddSimpleWhereClause("PNSIGNM", "PN_WCZ_CODE", objWebPanels["UID02212J", "XPN_WCZ_CODE"]);
                // Searches only when both the option and the lookup text are non-empty. The built
                // list starts with a separator: ";PNSIGNM.PN_NET_CODE;...;PNSIGNM.PN_SIGN_STATUS".
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    string ZZLOOKUP_ANY_COLUMN = "";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_NET_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_WCZ_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_P_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_CONTEXT";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_SIGN_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";PNSIGNM.PN_SIGN_STATUS";
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // Three cases. An option of "PNSIGNM.PN_P_CODE;PNSIGNM.PN_CONTEXT" contains
                    // ';' and is passed as the column list under ZZLOOKUP_ANY_COLUMN. The option
                    // "ZZLOOKUP_ANY_COLUMN" uses the six-column list above. A single key such as
                    // "PNSIGNM.PN_P_CODE" becomes a clause with an empty name.
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else
                    {
                        if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                        {
                            _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);
                        }
                        else
                        {
                            _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                        }
                    }
                }
            }
            // Every where clause has been added before the grid is processed.
            _WebCellsPanel.Process();
            // The Window receives the status, a fixed UID, an empty template, Trans and the
            // exception list, then writes the HTML.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02212L";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }
        /***/
        public UID02212LE Entity
        {
            // Replacing the entity redirects later setValue, getValue and Render calls to the new
            // instance.
            get { return _UID02212LEntity; }
            set { _UID02212LEntity = value; }
        }
        public string ZZLookup
        {
            // Text of the quick-search lookup. Render searches with it only when ZZWebOption is
            // also non-empty.
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }
        public string ZZWebOption
        {
            // Selected search column or columns. This is a single table.column key, a
            // ';'-separated list, or ZZLOOKUP_ANY_COLUMN.
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }
        public WebPanels ZZPanels
        {
            // A store assigned before OnInit is replaced there by the dbTab panels.
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }
        public string DbName
        {
            // OnInit overwrites this with ZZGeneral.DbName(), so a value set earlier does not
            // survive.
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string ZZLiveBlock
        {
            // OnInit reloads this from the ZZLiveBlock status entry.
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string ZZLOGON_ID
        {
            // OnInit overwrites this from the live block's LOGON_ID.
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
        public string ZZEventOpts
        {
            // Filled from status in OnInit and not read again by this class.
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }
        public string ZZVIEW_STATUS_CODE
        {
            // Filled from status in OnInit. Render passes it to the Window and grid and writes it
            // back into status.
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }
        public string ZZVIEW_STAGEU_CODE
        {
            // Filled from status in OnInit. Render uses it for the panel stage, the PRINT buttons,
            // the stage caption, the Window and the grid.
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }
        public string ZZEventStatus
        {
            // Filled from status in OnInit and not read again by this class.
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }
        public string ZZEventStage
        {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }
        public string ZZEventArgs
        {
            // Filled from status in OnInit and passed to the grid panel in Render.
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string LOGON_LANG
        {
            // OnInit takes this from status, falling back to the live block when that is empty,
            // and gives it to the Window.
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        public string ATVT_CODE
        {
            // Only stored; no method of this class reads it.
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        public string DATA_STATUS_CODE
        {
            // Starts as "NONE" and is independent of the entity's DATA_STATUS_CODE, which the
            // toolbars use.
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
    }
}
