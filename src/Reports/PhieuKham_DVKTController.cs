/*
 * Builds the printable model for one visit by passing the visit id string to two stored procedures
 * in turn. The first procedure supplies a single header row and the second a list of service rows,
 * both mapped into one Report01_02Model. Failures are logged, and a possibly half-filled model is
 * returned instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.Reports;
using DalmevexMES.Common.DBHelper;
using System.Reflection;
using log4net;
using Oracle.ManagedDataAccess.Client;

namespace HIS_v2.BO.Reports
{
    public class PhieuKham_DVKTController
    {
        public static Report01_02Model GetReport(string luotKham)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                // Each procedure gets its own parameter list, so the two calls share no parameter
                // objects, including the output cursor that the first call fills.
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                List<OracleParameter> lstParam_01 = new List<OracleParameter>();
                lstParam_01.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_01.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    // Only the first row is kept, so any extra rows are dropped. An empty result
                    // leaves the header as the constructor set it.
                    data.report01_02 = lst.FirstOrDefault();
                }
                DataTable t1 = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_PhieuKham_DVKT", lstParam_01);
                List<PhieuKham_DVKT> lstPhieuKham_DVKT = DatabaseOracle.CreateListFromTable<PhieuKham_DVKT>(t1);
                if (lstPhieuKham_DVKT != null && lstPhieuKham_DVKT.Count > 0)
                {
                    data.phieuKham_DVKT = lstPhieuKham_DVKT;
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the model is still returned with whatever was
                // set before the failure.
                log.Error(ex.Message);
            }
            return data;
        }
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
