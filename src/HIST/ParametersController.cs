/*
 * Saves, lists and deletes system parameters and their values that take effect from given dates,
 * through HIST_PKG procedures. Most calls go through the DatabaseOracle helper. Write methods
 * return "OK" or a message text, and SearchParameters returns null on error. UpdateNgayThang runs
 * in two steps. First it asks the CheckNgaythang procedure, on its own short-lived connection, for
 * a numeric flag and closes that connection. It then passes the flag to the save procedure as
 * p_Update, and uses it again to pick its failure message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using log4net;
using System.Reflection;
using System.Configuration;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.HIST;


namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Facade for system parameters and their date-dependent values. Every method builds its own
    /// parameter list.
    /// </summary>
    public class ParametersController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region CẬP NHẬT THAM SỐ
        /// <summary>
        /// Adds or updates one parameter through PRC_PARAMETER_UPDATE. Nothing is read back, so
        /// PARAM_ID on the object stays as passed in.
        /// </summary>
        public static string UdpateParameters(HIST_PARAMETERS param)
        {
            try
            {

                List<OracleParameter> listoracle = new List<OracleParameter>();
                listoracle.Add(new OracleParameter("p_PARAM_ID", OracleDbType.Decimal, param.PARAM_ID, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_PARAM_CODE", OracleDbType.Varchar2, param.PARAM_CODE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_PARAM_NAME", OracleDbType.Varchar2, param.PARAM_NAME, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_PARAM_VALUE", OracleDbType.Varchar2, param.PARAM_VALUE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_DESCRIPTION", OracleDbType.Varchar2, param.DESCRIPTION, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_PARAM_VALUE_TYPE", OracleDbType.Varchar2, param.PARAM_VALUE_TYPE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_APP_CAN_EDIT", OracleDbType.Varchar2, param.APP_CAN_EDIT, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_MODULE", OracleDbType.Varchar2, param.MODULE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_SCOPE", OracleDbType.Varchar2, param.SCOPE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.Varchar2,param.DOMAIN_CODE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, param.UNIT_ID, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_ID_BO_PHAN", OracleDbType.Decimal, param.ID_BO_PHAN, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Varchar2, param.ENABLED_FLAG, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, param.UPDATED_BY, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_USING_EFFECT_DATE", OracleDbType.Varchar2, param.USING_EFFECT_DATE, ParameterDirection.Input));
                listoracle.Add(new OracleParameter("p_DISPLAY_FLAG", OracleDbType.Varchar2, param.DISPLAY_FLAG, ParameterDirection.Input));

                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_PARAMETER_UPDATE", listoracle);

                // The message uses the PARAM_ID passed in. A value of 0 gives the add-failed text
                // and anything else the update-failed text. Any helper result other than -1 is
                // treated as failure.
                return kq == -1 ? "OK" : (param.PARAM_ID == 0 ? "Thêm mới tham số thất bại !" : "Cập nhật thông tin tham số thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion

        #region CẬP NHẬT THAM SỐ NGÀY THÁNG
        /// <summary>
        /// Saves one dated value of a parameter. The CheckNgaythang call must finish first, because
        /// its result is sent as p_Update to the save procedure.
        /// </summary>
        public static string UpdateNgayThang(HIST_PARAMETERS_EFF_DATE ngaythang)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // When the check fails or returns no rows, its error is returned and nothing is
                // saved.
                int updateFlag = 0;
                // The connection string is read from app settings on each call. The connection
                // opened here is used only for the check, not for the save.
                string connectionString = ConfigurationManager.AppSettings["connectionString"];
                OracleConnection con = new OracleConnection(connectionString);
                DataTable result = new DataTable();
                // A newly created connection is closed, so it is always opened here. This happens
                // outside the inner try, so an open failure falls to the outer catch.
                if (con.State != ConnectionState.Open) con.Open();

                try
                {
                    OracleCommand cmd = con.CreateCommand();
                    cmd.CommandText = "CheckNgaythang";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // These parameters get no explicit Oracle type, so the provider infers it from
                    // the values. ODP.NET binds by position unless BindByName is set, so their
                    // order must match the procedure's signature.
                    cmd.Parameters.Add(new OracleParameter("p_PARAM_ID",ngaythang.PARAM_ID));
                    cmd.Parameters.Add(new OracleParameter("p_name", ngaythang.EFFECT_DATE));
                    cmd.Parameters.Add(new OracleParameter("p_cursor", OracleDbType.RefCursor) { Direction = ParameterDirection.Output });
                    OracleDataAdapter adapter = new OracleDataAdapter(cmd);
                    // Fill runs the procedure and loads the rows from the output cursor into
                    // result.
                    adapter.Fill(result);
                    // Reads the first column of the first row. If there are no rows this throws,
                    // and the inner catch logs and returns it.
                    updateFlag = Convert.ToInt32(result.Rows[0][0].ToString());
                }
            
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return ex.Message;
                }
                finally
                {
                    // Runs both before the early return and before moving on to the save, so the
                    // check connection is closed in either case.
                    con.Close();
                }
                
                 
                lstParam.Add(new OracleParameter("p_PARAM_ID", OracleDbType.Decimal, ngaythang.PARAM_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_EFFECT_DATE", OracleDbType.Varchar2, ngaythang.EFFECT_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PARAM_VALUE", OracleDbType.Varchar2, ngaythang.PARAM_VALUE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DESCRIPTION", OracleDbType.Varchar2, ngaythang.DESCRIPTION, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.Char, ngaythang.ENABLED_FLAG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, ngaythang.UPDATED_BY, ParameterDirection.Input));
                // The flag from the check is passed on as a number. For example, a check result of
                // 1 is sent here as 1. If the save then fails, the method returns "Cập nhật thông
                // tin tham số thất bại !".
                lstParam.Add(new OracleParameter("p_Update", OracleDbType.Decimal, updateFlag, ParameterDirection.Input));
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.HIST_DATE_INSERT_UP", lstParam);

                // Operator precedence matters here. The " tham số thất bại !" suffix binds only to
                // the failure branch of the outer conditional, so success still returns plain
                // "OK". The flag from CheckNgaythang tells an add from an update.
                return kq == -1 ? "OK" : (updateFlag == 0 ? "Thêm mới" : "Cập nhật thông tin") + " tham số thất bại !";
            }
            catch (Exception ex)
            {
                // Catches exceptions from opening the check connection or from the save step.
                // Errors from the check itself are handled by the inner catch.
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion

        #region         XÓA tham số hệ thống
        /// <summary>
        /// Deletes a batch of parameters with their dated values in one call, passing the ids as an
        /// associative array.
        /// </summary>
        public static string DeletePARAM(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Ids go as an associative array, so the whole array is deleted in one call. Any
                // helper result other than -1 is reported as failure.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_PARAM_ID", id, ParameterDirection.Input));
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_PARAMETER_DELETE", lstParam);
                return kq == -1 ? "OK" : "Xóa tham số hệ thống thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion

        #region TÌM KIẾM
        /// <summary>
        /// Loads all parameters and all dated values in one procedure call that returns two ref
        /// cursors.
        /// </summary>
        public static ParamInfo SearchParameters()
        {
            ParamInfo lst = new ParamInfo();
            try
            {

                List<OracleParameter> listpara = new List<OracleParameter>();
                listpara.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                // The order of the two cursor parameters gives the order of tables in the DataSet:
                // the first table holds parameters, the second holds dated values.
                listpara.Add(new OracleParameter("p_OUT_DATA_DATE", OracleDbType.RefCursor, ParameterDirection.Output));
                
                DataSet rs = DatabaseOracle.ExecuteProcDataSet("HIST_PKG.PRC_PARAMETER_GET", listpara);
                // Each list is filled only if its table came back; otherwise it keeps whatever a
                // new ParamInfo starts with.
                if (rs.Tables.Count > 0)
                {
                    lst.lstParamters = DatabaseOracle.ConvertDataTableToList<HIST_PARAMETERS>(rs.Tables[0]);
                }
                if (rs.Tables.Count > 1)
                {
                    lst.lstParamDate = DatabaseOracle.ConvertDataTableToList<HIST_PARAMETERS_EFF_DATE>(rs.Tables[1]);
                }
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Null, not an empty ParamInfo, signals an error, so callers must check before
                // reading the lists.
                return null;
            }
        }
        #endregion
    }
}
