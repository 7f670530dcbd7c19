/*
 * Exposes the business logic behind one data-entry screen over the PNSIGNM table, which is keyed
 * by PN_WCZ_CODE plus PN_SIGN_CODE. Initialize copies the inherited transaction, ZZLiveBlock and
 * logon id into the permission, setting, conversion and default helpers, so it must run before any
 * other method. Search fills a grid from the configured query QID02212L, and Retrieves steps
 * through single records in FIRST, LAST, NEXT, PREV and similar modes. AddNew, Update and Delete
 * each check a document right, validate the key fields (directly or via Verify), and then write
 * through Trans. All errors travel back in _Entity.Exceptions rather than as thrown exceptions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Every public method takes the screen entity and returns it; callers tell success from
    /// failure by checking whether Exceptions is empty and whether DATA_STATUS_CODE is "Verified".
    /// </summary>
    public class UID02212LM : BLogic
    {
        /// <summary>
        /// Used only as the tag for the ZZTrace.Debug calls in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02212LM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch retrieve object shared by Verify, Default, AddNew and Update. Each lookup
        /// replaces it, so its value only matters inside the method that last set it.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Holds the result list of the last RetrieveEntitys call. Only element 0 is ever read,
        /// because every lookup that fills it sets Top to 1.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Condition tree of whichever retrieve was built last. Data-permission filters are added
        /// to this same object before the query runs.
        /// </summary>
        private Condition objCondition;
        
        
        /// <summary>
        /// 導入公用元素
        /// </summary>
        ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Its TABLE_NAME is changed by Verify, Default and the write methods before each call to
        /// AccessCondition, UpdateCondition or DataAccessRight. The filter a call adds therefore
        /// depends on the last table name assigned.
        /// </summary>
        ZZDataPermission _DataPermission = new ZZDataPermission();
        ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Read in Retrieves for the ZZOrderByAsc flag, which decides the direction used for every
        /// PN_SIGN_CODE ordering.
        /// </summary>
        ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the audit DateTime fields into the display strings stored in the UZADD_DATE and
        /// UZCHG_DATE properties.
        /// </summary>
        XConvert   _Convert = new XConvert();

        /// <summary>
        /// The UID_CODE given to the default helper must be the same screen code that the
        /// permission checks and the SQL builder use. With that code, getDefault can find this
        /// screen's configured defaults.
        /// </summary>
        public UID02212LM()
        {
            objDefault.UID_CODE = "UID02212L";
        }
        
        /// <summary>
        /// 初始化系統常數
        /// </summary>
        public void Initialize()
        {
           // These assignments copy whatever the inherited ZZLiveBlock, Trans and ZZLOGON_ID hold
           // at this moment. The base-class state therefore has to be populated before Initialize
           // is called.
           objDefault.ZZLiveBlock = ZZLiveBlock;
           objDefault.Trans = Trans; 
           objDefault.ZZLOGON_ID = ZZLOGON_ID; 
           _Convert.ZZLiveBlock = ZZLiveBlock; 
           _Convert.Trans = Trans;
           _DataPermission.ZZLiveBlock = ZZLiveBlock;                                                 
           _DataPermission.Trans = Trans;                                                 
           // Permissions start out scoped to PNSIGNM, the main table. Later methods switch
           // TABLE_NAME to the lookup tables and back again.
           _DataPermission.TABLE_NAME = "PNSIGNM";                                                 
           _DataPermission.ZZLOGON_ID = ZZLOGON_ID;                                                 
           // Loads this user's access rights for PNSIGNM. AddNew later calls it again, after
           // resetting TABLE_NAME, so that ACCESS_AUTH describes PNSIGNM when the security codes
           // are stamped.
           _DataPermission.DataAccessRight(); 
           _DocsPermission.ZZLiveBlock = ZZLiveBlock;                         
           _DocsPermission.Trans = Trans;                                                               
           _Setting.ZZLOGON_ID = ZZLOGON_ID;
           _Setting.Trans = Trans;
        }
        
/// <summary>
/// 驗證
/// </summary>
/// <param name="_Entity">資料Entity</param>
/// <returns>驗證後Entity</returns>
        public UID02212LE Verify(UID02212LE _Entity)
        {
            // Both key fields are trimmed without a null check, so they must not be null when
            // Verify runs. Trimming before the lookups means " A1 " is looked up as "A1".
            _Entity.PN_WCZ_CODE = _Entity.PN_WCZ_CODE.Trim();
            _Entity.PN_SIGN_CODE = _Entity.PN_SIGN_CODE.Trim();
            // An empty PN_NET_CODE skips the check entirely, so this field is optional. When a
            // value is present it must exist in PNNCDTM and be visible under the data-permission
            // filter.
            if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))                           
            {                                                                                                                         
                objRetrieveEntity = new CriteriaRetrieve(typeof(PNNCDTMEntity));      
                objRetrieveEntity.Top = 1;                                                  
                objCondition = objRetrieveEntity.NewCondition();                           
                objCondition.Equals("PN_NET_CODE",_Entity.PN_NET_CODE);                
                                                                                                          
                // AccessCondition adds the row filter for the table named here. The name must be
                // switched to PNNCDTM before the filter is added to this lookup's condition.
                _DataPermission.TABLE_NAME = "PNNCDTM";                               
                _DataPermission.AccessCondition(objCondition);                                                  
                // A missing row and a row that came back but is not Verified both produce the same
                // DataNotFd exception, carrying the code the user typed.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);                                            
                if(objEntityContainer.Count == 0)                                                        
                {                                                                                         
                    _Entity.Exceptions.Add(new LogisticException("PN_NET_CODE", "DataNotFd",_Entity.PN_NET_CODE));
                }
                else
                {
//                  抓到的值依需求代出回傳
                    PNNCDTMEntity objPNNCDTM = (PNNCDTMEntity)objEntityContainer[0];
                    if(objPNNCDTM.Verified == true)                                                              
                    {                                                                              
                     // Replaces the typed code with the stored one, so any difference between the
                     // input and the stored value is normalised. Nothing else is copied back at
                     // this stage.
                     _Entity.PN_NET_CODE = objPNNCDTM.PN_NET_CODE;
                    }
                    else 
                    {                                                                                                
                     _Entity.Exceptions.Add(new LogisticException("PN_NET_CODE", "DataNotFd",_Entity.PN_NET_CODE));
                    }
                }

            }
            // PN_WCZ_CODE is validated the same way against PNCZTBM. An empty value passes here,
            // although Update and Delete reject it themselves.
            if (!Util.IsNullOrEmpty(_Entity.PN_WCZ_CODE))                           
            {                                                                                                                         
                objRetrieveEntity = new CriteriaRetrieve(typeof(PNCZTBMEntity));      
                objRetrieveEntity.Top = 1;                                                  
                objCondition = objRetrieveEntity.NewCondition();                           
                objCondition.Equals("PN_WCZ_CODE",_Entity.PN_WCZ_CODE);
                                                                                                          
                // TABLE_NAME stays PNCZTBM after Verify returns. Callers that then need PNSIGNM
                // permissions set the name back explicitly.
                _DataPermission.TABLE_NAME = "PNCZTBM";                               
                _DataPermission.AccessCondition(objCondition);                                                  
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);                                            
                if(objEntityContainer.Count == 0)                                                        
                {                                                                                         
                    _Entity.Exceptions.Add(new LogisticException("PN_WCZ_CODE", "DataNotFd",_Entity.PN_WCZ_CODE));
                }
                else
                {
                    PNCZTBMEntity objPNCZTBM = (PNCZTBMEntity)objEntityContainer[0];
                    // A Verified row simply passes; unlike the PN_NET_CODE check, no value is
                    // copied back from PNCZTBM.
                    if(objPNCZTBM.Verified == true)                                                              
                    {                                                                              
                    }
                    else 
                    {                                                                                                
                     _Entity.Exceptions.Add(new LogisticException("PN_WCZ_CODE", "DataNotFd",_Entity.PN_WCZ_CODE));
                    }
                }

            }

            // Errors are only accumulated, never thrown. Callers such as AddNew and Update stop
            // when Exceptions.Count is greater than zero after this returns.
            return _Entity;
        }//Verify

        /// <summary>
        /// Verifies each entity in input order into a new list. Because the single-entity overload
        /// changes and returns the same object, the result holds the same instances as the input.
        /// An empty input gives an empty list.
        /// </summary>
        public List<UID02212LE> Verify(List<UID02212LE> _Entitys)
        {  
            List<UID02212LE> results = new List<UID02212LE>();
            foreach(UID02212LE _Entity in _Entitys)
            {                                                                                                  
                results.Add(Verify(_Entity)); 
            }    
            return results;
        }//Verify

/// <summary>
///  如果欄位內沒有輸入任何值，則會抓取資料表內所指定的欄位給與默認值，無指定會抓取系統預設值
/// </summary>
/// <param name="_Entity">資料Entity</param>
/// <returns>預設後Entity</returns>
        public UID02212LE Default(UID02212LE _Entity)
        {
            // Each getDefault call receives the current value and returns what is written back. A
            // field therefore keeps its value unless the helper substitutes one.
            _Entity.PN_NET_CODE = objDefault.getDefault("PN_NET_CODE",_Entity.PN_NET_CODE);
            _Entity.PN_NET_NAME01 = objDefault.getDefault("PN_NET_NAME01",_Entity.PN_NET_NAME01);
            _Entity.PN_P_CODE = objDefault.getDefault("PN_P_CODE",_Entity.PN_P_CODE);
            _Entity.PN_CONTEXT = objDefault.getDefault("PN_CONTEXT",_Entity.PN_CONTEXT);
            _Entity.PN_ENTER_DATE = objDefault.getDefault("PN_ENTER_DATE",_Entity.PN_ENTER_DATE);
            _Entity.PN_LEAVE_DATE = objDefault.getDefault("PN_LEAVE_DATE",_Entity.PN_LEAVE_DATE);
            _Entity.PN_CANCELLED_DATE = objDefault.getDefault("PN_CANCELLED_DATE",_Entity.PN_CANCELLED_DATE);
            _Entity.PN_SIGN_CODE = objDefault.getDefault("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);
            _Entity.PN_SIGN_STATUS = objDefault.getDefault("PN_SIGN_STATUS",_Entity.PN_SIGN_STATUS);
             
            ZZTrace.Debug(ZFILE_NAME,"_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
            // Runs only after the defaults above, so a PN_NET_CODE supplied by a default is also
            // resolved to its PN_NET_NAME01.
            if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))                           
            {                                                                                                                         
                objRetrieveEntity = new CriteriaRetrieve(typeof(PNNCDTMEntity));      
                objRetrieveEntity.Top = 1;                                                  
                objCondition = objRetrieveEntity.NewCondition();                           
                objCondition.Equals("PN_NET_CODE",_Entity.PN_NET_CODE);                
                                                                                                          
                _DataPermission.TABLE_NAME = "PNNCDTM";                               
                _DataPermission.AccessCondition(objCondition);                                                  
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME,"PNNCDTM" + objEntityContainer.Count);
                if(objEntityContainer.Count > 0)                                                        
                {                                                                                         
//                  抓到的值依需求代出回傳
                    PNNCDTMEntity objPNNCDTM = (PNNCDTMEntity)objEntityContainer[0];
                    if(objPNNCDTM.Verified == true)                                                              
                    {                                                                              
                     // Unlike Verify, a missing or unverified PNNCDTM row adds no exception here;
                     // the name field is just left as it was.
                     _Entity.PN_NET_CODE = objPNNCDTM.PN_NET_CODE;
                     _Entity.PN_NET_NAME01 = objPNNCDTM.PN_NET_NAME01;
                    }
                    else 
                    {                                                                                                
                    }
                }
                else
                {
                }

            }
            return _Entity;
        }//Default

        /// <summary>
        /// Same shape as the list Verify overload: each entity is processed in order and collected
        /// into a new list.
        /// </summary>
        public List<UID02212LE> Default(List<UID02212LE> _Entitys)
        {  
            List<UID02212LE> results = new List<UID02212LE>();
            foreach(UID02212LE _Entity in _Entitys)
            {                                                                                                  
                results.Add(Default(_Entity)); 
            }    
            return results;
        }//Default

        /// <summary>
        /// 查詢
        /// </summary>
        /// <param name="objEventArgs">查詢參數</param>
        /// <param name="_Entity">欄位資訊</param>
        /// <returns>該組件資訊</returns>
        public UID02212LE Search(XEventArgs objEventArgs, UID02212LE _Entity)
        {
            // Requires the ACCESS right on the screen code. Without it the entity comes back with
            // NotAccessRight and no query is built.
            if (!_DocsPermission.AccessRight("UID02212L",ZZLOGON_ID,"ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02212L", "NotAccessRight", "")); 
                return(_Entity); 
            }        

            ZZSQLStatement objZZSQL = new ZZSQLStatement();
            objZZSQL.Trans = Trans;
            objZZSQL.UID_CODE = "UID02212L";
            objZZSQL.ZZLiveBlock = ZZLiveBlock;
            // Restrict is set one above the caller's Top, while the row reader at _Rows.Top uses
            // Top itself. For example, Top 50 gives Restrict 51 and a reader limit of 50.
            objZZSQL.Restrict = (objEventArgs.Top+1);
            // Loads the query definition QID02212L. Its ZZQLite object then receives up to three
            // user filters before Make produces the final SQL text.
            objZZSQL.Process("QID02212L");       
            ZZQLite objZZQLite =  objZZSQL.oZZQLite;
            // Each (T, V) pair from the event data becomes one extra where clause. Data must
            // contain the keys T1 to T3 and V1 to V3 for these indexer reads.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make must run after all AddXWhereClause calls, because SQLStatement is read from its
            // result on the next lines.
            objZZQLite.Make();
                    
            QueryRows _Rows = new QueryRows(Trans);
            _Rows.CommandText = objZZQLite.SQLStatement;
            // The reader stops after objEventArgs.Top rows, so the grid never holds more rows than
            // the caller asked for.
            _Rows.Top = objEventArgs.Top;
            _Rows.Open();

            Wxf _Wxf = new Wxf(); 

            // The grid's columns are declared from the same AttributeMappings list, in the same
            // order, that the row loop below uses to read values by position.
            _Wxf.XDeclareStart(); 
            foreach (AttributeMapping cMap in objZZQLite.AttributeMappings)
            {
                     _Wxf.XDeclare(cMap);
            }
            _Wxf.XDeclareFinal(); 

            // This one ZZCOLUMN instance is reused for every cell. getDefault reloads its column
            // metadata each time, so PK_COLUMN_BIT always refers to the current column.
            ZZCOLUMN cZZCOLUMN = new ZZCOLUMN();
            cZZCOLUMN.Trans = Trans;

            String sPK = "";

            // Walks the reader until EOF. Every row becomes a new grid record whose PK_DATA
            // identifies the row by its primary-key columns.
            for(;!_Rows.EOF;)
            {       
                sPK = "";
                _Wxf.AddNew();   
                int i = 0;
                foreach (AttributeMapping cMap in objZZQLite.AttributeMappings)
                {
                     // Values are read by ordinal i. This relies on the SQL select list being in
                     // the same order as AttributeMappings.
                     Object Value = _Rows[i];
                     _Wxf[cMap.Name] = Value;
                     // Looks up the column by its table and column name, so the primary-key test
                     // follows the column's metadata rather than the grid name cMap.Name.
                     cZZCOLUMN.getDefault(cMap.TableName,cMap.ColumnName); 
                     if(cZZCOLUMN.PK_COLUMN_BIT)
                     {
                         if(sPK != "")
                         {
                             sPK +="|";
                         }
                         // Each key part is Base64 encoded as "column=value" and joined with "|".
                         // For two key columns holding A1 and S9, PN_WCZ_CODE and PN_SIGN_CODE
                         // give Base64("PN_WCZ_CODE=A1") + "|" + Base64("PN_SIGN_CODE=S9").
                         sPK += ZZGeneral.Base64Encoder(cMap.ColumnName  + "=" + Value);
                     }
                     i++;
                }
                // sPK is cleared at the top of each row, so every row's PK_DATA contains only its
                // own keys. A row with no key columns gets an empty string.
                _Wxf.PK_DATA = sPK;   
                _Wxf.Update(); 
                _Rows.MoveNext();
            }         
            _Rows.Close();        
            // The whole result travels back inside the entity; Search does not change any other
            // entity field.
            _Entity.Wxf = _Wxf;       
                                                                                
            return(_Entity);
        }

        /// <summary>
        /// 叫出一群資料
        /// </summary>
        /// <param name="objEventArgs">查詢類型FIRST,LAST...以及Search窗格設置</param>
        /// <param name="_Entity">欄位資訊</param>
        /// <returns>該組件資訊</returns>
        public UID02212LE Retrieves(XEventArgs objEventArgs, UID02212LE _Entity)
        {
            // Uses the same ACCESS right as Search. Without it, no record is read and the entity
            // is returned with NotAccessRight.
            if (!_DocsPermission.AccessRight("UID02212L",ZZLOGON_ID,"ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02212L", "NotAccessRight", "")); 
                return(_Entity); 
            }        
            // This local variable hides the class field of the same name. Every later assignment
            // in this method, including the PNNCDTM lookup, changes only the local.
            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(PNSIGNMEntity));                    
            objRetrieveEntity.Top = objEventArgs.Top;                                                
            objCondition = objRetrieveEntity.NewCondition(); 
            
//          抓取查詢模式
            bool bAsc = (_Setting.getBoolean("ZZOrderByAsc","YES"));
            // UDEF_CODE selects the navigation mode. Each case adds its own condition and then
            // orders by PN_SIGN_CODE, so the first returned row is the record the mode points to.
            switch (objEventArgs.UDEF_CODE)
            {

                // FIRST orders in the configured direction and LAST in the reverse one. With
                // ZZOrderByAsc true and codes A, B, C, FIRST yields A and LAST yields C.
                case "FIRST":   
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                    break;
                case "LAST": 
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",!bAsc);
                    break;
                // NEXT moves strictly past the current position, using P_DATA when it is set and
                // PN_SIGN_CODE otherwise. With ascending order, codes A, B, C and a current code
                // of B, it asks for codes greater than B in ascending order and returns C.
                case "NEXT":   
                    // P_DATA is compared with "" rather than tested for null, so a null P_DATA
                    // takes the else branch and is used as the bound.
                    if (_Entity.P_DATA == "")
                    {
                        if (bAsc)
                        {
                            objCondition.GreaterThan("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);
                        }
                        else 
                        {
                            objCondition.LessThan("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);
                        }
                    }
                    else 
                    {
                        if (bAsc)
                        {
                            objCondition.GreaterThan("PN_SIGN_CODE",_Entity.P_DATA);
                        }
                        else 
                        {
                            objCondition.LessThan("PN_SIGN_CODE",_Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                    break;
                // PREV always uses PN_SIGN_CODE and reverses the order, so the nearest preceding
                // code comes first. With ascending order and codes A, B, C at B, it asks for codes
                // less than B in descending order and returns A.
                case "PREV":
                    if (bAsc)
                    {
                        objCondition.LessThan("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);
                        objRetrieveEntity.OrderBy("PN_SIGN_CODE",!bAsc);
                    }
                    else 
                    {
                        objCondition.GreaterThan("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);
                        objRetrieveEntity.OrderBy("PN_SIGN_CODE",!bAsc);
                    }
                    break;
                // CANCEL adds no condition and only orders the rows. The first row under the
                // current filters is reloaded, or, if none exists, DATA_STATUS_CODE is set below.
                case "CANCEL":                                                                                               
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                    break;    
                // LOOKUP reads a ';'-separated list of column names and a single search value from
                // the event data. Each column is matched against that value.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);           
                    String sLookUp_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String sLookUp_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    // Appending ';' means the split always ends with one empty entry. For example,
                    // "PN_SIGN_CODE;PN_P_CODE" splits into PN_SIGN_CODE, PN_P_CODE and "", and the
                    // loop runs for all three.
                    sLookUp_COLUMN_NAME += ";"; //補足最後為分隔字串
                    String[] lookup_split = sLookUp_COLUMN_NAME.Split(';');
                    for (int x = 0;x < lookup_split.Length;x++)
                    {
                        String checkColumn = lookup_split[x];  
                        //判讀是否有兩組條件，若有則以or做區分，否則用and ( 多組條件，需$做區分 )
                        if (objEventArgs.Data.Count > 1)
                        {
                            // When the event data holds more than one entry, each column gets its
                            // own sub-condition created from objCondition, instead of an
                            // expression added straight onto objCondition.
                            Condition objCon = objCondition.NewCondition();
                            objCon.Expression(checkColumn,sLookUp_DATA);
                        }
                        else
                        {
                            objCondition.Expression(checkColumn,sLookUp_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                    break;                                                                                                       
                // ACTIVETAB reloads the record with exactly the current PN_SIGN_CODE. If that code
                // is empty, it falls back to the first record in sort order.
                case "ACTIVETAB":
                    if (_Entity.PN_SIGN_CODE !="")
                    {
                        objCondition.Equals("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);                                                                                         
                    }
                    objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                    break;                                                                                                       
                // Any other mode filters by whichever of PN_WCZ_CODE and PN_SIGN_CODE are
                // non-empty, and returns the first match in sort order.
                default:       
                if (_Entity.PN_WCZ_CODE !="")
                {
                 objCondition.Equals("PN_WCZ_CODE",_Entity.PN_WCZ_CODE);                                                                                         
                }                                                                       
                if (_Entity.PN_SIGN_CODE !="")
                {
                 objCondition.Equals("PN_SIGN_CODE",_Entity.PN_SIGN_CODE);                                                                                         
                }                                                                       
                   objRetrieveEntity.OrderBy("PN_SIGN_CODE",bAsc);
                break;
            }                        
            // The data-permission filter is added after the mode's conditions, so every mode only
            // ever sees rows the user is allowed to read.
            _DataPermission.AccessCondition(objCondition);

            /*一般使用*/
            if(!Util.IsNullOrEmpty(_Entity.PN_WCZ_CODE))
            {
                // Applies to every mode, so FIRST, LAST, NEXT and PREV all stay inside the
                // PN_WCZ_CODE on the screen when one is given.
                objCondition.Equals("PN_WCZ_CODE",   _Entity.PN_WCZ_CODE);                                                                 
            }
                        
            // Top comes from the caller, but only the first returned row is used. The ordering
            // chosen above is what makes that row the target.
            List<PNSIGNMEntity> objPNSIGNM = Trans.RetrieveEntitys<PNSIGNMEntity>(objRetrieveEntity);
            ZZTrace.Debug(ZFILE_NAME,"...123456..." + "[" + objPNSIGNM.Count);         
            // An empty result maps to a mode-specific exception: DataEOF for NEXT, DataBOF for
            // PREV, and DataBlank for FIRST or LAST. The entity fields are left as they were.
            if(objPNSIGNM.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {         
                _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataEOF","DataEOF"));
                return(_Entity);
            }  
            else if (objPNSIGNM.Count == 0 && objEventArgs.UDEF_CODE == "PREV") 
            {            
                _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataBOF","DataBOF"));
                return(_Entity);
            }
            else if (objPNSIGNM.Count == 0 && ( objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST" ))
            {            
                _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataBlank","DataBlank"));
                return(_Entity);
            }
            else if (objPNSIGNM.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")//說明：使用LOOKUP因為開窗兩個欄位均回傳，因此假如沒有細節值，不要產生異常訊息
            {
            }
            else if (objPNSIGNM.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else if (objPNSIGNM.Count == 0)
            {
               // For the remaining modes, an empty result leaves the entity unchanged and adds no
               // exception. The only exception to this is CANCEL, which still marks the entity as
               // Verified.
               if (objEventArgs.UDEF_CODE == "CANCEL")
               {
                   _Entity.DATA_STATUS_CODE = "Verified";
               }
            }            
            else                                                                              
            {             
                // The first row supplies every screen field, together with the audit and security
                // fields shown on the screen.
                PNSIGNMEntity objPNSIGNM_1 = objPNSIGNM[0];                                            
                // Sets a static switch on ZZTrace. It stays set for anything that reads it
                // afterwards, not just for this call.
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                /*一般使用*/
                _Entity.PN_NET_CODE = objPNSIGNM_1.PN_NET_CODE;
                _Entity.PN_WCZ_CODE = objPNSIGNM_1.PN_WCZ_CODE;
                _Entity.PN_P_CODE = objPNSIGNM_1.PN_P_CODE;
                _Entity.PN_CONTEXT = objPNSIGNM_1.PN_CONTEXT;
                _Entity.PN_ENTER_DATE = objPNSIGNM_1.PN_ENTER_DATE;
                _Entity.PN_LEAVE_DATE = objPNSIGNM_1.PN_LEAVE_DATE;
                _Entity.PN_CANCELLED_DATE = objPNSIGNM_1.PN_CANCELLED_DATE;
                _Entity.PN_SIGN_CODE = objPNSIGNM_1.PN_SIGN_CODE;
                _Entity.PN_SIGN_STATUS = objPNSIGNM_1.PN_SIGN_STATUS;
                
                
                // The audit dates are converted to strings for display, while the user ids and the
                // six security codes are copied unchanged.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objPNSIGNM_1.ZADD_DATE);
                _Entity.UZADD_USER = objPNSIGNM_1.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objPNSIGNM_1.ZCHG_DATE);
                _Entity.UZCHG_USER = objPNSIGNM_1.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objPNSIGNM_1.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objPNSIGNM_1.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objPNSIGNM_1.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objPNSIGNM_1.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objPNSIGNM_1.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objPNSIGNM_1.ZSECURITY_CODE6;
  
      
//              必須將重要資訊執行Default程序                
                
                ZZTrace.Debug(ZFILE_NAME,"_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
                // Repeats the PNNCDTM lookup from Default so that PN_NET_NAME01, which PNSIGNM
                // does not supply, is filled for the loaded record.
                if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))                           
                {                                                                                                                         
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PNNCDTMEntity));      
                    objRetrieveEntity.Top = 1;                                                  
                    objCondition = objRetrieveEntity.NewCondition();                           
                    objCondition.Equals("PN_NET_CODE",_Entity.PN_NET_CODE);                
                                                                                                          
                    _DataPermission.TABLE_NAME = "PNNCDTM";                               
                    _DataPermission.AccessCondition(objCondition);                                                  
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME,"PNNCDTM" + objEntityContainer.Count);
                    if(objEntityContainer.Count > 0)                                                        
                    {                                                                                         
//                      抓到的值依需求代出回傳
                        PNNCDTMEntity objPNNCDTM = (PNNCDTMEntity)objEntityContainer[0];
                        if(objPNNCDTM.Verified == true)                                                              
                        {                                                                              
                         _Entity.PN_NET_CODE = objPNNCDTM.PN_NET_CODE;
                         _Entity.PN_NET_NAME01 = objPNNCDTM.PN_NET_NAME01;
                        }
                        else 
                        {                                                                                                
                        }
                    }
                    else
                    {
                    }

                }
                
                // Set only when a row was found. Callers use this status to know the entity now
                // reflects a stored record.
                _Entity.DATA_STATUS_CODE = "Verified";                            
            }               
    
            return(_Entity);            
        }//Retrieves               

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="_Entity">欄位資訊</param>
        /// <returns>該組件資訊</returns>
        public UID02212LE AddNew(UID02212LE _Entity)
        {
           // Needs the ADDNEW right. Without it, nothing is verified or written.
           if(!_DocsPermission.AccessRight("UID02212L",   ZZLOGON_ID, "ADDNEW"))
           {       
               _Entity.Exceptions.Add(new LogisticException("UID02212L","NotAddnewRight","")); 
               return(_Entity);           
           }                                                                   
        

           // ATVT_CODE records the operation on the entity before Verify runs.
           _Entity.ATVT_CODE = "ADDNEW";
           // Verify trims the keys and checks PN_NET_CODE and PN_WCZ_CODE. Any error it reports
           // stops the insert before the duplicate-key check.
           _Entity = Verify(_Entity);

           if (_Entity.Exceptions.Count > 0)
           {                           
                return (_Entity);
           }  

           // Only the two key fields are set before RetrieveEntity, which tries to load an
           // existing record with that key into this object.
           PNSIGNMEntity objPNSIGNM = new PNSIGNMEntity();

           objPNSIGNM.PN_WCZ_CODE = _Entity.PN_WCZ_CODE;
           objPNSIGNM.PN_SIGN_CODE = _Entity.PN_SIGN_CODE;
           Trans.RetrieveEntity(objPNSIGNM);                                                      
           // Verified true means a record with this PN_WCZ_CODE and PN_SIGN_CODE already exists,
           // so the insert is refused with DataExist.
           if (objPNSIGNM.Verified == true)
           {
               _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataExist",_Entity.PN_SIGN_CODE));
               return(_Entity);           
           }

           // The creation stamp uses the local server time and the logged-in user.
           objPNSIGNM.ZADD_DATE = System.DateTime.Now;
           objPNSIGNM.ZADD_USER = ZZLOGON_ID;
           // Verify left TABLE_NAME on a lookup table. It is reset to PNSIGNM and the rights are
           // reloaded so that ACCESS_AUTH supplies this table's security codes.
           _DataPermission.TABLE_NAME = "PNSIGNM";                               
           _DataPermission.DataAccessRight();                                                  
      
           // The six security codes and the security right are taken from the user's access rights
           // for PNSIGNM, not from the entity.
           objPNSIGNM.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
           objPNSIGNM.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
           objPNSIGNM.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
           objPNSIGNM.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
           objPNSIGNM.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
           objPNSIGNM.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
           objPNSIGNM.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
           // The audit and security values are echoed back to the screen before saving. ZCHG_DATE
           // and ZCHG_USER are copied from the new object, where this method never sets them.
           _Entity.UZADD_DATE = _Convert.ToDateTimeString(objPNSIGNM.ZADD_DATE);
           _Entity.UZADD_USER = objPNSIGNM.ZADD_USER;
           _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objPNSIGNM.ZCHG_DATE);
           _Entity.UZCHG_USER = objPNSIGNM.ZCHG_USER;
           _Entity.USECURITY_CODE1 = objPNSIGNM.ZSECURITY_CODE1;
           _Entity.USECURITY_CODE2 = objPNSIGNM.ZSECURITY_CODE2;
           _Entity.USECURITY_CODE3 = objPNSIGNM.ZSECURITY_CODE3;
           _Entity.USECURITY_CODE4 = objPNSIGNM.ZSECURITY_CODE4;
           _Entity.USECURITY_CODE5 = objPNSIGNM.ZSECURITY_CODE5;
           _Entity.USECURITY_CODE6 = objPNSIGNM.ZSECURITY_CODE6;
  
           /*一般使用*/
           objPNSIGNM.PN_NET_CODE = _Entity.PN_NET_CODE;
           objPNSIGNM.PN_WCZ_CODE = _Entity.PN_WCZ_CODE;
           objPNSIGNM.PN_P_CODE = _Entity.PN_P_CODE;
           objPNSIGNM.PN_CONTEXT = _Entity.PN_CONTEXT;
           objPNSIGNM.PN_ENTER_DATE = _Entity.PN_ENTER_DATE;
           objPNSIGNM.PN_LEAVE_DATE = _Entity.PN_LEAVE_DATE;
           objPNSIGNM.PN_CANCELLED_DATE = _Entity.PN_CANCELLED_DATE;
           objPNSIGNM.PN_SIGN_CODE = _Entity.PN_SIGN_CODE;
           objPNSIGNM.PN_SIGN_STATUS = _Entity.PN_SIGN_STATUS;
                                 
           // Saves the object that was filled by the failed RetrieveEntity. It carries the key and
           // every screen field assigned above.
           Trans.SaveChanges(objPNSIGNM);
