/*
 * Loads cost statement data for one visit in three variants that share the same shape: a header
 * row from one common procedure, then detail rows from a procedure picked by the type argument.
 * The three methods differ only in which procedure names the type maps to, and each fills the same
 * Report01_02Model fields. Errors are caught and logged by message only, and the model is returned
 * as far as it got, so a caller cannot tell a failed query from an empty one.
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
    /// <summary>
    /// Stateless: every member is static, and the only shared state is the logger.
    /// </summary>
    public class Report01_02Controller
    {
        /// <summary>
        /// Returns the header plus detail rows for the given visit. Type picks the detail
        /// procedure: 2 and 3 select their own, and any other value falls back to the 01 variant.
        /// </summary>
        public static Report01_02Model GetReport(string luotKham, int type)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                // A second, separate parameter list is built for the detail call so it does not
                // reuse objects already bound to the header call.
                List<OracleParameter> lstParam_02 = new List<OracleParameter>();
                lstParam_02.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_02.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    // Header and detail are filled independently, so if the detail call throws,
                    // the header set here stays in the returned model.
                    data.report01_02 = lst.FirstOrDefault();
                }

                // Example: type 1, 0 or 7 all leave the _01 name, type 2 overwrites it with _02,
                // and type 3 with _03. The two ifs never both apply because type holds one value.
                String procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01";
                if (type == 2) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_02";
                if (type == 3) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03";

                DataTable t1 = DatabaseOracle.ExecuteProcTable(procName, lstParam_02);
                List<Report01_02_Table> lstDetail = DatabaseOracle.CreateListFromTable<Report01_02_Table>(t1);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    // An empty detail result leaves report01_02_Tables as the constructor set it
                    // rather than assigning an empty list.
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
        /// Same flow as GetReport, but it defaults to the _001 procedure and uses _002 for type 2.
        /// Type 3 still reaches the shared _03 procedure.
        /// </summary>
        public static Report01_02Model GetReport01(string luotKham, int type)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                List<OracleParameter> lstParam_02 = new List<OracleParameter>();
                lstParam_02.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_02.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    data.report01_02 = lst.FirstOrDefault();
                }

                String procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_001";
                if (type == 2) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_002";
                if (type == 3) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03";

                DataTable t1 = DatabaseOracle.ExecuteProcTable(procName, lstParam_02);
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
        /// Same flow again, with the _0_001 default and _0_002 for type 2. Type 3 maps to the same
        /// _03 procedure as in the other two methods, so all three give identical detail for type
        /// 3.
        /// </summary>
        public static Report01_02Model GetReport_001(string luotKham, int type)
        {
            Report01_02Model data = new Report01_02Model();
            try
            {
                List<OracleParameter> lstParam = new List<OracleParameter>();
                lstParam.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));

                List<OracleParameter> lstParam_02 = new List<OracleParameter>();
                lstParam_02.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Varchar2, luotKham, ParameterDirection.Input));
                lstParam_02.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable t = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam);
                List<Report01_02> lst = DatabaseOracle.CreateListFromTable<Report01_02>(t);
                if (lst != null && lst.Count > 0)
                {
                    data.report01_02 = lst.FirstOrDefault();
                }

                String procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_0_001";
                if (type == 2) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_0_002";
                if (type == 3) procName = "HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_03";

                DataTable t1 = DatabaseOracle.ExecuteProcTable(procName, lstParam_02);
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
        /// Logger named after the declaring type. As a static field it is initialized before any of
        /// the methods above can reach the catch blocks that use it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
