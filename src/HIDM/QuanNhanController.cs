/*
 * Saves, deletes, bulk-imports and counts HIDM_QUAN_NHAN records through Oracle stored procedures.
 * Update, Delete and CountTotalByMa call package HIDM_DANH_MUC_PART2. ImportData calls
 * HIDM_DANH_MUC_PKG once for each row. The write methods return "OK" on success and log any
 * exception, returning its message in place of "OK". CountTotalByMa instead lets exceptions reach
 * its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIS_v2.BO.Models;
using System.Data;
using System.Configuration;
using System.Data.OleDb;
using DalmevexMES.Common;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;
using System.Reflection;
using HIS_v2.BO.HIST;

namespace HIS_v2.BO.HIDM
{
    public class QuanNhanController
    {
        static string oradb = ConfigurationManager.AppSettings["connectionString"];
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reads LoginController.userInfor afresh on every access, so it reflects whatever that
        /// property holds at the time of use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        public static string Update(HIDM_QUAN_NHAN bv)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Each field is bound by name to the update procedure. bv.ID also chooses the
                // failure message: 0 is reported as an insert and any other value as an update.
                lstParam.Add(new OracleParameter("p_ID", OracleDbType.Decimal, bv.ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HO_TEN", OracleDbType.Varchar2, bv.HO_TEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_THE", OracleDbType.Varchar2, bv.MA_THE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_CAN_BO", OracleDbType.Varchar2, bv.MA_CAN_BO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_SINH", OracleDbType.Date, bv.NGAY_SINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GIOI_TINH", OracleDbType.Decimal, bv.GIOI_TINH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_NHAP_NGU", OracleDbType.Date, bv.NGAY_NHAP_NGU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_XUAT_NGU", OracleDbType.Date, bv.NGAY_XUAT_NGU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LY_DO_XUAT_NGU", OracleDbType.Varchar2, bv.LY_DO_XUAT_NGU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CAP_BAC", OracleDbType.Varchar2, bv.CAP_BAC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CHUC_VU", OracleDbType.Varchar2, bv.CHUC_VU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_VI", OracleDbType.Varchar2, bv.DON_VI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DAN_TOC", OracleDbType.Decimal, bv.DAN_TOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRINH_DO", OracleDbType.Varchar2, bv.TRINH_DO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LIEN_HE", OracleDbType.Varchar2, bv.LIEN_HE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_TAO", OracleDbType.Date, bv.NGAY_TAO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_TAO", OracleDbType.Decimal, bv.NGUOI_TAO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, bv.ENABLED_FLAG, ParameterDirection.Input));


                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_QUAN_NHAN_UPDATE", lstParam);
                // Only -1 counts as success. For example, with bv.ID 5 and a return of 0, the
                // result is "Cập nhật thông tin quân nhân thất bại !".
                return (result == -1) ? "OK" : ((bv.ID == 0) ? "Thêm mới " : "Cập nhật thông tin ") + "quân nhân thất bại !";
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                return ex.Message;
            }

        }
        public static string Delete(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The whole ID batch is sent in one call as a decimal associative array, under the
                // name p_IDs rather than the p_ID_DM used for ICD groups.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_IDs", id, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PART2.PRC_HIDM_QUAN_NHAN_DELETE", lstParam);
                return (result == -1) ? "OK" : ("Xóa quân nhân thất bại !");
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                return ex.Message;
            }

        }
        /// <summary>
        /// deleteAll defaults to 0 and is passed through unchanged with every imported row.
        /// </summary>
        public static string ImportData(List<HIDM_QUAN_NHAN> lstData, int deleteAll=0)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Each row gets its own procedure call. The single parameter list is reused across
                // rows, so it is cleared first; without the Clear, each call would also carry the
                // previous rows' parameters.
                for (int i = 0; i < lstData.Count; i++)
                {
                    lstParam.Clear();
                    // Unlike Update, the import sends no p_ID or p_NGAY_TAO, and ENABLED_FLAG is
                    // bound as Char rather than Varchar2.
                    lstParam.Add(new OracleParameter("p_HO_TEN", OracleDbType.Varchar2, lstData[i].HO_TEN, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_THE", OracleDbType.Varchar2, lstData[i].MA_THE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_CAN_BO", OracleDbType.Varchar2, lstData[i].MA_CAN_BO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_SINH", OracleDbType.Date, lstData[i].NGAY_SINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_GIOI_TINH", OracleDbType.Decimal, lstData[i].GIOI_TINH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_NHAP_NGU", OracleDbType.Date, lstData[i].NGAY_NHAP_NGU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGAY_XUAT_NGU", OracleDbType.Date, lstData[i].NGAY_XUAT_NGU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LY_DO_XUAT_NGU", OracleDbType.Varchar2, lstData[i].LY_DO_XUAT_NGU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CAP_BAC", OracleDbType.Varchar2, lstData[i].CAP_BAC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CHUC_VU", OracleDbType.Varchar2, lstData[i].CHUC_VU, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_VI", OracleDbType.Varchar2, lstData[i].DON_VI, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DAN_TOC", OracleDbType.Decimal, lstData[i].DAN_TOC, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TRINH_DO", OracleDbType.Varchar2, lstData[i].TRINH_DO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_LIEN_HE", OracleDbType.Varchar2, lstData[i].LIEN_HE, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_NGUOI_TAO", OracleDbType.Decimal, lstData[i].NGUOI_TAO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, lstData[i].ENABLED_FLAG, ParameterDirection.Input));
                    // The same deleteAll value goes with every row's call, not only the first.
                    lstParam.Add(new OracleParameter("p_DELETE_ALL", OracleDbType.Decimal, deleteAll, ParameterDirection.Input));

                    // The result of each call is not checked, so a row the procedure reports as
                    // failed does not change the outcome.
                    int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_DANH_MUC_PKG.PRC_HIDM_QUAN_NHAN_IMPORT", lstParam);

                }
                // "OK" is returned whenever the loop finishes. This includes an empty list, where
                // no procedure is called at all.
                return "OK";

            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                // If any row throws, the loop stops there. Rows before it have already been sent,
                // later rows are not sent, and only the message comes back. A null lstData also
                // ends up here.
                return ex.Message;
            }

        }

        public static int CountTotalByMa(string ma)
        {
            try
            {
                int qty = 0;
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_MA_THE", OracleDbType.Varchar2, ma, ParameterDirection.Input));
                // p_CUR is a scalar Decimal output filled by the procedure, not a cursor.
                lstParam.Add(new OracleParameter("p_CUR", OracleDbType.Decimal, null, ParameterDirection.Output));
                // The list this call returns is discarded. The call only runs the procedure so
                // that p_CUR receives its value.
                DatabaseOracle.ExecuteProcToList<object>
                    ("HIDM_DANH_MUC_PART2.PRC_HIDM_QUAN_NHAN_COUNT_MA", lstParam);
                // The output parameter is found by name, turned into text and parsed. For example,
                // an output of 3 gives "3" and then 3. A null value or text that is not a whole
                // number makes this line throw.
                qty = int.Parse(lstParam.Where(x => x.ParameterName == "p_CUR").FirstOrDefault().Value.ToString());
                return qty;
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, a failure is passed back to the caller as an
                // exception rather than as a return value.
                throw ex;
            }
        }
    }
}
