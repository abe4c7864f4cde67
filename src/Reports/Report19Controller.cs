/*
 * Runs Oracle stored procedures for report 19, and for a summary shared with reports 20 and 21,
 * and turns each result cursor into typed objects. Every method takes the same path. It builds an
 * ordered list of input parameters ending in a ref cursor output named FV_RP_CURSOR, hands it with
 * a package-qualified procedure name to DatabaseOracle.ExecuteProcTable, and maps the returned
 * DataTable through CreateListFromTable. The methods share only the static logger and keep no
 * other state, so they can be called in any order. Any exception is logged by its message and
 * turned into an empty result instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using log4net;
using HIS_v2.BO;
using HIS_v2.BO.Models.Reports;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.Reports
{
    /// <summary>
    /// Holds only static methods, so callers never create an instance.
    /// </summary>
    public class Report19Controller
    {
        /// <summary>
        /// One logger per class, named after the declaring type found by reflection; every catch
        /// block below writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns one Report19 per row that PRC_RP_BAO_CAO_19 yields for the given thang, nam,
        /// tuNgay, denNgay, unitId, doituong and noingoai values. The strings are passed through
        /// unchanged, so any checking of their format is left to the procedure.
        /// </summary>
        public static IList<Report19> GetReport(string thang, int? nam, decimal unitId, string tuNgay, string denNgay,string doituong, string noingoai)
        {

            try
            {
                // ODP.NET binds parameters by position unless BindByName is set, so the order of
                // these Add calls must match the procedure's argument order unless
                // ExecuteProcTable turns on name binding.
                var lstParam= new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang,
           ParameterDirection.Input));
                // The nullable year is sent as Varchar2 in its text form, so the procedure
                // receives a string rather than a number.
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(),
               ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId,
   ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NOI_NGOAI", OracleDbType.Varchar2, noingoai,
ParameterDirection.Input));
                // The output ref cursor is the channel through which the procedure returns its
                // rows; it is declared last, after all inputs.
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor,
                          ParameterDirection.Output));
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_19", lstParam);

                // Each DataTable row becomes one Report19 through CreateListFromTable.
                return DatabaseOracle.CreateListFromTable<Report19>(dt);
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace. Control then falls through to
                // the empty list below, so a failed call and a report with no rows look the same
                // to the caller.
                log.Error(ex.Message);
            }
            return new List<Report19>();
        }

        /// <summary>
        /// Returns a single summary record from PRC_RP_BAO_CAO_192021_TongHop. Compared with
        /// GetReport, it adds noiTru as a numeric filter, drops noingoai and adds an error-code
        /// output.
        /// </summary>
        public static Report19_20_21_TongHop GetReport_TongHop(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, int noiTru, string doituong)
        {

            try
            {
                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang,
           ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(),
               ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId,
   ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NoiTru", OracleDbType.Decimal, noiTru,
   ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor,
                          ParameterDirection.Output));
                // A second output, a Varchar2 of up to 2000 characters that starts as an empty
                // string. It sits after the cursor, so it is last in the positional order.
                lstParam.Add(new OracleParameter("p_ERR_CODE", OracleDbType.Varchar2, 2000, "",
                       ParameterDirection.Output));
                
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_192021_TongHop", lstParam);

                var lst = DatabaseOracle.CreateListFromTable<Report19_20_21_TongHop>(dt);
                // Only the first row is kept: a cursor with three rows yields the first row's
                // values, and the other two are dropped. A null or empty list yields a new
                // Report19_20_21_TongHop with default field values.
                if (lst != null && lst.Count > 0)
                {
                    return lst.FirstOrDefault();
                }
                else
                {
                    return new Report19_20_21_TongHop();
                }
               
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            // Reached only after an exception, so the caller gets the same default-valued object
            // as for an empty result.
            return new Report19_20_21_TongHop();
        }
        /// <summary>
        /// Summary variant that calls a procedure in HIKB_REPORT_PKG instead of HIKB_REPORT_NEW_PKG
        /// and adds the baoHiem, ma_khoa, mabv and tuyen filters. Its first-row-or-default handling
        /// matches GetReport_TongHop.
        /// </summary>
        public static Report19_20_21_TongHop GetReport_TongHopTC(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, int noiTru,  string baoHiem, string ma_khoa, string mabv,int tuyen)
        {

            try
            {
                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang,
           ParameterDirection.Input));
                // Unlike the other methods, this one binds the year as Decimal using the nullable
                // int itself, not its text form.
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Decimal, nam,
               ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId,
   ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NoiTru", OracleDbType.Decimal, noiTru,
   ParameterDirection.Input));
                // baoHiem travels under the parameter name p_BHYT.
                lstParam.Add(new OracleParameter("p_BHYT", OracleDbType.Varchar2, baoHiem,
   ParameterDirection.Input));
                // The list order here is p_mabv, p_Tuyen, then p_ma_khoa, while the method
                // signature has ma_khoa first. Under positional binding the procedure sees this
                // list order, not the signature order.
                lstParam.Add(new OracleParameter("p_mabv", OracleDbType.Varchar2, mabv,
   ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Tuyen", OracleDbType.Decimal, tuyen,
ParameterDirection.Input));                        
                lstParam.Add(new OracleParameter("p_ma_khoa", OracleDbType.Varchar2, ma_khoa,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor,
                          ParameterDirection.Output));
                lstParam.Add(new OracleParameter("p_ERR_CODE", OracleDbType.Varchar2, 2000, "",
                       ParameterDirection.Output));

                // Note the different package name from the other calls in this class.
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BAO_CAO_192021_TC", lstParam);

                var lst = DatabaseOracle.CreateListFromTable<Report19_20_21_TongHop>(dt);
                if (lst != null && lst.Count > 0)
                {
                    return lst.FirstOrDefault();
                }
                else
                {
                    return new Report19_20_21_TongHop();
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new Report19_20_21_TongHop();
        }

        /// <summary>
        /// Uses the same inputs, parameter list and mapping as GetReport; only the procedure name
        /// differs. The Report19 fields that get filled therefore depend on the columns
        /// PRC_RP_BAO_CAO_19_Excel returns.
        /// </summary>
        public static IList<Report19> GetReport_Excel(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, string doituong, string noingoai)
        {

            try
            {
                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang,
           ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(),
               ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId,
       ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong,
         ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NOI_NGOAI", OracleDbType.Varchar2, noingoai,
ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor,
                          ParameterDirection.Output));
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_19_Excel", lstParam);

                return DatabaseOracle.CreateListFromTable<Report19>(dt);
              
            }
            catch (Exception ex)
            {
                // Same handling as the other catches: log the message, then return an empty list.
                log.Error(ex.Message);
            }
            return new List<Report19>();
        }
    }
}
