/*
 * Wraps two HIST_PKG stored procedures for organisational units: one saves a unit's full record
 * and the other deletes several units at once. Each method builds its own OracleParameter list,
 * runs it through DatabaseOracle.ExecuteProcNonQuery and turns the outcome into a string that is
 * "OK" on success. Any exception is logged through the shared class logger and its message
 * returned, so neither method throws to its caller. The logger is the only state kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using Oracle.ManagedDataAccess.Client;
using DalmevexMES.Common.DBHelper;
using HIS_v2.BO.Models;
using System.Reflection;
using log4net;

namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Static façade over the HIST_PKG unit procedures. Each call builds its own parameter list.
    /// </summary>
    public class UnitsController
    {
        /// <summary>
        /// Logger named after the declaring type and shared by both methods; only exception
        /// messages are written to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps each field of the HIST_UNITS object to one procedure parameter and calls
        /// HIST_PKG.PRC_HIST_UNITS_UPDATE; the same call is made whatever UNIT_ID holds.
        /// </summary>
        public static string InsertUnit(HIST_UNITS unit)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The list follows the procedure's parameter order, and each name and OracleDbType
                // has to match the procedure, so adding or removing a field means changing both
                // sides together.
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, unit.UNIT_ID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_CODE", OracleDbType.NVarchar2, unit.UNIT_CODE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_NAME", OracleDbType.NVarchar2, unit.UNIT_NAME, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_DESC", OracleDbType.NVarchar2, unit.UNIT_DESC, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_PARENT_ID", OracleDbType.Decimal, unit.UNIT_PARENT_ID, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OFFICE_TYPE", OracleDbType.NVarchar2, unit.OFFICE_TYPE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ADDRESS_1", OracleDbType.NVarchar2, unit.ADDRESS_1, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ADDRESS_2", OracleDbType.NVarchar2, unit.ADDRESS_2, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ADDRESS_3", OracleDbType.NVarchar2, unit.ADDRESS_3, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ADDRESS_4", OracleDbType.NVarchar2, unit.ADDRESS_4, System.Data.ParameterDirection.Input));
                // The audit fields UPDATED_BY and UPDATE_DATE are taken from the object as given
                // and not set here, so the caller has to fill them before saving.
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, unit.UPDATED_BY, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATE_DATE", OracleDbType.Date, unit.UPDATE_DATE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_LEVEL", OracleDbType.Decimal, unit.UNIT_LEVEL, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OFFICE_TEL", OracleDbType.NVarchar2, unit.OFFICE_TEL, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_WEBSITE", OracleDbType.NVarchar2, unit.WEBSITE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_EMAIL", OracleDbType.NVarchar2, unit.EMAIL, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DIRECTOR", OracleDbType.NVarchar2, unit.DIRECTOR, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CHIEF_ACCOUNTANT", OracleDbType.NVarchar2, unit.CHIEF_ACCOUNTANT, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MANAGMT_UNIT", OracleDbType.NVarchar2, unit.MANAGMT_UNIT, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DOMAIN_CODE", OracleDbType.NVarchar2, unit.DOMAIN_CODE, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ENABLED_FLAG", OracleDbType.NVarchar2, unit.ENABLED_FLAG, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LANG_CODE", OracleDbType.NVarchar2, unit.LANG_CODE, System.Data.ParameterDirection.Input));
                // The remaining fields, including the LT and FTP connection settings, are passed
                // through unchanged; this method does no checking of any of them.
                lstParam.Add(new OracleParameter("p_UNIT_CLASS", OracleDbType.Decimal, unit.UNIT_CLASS, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_IS_BIEU03", OracleDbType.NVarchar2, unit.IS_BIEU03, System.Data.ParameterDirection.Input));
                // Property and parameter names differ here (LTURL feeds p_LT_URl, FTPURL feeds
                // p_FTPURL), so renaming one side does not rename the other.
                lstParam.Add(new OracleParameter("p_LT_URl", OracleDbType.NVarchar2, unit.LTURL, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LT_USERNAME", OracleDbType.NVarchar2, unit.LTUSERNAME, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LTPASSWORD", OracleDbType.NVarchar2, unit.LTPASSWORD, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_FTPURL", OracleDbType.NVarchar2, unit.FTPURL, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_FTPUSERNAME", OracleDbType.NVarchar2, unit.FTPUSERNAME, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_FTPPASSWORD", OracleDbType.NVarchar2, unit.FTPPASSWORD, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_KHOA", OracleDbType.NVarchar2, unit.MA_KHOA, System.Data.ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_GENERAL_ACCOUNTING", OracleDbType.NVarchar2, unit.GENERAL_ACCOUNTING, System.Data.ParameterDirection.Input));


                // A -1 result counts as success; anything else returns a failure message.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_HIST_UNITS_UPDATE", lstParam);
                // The failure text is chosen by UNIT_ID: 0 gives the first message and any other
                // id the second.
                return result == -1 ? "OK" : (unit.UNIT_ID == 0 ? "Thêm mới đơn vị thất bại !" : "Cập nhật thông tin đơn vị thất bại !");
            }
            catch (Exception ex)
            {
                // A null unit or any database error ends up here; the message is logged and handed
                // back as the result.
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Deletes every id in the array with one procedure call rather than one call per id.
        /// </summary>
        public static string DeleteUnit(decimal[] id)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The ids go to the procedure as a single decimal associative array.
                lstParam.Add(DatabaseOracle.CreateDecimalAssociativeArray("p_UNIT_ID", id, System.Data.ParameterDirection.Input));

                int result = DatabaseOracle.ExecuteProcNonQuery("HIST_PKG.PRC_UNITS_DELETE", lstParam);
                // Any result other than -1 gives one fixed message, whatever the reason for the
                // failure.
                return result == -1 ? "OK" : "Xóa đơn vị thất bại, đơn vị đang được sử dụng !";
            }
            catch (Exception ex)
            {
                // Exceptions are logged and their message returned in place of "OK", matching
                // InsertUnit.
                log.Error(ex.Message);
                return ex.Message;
            }
        }
    }
}
