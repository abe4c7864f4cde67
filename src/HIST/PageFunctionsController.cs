/*
 * Wraps the HIST_PKG stored procedures that add, update, list and delete menu pages and the
 * functions listed on each page. Most methods hand a new OracleParameter list to the
 * DatabaseOracle helper and turn its result into a status string. "OK" means success; any other
 * text is a failure message or an exception message, and the list methods return null on error
 * instead. DeleteFunction differs: it opens its own connection from the configured connection
 * string and commits its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using log4net;
using System.Reflection;
using System.Configuration;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.Models;

namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Static facade over the HIST_PKG procedures for menu pages and the functions on each page.
    /// Every method builds its own parameter list, so calls running at once do not mix them.
    /// </summary>
    public class PageFunctionsController
    {
        /// <summary>
        /// Read once from app settings when the class is first used. Only DeleteFunction opens a
        /// connection with it; the other methods leave connections to the helper.
        /// </summary>
        static string oradb = ConfigurationManager.AppSettings["connectionString"];
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region CẬP NHẬT NHÓM CHỨC NĂNG
        /// <summary>
        /// Saves a page through PRC_PAGE_UPDATE and writes the id the procedure reports back into
        /// page.PAGE_ID, so the caller's object carries that id afterward. Exceptions are never
        /// thrown to the caller; their message text is returned in place of "OK".
        /// </summary>
        public static string UpdatePage(HIST_PAGES_MENU page)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_PAGE_ID", OracleDbType.Decimal, page.PAGE_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PAGE_DESC", OracleDbType.Varchar2, page.PAGE_DESC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_FILE_NAME", OracleDbType.Varchar2, page.FILE_NAME, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MENU_LEVEL_1", OracleDbType.Varchar2, page.MENU_LEVEL_1, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MENU_LEVEL_2", OracleDbType.Varchar2, page.MENU_LEVEL_2, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MENU_LEVEL_3", OracleDbType.Varchar2, page.MENU_LEVEL_3, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ORDER_LEVEL", OracleDbType.Decimal, page.ORDER_LEVEL, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_IS_ACTIVE", OracleDbType.Decimal, page.IS_ACTIVE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MODULE_ID", OracleDbType.Varchar2, page.MODULE_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_JQUERY_CLASS", OracleDbType.Varchar2, page.JQUERY_CLASS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HREF_URL", OracleDbType.Varchar2, page.HREF_URL, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PAGE_NAME", OracleDbType.Varchar2, page.PAGE_NAME, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_PERMISSION_REQUIRE", OracleDbType.Decimal, page.PERMISSION_REQUIRE, ParameterDirection.Input));
                // Output-only parameter with no value. The procedure fills it, and it can only be
                // read after the call below.
                lstParam.Add(new OracleParameter("p_OUT_PAGE_ID", OracleDbType.Decimal, ParameterDirection.Output));
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_PAGE_UPDATE", lstParam);
                // The output is looked up again by name, so this name must match the one added
                // above. If it is missing, null or not an integer, the parse throws and the catch
                // returns the exception text.
                int outID = int.Parse(lstParam.Where(x => x.ParameterName == "p_OUT_PAGE_ID").FirstOrDefault().Value.ToString());
                page.PAGE_ID = outID;
                // The message is chosen from the id returned by the procedure, not the one passed
                // in. A returned id of 0 gives the add-failed text, and any other id gives the
                // update-failed text. Any helper result other than -1 counts as failure.
                return kq == -1 ? "OK" : (page.PAGE_ID == 0 ? "Thêm mới chức năng thất bại !" : "Cập nhật thông tin chức năng thất bại !");
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace, and the same text goes back to
                // the caller.
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion

        #region CẬP NHẬT DANH SÁCH CHỨC NĂNG
        /// <summary>
        /// Saves one function row of a page, keyed by PAGE_ID and ORDER_ID, through
        /// PRC_FUNCTIONS_UPDATE. No output is read back, so the object is left unchanged.
        /// </summary>
        public static string UpdateFunction(HIST_PAGE_FUNCTIONS func)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_PAGE_ID", OracleDbType.Decimal, func.PAGE_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ORDER_ID", OracleDbType.Decimal, func.ORDER_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CONTROL_NAME", OracleDbType.Varchar2, func.CONTROL_NAME, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CONTROL_DESC", OracleDbType.Varchar2, func.CONTROL_DESC, ParameterDirection.Input));
               
              
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_FUNCTIONS_UPDATE", lstParam);
               
                return kq == -1 ? "OK" : "Cập nhật thông tin chức năng thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion

        #region XÓA CHỨC NĂNG
        public static string DeleteFunction(decimal pageID, decimal orderID)
        {
            // This method manages its own connection and transaction instead of using the helper,
            // so the delete is committed explicitly below.
            OracleConnection con = new OracleConnection(oradb);
            OracleCommand myCommand = new OracleCommand();
            try
            {
                myCommand.Connection = con;
                con.Open();
                myCommand.Transaction = con.BeginTransaction();
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.CommandText = "HIST_PKG.PRC_FUNCTIONS_DELETE";

                // ODP.NET binds parameters by position unless BindByName is set, so these two must
                // stay in the procedure's order.
                myCommand.Parameters.Add("p_PAGE_ID", OracleDbType.Decimal, pageID, ParameterDirection.Input);
                myCommand.Parameters.Add("p_ORDER_ID", OracleDbType.Decimal, orderID, ParameterDirection.Input);
             
                myCommand.ExecuteNonQuery();
                // Commit comes only after ExecuteNonQuery returns. If the procedure throws,
                // control goes to the catch and the transaction is rolled back.
                myCommand.Transaction.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                // If Open or BeginTransaction threw, there is no transaction to roll back.
                if (myCommand.Transaction != null)
                    myCommand.Transaction.Rollback();
                log.Error(ex.Message);
                return ex.Message;
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when the catch
                // returns early.
                con.Close();
                myCommand.Dispose();
            }
        }
        #endregion
        #region LẤY DANH SÁCH CHỨC NĂNG
        /// <summary>
        /// Lists the functions of one page. It returns null, not an empty list, when the call
        /// throws, so callers must check for null.
        /// </summary>
        public static IList<HIST_PAGE_FUNCTIONS> GetPageFunctions(decimal pageID)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_PAGE_ID", OracleDbType.Decimal, pageID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIST_PAGE_FUNCTIONS>("HIST_PKG.PRC_GET_FUNCTIONS_PAGE", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region LẤY DANH SÁCH NHÓM CHỨC NĂNG
        /// <summary>
        /// Lists all menu pages through one ref cursor and returns null on error, like
        /// GetPageFunctions.
        /// </summary>
        public static IList<HIST_PAGES_MENU> GetPage()
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIST_PAGES_MENU>("HIST_PKG.PRC_PAGES_GET", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region XÓA NHÓM CHỨC NĂNG
        /// <summary>
        /// Deletes every page whose id is in the array in one procedure call, sending the ids as an
        /// associative array rather than making one call per id.
        /// </summary>
        public static string DeletePage(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_PAGE_ID", id, ParameterDirection.Input));
                int kq = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_PAGES_DELETE", lstParam);
                return kq == -1 ? "OK" : "Xóa chức năng thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        #endregion
    }
}
