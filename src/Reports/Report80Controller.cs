/*
 * Runs two Oracle stored procedures for a second report and returns their rows as typed lists,
 * built exactly like Report79Controller but calling the PRC_RP_BAO_CAO_80 procedures. Each method
 * builds six inputs plus one ref-cursor output, executes the procedure through
 * DatabaseOracle.ExecuteProcTable and hands the table to DatabaseOracle.CreateListFromTable. Apart
 * from the static logger, the methods share no state and need no call order. Any exception becomes
 * a logged message and an empty list.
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
    public class Report80Controller
    {
        /// <summary>
        /// Logger named after Report80Controller, created once in the static initializer from the
        /// running method's declaring type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The list created here is what comes back if anything throws. A successful call returns
        /// the list built from the procedure's table instead.
        /// </summary>
        public static IList<Report80> GetReport(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, string doituong)
        {
            IList<Report80> lstReport = new List<Report80>();
            try
            {
                #region Truyen tham số

                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang, System.Data.ParameterDirection.Input));
                // nam goes as its decimal text, for example 12 as "12". A missing year does not
                // throw on ToString.
                lstParam.Add(new OracleParameter("p_Nam", OracleDbType.Varchar2, nam.ToString(), System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TuNgay", OracleDbType.Varchar2, tuNgay, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DenNgay", OracleDbType.Varchar2, denNgay, System.Data.ParameterDirection.Input));
                // Only unitId is bound as Decimal; every other input is Varchar2.
                lstParam.Add(new OracleParameter("p_UnitId", OracleDbType.Decimal, unitId, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DoiTuong", OracleDbType.Varchar2, doituong, System.Data.ParameterDirection.Input));
                // Rows come back through this ref-cursor output. Under ODP.NET's default
                // positional binding, the order of these seven parameters must match the
                // procedure's signature.
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, System.Data.ParameterDirection.Output));
                #endregion

                var dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_80", lstParam);
                return DatabaseOracle.CreateListFromTable<Report80>(dt);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return lstReport;
        }

        /// <summary>
        /// Mirrors GetReport, differing only in calling the _Excel procedure and mapping rows to
        /// Report79_80_Excel, the type Report79Controller's Excel method also returns.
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

                var dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_80_Excel", lstParam);
                return DatabaseOracle.CreateListFromTable<Report79_80_Excel>(dt);
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, so the stack trace and any inner exception are not
                // recorded.
                log.Error(ex.Message);
            }
            return lstReport;
        }
    }
}
