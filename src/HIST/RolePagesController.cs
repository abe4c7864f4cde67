/*
 * Wraps role stored procedures in the HIST_PKG Oracle package: saving a role, listing roles,
 * assigning pages with control strings to a role, deleting roles in bulk and reading one role's
 * page settings. Every method builds a fresh OracleParameter list and hands it to DatabaseOracle,
 * so the logger is the only thing calls share. Write methods return the string "OK" on success and
 * a message otherwise, while the read methods return null or an empty list on error, so callers
 * must check each method's result in its own way. The small classes at the end carry the page,
 * function and tree rows used by these calls and their callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.Models;
using System.Reflection;
using log4net;

namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Static façade over the HIST_PKG role procedures. Each call builds its own parameter list.
    /// </summary>
    public class RolePagesController
    {
        /// <summary>
        /// One logger for the class, named after the declaring type and shared by every static
        /// method; only the exception message is logged, not the stack trace.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Sends all eight role fields to one procedure; the result is "OK" or a message meant for
        /// display, and no exception escapes to the caller.
        /// </summary>
        public static string UpdateRole(HIST_ROLES role)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // Parameters are added in the order the procedure receives them, and each name and
                // OracleDbType has to match its signature.
                lstParam.Add(new OracleParameter("p_ROLE_ID", OracleDbType.Decimal, role.ROLE_ID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ROLE_DESC", OracleDbType.NVarchar2, role.ROLE_DESC, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ROLE_TYPE", OracleDbType.NVarchar2, role.ROLE_TYPE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.NVarchar2, role.ENABLED_FLAG, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SCOPE", OracleDbType.NVarchar2, role.SCOPE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.NVarchar2, role.DOMAIN_CODE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, role.UNIT_ID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LAST_UPDATED_BY", OracleDbType.Decimal, role.LAST_UPDATED_BY, System.Data.ParameterDirection.Input));                

                // A return of -1 counts as success; any other value falls through to a failure
                // message.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_ROLE_UPDATE", lstParam);
                // The failure text depends only on ROLE_ID: 0 picks the first message and any
                // other id the second, while the procedure call itself is the same in both cases.
                return result == -1 ? "OK" : (role.ROLE_ID == 0 ? "Thêm mới nhóm quyền thất bại !" : "Cập nhật thông tin nhóm quyền thất bại !");
            }
            catch (Exception ex)
            {
                // On any exception, including a null role, the message is logged and returned in
                // place of "OK", so callers compare the result with "OK" rather than catching.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Reads every role through an output ref cursor that DatabaseOracle turns into a list.
        /// </summary>
        public static IList<HIST_ROLES> GetRoles()
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));

                return DatabaseOracle.ExecuteProcToList<HIST_ROLES>("HIST_PKG.PRC_ROLES_GET", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Unlike GetPageSetting, an error here yields null rather than an empty list.
                return null;
            }
        }

        /// <summary>
        /// Saves a role's page assignments in one call, passing the page ids both as a decimal
        /// array and as one comma-joined string, alongside a parallel array of control strings.
        /// </summary>
        public static string UpdateRolePage(decimal roleID, List<FunctionSetting> lstfunc)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ids and ctrlstr come from the same list in the same order, so index i of each
                // describes the same entry; for entries with PAGE_ID 3 and 7 the joined string is
                // "3,7". A null lstfunc throws here, and its message becomes the return value.
                decimal[] ids = lstfunc.Select(x => x.PAGE_ID).ToArray();
                String idstr = String.Join(",", ids);
                String[] ctrlstr = lstfunc.Select(x => x.CONTROL_STRING).ToArray();

                lstParam.Add(new OracleParameter("p_ROLE_ID", OracleDbType.Decimal, roleID, System.Data.ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_PAGE_ID", ids, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LIST_PAGE_ID", OracleDbType.NVarchar2, idstr, System.Data.ParameterDirection.Input));
                lstParam.Add(DatabaseOracle.CreateStringAssociativeArray("p_CONTROL_STRING", ctrlstr, System.Data.ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_ROLE_PAGE_UPDATE", lstParam);
                return result == -1 ? "OK" : "Cập nhật thông tin nhóm quyền chức năng thất bại";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }



        /// <summary>
        /// Deletes all the given role ids in one procedure call by passing them as an associative
        /// array.
        /// </summary>
        public static string DeleteRole(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_ROLE_ID", id, System.Data.ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_ROLES_DELETE", lstParam);
                return result == -1 ? "OK" : "Xóa nhóm quyền thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Reads the page settings of one role; roleID goes in and the rows come back through the
        /// ref cursor.
        /// </summary>
        public static IList<PageSetting> GetPageSetting(decimal roleID)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ROLE_ID", OracleDbType.Decimal, roleID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT_DATA", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));

                return DatabaseOracle.ExecuteProcToList<PageSetting>("HIST_PKG.PRC_GET_PAGE_FUNCTION", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Errors give an empty list, so callers can enumerate the result without a null
                // check.
                return new List<PageSetting>();
            }
        }
    }

    /// <summary>
    /// Row shape for the results of GetPageSetting.
    /// </summary>
    public class PageSetting
    {
        public decimal PAGE_ID { get; set; }
        public string CONTROL_STRING { get; set; }
        public decimal ROLE_ID { get; set; }
        public string PAGE_NAME { get; set; }
        public string CONTROL { get; set; }
        public decimal ORDER_ID { get; set; }

    }
    public class FunctionItem
    {
        public decimal PAGE_ID { get; set; }
        public string CONTROL_NAME { get; set; }
        public string BIT { get; set; }
    }
    /// <summary>
    /// One entry handed to UpdateRolePage: a page id paired with its control string.
    /// </summary>
    public class FunctionSetting
    {
        public decimal PAGE_ID { get; set; }
        public string CONTROL_STRING { get; set; }
    }

    /// <summary>
    /// Tree row whose MODULE_ID is derived from MODULE_ID_ rather than stored.
    /// </summary>
    public class TreeItem
    {
        public string MODULE_ID_ { get; set; }
        /// <summary>
        /// A read-only label computed on each get: a known module code such as "HIKH" maps to its
        /// fixed label, and any other code, including null, gives an empty string.
        /// </summary>
        public string MODULE_ID
        {
            get
            {

                switch (MODULE_ID_)
                {
                    case "HIST":
                        return "Quản trị hệ thống";
                    case "HIDM":
                        return "Danh mục";
                    case "HIKH":
                        return "Quản lý kho";
                    case "HIKB":
                        return "Khám bệnh";
                    case "HISE":
                        return "Tra cứu";
                    case "HIRP":
                        return "Báo cáo";
                    default:
                        return "";
                }
            }
        }
        public decimal PAGE_ID { get; set; }
        public decimal ORDER_ID { get; set; }
        public string PAGE_NAME { get; set; }
        public string CONTROL_NAME { get; set; }
        public string CONTROL_DESC { get; set; }

    }
}
