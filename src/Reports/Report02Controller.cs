/*
 * Fetches the period summary rows from one stored procedure, filtered by month, quarter and year,
 * and returns them as a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.Reports;
using DalmevexMES.Common.DBHelper;
using System.Reflection;
using log4net;
using Oracle.ManagedDataAccess.Client;

namespace HIS_v2.BO.Reports
{
    public class Report02Controller
    {
        public static IList<Report02> GetReport(int? thang, int? quy, int? nam)
        {
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();

                // The three filters are sent as Oracle decimals. Each comes in as a nullable int,
                // so a caller may pass null for any of them.
                lstParam.Add(new OracleParameter("p_thang", OracleDbType.Decimal, thang, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_quy", OracleDbType.Decimal, quy, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_nam", OracleDbType.Decimal, nam, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<Report02>("HIKB_REPORT_PKG.PRC_RP_BAO_CAO_02", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            // Reached only after an exception. It returns an empty list, so a failed query looks
            // the same to callers as a period with no data.
            return new List<Report02>();
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
