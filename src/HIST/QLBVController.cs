/*
 * Runs one of two qlbh_util_pkg procedures for a visit id, each in its own connection and
 * transaction, passing today's date as text. Each method returns true once its procedure has run
 * and been committed. On any error it rolls back and returns false, writing the message to the
 * console rather than the log.
 */
using System;
using Oracle.ManagedDataAccess.Client;
using System.Configuration;
using System.Data;
using log4net;
using System.Reflection;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIST
{
    public class QLBVController
    {
        /// <summary>
        /// Read once when the class is first used; each call opens a new connection with it.
        /// </summary>
        static string oradb = ConfigurationManager.AppSettings["connectionString"];
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
#region tinh_qlbh
        public static Boolean tinh_qlbh_01(string id_luot_kham)
        {
            OracleConnection con = new OracleConnection(oradb);
            OracleCommand myCommand = new OracleCommand();
            try
            {
                myCommand.Connection = con;
                con.Open();
                myCommand.Transaction = con.BeginTransaction();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qlbh_util_pkg.pr_update_qlbh_truoc_in_01";
                // ODP.NET binds by position unless BindByName is set, so these two parameters must
                // stay in this order.
                myCommand.Parameters.Add("p_id_luot_kham", OracleDbType.Varchar2, id_luot_kham, ParameterDirection.Input);
                // The date is the local date at the moment of the call, formatted as an
                // eight-digit year-month-day string. Calls just before and just after midnight
                // therefore send different days.
                myCommand.Parameters.Add("p_ngay_tinh", OracleDbType.Varchar2, DateTime.Now.ToString("yyyyMMdd"), ParameterDirection.Input);
                myCommand.ExecuteNonQuery();
                
                myCommand.Transaction.Commit();
               
                return true;
            }
            catch (Exception ex)
            {
                // If Open or BeginTransaction failed, there is no transaction to roll back.
                if (myCommand.Transaction != null)
                    myCommand.Transaction.Rollback();
                Console.Write(ex.Message);
                return false;
            }
            finally
            {
                // Closes the connection on every path, including after a rollback.
                con.Close();
            }
        }

        public static Boolean tinh_qlbh_02(string id_luot_kham)
        {
            OracleConnection con = new OracleConnection(oradb);
            OracleCommand myCommand = new OracleCommand();
            try
            {
                myCommand.Connection = con;
                con.Open();
                myCommand.Transaction = con.BeginTransaction();
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "qlbh_util_pkg.pr_update_qlbh_truoc_in_02";
                myCommand.Parameters.Add("p_id_luot_kham", OracleDbType.Varchar2, id_luot_kham, ParameterDirection.Input);
                myCommand.Parameters.Add("p_ngay_tinh", OracleDbType.Varchar2, DateTime.Now.ToString("yyyyMMdd"), ParameterDirection.Input);
                myCommand.ExecuteNonQuery();

                myCommand.Transaction.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Same guard as in tinh_qlbh_01: no transaction exists if Open or BeginTransaction
                // threw.
                if (myCommand.Transaction != null)
                    myCommand.Transaction.Rollback();
                Console.Write(ex.Message);
                return false;
            }
            finally
            {
                con.Close();
            }
        }
#endregion tinh_qlbh
    }
    
}
