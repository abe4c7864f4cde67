/*
 * Fetches the header data for one visit's report by running the Oracle procedure
 * PRC_RP_BANG_KE_CHI_PHI_01_02 through the DatabaseOracle helper, mapping the returned cursor rows
 * to Report01_02 objects and keeping only the first. Failures are logged by message and swallowed,
 * so callers always receive a model, with report01_02 left unassigned when the call fails or
 * returns no rows.
 */
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using log4net;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.Reports
{
    public class BienLaiThuTienController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static Report01_02Model GetReport(string luotKham)
        {
            
            Report01_02Model m = new Report01_02Model();

            try
            {

                List<OracleParameter> lstParam1 = new List<OracleParameter>();
                lstParam1.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Decimal, luotKham, ParameterDirection.Input));
                lstParam1.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam1);

                var headers = DatabaseOracle.CreateListFromTable<Report01_02>(dt);
                
                if(headers != null && headers.Count > 0)
                    m.report01_02 = headers.FirstOrDefault();
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }

            return m;
        }
    }
}
