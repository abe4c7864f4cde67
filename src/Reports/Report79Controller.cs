/*
 * Runs two Oracle stored procedures for one report and returns their rows as typed lists. Each
 * static method builds the same seven parameters (six inputs and one ref-cursor output) and calls
 * DatabaseOracle.ExecuteProcTable with a procedure name. It then passes the resulting table to
 * DatabaseOracle.CreateListFromTable. The two methods differ only in the procedure they call and
 * the row type they return. The static logger is the only shared state, and the methods can be
 * called in any order.
 */
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.Reports;
using System;
using System.Collections.Generic;
using System.Reflection;
using DalmevexMES.Common.DBHelper;
using Oracle.ManagedDataAccess.Client;
using log4net;

namespace HIS_v2.BO.Reports
{
    public class Report79Controller
    {
        /// <summary>
        /// Logger named after this class. It is resolved once, in the static initializer, through
        /// the declaring type of the running method.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns an empty list, never null, when any step throws. Only the exception message is
        /// logged, so the caller cannot tell a failed call from a report with no rows.
        /// </summary>
        public static IList<Report79> GetReport(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, string doituong)
        {
            IList<Report79> lstReport = new List<Report79>();
            try
            {
                #region Truyen tham số

                var lstParam = new List<OracleParameter>();
                // thang, tuNgay, denNgay and doituong are passed through unchanged as Varchar2.
                // Their format is whatever the procedure expects, and nothing here validates them.
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang, System.Data.ParameterDirection.Input));
                // The year goes as text: a value of 7 is sent as "7". Calling ToString on a null
                // int? does not throw.
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(), System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay, System.Data.ParameterDirection.Input));
                // unitId is the only input sent as a number rather than as text.
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong, System.Data.ParameterDirection.Input));
                // The procedure returns its rows through this ref-cursor output. ODP.NET binds by
                // position unless BindByName is set, so if the helper leaves that default, this
                // order must match the procedure's parameter order.
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));
                #endregion

                var dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_79", lstParam);
                return DatabaseOracle.CreateListFromTable<Report79>(dt);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return lstReport;
        }

        /// <summary>
        /// Same parameters and error handling as GetReport, but it calls the _Excel procedure and
        /// maps to Report79_80_Excel. Report80Controller's Excel method returns the same row type.
        /// </summary>
        public static IList<Report79_80_Excel> GetReport_Excel(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, string doituong)
        {
            IList<Report79_80_Excel> lstReport = new List<Report79_80_Excel>();
            try
            {
                #region Truyen tham số

                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(), System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));
                #endregion

                var dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_79_Excel", lstParam);
                return DatabaseOracle.CreateListFromTable<Report79_80_Excel>(dt);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return lstReport;
        }
    }
}
