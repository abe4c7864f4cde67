/*
 * Builds the type 03 cost statement for one visit from a header row returned by the _03_H
 * procedure and detail rows from a second procedure, merged into the same Report01_02Model used by
 * the other cost statement reports. The two public methods share the header query and differ only
 * in the detail procedure, _03_T versus _03_TT. Exceptions are logged by message and swallowed, so
 * callers always get a model back, which may be partly or wholly unfilled.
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
    public class Report03Controller
    {
        /// <summary>
        /// Detail rows come from _03_T. The header is the first row of _03_H, and any further
        /// header rows are ignored.
        /// </summary>
        public static Report01_02Model GetReport(string luotKham)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                // Separate parameter list for the detail call, so neither call works with
                // parameters already bound to the other.
                List<OracleParameter> lstParam_01 = new List<OracleParameter>();
                lstParam_01.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_01.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03_H", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    data.report01_02 = lst.FirstOrDefault();
                }

                DataTable t1 = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03_T", lstParam_01);
                List<Report01_02_Table> lstDetail = DatabaseOracle.CreateListFromTable<Report01_02_Table>(t1);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    // Assigned only when at least one detail row came back. A failure in the
                    // header call skips this entirely because both calls sit in one try block.
                    data.report01_02_Tables = lstDetail;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);

            }
            return data;

        }

        /// <summary>
        /// Identical to GetReport except that detail rows come from _03_TT, so the header part of
        /// both reports is the same for one visit.
        /// </summary>
        public static Report01_02Model GetReport_03(string luotKham)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                List<OracleParameter> lstParam_01 = new List<OracleParameter>();
                lstParam_01.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_01.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03_H", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    data.report01_02 = lst.FirstOrDefault();
                }

                DataTable t1 = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03_TT", lstParam_01);
                List<Report01_02_Table> lstDetail = DatabaseOracle.CreateListFromTable<Report01_02_Table>(t1);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    data.report01_02_Tables = lstDetail;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);

            }
            return data;

        }

        /// <summary>
        /// Shared class logger. Only the exception message is written, so stack traces and inner
        /// exceptions are not recorded.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