//              必須將重要資訊執行Default程序                
                
                ZZTrace.Debug(ZFILE_NAME,"_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
                // After saving, PN_NET_NAME01 is refreshed from PNNCDTM so the returned entity
                // shows the name for the code that was stored.
                if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))                           
                {                                                                                                                         
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PNNCDTMEntity));      
                    objRetrieveEntity.Top = 1;                                                  
                    objCondition = objRetrieveEntity.NewCondition();                           
                    objCondition.Equals("PN_NET_CODE",_Entity.PN_NET_CODE);                
                                                                                                          
                    _DataPermission.TABLE_NAME = "PNNCDTM";                               
                    _DataPermission.AccessCondition(objCondition);                                                  
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME,"PNNCDTM" + objEntityContainer.Count);
                    if(objEntityContainer.Count > 0)                                                        
                    {                                                                                         
//                      抓到的值依需求代出回傳
                        PNNCDTMEntity objPNNCDTM = (PNNCDTMEntity)objEntityContainer[0];
                        if(objPNNCDTM.Verified == true)                                                              
                        {                                                                              
                         _Entity.PN_NET_CODE = objPNNCDTM.PN_NET_CODE;
                         _Entity.PN_NET_NAME01 = objPNNCDTM.PN_NET_NAME01;
                        }
                        else 
                        {                                                                                                
                        }
                    }
                    else
                    {
                    }

                }
         // Any path that reaches this point has saved the record, so the entity is marked as
         // Verified.
         _Entity.DATA_STATUS_CODE = "Verified"; 
         return(_Entity);  
        }       

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="_Entity">欄位資訊</param>
        /// <returns>執行後參數</returns>
        public UID02212LE Update(UID02212LE _Entity)
        {
           // Needs the UPDATE right. Without it the entity is returned with NotUpdateRight and
           // nothing is read.
           if(!_DocsPermission.AccessRight("UID02212L", ZZLOGON_ID, "UPDATE"))
           {       
               _Entity.Exceptions.Add(new LogisticException("UID02212L", "NotUpdateRight","")); 
               return(_Entity);           
           }          
           
           // Empty keys add DataMiss but do not return here. Verify still runs afterwards, so its
           // errors are reported together with the missing-key errors in one pass.
           _Entity.ATVT_CODE = "UPDATE";
           /*該畫面需特別判斷Verify要跑的路*/
           if (_Entity.PN_WCZ_CODE == "")
           {
           _Entity.Exceptions.Add(new LogisticException("PN_WCZ_CODE","DataMiss",""));
           }
           if (_Entity.PN_SIGN_CODE == "")
           {
           _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE","DataMiss",""));
           }

           // Runs only after the empty checks above. A whitespace-only key therefore passes those
           // checks and is trimmed to empty by Verify.
           _Entity = Verify(_Entity);

           if (_Entity.Exceptions.Count > 0)
           {                           
                return (_Entity);
           }                           
    
           // The existing record is found by its full key, with the permission helper's update
           // filter added to the condition.
           objRetrieveEntity = new CriteriaRetrieve(typeof(PNSIGNMEntity));                    
           objCondition = objRetrieveEntity.NewCondition();
           
           objCondition.Equals("PN_WCZ_CODE",   _Entity.PN_WCZ_CODE);                                                                 
           objCondition.Equals("PN_SIGN_CODE",   _Entity.PN_SIGN_CODE);                                                                 
                                  
           _DataPermission.TABLE_NAME = "PNSIGNM";                               
           // TABLE_NAME is set back to PNSIGNM first, because Verify left it on a lookup table.
           _DataPermission.UpdateCondition(objCondition);     

           // A null result and a result that is not Verified both end in DataNotFd. Either can
           // come from a missing key or from the update filter excluding the row.
           EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
           
           if (objEntity!= null)
           {      
             PNSIGNMEntity objPNSIGNM = (PNSIGNMEntity)objEntity;

               if(objPNSIGNM.Verified == true)     
               {                            
               // Only the change stamp is updated. The creation stamp and the security codes keep
               // their stored values.
               objPNSIGNM.ZCHG_DATE = System.DateTime.Now;
               objPNSIGNM.ZCHG_USER = ZZLOGON_ID;
           
                /*一般使用*/ 
               objPNSIGNM.PN_NET_CODE = _Entity.PN_NET_CODE;
               objPNSIGNM.PN_WCZ_CODE = _Entity.PN_WCZ_CODE;
               objPNSIGNM.PN_P_CODE = _Entity.PN_P_CODE;
               objPNSIGNM.PN_CONTEXT = _Entity.PN_CONTEXT;
               objPNSIGNM.PN_ENTER_DATE = _Entity.PN_ENTER_DATE;
               objPNSIGNM.PN_LEAVE_DATE = _Entity.PN_LEAVE_DATE;
               objPNSIGNM.PN_CANCELLED_DATE = _Entity.PN_CANCELLED_DATE;
               objPNSIGNM.PN_SIGN_CODE = _Entity.PN_SIGN_CODE;
               objPNSIGNM.PN_SIGN_STATUS = _Entity.PN_SIGN_STATUS;
                                                   
               // The key fields are written back with the same values used to find the row, so an
               // update never changes a record's key.
               Trans.SaveChanges(objPNSIGNM);                
//              必須將重要資訊執行Default程序                
                
                ZZTrace.Debug(ZFILE_NAME,"_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
                if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))                           
                {                                                                                                                         
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PNNCDTMEntity));      
                    objRetrieveEntity.Top = 1;                                                  
                    objCondition = objRetrieveEntity.NewCondition();                           
                    objCondition.Equals("PN_NET_CODE",_Entity.PN_NET_CODE);                
                                                                                                          
                    _DataPermission.TABLE_NAME = "PNNCDTM";                               
                    _DataPermission.AccessCondition(objCondition);                                                  
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME,"PNNCDTM" + objEntityContainer.Count);
                    if(objEntityContainer.Count > 0)                                                        
                    {                                                                                         
//                      抓到的值依需求代出回傳
                        PNNCDTMEntity objPNNCDTM = (PNNCDTMEntity)objEntityContainer[0];
                        if(objPNNCDTM.Verified == true)                                                              
                        {                                                                              
                         _Entity.PN_NET_CODE = objPNNCDTM.PN_NET_CODE;
                         _Entity.PN_NET_NAME01 = objPNNCDTM.PN_NET_NAME01;
                        }
                        else 
                        {                                                                                                
                        }
                    }
                    else
                    {
                    }

                }
               // The audit values are read back from the saved object, so the screen shows the
               // stored creation data along with the new change stamp.
               _Entity.UZADD_DATE = _Convert.ToDateTimeString(objPNSIGNM.ZADD_DATE);
               _Entity.UZADD_USER = objPNSIGNM.ZADD_USER;
               _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objPNSIGNM.ZCHG_DATE);
               _Entity.UZCHG_USER = objPNSIGNM.ZCHG_USER;
               _Entity.USECURITY_CODE1 = objPNSIGNM.ZSECURITY_CODE1;
               _Entity.USECURITY_CODE2 = objPNSIGNM.ZSECURITY_CODE2;
               _Entity.USECURITY_CODE3 = objPNSIGNM.ZSECURITY_CODE3;
               _Entity.USECURITY_CODE4 = objPNSIGNM.ZSECURITY_CODE4;
               _Entity.USECURITY_CODE5 = objPNSIGNM.ZSECURITY_CODE5;
               _Entity.USECURITY_CODE6 = objPNSIGNM.ZSECURITY_CODE6;
               _Entity.DATA_STATUS_CODE = "Verified";
               }
               else
               {                                                         
                    // An empty third argument means the message carries no code, unlike the
                    // DataNotFd errors raised by Verify.
                    _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataNotFd","")); 
                        
               }
           }
           else 
           {                                                                                          
                    _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataNotFd",""));                 
           }

           return (_Entity);      
        }   

        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="_Entity">欄位資訊</param>
        /// <returns>執行後參數</returns>
        public UID02212LE Delete(UID02212LE _Entity)
        {
           // Needs the DELETE right. Delete never calls Verify, so only the key fields matter
           // here.
           if(!_DocsPermission.AccessRight("UID02212L",   ZZLOGON_ID, "DELETE"))
           {       
               _Entity.Exceptions.Add(new LogisticException("UID02212L", "NotDeleteRight","")); 
               return(_Entity);           
           }          
           /*該畫面需特別判斷Verify要跑的路*/

           _Entity.ATVT_CODE = "DELETE"; 
           // Each missing key returns at once. When both keys are empty, only the PN_WCZ_CODE
           // error is reported.
           if (_Entity.PN_WCZ_CODE == "")
           {
           _Entity.Exceptions.Add(new LogisticException("PN_WCZ_CODE","DataMiss",""));
           return (_Entity);           
           }
           if (_Entity.PN_SIGN_CODE == "")
           {
           _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE","DataMiss",""));
           return (_Entity);           
           }
	   

     
           // The row is found by the full key and filtered by DeleteCondition. A row outside the
           // user's delete rights therefore looks the same as a missing one.
           objRetrieveEntity = new CriteriaRetrieve(typeof(PNSIGNMEntity));                    
           objCondition = objRetrieveEntity.NewCondition();
           
           objCondition.Equals("PN_WCZ_CODE",   _Entity.PN_WCZ_CODE);                                                                 
           objCondition.Equals("PN_SIGN_CODE",   _Entity.PN_SIGN_CODE);                                                                 
                                  
           // TABLE_NAME is not set in this method, so the filter is built for whatever table name
           // the helper currently holds.
           _DataPermission.DeleteCondition(objCondition);     

               EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);

               if (objEntity != null)
               {   
                   // Only a Verified row is deleted. On success no status field is changed, and an
                   // empty Exceptions list is the only sign that the delete worked.
                   if (objEntity.Verified == true)
                       {
                   Trans.DeleteEntity(objEntity);
                       }
                   else 
                   {                                                                                          
                       _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataNotFd",""));                       
                       return (_Entity);
                   }
           }

           else 
           {                                                                                          
                    _Entity.Exceptions.Add(new LogisticException("PN_SIGN_CODE", "DataNotFd",""));                 
           }

           return (_Entity);      
        }     

        /*==============================================系統集合事件檢核Function============================================================*/

         /// <summary>
         /// userdefine
         /// </summary>
         /// <param name="objEventArgs">XEventArgs</param>
         /// <param name="_Entity">UID02212LE</param>
         /// <returns>回傳值UID02212LE</returns>

         public UID02212LE UserDefine(XEventArgs objEventArgs,UID02212LE _Entity)
         {



            // Performs no work for any event and returns the entity exactly as it was received.
            return (_Entity); 
         } 
	}
}
