/*
 * Wraps Oracle stored procedures that read and write two catalogs: the HIDM_DICH_VU_KCB records,
 * which are read one page at a time, and the HIDM_VAN_CHUYEN records, which are read filtered.
 * Every method builds an OracleParameter list and passes it to a DatabaseOracle helper, which runs
 * the named procedure. Each method catches any exception and logs only its message. Readers then
 * return an empty list, and writers return the message as a string, where "OK" means success.
 * Writes stamp the signed-in user's ID from LoginController.userInfor, so a user must be logged in
 * before a method that reads it is called.
 */
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.Common;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DalmevexMES.Common.DBHelper;
namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// Has only static members and keeps no state of its own beyond the logger, so callers can use
    /// it without creating an instance.
    /// </summary>
    public class DichVuKCBController
    {
        /// <summary>
        /// Shared by every method here, and each one records only ex.Message, which means the stack
        /// trace is not logged.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// Fetches one page of HIDM_DICH_VU_KCB rows filtered by a code/name text and an optional
        /// CLS group, with index and pageSize passed straight through to the procedure's paging
        /// arguments. When nhomCDCLS is null, its parameter carries a null value rather than being
        /// left out.
        /// </summary>
        public static IList<HIDM_DICH_VU_KCB> LoadDichVu(string maTen, decimal? nhomCDCLS,  decimal index, decimal pageSize)
        {
            try
            {
                // Parameters are added in the order the procedure declares them, including the two
                // trailing outputs, and the list is passed in this order.
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_MA_TEN", OracleDbType.Varchar2, maTen, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NHOM_CDCLS", OracleDbType.Decimal, nhomCDCLS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PAGE_INDEX", OracleDbType.Decimal, index, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PAGE_SIZE", OracleDbType.Decimal, pageSize, ParameterDirection.Input));
                // The procedure returns its rows through this ref cursor, and ExecuteProcToList
                // maps them onto HIDM_DICH_VU_KCB objects.
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                lstParam.Add(new OracleParameter("p_TOTAL_PAGE", OracleDbType.Decimal,  ParameterDirection.Output));
                // Only the mapped list is returned to the caller; nothing else comes back from
                // this call.
                return DatabaseOracle.ExecuteProcToList<HIDM_DICH_VU_KCB>("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_PAGING", lstParam);
            }
            catch (Exception ex)
            {
                // A database error and an empty page look the same to the caller, because both
                // produce an empty list.
                log.Error(ex.Message);
                return new List<HIDM_DICH_VU_KCB>();
            }
        }


        /// <summary>
        /// Reads the HIDM_VAN_CHUYEN records that match a code/name text and an enabled-flag text,
        /// with no paging. The rows come back through the single ref cursor output.
        /// </summary>
        public static IList<HIDM_VAN_CHUYEN> LoadVanChuyen(string maTen, string enabledflag)
        {
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_MA_TEN", OracleDbType.Varchar2, maTen, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, enabledflag, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                // The procedure lives in HIDM_DANH_MUC_PKG, while the service-record procedures
                // live in HIDM_DICH_VU_PKG.
                return DatabaseOracle.ExecuteProcToList<HIDM_VAN_CHUYEN>("HIDM_DANH_MUC_PKG.PRC_HIDM_VAN_CHUYEN_GET", lstParam);
            }
            catch (Exception ex)
            {
                // As with LoadDichVu, any failure becomes an empty list after logging.
                log.Error(ex.Message);
                return new List<HIDM_VAN_CHUYEN>();
            }
        }
        /// <summary>
        /// Sends each HIDM_VAN_CHUYEN row to the import procedure with its own separate call,
        /// inside one try block. It returns "OK" once every row has been sent, or the first
        /// exception's message otherwise.
        /// </summary>
        public static string ImportToDB(List<HIDM_VAN_CHUYEN> lstdichVu, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Runs one database round trip per row. For example, 3 rows lead to 3 calls. An
                // empty list makes no call and returns "OK", while a null list throws inside the
                // try and its message is returned.
                for (int i = 0; i < lstdichVu.Count; i++)
                {
                    // The single list is reused, so clearing it before each row keeps one row's 12
                    // parameters from piling up onto the next call.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, lstdichVu[i].MA_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, lstdichVu[i].TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, lstdichVu[i].DON_GIA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TY_LE", OracleDbType.Decimal, lstdichVu[i].TY_LE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_THANH_TIEN", OracleDbType.Decimal, lstdichVu[i].THANH_TIEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstdichVu[i].UNIT_ID, ParameterDirection.Input));
                    // The creator is always the current user rather than the row's own value, and
                    // user is read again for every row. A missing login throws here, and that
                    // stops the loop.
                    lstParam.Add(new OracleParameter("p_USER_CREATED", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DATE_CREATED", OracleDbType.Date, lstdichVu[i].DATE_CREATED, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, lstdichVu[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_USER_MODIFY", OracleDbType.Decimal, lstdichVu[i].USER_MODIFY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DATE_MODIFY", OracleDbType.Date, lstdichVu[i].DATE_MODIFY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_KHOANG_CACH", OracleDbType.Decimal, lstdichVu[i].KHOANG_CACH, ParameterDirection.Input));
                    // The count returned by each call is not checked, so the method only stops on
                    // an exception. Rows sent before a failing row have already gone to the
                    // database by the time the message is returned.
                    int resultNQ = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_VAN_CHUYEN_IMPORT", lstParam);
                }
                // Reached only when no call threw, so "OK" says nothing about how each row fared
                // inside the procedure.
                return "OK";
            }
            catch (Exception ex)
            {
                // Rows after the failing one are never sent, and the returned string is the raw
                // exception text rather than a fixed message.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends every editable field of one HIDM_DICH_VU_KCB record to a single update procedure,
        /// one that also handles records without an ID. The returned string is "OK" or an error
        /// text ready to show to the user.
        /// </summary>
        public static string UpdateDichVu(HIDM_DICH_VU_KCB dichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The parameter order below must match what the procedure expects.
                lstParam.Add(new OracleParameter("p_ID_DICH_VU", OracleDbType.Decimal, dichVu.ID_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DICH_VU", OracleDbType.Varchar2, dichVu.MA_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_DICH_VU", OracleDbType.Varchar2, dichVu.TEN_DICH_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRONG_DMBH", OracleDbType.Varchar2, dichVu.TRONG_DMBH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BHYT_NOP_PHI", OracleDbType.Varchar2, dichVu.BHYT_NOP_PHI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, dichVu.ID_DV_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH", OracleDbType.Decimal, dichVu.DON_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV", OracleDbType.Decimal, dichVu.DON_GIA_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH_TT15", OracleDbType.Decimal, dichVu.DON_GIA_BH_TT15, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV_TT15", OracleDbType.Decimal, dichVu.DON_GIA_BV_TT15, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_KHAC", OracleDbType.Decimal, dichVu.DON_GIA_KHAC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BH", OracleDbType.Varchar2, dichVu.NGAY_AD_GIA_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BV", OracleDbType.Varchar2, dichVu.NGAY_AD_GIA_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BH_CU", OracleDbType.Decimal, dichVu.DON_GIA_BH_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_BV_CU", OracleDbType.Decimal, dichVu.DON_GIA_BV_CU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_NHOM", OracleDbType.Varchar2, dichVu.MA_NHOM, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TY_LE_BH", OracleDbType.Decimal, dichVu.TY_LE_BH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TAT", OracleDbType.Varchar2, dichVu.TEN_TAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_KO_DAU", OracleDbType.Varchar2, dichVu.TEN_KO_DAU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_LOAI", OracleDbType.Varchar2, dichVu.MA_LOAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI", OracleDbType.Varchar2, dichVu.LOAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_PHIEU", OracleDbType.Varchar2, dichVu.LOAI_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.NVarchar2, dichVu.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_TT", OracleDbType.Varchar2, dichVu.MA_TT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_TT", OracleDbType.Varchar2, dichVu.TEN_TT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_QD", OracleDbType.Varchar2, dichVu.MA_QD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_QD", OracleDbType.Varchar2, dichVu.TEN_QD, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_TUONG_DUONG", OracleDbType.Varchar2, dichVu.MA_TUONG_DUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, dichVu.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, dichVu.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, dichVu.UNIT_ID, ParameterDirection.Input));
                // The last-updated-by value comes from the signed-in user, not from dichVu.
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, dichVu.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATA_SOURCE", OracleDbType.Varchar2, dichVu.DATA_SOURCE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_DV_CAP_CHA", OracleDbType.Decimal, dichVu.ID_DV_CAP_CHA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_NHOM_CHA", OracleDbType.Varchar2, dichVu.MA_NHOM_CHA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_ANH_XA", OracleDbType.Varchar2, dichVu.MA_ANH_XA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_NHOM_CD_CLS", OracleDbType.Decimal, dichVu.ID_NHOM_CD_CLS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, dichVu.MA_KHOA, ParameterDirection.Input));
                // The code treats a return value of -1 from ExecuteProcNonQuery as success.
                int resultPC = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_UPDATE", lstParam);
                // ID_DICH_VU decides which prefix goes on the failure text. For example, ID 0 with
                // a result of 1 gives "Thêm mới dịch vụ thất bại !", while ID 42 with a result of
                // 1 gives "Cập nhật thông tin dịch vụ thất bại !".
                return resultPC == -1 ? "OK" : (dichVu.ID_DICH_VU == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "dịch vụ thất bại !";
            }
            catch (Exception ex)
            {
                // Exceptions, such as a missing login at the user lookup, return their message in
                // place of the composed failure text.
                log.Error(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// Does the same job as UpdateDichVu but for HIDM_VAN_CHUYEN. It sends the 13 fields in
        /// order to the procedure in HIDM_DANH_MUC_PKG, and ID_HANG_HOA takes the place of
        /// ID_DICH_VU.
        /// </summary>
        public static string UpdateVanChuyen(HIDM_VAN_CHUYEN dichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, dichVu.ID_HANG_HOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, dichVu.MA_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, dichVu.TEN_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, dichVu.DON_GIA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TY_LE", OracleDbType.Decimal, dichVu.TY_LE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THANH_TIEN", OracleDbType.Decimal, dichVu.THANH_TIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, dichVu.UNIT_ID, ParameterDirection.Input));
                // The user created value is the current user even when an existing record is being
                // updated; the modify user and modify date are taken from the object.
                lstParam.Add(new OracleParameter("p_USER_CREATED", OracleDbType.Decimal, user.USER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATE_CREATED", OracleDbType.Date, dichVu.DATE_CREATED, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, dichVu.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_USER_MODIFY", OracleDbType.Decimal, dichVu.USER_MODIFY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATE_MODIFY", OracleDbType.Date, dichVu.DATE_MODIFY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_KHOANG_CACH", OracleDbType.Decimal, dichVu.KHOANG_CACH, ParameterDirection.Input));
                int resultPC = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_VAN_CHUYEN_UPDATE", lstParam);
                // A result of -1 gives "OK". Otherwise, an ID_HANG_HOA of 0 produces the "Thêm mới
                // " prefix and any other ID produces the "Cập nhật thông tin " prefix, each
                // followed by the transport failure suffix.
                return resultPC == -1 ? "OK" : (dichVu.ID_HANG_HOA == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "vận chuyển thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes several service records in one procedure call by passing all the IDs as a single
        /// comma-separated text parameter.
        /// </summary>
        public static string DeleteDichVu(decimal[] id)
        {
            try
            {
                // For example, {3, 7, 12} becomes "3,7,12". An empty array becomes an empty
                // string, and a null array throws, so its message is returned.
                string arrID = id.Length > 0 ? string.Join(",", id) : "";
                List<OracleParameter> lstParam = new List<OracleParameter>
                {
                    new OracleParameter("p_ID_DV", OracleDbType.Varchar2, arrID, ParameterDirection.Input)
                };
                // Only one call is made however many IDs are given, so any split into rows happens
                // inside the procedure.
                int resultPC = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_DELETE_DICH_VU", lstParam);
                return resultPC == -1 ? "OK" : "Xóa dịch vụ thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes transport records by passing the IDs as an Oracle decimal associative array
        /// rather than as joined text. The procedure it calls sits in HIDM_DICH_VU_PKG.
        /// </summary>
        public static string DeleteVanChuyen(decimal[] id)
        {
            try
            {
                string arrID = id.Length > 0 ? string.Join(",", id) : "";
                List<OracleParameter> lstParam = new List<OracleParameter>();
                // CreateDecimalAssociativeArray builds the array parameter from id. The procedure
                // receives the raw numbers and does not parse a string.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV", id, ParameterDirection.Input));
                int resultPC = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_DELETE_VAN_CHUYEN", lstParam);
                // Success is still decided by the -1 convention, and any other result returns the
                // shown fixed text.
                return resultPC == -1 ? "OK" : "Xóa dịch vụ thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Imports HIDM_DICH_VU_KCB rows one procedure call at a time, like the transport overload.
        /// It also forwards deleteAll and a shorter set of fields that includes the mapping code
        /// and department code.
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // There is one call per row, and every call gets the same deleteAll value. So with
                // 2 rows and deleteAll = 1, both calls receive p_DELETE_ALL = 1.
                for (int i = 0; i < lstdichVu.Count; i++)
                {
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_MA_DICH_VU", OracleDbType.Varchar2, lstdichVu[i].MA_DICH_VU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_DICH_VU", OracleDbType.Varchar2, lstdichVu[i].TEN_DICH_VU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_DV_TINH", OracleDbType.Decimal, lstdichVu[i].ID_DV_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA_BH", OracleDbType.Decimal, lstdichVu[i].DON_GIA_BH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA_BH_TT15", OracleDbType.Decimal, lstdichVu[i].DON_GIA_BH_TT15, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_AD_GIA_BH", OracleDbType.Varchar2, lstdichVu[i].NGAY_AD_GIA_BH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_NHOM", OracleDbType.Varchar2, lstdichVu[i].MA_NHOM, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_LOAI", OracleDbType.Varchar2, lstdichVu[i].MA_LOAI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_TT", OracleDbType.Varchar2, lstdichVu[i].MA_TT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_QD", OracleDbType.Varchar2, lstdichVu[i].MA_QD, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstdichVu[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstdichVu[i].DOMAIN_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstdichVu[i].UNIT_ID, ParameterDirection.Input));
                    // Unlike UpdateDichVu, the last-updated-by value here is copied from each row,
                    // so this import does not read the logged-in user.
                    lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, lstdichVu[i].LAST_UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstdichVu[i].ENABLED_FLAG, ParameterDirection.Input));
                    // This is the only place deleteAll reaches the database. Its default of 0 is
                    // sent when the caller leaves it out.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_DICH_VU_AX", OracleDbType.Varchar2, lstdichVu[i].MA_ANH_XA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.Varchar2, lstdichVu[i].MA_KHOA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TY_LE_BH", OracleDbType.Decimal, lstdichVu[i].TY_LE_BH, ParameterDirection.Input));
                    // As in the other import, the per-row result is not inspected, and only an
                    // exception ends the loop early.
                    int resultNQ = DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                }
                // Returned after every row has been sent without an exception, including when the
                // list is empty.
                return "OK";
            }
            catch (Exception ex)
            {
                // Rows before the failing row have already been sent and rows after it are
                // skipped. The caller receives only the exception message.
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
