/*
 * Runs the Oracle procedure HIDM_DANH_MUC_PKG.PRC_GET_NHOM_CP_BY_LOAI for one loai value and maps
 * the rows it returns into a list of NHOM_CP objects.
 */
using HIS_v2.BO.Models.HIDM;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DalmevexMES.Common.DBHelper;

namespace HIS_v2.BO.HIDM
{
    public class NhomCPController
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public IList<NHOM_CP> GetNhomCP(int loai)
        {
            try
            {
                List<OracleParameter> param = new List<OracleParameter>()
                {
                new OracleParameter("p_loai", loai),
                new OracleParameter("p_OUT_DATA",OracleDbType.RefCursor){Direction=ParameterDirection.Output}
                };
                DataTable dt = DatabaseOracle.ExecuteProcTable("HIDM_DANH_MUC_PKG.PRC_GET_NHOM_CP_BY_LOAI", param);
                return DatabaseOracle.CreateListFromTable<NHOM_CP>(dt);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Any failure is logged and turned into an empty list, so a caller cannot tell a
                // failed query from a group with no rows.
                return new List<NHOM_CP>();
            }

        }
    }
}
