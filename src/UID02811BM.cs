/*
 * Handles one data-entry screen over FGNDTLM rows, which are looked up by FG_DT and point to an
 * FGNHDTM header through FG_NO, a WORHDTM work order, a PARTBLM part, and rows in the UOMTBLM,
 * WHLOCTM, COLORTM and SIZECDM tables. Initialize must run first, because it hands the inherited
 * transaction, live block and logon id to the helper objects that every other method uses. Verify
 * checks references and adds problems to the entity's Exceptions list instead of throwing, and
 * AddNew and Update stop when that list is not empty. Default, Retrieves, AddNew and Update each
 * repeat the same header, work-order and part lookups to fill related fields in the entity they
 * return. Every lookup reuses the shared query fields and points the single data-permission helper
 * at the table it is about to read.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each public method takes a UID02811BE and returns it, usually the same instance. Rule
    /// failures come back as LogisticException entries in its Exceptions list, holding a field
    /// name, a code such as DataMiss or DataNotFd, and the offending value. Callers must therefore
    /// inspect that list after every call; no return value or status flag signals failure on its
    /// own.
    /// </summary>
    public class UID02811BM : BLogic
    {
        /// <summary>
        /// Tag given to every ZZTrace.Debug call in this class, so the traces of this screen can be
        /// picked out.
        /// </summary>
        private const string ZFILE_NAME = "UID02811BM";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Scratch query, result list and condition shared by all lookups in every method. Each
        /// step overwrites them, so their contents only describe the most recent query, and no
        /// method relies on a value left by an earlier one.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        /// <summary>
        /// These helpers are created with the instance but have no transaction or context until
        /// Initialize runs. _DataPermission also has its TABLE_NAME reassigned before each
        /// permission-checked query below, because one object serves every table this class reads.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Tags the defaults helper with the screen code before Initialize runs. The same code
        /// string is used for the document access checks and as the key-library prefix in AddNew.
        /// </summary>
        public UID02811BM()
        {
            objDefault.UID_CODE = "UID02811B";
        }
        /// <summary>
        /// Must run after the base class holds Trans, ZZLiveBlock and ZZLOGON_ID, and before any
        /// other method. It assigns their current values into each helper, so a later reassignment
        /// of those members on this object does not reach the helpers. _DocsPermission gets no
        /// logon id because each AccessRight call passes it explicitly.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            // Loads the current user's data access rights for FGNDTLM once at start-up. AddNew
            // repeats this call because Verify has pointed TABLE_NAME at other tables by then.
            _DataPermission.TABLE_NAME = "FGNDTLM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            _DataPermission.DataAccessRight();
            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;
            // _Setting gets only the logon id and transaction. Retrieves reads the browse sort
            // direction from it.
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }
        public UID02811BE Verify(UID02811BE _Entity)
        {
            // Trim is called on FG_DT directly, so FG_DT must not be null when Verify runs. AddNew
            // and Update pass the caller's entity straight in.
            _Entity.FG_DT = _Entity.FG_DT.Trim();
            FGNHDTMEntity _FGNHDTM;
            WORHDTMEntity _WORHDTM;
            PARTBLMEntity _PARTBLM;
            // The three required-field checks only record DataMiss and do not return. The lookups
            // below still run, and a blank TRANS_WO_NO simply skips its own lookup, so one call
            // can report several missing fields and bad references together.
            if (Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("TRANS_WO_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.TRANS_QTY))
            {
                _Entity.Exceptions.Add(new LogisticException("TRANS_QTY", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.REFX_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("REFX_NO", "DataMiss", ""));
            }
            // A blank FG_NO is allowed and skips the header check. A filled one must match a
            // Verified FGNHDTM row, or DataNotFd is recorded with the value that was sent. On a
            // match FG_NO is rewritten from the stored row.
            if (!Util.IsNullOrEmpty(_Entity.FG_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                // TABLE_NAME is set before AccessCondition because the one permission helper
                // serves every table here. AccessCondition receives the same condition after the
                // key filter is in place and before the retrieve runs.
                _DataPermission.TABLE_NAME = "FGNHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // An empty result and an unverified row both record the same DataNotFd code with
                // the same value, so a caller cannot tell the two apart from the exception.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", _Entity.FG_NO));
                }
                else
                {
                    _FGNHDTM = (FGNHDTMEntity)objEntityContainer[0];
                    if (_FGNHDTM.Verified)
                    {
                        _Entity.FG_NO = _FGNHDTM.FG_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", _Entity.FG_NO));
                    }
                }
            }
            // Work-order check matched on WO_NO. The DataMiss check above and this block test
            // opposite conditions, so TRANS_WO_NO gets at most one of DataMiss or DataNotFd.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.TRANS_WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_WO_NO", "DataNotFd", _Entity.TRANS_WO_NO));
                }
                else
                {
                    _WORHDTM = (WORHDTMEntity)objEntityContainer[0];
                    if (_WORHDTM.Verified)
                    {
                        _Entity.TRANS_WO_NO = _WORHDTM.WO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_WO_NO", "DataNotFd", _Entity.TRANS_WO_NO));
                    }
                }
            }
            // Part check matched on ITEM_NO. A blank item number is allowed and skips the lookup.
            // On a match ITEM_NO is rewritten from the PARTBLM row.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                    if (_PARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                    if (_PARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }
            // Unit check against UOMTBLM on UOM_CODE, following the same found-and-Verified rule
            // as the checks above.
            if (!Util.IsNullOrEmpty(_Entity.UOM_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UOM_CODE", _Entity.UOM_CODE);
                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                }
                else
                {
                    UOMTBLMEntity _UOMTBLM = (UOMTBLMEntity)objEntityContainer[0];
                    if (_UOMTBLM.Verified)
                    {
                        _Entity.UOM_CODE = _UOMTBLM.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                    }
                }
            }
            // TRANS_UDFX1 is checked against WHLOCTM together with the entity's WH_CODE, so the
            // location must be found in that warehouse. On a match both TRANS_UDFX1 and WH_CODE
            // are rewritten from the matched row.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX1))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WHLOCTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("LOC_CODE", _Entity.TRANS_UDFX1);
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                _DataPermission.TABLE_NAME = "WHLOCTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
                }
                else
                {
                    WHLOCTMEntity _WHLOCTM = (WHLOCTMEntity)objEntityContainer[0];
                    if (_WHLOCTM.Verified)
                    {
                        _Entity.TRANS_UDFX1 = _WHLOCTM.LOC_CODE;
                        _Entity.WH_CODE = _WHLOCTM.WH_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
                    }
                }
            }
            // TRANS_UDFX3 is matched against COLOR_CODE in COLORTM. The error is filed under
            // TRANS_UDFX3, so the screen marks that field.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX3))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(COLORTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COLOR_CODE", _Entity.TRANS_UDFX3);
                _DataPermission.TABLE_NAME = "COLORTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                }
                else
                {
                    COLORTMEntity _COLORTM = (COLORTMEntity)objEntityContainer[0];
                    if (_COLORTM.Verified)
                    {
                        _Entity.TRANS_UDFX3 = _COLORTM.COLOR_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                    }
                }
            }
            // TRANS_UDFX4 is matched against SIZE_CODE in SIZECDM. As with the other checks, a
            // blank value skips it and a miss records DataNotFd.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX4))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SIZECDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SIZE_CODE", _Entity.TRANS_UDFX4);
                _DataPermission.TABLE_NAME = "SIZECDM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                }
                else
                {
                    SIZECDMEntity _SIZECDM = (SIZECDMEntity)objEntityContainer[0];
                    if (_SIZECDM.Verified)
                    {
                        _Entity.TRANS_UDFX4 = _SIZECDM.SIZE_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                    }
                }
            }
            // Returns the instance it was given, now carrying any rewritten values and exceptions.
            return _Entity;
        }
        /// <summary>
        /// Verifies each entity in turn and returns a new list in the same order, holding the same
        /// instances. An entity with errors does not stop the rest, so callers must inspect each
        /// element's Exceptions. A null list throws from the foreach.
        /// </summary>
        public List<UID02811BE> Verify(List<UID02811BE> _Entitys)
        {
            List<UID02811BE> _List = new List<UID02811BE>();
            foreach (UID02811BE _Entity in _Entitys)
            {
                _List.Add(Verify(_Entity));
            }
            return _List;
        }
        /// <summary>
        /// Fills in a new entry without validating it. Each field first passes through the defaults
        /// helper, then the header, work-order and part rows are read to copy related fields.
        /// Missing or unverified rows are skipped silently here, unlike in Verify, and Default
        /// itself adds no exceptions.
        /// </summary>
        public UID02811BE Default(UID02811BE _Entity)
        {
            // Each getDefault call gets the field name and its current value, and its result
            // replaces the field. No line feeds another, so their order among themselves does not
            // matter.
            _Entity.FG_DT = objDefault.getDefault("FG_DT", _Entity.FG_DT);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.TRANS_CODE = objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
            _Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.TRANS_DATE = objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
            _Entity.TRANS_WO_NO = objDefault.getDefault("TRANS_WO_NO", _Entity.TRANS_WO_NO);
            _Entity.CTR_CODE = objDefault.getDefault("CTR_CODE", _Entity.CTR_CODE);
            _Entity.REQ_QTY = objDefault.getDefault("REQ_QTY", _Entity.REQ_QTY);
            _Entity.XFG_QTY = objDefault.getDefault("XFG_QTY", _Entity.XFG_QTY);
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);
            _Entity.TRANS_UDFX1 = objDefault.getDefault("TRANS_UDFX1", _Entity.TRANS_UDFX1);
            _Entity.TRANS_UDFX3 = objDefault.getDefault("TRANS_UDFX3", _Entity.TRANS_UDFX3);
            _Entity.TRANS_UDFX4 = objDefault.getDefault("TRANS_UDFX4", _Entity.TRANS_UDFX4);
            _Entity.TRANS_QTY = objDefault.getDefault("TRANS_QTY", _Entity.TRANS_QTY);
            _Entity.REFX_NO = objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
            _Entity.TRANS_RMK = objDefault.getDefault("TRANS_RMK", _Entity.TRANS_RMK);
            // Traces the FG_NO that drives the header lookup, after defaults have been applied.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.FG_NO=" + _Entity.FG_NO);
            FGNHDTMEntity _FGNHDTM;
            // A matched, Verified header overrides COMP_CODE, REFX_NO, TRANS_CODE, TRANS_DATE and
            // WH_CODE, including any defaults just applied. Default is the only method here that
            // takes REFX_NO from the header.
            if (!Util.IsNullOrEmpty(_Entity.FG_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                _DataPermission.TABLE_NAME = "FGNHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "FGNHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    // Ixlelin.Entity.FGNHDTMEntity
                    _FGNHDTM = (FGNHDTMEntity)objEntityContainer[0];
                    if (_FGNHDTM.Verified)
                    {
                        _Entity.FG_NO = _FGNHDTM.FG_NO;
                        _Entity.COMP_CODE = _FGNHDTM.COMP_CODE;
                        _Entity.REFX_NO = _FGNHDTM.REFX_NO;
                        _Entity.TRANS_CODE = _FGNHDTM.TRANS_CODE;
                        _Entity.TRANS_DATE = _FGNHDTM.TRANS_DATE;
                        _Entity.WH_CODE = _FGNHDTM.WH_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
            WORHDTMEntity _WORHDTM;
            // A Verified work order supplies XFG_QTY, REQ_QTY, CTR_CODE and ITEM_NO. ITEM_NO is
            // overwritten here, which is why the part steps must come after this block.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.TRANS_WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "WORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    _WORHDTM = (WORHDTMEntity)objEntityContainer[0];
                    if (_WORHDTM.Verified)
                    {
                        _Entity.TRANS_WO_NO = _WORHDTM.WO_NO;
                        _Entity.XFG_QTY = _WORHDTM.ASSM_FG_QTY;
                        _Entity.REQ_QTY = _WORHDTM.ASSM_REQ_QTY;
                        _Entity.CTR_CODE = _WORHDTM.CTR_CODE;
                        _Entity.ITEM_NO = _WORHDTM.ITEM_NO;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
            PARTBLMEntity _PARTBLM;
            // Runs only when a work-order number is present, and reads the part by the ITEM_NO
            // that the work-order step may have just set. For example, TRANS_WO_NO W1 whose row
            // carries item P9 makes this step read part P9 and fill ITEM_NAME01, ITEM_NAME02 and
            // UOM_CODE from it.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                    if (_PARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                        _Entity.ITEM_NAME01 = _PARTBLM.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = _PARTBLM.ITEM_NAME02;
                        _Entity.UOM_CODE = _PARTBLM.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            // Reads the part again by ITEM_NO whether or not a work order is present, so an entry
            // with only an item number still gets its names and unit.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                    if (_PARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                        _Entity.ITEM_NAME01 = _PARTBLM.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = _PARTBLM.ITEM_NAME02;
                        _Entity.UOM_CODE = _PARTBLM.UOM_CODE;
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
        }
        /// <summary>
        /// Applies Default to each entity and returns a new list in the same order holding the same
        /// instances.
        /// </summary>
        public List<UID02811BE> Default(List<UID02811BE> _Entitys)
        {
            List<UID02811BE> _List = new List<UID02811BE>();
            foreach (UID02811BE _Entity in _Entitys)
            {
                _List.Add(Default(_Entity));
            }
            return _List;
        }
        //
        //  Search Script Section.
        //
        public UID02811BE Search(XEventArgs objEventArgs, UID02811BE _Entity)
        {
            // Without the ACCESS right the entity comes back with NotAccessRight and no grid.
            // Otherwise the rows of the QID02811B query are loaded into a new Wxf grid, which is
            // assigned to _Entity.Wxf.
            if (!_DocsPermission.AccessRight("UID02811B", ZZLOGON_ID, "ACCESS"))
            {         // if mapping Access Button.
                _Entity.Exceptions.Add(new LogisticException("UID02811B", "NotAccessRight", ""));
                return _Entity;
            }
            // The statement helper is bound to this screen's code and transaction and then loads
            // the QID02811B definition. Restrict is set to one more than the row count the event
            // asks for.
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = "UID02811B";
            objZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            objZZSQLStatement.Restrict = objEventArgs.Top + 1;
            objZZSQLStatement.Process("QID02811B");
            ZZQLite objQLite = objZZSQLStatement.oZZQLite;
            // Each of the three filter slots pairs a T key with its V key in the event data, for
            // example T1 with V1. All three slots are always added whatever they hold, and
            // AddXWhereClause decides what an empty pair contributes.
            objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Make runs after every where clause has been added, and its SQLStatement is the text
            // the query executes.
            objQLite.Make();
            QueryRows Query = new QueryRows(Trans);
            Query.CommandText = objQLite.SQLStatement;
            Query.Top = 10;
            Query.Open();
            Wxf Wxf = new Wxf();
            // Grid columns are declared in AttributeMappings order between XDeclareStart and
            // XDeclareFinal, before any row is added.
            Wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
            {
                Wxf.XDeclare(objAttributeMapping);
            }
            Wxf.XDeclareFinal();

            string objPK_Data;
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;

            // Each result row becomes one new grid record, committed with Update before MoveNext
            // advances the cursor.
            while (!Query.EOF)
            {
                objPK_Data = "";
                Wxf.AddNew();

                // Result values are read by position, so the i-th query column must line up with
                // the i-th mapping. The grid is written by mapping name, and the counter i is the
                // only link between the two.
                int i = 0;
                foreach (AttributeMapping objAttributeMapping in objQLite.AttributeMappings)
                {
                    object obj = Query[i];
                    Wxf[objAttributeMapping.Name] = obj;
                    // Loads column metadata for this mapping's table and column, once per column
                    // per row, so that PK_COLUMN_BIT tells whether the column is part of the key.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // PK_DATA is a '|'-joined list of Base64-encoded name=value pairs. For
                        // example, key columns FG_DT = D1 and FG_NO = N2 give Base64("FG_DT=D1") +
                        // "|" + Base64("FG_NO=N2"), and a row with no key columns gets "". A null
                        // value concatenates as empty, giving "FG_DT=".
                        if (objPK_Data != "") objPK_Data += "|";
                        objPK_Data += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + obj);
                    }
                    i++;
                }

                Wxf.PK_DATA = objPK_Data;
                Wxf.Update();
                Query.MoveNext();
            }
            // The cursor is closed only after the last row, and the filled grid travels back
            // inside the entity.
            Query.Close();
            _Entity.Wxf = Wxf;
            return _Entity;
        }
        /// <summary>
        /// Loads one FGNDTLM row for record navigation, choosing it by UDEF_CODE, then fills the
        /// entity from that row and from its header, work order and part. The query is ordered on
        /// FG_DT and asks for objEventArgs.Top rows, but only the first row returned is used.
        /// </summary>
        public UID02811BE Retrieves(XEventArgs objEventArgs, UID02811BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811B", ZZLOGON_ID, "ACCESS"))
            {         // if mapping Access Button.
                _Entity.Exceptions.Add(new LogisticException("UID02811B", "NotAccessRight", ""));
                return _Entity;
            }
            CriteriaRetrieve criteriaRetrieve = new CriteriaRetrieve(typeof(FGNDTLMEntity));

            criteriaRetrieve.Top = objEventArgs.Top;
            objCondition = criteriaRetrieve.NewCondition();
            // bOrderByAsc is the configured browse direction read through the ZZOrderByAsc
            // setting. FIRST and LAST sort the same column in opposite directions, so the wanted
            // end row comes back first in each case.
            bool bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
                case "LAST":
                    criteriaRetrieve.OrderBy("FG_DT", !bOrderByAsc);
                    break;
                // NEXT asks for keys strictly past the starting point in browse direction, taking
                // P_DATA as that point when it is not "" and FG_DT otherwise. For example,
                // ascending with FG_DT D5 and an empty P_DATA gives FG_DT > D5 sorted ascending,
                // so the first row is the key right after D5. A null P_DATA does not equal "" and
                // so takes the P_DATA branch.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (bOrderByAsc)
                            objCondition.GreaterThan("FG_DT", _Entity.FG_DT);
                        else
                            objCondition.LessThan("FG_DT", _Entity.FG_DT);
                    }
                    else
                    {
                        if (bOrderByAsc)
                            objCondition.GreaterThan("FG_DT", _Entity.P_DATA);
                        else
                            objCondition.LessThan("FG_DT", _Entity.P_DATA);
                    }
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
                // PREV flips both the comparison and the sort, so the nearest earlier key comes
                // first. For example, ascending with FG_DT D5 gives FG_DT < D5 sorted descending,
                // returning D4 before D3. Unlike NEXT, it never reads P_DATA.
                case "PREV":
                    if (bOrderByAsc)
                        objCondition.LessThan("FG_DT", _Entity.FG_DT);
                    else
                        objCondition.GreaterThan("FG_DT", _Entity.FG_DT);
                    criteriaRetrieve.OrderBy("FG_DT", !bOrderByAsc);
                    break;
                // CANCEL uses the same ordering as FIRST. Its only special handling is in the
                // empty-result branch further down.
                case "CANCEL":
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
                // LOOKUP_COLUMN_NAME may list several columns separated by ';'. A ';' is appended
                // before splitting, so "FG_NO;TRANS_WO_NO" becomes three parts, the last one
                // empty, and every part is paired with the same LOOKUP_DATA value.
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string _Tx = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string _Vx = objEventArgs.Data["LOOKUP_DATA"];
                    _Tx = _Tx + ";";
                    string[] _Tys = _Tx.Split(';');
                    for (int _I = 0; _I < _Tys.Length; _I++)
                    {
                        string _Ty = _Tys[_I];
                        // When the event data holds more than one entry, each expression is built
                        // on a nested condition created from objCondition. Otherwise it is added
                        // to objCondition itself.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objCondition1 = objCondition.NewCondition();
                            objCondition1.Expression(_Ty, _Vx);
                        }
                        else
                        {
                            objCondition.Expression(_Ty, _Vx);
                        }
                    }
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
                // ACTIVETAB and the default case filter on the exact FG_DT when one is given. An
                // empty FG_DT leaves only the permission and FG_NO filters, so the first row in
                // browse order is returned.
                case "ACTIVETAB":
                    if (_Entity.FG_DT != "")
                        objCondition.Equals("FG_DT", _Entity.FG_DT);
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
                default:
                    if (_Entity.FG_DT != "")
                        objCondition.Equals("FG_DT", _Entity.FG_DT);
                    criteriaRetrieve.OrderBy("FG_DT", bOrderByAsc);
                    break;
            }
            // TABLE_NAME is set back to FGNDTLM because earlier calls on this instance may have
            // left it on another table. The permission condition is applied after the mode's
            // filters and before the FG_NO filter.
            _DataPermission.TABLE_NAME = "FGNDTLM";
            _DataPermission.AccessCondition(objCondition);

            // A filled FG_NO keeps every navigation mode within the detail rows of that one
            // header.
            if (!Util.IsNullOrEmpty(_Entity.FG_NO))
            {
                objCondition.Equals("FG_NO", _Entity.FG_NO);
            }
            List<FGNDTLMEntity> objEntitys = Trans.RetrieveEntitys<FGNDTLMEntity>(criteriaRetrieve);

            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);
            // With no rows each mode reports differently and returns at once: NEXT gives DataEOF,
            // PREV gives DataBOF, and FIRST and LAST give DataBlank. LOOKUP and ACTIVETAB fall
            // through and return the entity unchanged, with no exception.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
                ;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else
            {
                // Reached for CANCEL, for the default case, and for any mode that found rows. An
                // empty CANCEL still marks the entity Verified, while an empty default search
                // returns it as sent.
                if (objEntitys.Count == 0)
                {
                    if (objEventArgs.UDEF_CODE == "CANCEL")
                    {
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
                }
                else
                {
                    // Only the first row is used. With NEXT or PREV it is the neighbour nearest
                    // the current key, because of the sort chosen above.
                    FGNDTLMEntity _FGNDTLM = objEntitys[0];
                    ZZTrace.IXLELIN_DEBUG_LOG = true;
                    // FG_NO is copied first so the header lookup below uses the stored row's value
                    // rather than the caller's.
                    _Entity.FG_NO = _FGNDTLM.FG_NO;

                        _Entity.FG_DT = _FGNDTLM.FG_DT;
                        _Entity.SERIAL_NO = _FGNDTLM.SERIAL_NO;
                        _Entity.TRANS_WO_NO = _FGNDTLM.TRANS_WO_NO;
                        _Entity.ITEM_NO = _FGNDTLM.ITEM_NO;
                        _Entity.UOM_CODE = _FGNDTLM.UOM_CODE;
                        _Entity.TRANS_UDFX1 = _FGNDTLM.TRANS_UDFX1;
                        _Entity.TRANS_UDFX3 = _FGNDTLM.TRANS_UDFX3;
                        _Entity.TRANS_UDFX4 = _FGNDTLM.TRANS_UDFX4;
                        _Entity.TRANS_QTY = _FGNDTLM.TRANS_QTY;
                        _Entity.REFX_NO = _FGNDTLM.REFX_NO;
                        _Entity.TRANS_RMK = _FGNDTLM.TRANS_RMK;
                        // Audit dates are turned into strings by _Convert, and the stored security
                        // codes are echoed so the screen can show them.
                        _Entity.UZADD_DATE = _Convert.ToDateTimeString(_FGNDTLM.ZADD_DATE);
                        _Entity.UZADD_USER = _FGNDTLM.ZADD_USER;
                        _Entity.UZCHG_DATE = _Convert.ToDateTimeString(_FGNDTLM.ZCHG_DATE);
                        _Entity.UZCHG_USER = _FGNDTLM.ZCHG_USER;
                        _Entity.USECURITY_CODE1 = _FGNDTLM.ZSECURITY_CODE1;
                        _Entity.USECURITY_CODE2 = _FGNDTLM.ZSECURITY_CODE2;
                        _Entity.USECURITY_CODE3 = _FGNDTLM.ZSECURITY_CODE3;
                        _Entity.USECURITY_CODE4 = _FGNDTLM.ZSECURITY_CODE4;
                        _Entity.USECURITY_CODE5 = _FGNDTLM.ZSECURITY_CODE5;
                        _Entity.USECURITY_CODE6 = _FGNDTLM.ZSECURITY_CODE6;
                        // From here on, the header, work-order and part steps match Default's,
                        // except that the header no longer supplies REFX_NO. REFX_NO keeps the
                        // detail row's own value.
                        FGNHDTMEntity _FGNHDTM;
                        ZZTrace.Debug(ZFILE_NAME, "_Entity.FG_NO=" + _Entity.FG_NO);
                        if (!Util.IsNullOrEmpty(_Entity.FG_NO))
                        {
                            objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                            objRetrieveEntity.Top = 1;
                            // objCondition is replaced with the header query's condition. The
                            // navigation condition is no longer needed, since objEntitys already
                            // holds its result.
                            objCondition = objRetrieveEntity.NewCondition();
                            objCondition.Equals("FG_NO", _Entity.FG_NO);
                            _DataPermission.TABLE_NAME = "FGNHDTM";
                            _DataPermission.AccessCondition(objCondition);
                            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                            ZZTrace.Debug(ZFILE_NAME, "FGNHDTM" + objEntityContainer.Count);
                            if (objEntityContainer.Count > 0)
                            {
                                // Ixlelin.Entity.FGNHDTMEntity
                                _FGNHDTM = (FGNHDTMEntity)objEntityContainer[0];
                                if (_FGNHDTM.Verified)
                                {
                                    _Entity.FG_NO = _FGNHDTM.FG_NO;
                                    _Entity.COMP_CODE = _FGNHDTM.COMP_CODE;
                                    _Entity.TRANS_CODE = _FGNHDTM.TRANS_CODE;
                                    _Entity.TRANS_DATE = _FGNHDTM.TRANS_DATE;
                                    _Entity.WH_CODE = _FGNHDTM.WH_CODE;
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                        ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
                        WORHDTMEntity _WORHDTM;
                        if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
                        {
                            objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.NewCondition();
                            objCondition.Equals("WO_NO", _Entity.TRANS_WO_NO);
                            _DataPermission.TABLE_NAME = "WORHDTM";
                            _DataPermission.AccessCondition(objCondition);
                            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                            ZZTrace.Debug(ZFILE_NAME, "WORHDTM" + objEntityContainer.Count);
                            if (objEntityContainer.Count > 0)
                            {
                                _WORHDTM = (WORHDTMEntity)objEntityContainer[0];
                                if (_WORHDTM.Verified)
                                {
                                    _Entity.TRANS_WO_NO = _WORHDTM.WO_NO;
                                    _Entity.XFG_QTY = _WORHDTM.ASSM_FG_QTY;
                                    _Entity.REQ_QTY = _WORHDTM.ASSM_REQ_QTY;
                                    _Entity.CTR_CODE = _WORHDTM.CTR_CODE;
                                    _Entity.ITEM_NO = _WORHDTM.ITEM_NO;
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                        ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
                        PARTBLMEntity _PARTBLM;
                        if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
                        {
                            objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                            objRetrieveEntity.Top = 1;
                            objCondition = objRetrieveEntity.NewCondition();
                            objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                            _DataPermission.TABLE_NAME = "PARTBLM";
                            _DataPermission.AccessCondition(objCondition);
                            objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                            ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                            if (objEntityContainer.Count > 0)
                            {
                                _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                                if (_PARTBLM.Verified)
                                {
                                    _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                                    _Entity.ITEM_NAME01 = _PARTBLM.ITEM_NAME01;
                                    _Entity.ITEM_NAME02 = _PARTBLM.ITEM_NAME02;
                                    _Entity.UOM_CODE = _PARTBLM.UOM_CODE;
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                            }
                        }
                        // Verified is set only on this branch, where a row was found and copied
                        // in.
                        _Entity.DATA_STATUS_CODE = "Verified";
                    }
            }
            return _Entity;
        }
        //
        //  ADDNEW Script Section
        //
        public UID02811BE AddNew(UID02811BE _Entity)
        {


            // Requires the ADDNEW right. The steps run in order: right, Verify, key generation,
            // existence probe. No FGNDTLM row is saved before SaveChanges, so any earlier failure
            // leaves that table without a new row.
            if (!_DocsPermission.AccessRight("UID02811B", ZZLOGON_ID, "ADDNEW"))
            {         // if mapping Access Button.
                _Entity.Exceptions.Add(new LogisticException("UID02811B", "NotAddnewRight", ""));
                return _Entity;
            }

            // ATVT_CODE records the activity on the entity before it is verified and returned.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);
            // Any exception from Verify stops the add, including DataMiss for TRANS_WO_NO,
            // TRANS_QTY or REFX_NO and DataNotFd for a bad reference.
            if (_Entity.Exceptions.Count > 0) return _Entity;
            FGNDTLMEntity objNewEntity = new FGNDTLMEntity();


            // Get Last No
            ZZHDKeyLib _ZZHDKeyLib = new ZZHDKeyLib();
            // The key library is linked to this entry's FG_NO and the screen prefix, then asked
            // for the next serial on FGNDTLM. It returns LAST_NO, later used as SERIAL_NO, and
            // DT_NO, which becomes the new FG_DT and replaces whatever the caller sent.
            _ZZHDKeyLib.Trans = Trans;
            _ZZHDKeyLib.LNK_COLUMN("FG_NO", _Entity.FG_NO);
			_ZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.FG_NO;
            _ZZHDKeyLib.PREFIX_CODE = "UID02811B";
            _ZZHDKeyLib.getSerial("FGNDTLM");
            int iLastNo = _ZZHDKeyLib.LAST_NO;
            _Entity.FG_DT = _ZZHDKeyLib.DT_NO;
            
            // The generated key is probed before use. RetrieveEntity fills objNewEntity by FG_DT,
            // and a Verified result means a row with that key already exists, which is reported as
            // DataExist.
            objNewEntity.FG_DT = _Entity.FG_DT;
            Trans.RetrieveEntity(objNewEntity);
            if (objNewEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataExist", _Entity.FG_DT));
                return _Entity;
            }



            // Creation audit uses the server clock and the logon id. The change audit fields are
            // never assigned in this method.
            objNewEntity.ZADD_DATE = System.DateTime.Now;
            objNewEntity.ZADD_USER = ZZLOGON_ID;

            // set ACCESS RIGHTS data.
            _DataPermission.TABLE_NAME = "FGNDTLM";
            _DataPermission.DataAccessRight();
            objNewEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objNewEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objNewEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objNewEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objNewEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objNewEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objNewEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // The audit and security values are echoed into the entity before saving, so the
            // caller sees what the new row will carry.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objNewEntity.ZADD_DATE);
            _Entity.UZADD_USER = objNewEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objNewEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objNewEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objNewEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objNewEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objNewEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objNewEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objNewEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objNewEntity.ZSECURITY_CODE6;
            // Business fields are copied from the verified entity, so references hold the stored
            // forms that Verify wrote back.
            objNewEntity.FG_NO = _Entity.FG_NO;
            objNewEntity.FG_DT = _Entity.FG_DT;
            objNewEntity.SERIAL_NO = _Entity.SERIAL_NO;
            objNewEntity.TRANS_WO_NO = _Entity.TRANS_WO_NO;
            objNewEntity.ITEM_NO = _Entity.ITEM_NO;
            objNewEntity.UOM_CODE = _Entity.UOM_CODE;
            objNewEntity.TRANS_UDFX1 = _Entity.TRANS_UDFX1;
            objNewEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
            objNewEntity.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
            objNewEntity.TRANS_QTY = _Entity.TRANS_QTY;
            objNewEntity.REFX_NO = _Entity.REFX_NO;
            objNewEntity.TRANS_RMK = _Entity.TRANS_RMK;

			// SERIAL_NO is copied from the entity above and then overwritten here, so the serial
			// from the key library is what gets saved and returned.
			objNewEntity.SERIAL_NO = iLastNo;
			_Entity.SERIAL_NO = iLastNo;
            // Saves the new row. Everything after this line changes only the returned entity, not
            // the saved data.
            Trans.SaveChanges(objNewEntity);
            // The header, work-order and part steps fill display fields such as item names and
            // quantities, which the FGNDTLM row does not store.
            FGNHDTMEntity _FGNHDTM;
            ZZTrace.Debug(ZFILE_NAME, "_Entity.FG_NO=" + _Entity.FG_NO);
            if (!Util.IsNullOrEmpty(_Entity.FG_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                _DataPermission.TABLE_NAME = "FGNHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "FGNHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    // Ixlelin.Entity.FGNHDTMEntity
                    _FGNHDTM = (FGNHDTMEntity)objEntityContainer[0];
                    if (_FGNHDTM.Verified)
                    {
                        _Entity.FG_NO = _FGNHDTM.FG_NO;
                        _Entity.COMP_CODE = _FGNHDTM.COMP_CODE;
                        _Entity.TRANS_CODE = _FGNHDTM.TRANS_CODE;
                        _Entity.TRANS_DATE = _FGNHDTM.TRANS_DATE;
                        _Entity.WH_CODE = _FGNHDTM.WH_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
            WORHDTMEntity _WORHDTM;
            if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WO_NO", _Entity.TRANS_WO_NO);
                _DataPermission.TABLE_NAME = "WORHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "WORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    _WORHDTM = (WORHDTMEntity)objEntityContainer[0];
                    if (_WORHDTM.Verified)
                    {
                        _Entity.TRANS_WO_NO = _WORHDTM.WO_NO;
                        _Entity.XFG_QTY = _WORHDTM.ASSM_FG_QTY;
                        _Entity.REQ_QTY = _WORHDTM.ASSM_REQ_QTY;
                        _Entity.CTR_CODE = _WORHDTM.CTR_CODE;
                        _Entity.ITEM_NO = _WORHDTM.ITEM_NO;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
            PARTBLMEntity _PARTBLM;
            if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                    if (_PARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                        _Entity.ITEM_NAME01 = _PARTBLM.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = _PARTBLM.ITEM_NAME02;
                        _Entity.UOM_CODE = _PARTBLM.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            // Reaching this line means the row was saved, so the entity is marked Verified for the
            // screen.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        //
        // Update Script Section
        //
        public UID02811BE Update(UID02811BE _Entity)
        {
            // Requires the UPDATE right. A blank FG_DT is recorded but Verify still runs, so the
            // caller sees every problem at once before the update is abandoned.
            if (!_DocsPermission.AccessRight("UID02811B", ZZLOGON_ID, "UPDATE"))
            {        // if mapping Acess Button.
                _Entity.Exceptions.Add(new LogisticException("UID02811B", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            if (_Entity.FG_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0) return _Entity;
            // The target row is found by FG_DT alone. UpdateCondition is applied for FGNDTLM after
            // Verify's lookups had moved TABLE_NAME to other tables.
            objRetrieveEntity = new CriteriaRetrieve(typeof(FGNDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FG_DT", _Entity.FG_DT);
            _DataPermission.TABLE_NAME = "FGNDTLM";
            _DataPermission.UpdateCondition(objCondition);
            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            // A null result and an unverified one both end in DataNotFd with an empty value.
            if (null != objEntityObject)
            {
                FGNDTLMEntity objEntity = (FGNDTLMEntity)objEntityObject;
                if (objEntity.Verified)
                {
                    // Only the change-audit fields and the editable business fields are written.
                    // ZADD_DATE, ZADD_USER and the security codes keep their stored values and are
                    // echoed back afterwards.
                    objEntity.ZCHG_DATE = System.DateTime.Now;
                    objEntity.ZCHG_USER = ZZLOGON_ID;

                    objEntity.FG_NO = _Entity.FG_NO;
                    objEntity.FG_DT = _Entity.FG_DT;
                    // Unlike AddNew, SERIAL_NO here comes straight from the caller, so the screen
                    // must send back the value it was given.
                    objEntity.SERIAL_NO = _Entity.SERIAL_NO;
                    objEntity.TRANS_WO_NO = _Entity.TRANS_WO_NO;
                    objEntity.ITEM_NO = _Entity.ITEM_NO;
                    objEntity.UOM_CODE = _Entity.UOM_CODE;
                    objEntity.TRANS_UDFX1 = _Entity.TRANS_UDFX1;
                    objEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
                    objEntity.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
                    objEntity.TRANS_QTY = _Entity.TRANS_QTY;
                    objEntity.REFX_NO = _Entity.REFX_NO;
                    objEntity.TRANS_RMK = _Entity.TRANS_RMK;

                    // Saves the changed row. The lookups that follow only enrich the returned
                    // entity.
                    Trans.SaveChanges(objEntity);
                    FGNHDTMEntity _FGNHDTM;
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.FG_NO=" + _Entity.FG_NO);
                    if (!Util.IsNullOrEmpty(_Entity.FG_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("FG_NO", _Entity.FG_NO);
                        _DataPermission.TABLE_NAME = "FGNHDTM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "FGNHDTM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            // Ixlelin.Entity.FGNHDTMEntity
                            _FGNHDTM = (FGNHDTMEntity)objEntityContainer[0];
                            if (_FGNHDTM.Verified)
                            {
                                _Entity.FG_NO = _FGNHDTM.FG_NO;
                                _Entity.COMP_CODE = _FGNHDTM.COMP_CODE;
                                _Entity.TRANS_CODE = _FGNHDTM.TRANS_CODE;
                                _Entity.TRANS_DATE = _FGNHDTM.TRANS_DATE;
                                _Entity.WH_CODE = _FGNHDTM.WH_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
                    WORHDTMEntity _WORHDTM;
                    if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(WORHDTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("WO_NO", _Entity.TRANS_WO_NO);
                        _DataPermission.TABLE_NAME = "WORHDTM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "WORHDTM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            _WORHDTM = (WORHDTMEntity)objEntityContainer[0];
                            if (_WORHDTM.Verified)
                            {
                                _Entity.TRANS_WO_NO = _WORHDTM.WO_NO;
                                _Entity.XFG_QTY = _WORHDTM.ASSM_FG_QTY;
                                _Entity.REQ_QTY = _WORHDTM.ASSM_REQ_QTY;
                                _Entity.CTR_CODE = _WORHDTM.CTR_CODE;
                                _Entity.ITEM_NO = _WORHDTM.ITEM_NO;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_WO_NO=" + _Entity.TRANS_WO_NO);
                    PARTBLMEntity _PARTBLM;
                    if (!Util.IsNullOrEmpty(_Entity.TRANS_WO_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            _PARTBLM = (PARTBLMEntity)objEntityContainer[0];
                            if (_PARTBLM.Verified)
                            {
                                _Entity.ITEM_NO = _PARTBLM.ITEM_NO;
                                _Entity.ITEM_NAME01 = _PARTBLM.ITEM_NAME01;
                                _Entity.ITEM_NAME02 = _PARTBLM.ITEM_NAME02;
                                _Entity.UOM_CODE = _PARTBLM.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }
                    // The echoed values come from the loaded row, so creation audit and security
                    // codes reflect what is stored, not what the caller sent.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    
    

                    // Verified is set only after a successful save.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataNotFd", ""));
            }
            return _Entity;
        }
        //
        // Delete Script Section
        //
        public UID02811BE Delete(UID02811BE _Entity)
        {
            // Requires the DELETE right. Unlike Update, a blank FG_DT returns at once and Verify
            // is never called, so other fields need not be valid to delete a row.
            if (!_DocsPermission.AccessRight("UID02811B", ZZLOGON_ID, "DELETE"))
            {        // if mapping Access Button.
                _Entity.Exceptions.Add(new LogisticException("UID02811B", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            if (_Entity.FG_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataMiss", ""));
                return _Entity;
            }
            objRetrieveEntity = new CriteriaRetrieve(typeof(FGNDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FG_DT", _Entity.FG_DT);
            _DataPermission.TABLE_NAME = "FGNDTLM";
            // The delete-specific permission condition is applied to the FG_DT query before the
            // row is fetched.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
            if (null != objEntityObject)
            {
                // Only a Verified row is deleted. On success the entity comes back with no
                // exceptions and its status unchanged.
                if (objEntityObject.Verified)
                {
                    Trans.DeleteEntity(objEntityObject);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FG_DT", "DataNotFd", ""));
            }
            return _Entity;
        }
        //
        // UserDefine Script Section
        //
        public UID02811BE UserDefine(XEventArgs objEventArgs, UID02811BE _Entity)
        {
            // Returns the entity it was given and does not read objEventArgs.
            return _Entity;
        }
    }
}
