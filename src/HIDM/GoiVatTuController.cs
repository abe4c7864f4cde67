/*
 * Maintains supply packages, and the items inside them, through Oracle stored procedures. Each
 * insert method first calls a check procedure on a connection of its own to get a number for the
 * package, or for the item within the package. It then sends all fields plus that number, as
 * p_Update, to a single insert procedure. The check must finish before the main call, because its
 * number also picks which failure message is returned. The two delete methods send only the keys
 * and report success as a bool, and unlike the insert methods they let exceptions reach the
 * caller.
 */
using HIS_v2.BO.Models;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    public class GoiVatTuController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Saves the package GVT, returning "OK" or a message. Whether it counts as an insert or an
        /// update depends on the check result for its MA_GOI.
        /// </summary>
        public static string InsertGVT(HIDM_GOI_KTC GVT)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Stays 0 unless the check below succeeds. A value of 0 is sent as p_Update and
                // selects the insert failure message.
                int update = 0;

                // ktra trùng mã gói
                string strCnn = System.Configuration.ConfigurationManager.AppSettings["connectionString"];
                 OracleConnection con = new OracleConnection(strCnn);
                 DataTable dt2 = new DataTable();
                 // The connection is opened outside the inner try. If opening fails, the check is
                 // skipped and the outer handler returns the message without running the insert
                 // procedure.
                 if (con.State != ConnectionState.Open) con.Open();
                 try
                 {
                   
                     OracleCommand cmd = con.CreateCommand();
                     cmd.CommandText = "CheckGoiVatTu";
                     cmd.CommandType = CommandType.StoredProcedure;
                     cmd.Parameters.Add(new OracleParameter("p_name", GVT.MA_GOI));

                     cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });
                     OracleDataAdapter sda = new OracleDataAdapter(cmd);
                     sda.Fill(dt2);
                     // Reads the first cell of the first row as an integer; for example, a cell of
                     // "1" gives update = 1. An empty result or a non-numeric cell throws here, is
                     // logged below, and leaves update at 0, so the call continues as an insert.
                     update = Convert.ToInt32(dt2.Rows[0][0].ToString());
                 }
                 catch (Exception ex)
                 {
                     log.Error(ex.Message);
                 }
                 finally
                 {
                     // Closed before the main procedure runs, which goes through DatabaseOracle
                     // instead of this connection.
                     con.Close();
                 }
                //đẩy dữ liệu
                lstParam.Add(new OracleParameter("p_MAGOI", OracleDbType.Varchar2, GVT.MA_GOI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TENGOI", OracleDbType.Varchar2, GVT.TEN_GOI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GHI_CHU", OracleDbType.Varchar2, GVT.GHI_CHU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Varchar2, GVT.UNIT_ID, ParameterDirection.Input));
                // Both the creation date and the modification date take the process's local clock
                // time, including when update is non-zero.
                lstParam.Add(new OracleParameter("p_DATE_CREATED", OracleDbType.Date, System.DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_USER_CREATED", OracleDbType.Varchar2, GVT.USER_CREATED, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DATE_MODIFY", OracleDbType.Date, System.DateTime.Now, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_USER_MODIFY", OracleDbType.Varchar2, GVT.USER_MODIFY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MUC_HUONG", OracleDbType.Varchar2, GVT.MUC_HUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, GVT.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.Varchar2, GVT.LANG_CODE, ParameterDirection.Input));
                // The check result is passed on unchanged, so a value of 2 is sent as 2 and not
                // reduced to 1.
                lstParam.Add(new OracleParameter("p_Update", OracleDbType.Decimal, update, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_GOI_DVKTC.PRC_HIDM_GOI_DVKTC_INSERT", lstParam);
                // Trace: a result of -1 gives "OK". Otherwise, update 0 gives the insert message,
                // and any non-zero update, such as 1, gives "Cập nhật thông tin gói vật tư thất
                // bại !".
                return result == -1 ? "OK" : update == 0 ? "Thêm mới gói vật tư thất bại !" : "Cập nhật thông tin gói vật tư thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Only the message is returned here, whereas GiayChuyenVienController returns the
                // whole exception text.
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes the package with code MaGVT and returns true only when the call returns -1.
        /// There is no try/catch, so database errors are thrown to the caller.
        /// </summary>
        public static bool DeleteGoiVatTu(string MaGVT)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            lstParam.Add(new OracleParameter("p_MAGOI", OracleDbType.Varchar2, MaGVT, ParameterDirection.Input));
            int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_GOI_DVKTC.PRC_HIDM_GOI_DVKTC_DELETE", lstParam);
            return result == -1;
        }

        /// <summary>
        /// Saves one item GVTCT within its package, following the same check-then-send sequence as
        /// InsertGVT, with a check keyed on both item and package.
        /// </summary>
        public static string InsertVatTuCT(HIDM_GOI_KTC_CT GVTCT)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                int update = 0;

                // ktra trùng mã vt
                string strCnn = System.Configuration.ConfigurationManager.AppSettings["connectionString"];
                OracleConnection con = new OracleConnection(strCnn);
                DataTable dt2 = new DataTable();
                if (con.State != ConnectionState.Open) con.Open();
                try
                {

                    OracleCommand cmd = con.CreateCommand();
                    cmd.CommandText = "CheckGoiVatTuCT";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The check uses the item's ID_VAT_TU together with MA_GOI, whereas
                    // DeleteGoiVatTuCT addresses an item by MA_GOI and MA_VAT_TU.
                    cmd.Parameters.Add(new OracleParameter("p_idvt", GVTCT.ID_VAT_TU));
                    cmd.Parameters.Add(new OracleParameter("p_name", GVTCT.MA_GOI));

                    cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });
                    OracleDataAdapter sda = new OracleDataAdapter(cmd);
                    sda.Fill(dt2);
                    // Same rule as in InsertGVT: any non-zero first cell marks an existing item,
                    // and a failed read leaves update at 0.
                    update = Convert.ToInt32(dt2.Rows[0][0].ToString());
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                }
                finally
                {
                    con.Close();
                }

                //đẩy dữ liệu
                lstParam.Add(new OracleParameter("p_ID_VAT_TU", OracleDbType.Decimal, GVTCT.ID_VAT_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_VAT_TU", OracleDbType.Varchar2, GVTCT.MA_VAT_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_VAT_TU", OracleDbType.Varchar2, GVTCT.TEN_VAT_TU, ParameterDirection.Input));
                // Quantity, price and the amount fields are sent exactly as the caller set them.
                // THANH_TIEN, TRAN_TT, BHTT, BNCCT and BNTT are not computed from SO_LUONG and
                // DON_GIA here.
                lstParam.Add(new OracleParameter("p_SO_LUONG", OracleDbType.Decimal, GVTCT.SO_LUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA", OracleDbType.Decimal, GVTCT.DON_GIA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THANH_TIEN", OracleDbType.Decimal, GVTCT.THANH_TIEN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRAN_TT", OracleDbType.Decimal, GVTCT.TRAN_TT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BHTT", OracleDbType.Decimal, GVTCT.BHTT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BNCCT", OracleDbType.Decimal, GVTCT.BNCCT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_BNTT", OracleDbType.Decimal, GVTCT.BNTT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_GOI", OracleDbType.Varchar2, GVTCT.MA_GOI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Update", OracleDbType.Decimal, update, ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_GOI_DVKTC.PRC_HIDM_GOI_DVKTC_CT_INSERT", lstParam);
                // Trace: a result of -1 gives "OK". Otherwise, update 0 gives "Thêm mới vật tư
                // thất bại !", and a non-zero update gives the item-update message.
                return result == -1 ? "OK" : update == 0 ? "Thêm mới vật tư thất bại !" : "Cập nhật thông tin vật tư thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Removes one item, addressed by package code and item code. It returns true only on -1,
        /// and exceptions propagate to the caller as in DeleteGoiVatTu.
        /// </summary>
        public static bool DeleteGoiVatTuCT(string MaGVT, string MaVT)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            lstParam.Add(new OracleParameter("p_MA_GOI", OracleDbType.Varchar2, MaGVT, ParameterDirection.Input));
            lstParam.Add(new OracleParameter("p_MA_VAT_TU", OracleDbType.Varchar2, MaVT, ParameterDirection.Input));
            int result = DatabaseOracle.ExecuteProcNonQuery("HIDM_GOI_DVKTC.PRC_HIDM_GOI_DVKTC_CT_DELETE", lstParam);
            return result == -1;
        }

    }
}
