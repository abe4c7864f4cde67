/*
 * Signs users in against Oracle stored procedures in HIST_PKG and keeps the signed-in user in
 * static fields that the whole process shares. Login finds the account rows by login name, checks
 * the lock flag, and compares an encrypted form of the typed password with the stored one. It also
 * sets userId, which LoadByUserID reads to fill userInfor, the unit details and the permission and
 * function tables. GetControlsOfPage and GetMenuAccess work out page access, and the rest update
 * sign-in data or build and reverse the password form.
 */
using HIS_v2.BO.Models;
using log4net;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using DalmevexMES.Common.DBHelper;
namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Most members are static. LoadByUserID, GetControlsOfPage and GetMenuAccess are instance
    /// methods, but they still read and write the static fields, so every instance sees the same
    /// user.
    /// </summary>
    public class LoginController
    {
        /// <summary>
        /// Logger named after this class. The catch blocks log only the exception message, so the
        /// stack trace is lost.
        /// </summary>
        private static readonly ILog log
            = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// GetControlsOfPage and UpdateCurrentUser each put a new Entities here on every call.
        /// Because the field is static, all callers share the same context slot.
        /// </summary>
        private static Entities db;
        /// <summary>
        /// Profile of the signed-in user. Login replaces it with an empty object, and LoadByUserID
        /// then fills its fields and its HIST_UNITS and HIDM_KHOA_PHONG children.
        /// </summary>
        public static HIST_USERS userInfor = new HIST_USERS();
        /// <summary>
        /// Filled by LoadByUserID from PRC_LOGIN_HIS_PERMISSION. It is an empty table until then.
        /// </summary>
        public static DataTable permissionsByUserId = new DataTable();
        /// <summary>
        /// Filled by LoadByUserID from PRC_LOGIN_HIS_FUNCTIONS. It is an empty table until then.
        /// </summary>
        public static DataTable functionsByUserId = new DataTable();
        /// <summary>
        /// Login sets this as soon as the account row is found, before the password is checked, so
        /// it holds the id even after a wrong password. LoadByUserID relies on it.
        /// </summary>
        public static decimal userId;

        /// <summary>
        /// Read from the appSettings key "connectionString" once, when the class is first used.
        /// Every procedure wrapper opens a new OracleConnection with it.
        /// </summary>
        private static string oradb = ConfigurationManager.AppSettings["connectionString"];

        /// <summary>
        /// Role types gathered by Login. It is null until the first successful login and is only
        /// replaced on a later success, so a failed attempt keeps the earlier list.
        /// </summary>
        public static List<string> lstRole;
        /// <summary>
        /// Set to true when a row of the signed-in account has IS_SUPPER = "Y". Login resets it at
        /// the start of every attempt.
        /// </summary>
        public static bool isRoleSupper;
        #region Public Methods
        /// <summary>
        /// Returns a status string that callers compare against. The checks run in order: a fixed
        /// message when no row is found, a fixed message when the account is disabled, "PSW" when
        /// the password does not match, "OK" on success, and "DB" for any exception.
        /// </summary>
        public static string Login(string loginName, string pass)
        {
            isRoleSupper = false;
            string UserID = "", PwdEncrypt = "";
            // LoginUserID is called outside the try block. On a database error it returns null, so
            // the tb.Rows access below throws inside the try and the catch turns it into "DB".
            DataTable tb = LoginUserID(loginName);
            userInfor = new HIST_USERS();
            try
            {
                if (tb.Rows.Count == 0) return "Tài khoản không tồn tại";
                // The first row supplies the id, the stored password and the enabled flag. Any
                // further rows matter only for the role loop.
                DataRow row = tb.Rows[0];
                LoginController.userId = decimal.Parse(row["USER_ID"].ToString());
                UserID = row["USER_ID"].ToString();
                PwdEncrypt = row["PASSWORD"].ToString();

                // The lock check comes before the password check, so a disabled account reports as
                // locked even when the password typed is wrong.
                if (row["ENABLED_FLAG"].ToString() == "N")
                {
                    return "Tài khoản đã bị khóa";
                }

                // The typed password is encrypted together with the id and must equal the stored
                // PASSWORD exactly. For example, id "15" and typed " abc " encrypt "15ABC", so the
                // stored value must have been built the same way.
                string befEncrypt = GenPasswordEncript(UserID, pass);


                if (befEncrypt == PwdEncrypt)
                {
                    lstRole = new List<string>();

                    // Each row adds its ROLE_TYPE. At the first row with IS_SUPPER = "Y", the flag
                    // is set and the loop stops. For example, rows A(N), B(Y), C give lstRole [A,
                    // B] and isRoleSupper true; C is never added.
                    foreach (DataRow row_ in tb.Rows)
                    {
                        if (row_["ROLE_TYPE"] != null)
                        {
                            lstRole.Add(row_["ROLE_TYPE"].ToString());
                        }
                        if (row_["IS_SUPPER"].ToString() == "Y")
                        {
                            isRoleSupper = true;
                            break;
                        }
                    }

                    return "OK";
                }
                else
                {
                    return "PSW";

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the caller receives "DB".
                LoginController.log.Error(ex.Message);
                return "DB";
            }
        }

        /// <summary>
        /// Needs userId from a prior Login; the cast to int drops any fraction. It makes four
        /// separate procedure calls, each on its own connection. Rows[0] of the user and unit
        /// tables is read without a count check, so an empty table (which is what a failed wrapper
        /// returns) throws out of this method.
        /// </summary>
        public void LoadByUserID()
        {
            decimal uid = userId;
            DataTable table = LoginUsers((int)uid);
            DataTable table2 = LoginUnit((int)uid);
            // These tables are assigned before the user row is parsed, so they are already updated
            // if a later unguarded Parse throws.
            LoginController.permissionsByUserId = LoginController.LoginPERMISSION((int)uid);
            LoginController.functionsByUserId = LoginController.LoginFUNCTIONS((int)uid);
            LoginController.userInfor.USER_ID = decimal.Parse(table.Rows[0]["USER_ID"].ToString());
            LoginController.userInfor.PASSWORD = table.Rows[0]["PASSWORD"].ToString();
            LoginController.userInfor.FULL_NAME = table.Rows[0]["FULL_NAME"].ToString();
            LoginController.userInfor.DEPT_ID = decimal.Parse(table.Rows[0]["DEPT_ID"].ToString());
            LoginController.userInfor.START_DATE = table.Rows[0]["START_DATE"].ToString();
            LoginController.userInfor.END_DATE = table.Rows[0]["END_DATE"].ToString();
            LoginController.userInfor.USER_GROUP = table.Rows[0]["USER_GROUP"].ToString();
            // Optional fields are parsed inside empty catch blocks. A value that won't parse, such
            // as the empty string a database null becomes, leaves the property at whatever the
            // fresh object from Login held.
            try
            {
                LoginController.userInfor.LAST_SIGNED_IN = DateTime.Parse(table.Rows[0]["LAST_SIGNED_IN"].ToString());
            }
            catch
            {
            }
            LoginController.userInfor.LOGIN_NAME = table.Rows[0]["LOGIN_NAME"].ToString();
            LoginController.userInfor.UNIT_ID = decimal.Parse(table.Rows[0]["UNIT_ID"].ToString());
            LoginController.userInfor.USER_DESC = table.Rows[0]["USER_DESC"].ToString();
            LoginController.userInfor.USER_CLASS = table.Rows[0]["USER_CLASS"].ToString();
            try
            {
                LoginController.userInfor.FAIL_LOGIN_COUNT = int.Parse(table.Rows[0]["FAIL_LOGIN_COUNT"].ToString());
            }
            catch
            {
            }
            LoginController.userInfor.ENABLED_FLAG = table.Rows[0]["ENABLED_FLAG"].ToString();
            LoginController.userInfor.TEL_NO = table.Rows[0]["TEL_NO"].ToString();
            LoginController.userInfor.IMG_PATH = table.Rows[0]["IMG_PATH"].ToString();
            try
            {
                LoginController.userInfor.UPDATED_BY = decimal.Parse(table.Rows[0]["UPDATED_BY"].ToString());
            }
            catch
            {
            }
            try
            {
                LoginController.userInfor.UPDATE_DATE = DateTime.Parse(table.Rows[0]["UPDATE_DATE"].ToString());
            }
            catch
            {
            }
            LoginController.userInfor.SHORT_NAME = table.Rows[0]["SHORT_NAME"].ToString();
            LoginController.userInfor.MA_BS = table.Rows[0]["MA_BS"].ToString();
            // Unit details come from the second table and go into a new HIST_UNITS object on every
            // load. UNIT_LEVEL at the end is parsed without a guard.
            LoginController.userInfor.HIST_UNITS = new HIST_UNITS();
            LoginController.userInfor.HIST_UNITS.LANG_CODE = table2.Rows[0]["LANG_CODE"].ToString();
            LoginController.userInfor.HIST_UNITS.DOMAIN_CODE = table2.Rows[0]["DOMAIN_CODE"].ToString();
            LoginController.userInfor.HIST_UNITS.MANAGMT_UNIT = table2.Rows[0]["MANAGMT_UNIT"].ToString();
            LoginController.userInfor.HIST_UNITS.UNIT_NAME = table2.Rows[0]["UNIT_NAME"].ToString();
            LoginController.userInfor.HIST_UNITS.LTURL = table2.Rows[0]["LTURL"].ToString();
            LoginController.userInfor.HIST_UNITS.LTUSERNAME = table2.Rows[0]["LTUSERNAME"].ToString();
            LoginController.userInfor.HIST_UNITS.LTPASSWORD = table2.Rows[0]["LTPASSWORD"].ToString();
            LoginController.userInfor.HIST_UNITS.FTPURL = table2.Rows[0]["FTPURL"].ToString();
            LoginController.userInfor.HIST_UNITS.FTPUSERNAME = table2.Rows[0]["FTPUSERNAME"].ToString();
            LoginController.userInfor.HIST_UNITS.FTPPASSWORD = table2.Rows[0]["FTPPASSWORD"].ToString();

            LoginController.userInfor.HIST_UNITS.MA_KHOA = table2.Rows[0]["MA_KHOA"].ToString();
            LoginController.userInfor.HIST_UNITS.OFFICE_TEL = table2.Rows[0]["OFFICE_TEL"].ToString();
            LoginController.userInfor.HIST_UNITS.UNIT_LEVEL = decimal.Parse(table2.Rows[0]["UNIT_LEVEL"].ToString());
            // No data is read for HIDM_KHOA_PHONG; it only gets an empty TEN_BP.
            LoginController.userInfor.HIDM_KHOA_PHONG = new HIDM_KHOA_PHONG();
            LoginController.userInfor.HIDM_KHOA_PHONG.TEN_BP = "";
        }
        #endregion
        #region Procedures
        /// <summary>
        /// Calls PRC_LOGIN_HIS once with five output ref cursors and fills the DataSet from them.
        /// On any exception it logs the message and returns an empty DataSet.
        /// </summary>
        public static DataSet Login(string loginName)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataSet dtSet = new DataSet();

            // A new connection is made per call. The finally block closes it and disposes the
            // adapter whether Fill succeeds or fails.
            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS";

                // ODP.NET binds parameters by position unless BindByName is set, so these Add
                // calls must follow the procedure's parameter order.
                adap.SelectCommand.Parameters.Add("p_LOGIN_NAME", OracleDbType.Varchar2, loginName, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_DATA", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);

                adap.SelectCommand.Parameters.Add("p_OUT_USER", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);
                adap.SelectCommand.Parameters.Add("p_OUT_UNIT", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);
                adap.SelectCommand.Parameters.Add("p_OUT_PERMISSION", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);
                adap.SelectCommand.Parameters.Add("p_OUT_FUNCTIONS", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataSet();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// Returns every row the procedure gives for one login name, so an account with several
        /// roles comes back as several rows that Login walks through.
        /// </summary>
        public static DataTable LoginUserID(string loginName)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_USERID";

                adap.SelectCommand.Parameters.Add("p_LOGIN_NAME", OracleDbType.Varchar2, loginName, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_USERID", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);

                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                // null, not an empty table, so that Login reports a database error.
                log.Error(ex.Message);
                return null;
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as the other wrappers, for PRC_LOGIN_HIS_DATA. It returns an empty table on
        /// error.
        /// </summary>
        public static DataTable LoginData(int UserId)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_DATA";

                // The int id is sent as an Oracle Decimal.
                adap.SelectCommand.Parameters.Add("InUID", OracleDbType.Decimal, UserId, System.Data.ParameterDirection.Input);
                adap.SelectCommand.Parameters.Add("p_OUT_DATA", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataTable();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// Returns the user row that LoadByUserID reads at Rows[0]. It returns an empty table on
        /// error, which makes that read throw.
        /// </summary>
        public static DataTable LoginUsers(int UserId)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_USER";

                adap.SelectCommand.Parameters.Add("InUID", OracleDbType.Decimal, UserId, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_USER", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataTable();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// Returns the unit row that LoadByUserID reads at Rows[0]. It returns an empty table on
        /// error.
        /// </summary>
        public static DataTable LoginUnit(int UserId)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_UNIT";

                adap.SelectCommand.Parameters.Add("InUID", OracleDbType.Decimal, UserId, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_UNIT", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataTable();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// The result is stored in permissionsByUserId by LoadByUserID. It is an empty table on
        /// error.
        /// </summary>
        public static DataTable LoginPERMISSION(int UserId)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_PERMISSION";

                adap.SelectCommand.Parameters.Add("InUID", OracleDbType.Decimal, UserId, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_PERMISSION", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataTable();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// The result is stored in functionsByUserId by LoadByUserID. It is an empty table on
        /// error.
        /// </summary>
        public static DataTable LoginFUNCTIONS(int UserId)
        {
            OracleDataAdapter adap = new OracleDataAdapter();
            DataTable dtSet = new DataTable();

            OracleConnection conn = new OracleConnection(oradb);
            try
            {
                if (conn.State != System.Data.ConnectionState.Open)
                {
                    conn.Open();
                }
                adap.SelectCommand = conn.CreateCommand();
                adap.SelectCommand.CommandType = System.Data.CommandType.StoredProcedure;
                adap.SelectCommand.CommandText = "HIST_PKG.PRC_LOGIN_HIS_FUNCTIONS";

                adap.SelectCommand.Parameters.Add("InUID", OracleDbType.Decimal, UserId, System.Data.ParameterDirection.Input);

                adap.SelectCommand.Parameters.Add("p_OUT_FUNCTIONS", OracleDbType.RefCursor, null, System.Data.ParameterDirection.Output);


                adap.Fill(dtSet);

                return dtSet;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new DataTable();
            }
            finally
            {
                conn.Close();
                adap.Dispose();
            }
        }

        /// <summary>
        /// Runs PRC_USERS_UPD_LASTLOGIN inside an explicit transaction and commits only after the
        /// procedure returns. FLAG is passed through unchanged.
        /// </summary>
        public static void UpdateLastLogin(decimal UserId, string FLAG)
        {

            OracleConnection conn = new OracleConnection(oradb);
            OracleCommand cmd = new OracleCommand();
            try
            {

                cmd.Connection = conn;
                // BeginTransaction needs an open connection, so Open must come first.
                conn.Open();
                cmd.Transaction = conn.BeginTransaction();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "HIST_PKG.PRC_USERS_UPD_LASTLOGIN";

                // Add parameters.
                cmd.Parameters.Add("p_USER_ID", OracleDbType.Decimal, UserId, ParameterDirection.Input);
                cmd.Parameters.Add("p_FLAG", OracleDbType.Varchar2, FLAG, ParameterDirection.Input);

                cmd.ExecuteNonQuery();

                cmd.Transaction.Commit();
            }
            catch (Exception ex)
            {
                // Transaction is still null if Open or BeginTransaction threw, and rollback runs
                // only when it was set. The message goes to the console rather than the log, and
                // nothing is rethrown, so the caller can't see the failure.
                if (cmd.Transaction != null)
                {
                    cmd.Transaction.Rollback();
                }
                Console.Write(ex.Message);
            }
            finally
            {
                conn.Close();
            }

        }
        #endregion
        #region Function call
        /// <summary>
        /// Returns the CONTROL_NAMEs the user may use on the page whose FILE_NAME equals
        /// controller. It merges the user's CONTROL_STRING rows into one summary and matches it,
        /// position by position, to the page's functions. Any exception, or no permission rows,
        /// gives an empty list.
        /// </summary>
        public List<string> GetControlsOfPage(decimal userID, string controller)
        {
            try
            {
                 db = new Entities();
                List<OracleParameter> Params = new List<OracleParameter>();
                List<string> lstPermiss = new List<string>();

                // Thêm param
                Params.Add(new OracleParameter("p_OUT_PERMISSION", OracleDbType.RefCursor, null, ParameterDirection.Output));
                // The decimal user id is sent as an Int32.
                Params.Add(new OracleParameter("p_USER_ID", OracleDbType.Int32, userID, ParameterDirection.Input));
                Params.Add(new OracleParameter("p_FILE_NAME", OracleDbType.Varchar2, controller, ParameterDirection.Input));

                // The output cursor is added first, ahead of the inputs, because the helper passes
                // the parameters in list order.
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIST_PKG.PRC_HIST_CHECK_PERMISSION", Params);

                if (dt.Rows.Count > 0)
                {
                    // If no page matches, currPage is null. The PAGE_ID access further down then
                    // throws and the catch returns an empty list.
                    HIST_PAGES_MENU currPage = (from e in db.HIST_PAGES_MENU where e.FILE_NAME == controller select e).FirstOrDefault();

                    // Finds the length of the longest CONTROL_STRING. For example, rows "101" and
                    // "01" give lenNo 3.
                    int lenNo = 0;
                    // Tìm max len row
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        int len = dt.Rows[i]["CONTROL_STRING"].ToString().Length;
                        if (i == 0) lenNo = len;
                        else
                        {
                            if (len > lenNo) lenNo = len;
                        }
                    }
                    // Bảng summary
                    String stringSmr = "";
                    // lập bảng summary
                    for (int i = 0; i <= lenNo - 1; i++)
                    {
                        // For each position, rows too short to reach it are skipped and the first
                        // "1" found wins. Otherwise the character kept is from the last row long
                        // enough, or "0" if none reach. For example, "100" and "010" give "110".
                        String sub = "0";
                        for (int j = 0; j <= dt.Rows.Count - 1; j++)
                        {
                            //lấy cột nhánh
                            String str = dt.Rows[j]["CONTROL_STRING"].ToString();
                            // Thêm kiểm tra, string độ dài bằng 0 thì skip
                            if (i + 1 > str.Length) continue;
                            // Cắt chuổi chạy cho đủ số lượng controller
                            sub = str.Substring(i, 1);
                            // Stopping here keeps the "1", so a later row's "0" cannot overwrite
                            // it.
                            if (sub == "1")
                            {
                                break;
                            }
                        }
                        stringSmr += sub;
                    }
                    // Functions are ordered by ORDER_ID so that the i-th function lines up with
                    // the i-th summary character.
                    var lstPageFunc = (db.HIST_PAGE_FUNCTIONS.Where(e => e.PAGE_ID == currPage.PAGE_ID)).OrderBy(e => e.ORDER_ID).ToList();
                    for (int i = 0; i <= lstPageFunc.Count - 1; i++)
                    {
                        // If the page has more functions than the summary has characters,
                        // Substring throws ArgumentOutOfRangeException, and the catch makes the
                        // whole result an empty list.
                        string add = stringSmr.Substring(i, 1);
                        if (add == "1")
                        {
                            // Thêm mã chức năng
                            lstPermiss.Add(lstPageFunc[i].CONTROL_NAME);
                        }
                    }
                    return lstPermiss;

                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new List<string>();
        }
        #endregion
        /// <summary>
        /// Returns the pages PRC_HIST_GET_PAGE_ACCESS allows for the user, with USER_ID sent as
        /// Int32. On an exception it logs the message and returns an empty list.
        /// </summary>
        public IList<HIST_PAGES_MENU> GetMenuAccess(HIST_USERS user)
        {
            try
            {
                List<OracleParameter> Params = new List<OracleParameter>();

                // Thêm param
                Params.Add(new OracleParameter("p_OUT_PAGE", OracleDbType.RefCursor, null, ParameterDirection.Output));
                Params.Add(new OracleParameter("p_USER_ID", OracleDbType.Int32, user.USER_ID, ParameterDirection.Input));

                return DatabaseOracle.ExecuteProcToList<HIST_PAGES_MENU>("HIST_PKG.PRC_HIST_GET_PAGE_ACCESS", Params);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new List<HIST_PAGES_MENU>();
        }
        /// <summary>
        /// Attaches the given user to a new context and changes it after attaching, so SaveChanges
        /// writes LAST_SIGNED_IN set to now. When hieuLuc is false, ENABLED_FLAG is also set to
        /// "N". Exceptions are not caught here.
        /// </summary>
        public static void UpdateCurrentUser(HIST_USERS user, bool hieuLuc = true)
        {
             db = new Entities();
            db.HIST_USERS.Attach(user);
            if (!hieuLuc)
            {
                user.ENABLED_FLAG = "N";
                user.LAST_SIGNED_IN = DateTime.Now;
                db.SaveChanges();
            }
            else
            {
                user.LAST_SIGNED_IN = DateTime.Now;
                db.SaveChanges();
            }
        }
        /// <summary>
        /// Encrypts the id followed by the trimmed, upper-cased password; with no id, it encrypts
        /// the password alone. For example, id "15" and " abc " encrypt "15ABC". The result must
        /// match the stored form that Login compares against.
        /// </summary>
        public static string GenPasswordEncript(string id, string pass)
        {
            string retVal = "";
            // The password-only form is used only when id is null or empty.
            var pwdEncrypt = Encription.Encrypt(pass.Trim().ToUpper(), true);
            if (!string.IsNullOrEmpty(id))
                retVal = Encription.Encrypt(id + pass.Trim().ToUpper(), true);
            else retVal = pwdEncrypt;
            return retVal;
        }

        /// <summary>
        /// Reverses GenPasswordEncript by decrypting and then dropping as many leading characters
        /// as id has. For example, id "15" and decrypted "15ABC" give "ABC". The password comes
        /// back upper-cased, because the encrypt step upper-cased it.
        /// </summary>
        public static string GenPasswordDecrypt(string id, string pass)
        {
            string retVal = "";
            var pwdDecrypt = Encription.Decrypt(pass.Trim(), true);
            if (!string.IsNullOrEmpty(id))
                retVal = pwdDecrypt.Substring(id.Length);
            else retVal = pwdDecrypt;
            return retVal;
        }
    }
}
