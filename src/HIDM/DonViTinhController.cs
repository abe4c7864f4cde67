/*
 * Wraps Oracle stored procedures that read and write unit-of-measure records (HIDM_DVT), plus a
 * bulk import of HIDM_DICH_VU_KCB service records. Each method builds a fresh OracleParameter
 * list, passes it to DBHelper.DatabaseOracle, and turns the outcome into a return value.
 * Exceptions are logged and never rethrown: the read returns an empty list, and the writes return
 * the exception message. UpdateDVT, DeleteDVT and ImportToDB return "OK" only when the helper
 * reports -1, so callers must compare the result string against "OK".
 */
using DalmevexMES.Common.DBHelper;
using DBHelper = DalmevexMES.Common.DBHelper;
using HIS_v2.Common;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using HIS_v2.BO.Models;
using System.Data.Entity;
using HIS_v2.BO.HIST;
using System.Collections;

namespace HIS_v2.BO.HIDM
{
    public class DonViTinhController
    {
        /// <summary>
        /// One logger for the class, named after the declaring type; every catch block writes only
        /// ex.Message to it, so stack traces are not kept.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }
        /// <summary>
        /// searchKey is bound as p_MA_TEN and hieuluc as p_ENABLED_FLAG, both passed through
        /// unchanged. The helper maps the rows of the output cursor into HIDM_DVT objects. Because
        /// any exception yields an empty list, a failed query looks the same to the caller as a
        /// search with no matches.
        /// </summary>
        public static IList<HIDM_DVT> GetList(string searchKey, string hieuluc)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_MA_TEN", OracleDbType.Varchar2, searchKey, ParameterDirection.Input));//Kiểu dữ liệu và hướng dữ liệu
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, hieuluc, ParameterDirection.Input));
                // The output ref cursor is the only channel for the rows, so ExecuteProcToList
                // depends on this parameter being present.
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                return DBHelper.DatabaseOracle.ExecuteProcToList<HIDM_DVT>("HIDM_DANH_MUC_PART2.HIDM_DVT_GET", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<HIDM_DVT>();
            }

        }

        /// <summary>
        /// One procedure serves both insert and update, and all fields of dvt are sent as they are.
        /// ID_DVT only affects the wording of the failure message here; any distinction beyond that
        /// is left to the procedure.
        /// </summary>
        public static string UpdateDVT(HIDM_DVT dvt)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_DVT", OracleDbType.Decimal, dvt.ID_DVT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_DVT", OracleDbType.Varchar2, dvt.MA_DVT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MO_TA", OracleDbType.Varchar2, dvt.MO_TA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, dvt.LANG_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, dvt.DOMAIN_CODE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, dvt.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, dvt.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, dvt.UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MODULE", OracleDbType.Varchar2, dvt.MODULE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, dvt.GHI_CHU, ParameterDirection.Input));
                
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DVT_UPDATE", lstParam);
                // A result of -1 means success. Otherwise ID_DVT picks the message: with ID_DVT 0
                // and a result of 1 the caller gets "Thêm mới đơn vị tính thất bại !", and with
                // ID_DVT 5 it gets "Cập nhật thông tin đơn vị tính thất bại !".
                return result == -1 ? "OK" : (dvt.ID_DVT == 0 ? "Thêm mới " : "Cập nhật thông tin ") + "đơn vị tính thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// All ids go to the procedure in a single call as one decimal associative array, so the
        /// whole set is deleted in one round trip rather than one call per id.
        /// </summary>
        public static string DeleteDVT(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DVT", id, ParameterDirection.Input));
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_DVT_DELETE", lstParam);
                return result == -1 ? "OK" : "Xóa đơn vị tính thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Transposes the records column by column: each property becomes its own array, and index
        /// i in every array describes the same record. The fourteen arrays are then sent as
        /// associative arrays in one procedure call, so the procedure receives the whole batch at
        /// once.
        /// </summary>
        public static string ImportToDB(List<HIDM_DICH_VU_KCB> lstdichVu)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                var maDichVu = lstdichVu.Select(x => x.MA_DICH_VU).ToArray();
                var tenDichVu = lstdichVu.Select(x => x.TEN_DICH_VU).ToArray();
                // .Value throws InvalidOperationException if any record has a null ID_DV_TINH, and
                // the same holds for DON_GIA_BH, UNIT_ID and LAST_UPDATED_BY below. The throw
                // happens before the procedure is called, and the catch then returns the exception
                // message.
                var idDvTinh = lstdichVu.Select(x => x.ID_DV_TINH.Value).ToArray();
                var donGiaBh = lstdichVu.Select(x => x.DON_GIA_BH.Value).ToArray();
                var ngayAdGiaBh = lstdichVu.Select(x => x.NGAY_AD_GIA_BH).ToArray();
                var maNhom = lstdichVu.Select(x => x.MA_NHOM).ToArray();
                var maLoai = lstdichVu.Select(x => x.MA_LOAI).ToArray();
                var maTt = lstdichVu.Select(x => x.MA_TT).ToArray();
                var maQd = lstdichVu.Select(x => x.MA_QD).ToArray();
                var langCode = lstdichVu.Select(x => x.LANG_CODE).ToArray();
                var domainCode = lstdichVu.Select(x => x.DOMAIN_CODE).ToArray();
                var unitId = lstdichVu.Select(x => x.UNIT_ID.Value).ToArray();
                var lastUpdatedBy = lstdichVu.Select(x => x.LAST_UPDATED_BY.Value).ToArray();
                var enabledFlag = lstdichVu.Select(x => x.ENABLED_FLAG).ToArray();
                
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_DICH_VU", maDichVu, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_TEN_DICH_VU", tenDichVu, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_ID_DV_TINH", idDvTinh, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_DON_GIA_BH", donGiaBh, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_NGAY_AD_GIA_BH", ngayAdGiaBh, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_NHOM", maNhom, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_LOAI", maLoai, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_TT", maTt, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_MA_QD", maQd, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_LANG_CODE", langCode, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_DOMAIN_CODE", domainCode, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", unitId, ParameterDirection.Input));
                lstParam.Add(DBHelper.DatabaseOracle.CreateDecimalAssociativeArray("p_LAST_UPDATED_BY", lastUpdatedBy, ParameterDirection.Input));
               
                lstParam.Add(DBHelper.DatabaseOracle.CreateStringAssociativeArray("p_ENABLED_FLAG", enabledFlag, ParameterDirection.Input));

                // The return value of -1 is the only success signal; any other value produces the
                // Excel import failure message.
                int result = DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DICH_VU_PKG.PRC_HIDM_DICH_VU_KCB_IMPORT", lstParam);
                return result == -1 ? "OK" : "Nhập thông tin từ excel thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Unlike ImportToDB, this method makes one procedure call per record. The same deleteAll
        /// value is passed unchanged with every row. The procedure's return value is ignored, so
        /// "OK" only means the loop finished without an exception. If record i throws, the calls
        /// for records 0 to i-1 have already run and the remaining records are skipped.
        /// </summary>
        public static string ImportToDBDVT(List<HIDM_DVT> lstDVT, int deleteAll = 0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                for (int i = 0; i < lstDVT.Count; i++)
                {
                    // The list is reused across iterations, so it must be emptied here. Without
                    // this, the second call would carry sixteen parameters, including duplicate
                    // names.
                    lstParam.Clear();
                    // The unit code and description are bound under the parameter names
                    // p_MA_NHA_CC and p_TEN_NHA_CC.
                    lstParam.Add(new OracleParameter("p_MA_NHA_CC", OracleDbType.Varchar2, lstDVT[i].MA_DVT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_NHA_CC", OracleDbType.Varchar2, lstDVT[i].MO_TA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, lstDVT[i].UNIT_ID, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, lstDVT[i].UPDATED_BY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, lstDVT[i].LANG_CODE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2, lstDVT[i].DOMAIN_CODE, ParameterDirection.Input));
                    // The flag is bound as OracleDbType.Char here, whereas UpdateDVT binds the
                    // same field as Varchar2.
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstDVT[i].ENABLED_FLAG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    DBHelper.DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_DVT_IMPORT", lstParam);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
