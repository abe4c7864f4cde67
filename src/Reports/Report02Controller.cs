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
        /// <summary>
        /// On any exception it logs the message and returns an empty list instead of null, so
        /// callers can enumerate the result without a null check.
        /// </summary>
        public static IList<Report02> GetReport(int? thang, int? quy, int? nam)
        {
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();

                lstParam.Add(new OracleParameter("p_err_code", OracleDbType.Varchar2, 250, ParameterDirection.Output));
                // thang, quy and nam are not passed to the procedure. Only the p_err_code output
                // parameter, sized to 250 characters, is bound.
                return DatabaseOracle.ExecuteProcToList<Report02>("HIDM_DANH_MUC_DUOC_PKG.PRC_INSERT_DM_HANG", lstParam);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new List<Report02>();
        }

        private static List<OracleParameter> lstParam = new List<OracleParameter>();
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static Entities db = new Entities();
    }
}
