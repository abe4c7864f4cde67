/*
 * Builds the model for a visit's drug documents in two steps: it reads the visit header from
 * PRC_RP_BANG_KE_CHI_PHI_01_02, then reads the drug lines from a second procedure. It stores the
 * first header row in report01_02 and the full line list in donThuoc. GetReport reads the lines
 * from PRC_RP_Don_Thuoc by visit id alone, while GetReportPLT reads them from
 * PRC_RP_PHIEU_LINH_THUOC and also passes a print date. Both calls run in one try block, so a
 * failure in the header query skips the line query. Any error is logged by message and a partly
 * filled model is returned.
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
    public class DonThuocController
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

               
                // Each procedure call is given its own parameter list rather than reusing
                // lstParam1.
                List<OracleParameter> lstParam2 = new List<OracleParameter>();
                lstParam2.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Decimal, luotKham, ParameterDirection.Input));
                lstParam2.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam1);

                var headers = DatabaseOracle.CreateListFromTable<Report01_02>(dt);
                
                // Only the first header row is kept; any further rows returned by the procedure
                // are dropped.
                if(headers != null && headers.Count > 0)
                    m.report01_02 = headers.FirstOrDefault();
                

                DataTable dt2 = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_Don_Thuoc", lstParam2);

                var drugLines = DatabaseOracle.CreateListFromTable<DonThuoc>(dt2);

                // donThuoc is assigned only when at least one line came back, so an empty cursor
                // leaves it at whatever the model's default is.
                if (drugLines != null && drugLines.Count > 0)
                    m.donThuoc = drugLines;
            }
            catch(Exception ex)
            {
                log.Error(ex.Message);
            }

            return m;

           
           
        }

        public static Report01_02Model GetReportPLT(string luotKham, DateTime ngayIn)
        {

            Report01_02Model m = new Report01_02Model();

            try
            {

                List<OracleParameter> lstParam1 = new List<OracleParameter>();
                lstParam1.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Decimal, luotKham, ParameterDirection.Input));
                lstParam1.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                // p_ngay_in is bound as an Oracle DATE from ngayIn and is sent only to the
                // drug-line procedure, not to the header one.
                List<OracleParameter> lstParam2 = new List<OracleParameter>();
                lstParam2.Add(new OracleParameter("p_id_luot_kham", OracleDbType.Decimal, luotKham, ParameterDirection.Input));
                lstParam2.Add(new OracleParameter("p_ngay_in", OracleDbType.Date, ngayIn, ParameterDirection.Input));
                lstParam2.Add(new OracleParameter("FV_RP_CURSOR", OracleDbType.RefCursor, ParameterDirection.Output));


                DataTable dt = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_BANG_KE_CHI_PHI_01_02", lstParam1);

                var headers = DatabaseOracle.CreateListFromTable<Report01_02>(dt);

                if (headers != null && headers.Count > 0)
                    m.report01_02 = headers.FirstOrDefault();


                DataTable dt2 = DatabaseOracle.ExecuteProcTable("HIKB_REPORT_PKG.PRC_RP_PHIEU_LINH_THUOC", lstParam2);

                var drugLines = DatabaseOracle.CreateListFromTable<DonThuoc>(dt2);

                if (drugLines != null && drugLines.Count > 0)
                    m.donThuoc = drugLines;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }

            return m;



        }
    }
}
