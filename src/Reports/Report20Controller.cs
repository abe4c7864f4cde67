/*
 * Runs the report 20 stored procedures in HIKB_REPORT_NEW_PKG and maps each returned cursor to a
 * list of Report20 objects. Both methods build the same ordered parameter list, seven inputs
 * followed by the FV_RP_CURSOR ref cursor. Each calls DatabaseOracle.ExecuteProcTable and converts
 * the DataTable with CreateListFromTable, and the two differ only in the procedure they name. They
 * share nothing but the static logger, and any exception becomes a logged message and an empty
 * list.
 */
using System;
using System.Collections.Generic;

using HIS_v2.BO.Models;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using log4net;
using HIS_v2.BO;
using HIS_v2.BO.Models.Reports;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.Reports
{
    public class Report20Controller
    {
        /// <summary>
        /// Logger named after this class through reflection, shared by both methods.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns one Report20 per row from PRC_RP_BAO_CAO_20, with the filters passed through
        /// unchanged.
        /// </summary>
        public static IList<Report20> GetReport(string thang, int? nam, decimal unitId, string tuNgay, string denNgay,string doituong, string noingoai)
        {

            try
            {
                // Keep this order in step with the procedure's arguments, because ODP.NET binds by
                // position unless BindByName is set.
                var lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_Thang", OracleDbType.Varchar2, thang,
           ParameterDirection.Input));
                // The year goes as text in a Varchar2 parameter, not as a number.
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
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_20", lstParam);

                // Maps the DataTable rows to Report20 objects one for one.
                return DatabaseOracle.CreateListFromTable<Report20>(dt);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the empty list below is returned, so a failure
                // looks like a report with no rows.
                log.Error(ex.Message);
            }
            return new List<Report20>();
        }
        /// <summary>
        /// Same parameter list and mapping as GetReport, pointed at PRC_RP_BAO_CAO_20_Excel
        /// instead.
        /// </summary>
        public static IList<Report20> GetReport_Excel(string thang, int? nam, decimal unitId, string tuNgay, string denNgay, string doituong, string noingoai)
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
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_NEW_PKG.PRC_RP_BAO_CAO_20_Excel", lstParam);

                return DatabaseOracle.CreateListFromTable<Report20>(dt);
            }
            catch (Exception ex)
            {
                // Same catch behaviour as GetReport: log the message and return an empty list.
                log.Error(ex.Message);
            }
            return new List<Report20>();
        }
    }
}
