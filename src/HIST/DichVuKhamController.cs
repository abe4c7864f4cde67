/*
 * Wraps Oracle stored procedures for reception work and keeps an in-memory list of ordered
 * services with their cost split. Read methods open a fresh OracleConnection from the configured
 * string and fill a DataTable from an output ref cursor. On any exception they log the message and
 * return an empty table, or an empty string. Write methods run one procedure inside a transaction
 * and report success as a bool. The service-list methods work only on the static DICH_VU list and
 * the static CO_BHYT and MUC_HUONG values, so callers must set those before merging quantities,
 * and every caller in the process shares that state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Configuration;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.HIKH;

namespace HIS_v2.BO.HIST
{
    /// <summary>
    /// Every member is static, so the class is never instantiated, and its fields and properties
    /// act as process-wide state shared by all callers.
    /// </summary>
    public class DichVuKhamController
    {
        /// <summary>
        /// Read once when the type initializes; every method builds its own OracleConnection from
        /// this string and closes it in its finally block.
        /// </summary>
        private static string oradb = ConfigurationManager.AppSettings["connectionString"];
        /// <summary>
        /// Only the read methods report errors here; the write methods send their error text to the
        /// console instead.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Multiplier applied last when UpdateSoLuongDichVu computes BHTT, after DON_GIA, SO_LUONG
        /// and TY_LE; with 0 the BHTT share is always 0.
        /// </summary>
        public static decimal MUC_HUONG { get; set; }
        public static decimal KHOA_CONG_KHAM { get; set; }
        public static decimal? MA_KHOA { get; set; }
        public static decimal? MA_BAC_SY { get; set; }
        /// <summary>
        /// Must hold a value before UpdateSoLuongDichVu runs, because it reads CO_BHYT.Value, which
        /// throws InvalidOperationException when the nullable is empty; false makes BENH_NHAN_TT
        /// equal THANH_TIEN.
        /// </summary>
        public static bool? CO_BHYT { get; set; }
        public static string NGAY_TT { get; set; }

        /// <summary>
        /// The working service list that every Add, Update, Delete and Check method reads or
        /// mutates in place; RefeshDichVu swaps in a new list, so a reference taken earlier keeps
        /// pointing at the old one.
        /// </summary>
        public static List<HIKB_DICH_VU> DICH_VU = new List<HIKB_DICH_VU>();
        public static List<HIKB_DICH_VU> S_DICH_VU = new List<HIKB_DICH_VU>();

        // MA_BENH_VIEN
        private static DataTable dtbv;  // store date from Database
        /// <summary>
        /// Lookup value that produced dtbv; the cache is reused only when a later call passes an
        /// equal string.
        /// </summary>
        private static string dtbvValue;
        /// <summary>
        /// Returns the hospital table of value, kept from the last non-empty lookup when value is
        /// the same, and sets maBenh from its first row.
        /// </summary>
        public static DataTable Get_benh_vien_by(string value, ref string maBenh)
        {
            // chi load 1 lan
            maBenh = "";
            // A cache hit for the same value skips the database.
            if (dtbv != null && dtbv.Rows.Count > 0 && dtbvValue == value)
            {
                // Reads the code from the cached first row; the cache is only ever filled with a
                // non-empty table, so Rows[0] exists here.
                maBenh = dtbv.Rows[0]["MA_BENH_VIEN"].ToString();
                return dtbv;
            }

            // A fresh adapter and table per call; the adapter is disposed in finally, and the
            // table is either returned or kept as the cache.
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "BENH_VIEN_GET_BY";
                    // OracleCommand binds parameters by position unless BindByName is set, so the
                    // order of these Add calls must match the procedure's parameter order, with
                    // the ref cursor last.
                    nguon.SelectCommand.Parameters.Add("oValue", OracleDbType.Varchar2, value, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("CURPARAM", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    // Fill opens the returned ref cursor and copies all of its rows and columns
                    // into thenguon.
                    nguon.Fill(thenguon);
                    // Only a non-empty result replaces the cache, so a lookup that finds nothing
                    // leaves the previous value's table in place.
                    if (thenguon.Rows.Count > 0)
                    {
                        dtbv = thenguon;
                        dtbvValue = value;
                    }
                    // With zero rows, Rows[0] throws; the catch below logs it and returns a new
                    // empty table, and maBenh stays as the empty string set at the start.
                    maBenh = thenguon.Rows[0]["MA_BENH_VIEN"].ToString();
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    // Callers cannot tell a database failure from a value with no match, since
                    // both end in an empty table and an empty maBenh.
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Returns every row of HIDM_DVHC_GET_ALL with no filter and no caching, so each call makes
        /// a round trip to the database.
        /// </summary>
        public static DataTable Get_all_DVHC()
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_DVHC_GET_ALL";
                    nguon.SelectCommand.Parameters.Add("p_CUR_DVHC", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    // The table's columns come entirely from the cursor, so callers depend on the
                    // column names chosen by the procedure.
                    return thenguon;
                }
                catch (Exception ex)
                {
                    // Only the message is logged, not the stack trace; the caller gets an empty
                    // table with no columns.
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Same flow as Get_all_DVHC; only the procedure differs, HIDM_DVHC_GET_USE, whose
        /// filtering is left to the database.
        /// </summary>
        public static DataTable Get_all_DVHC_Use()
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_DVHC_GET_USE";
                    nguon.SelectCommand.Parameters.Add("p_CUR_DVHC", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Loads the full HIDM_BENH_VIEN_GET_ALL result each call and, unlike Get_benh_vien_by,
        /// keeps no cache.
        /// </summary>
        public static DataTable Get_all_benh_vien()
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_BENH_VIEN_GET_ALL";
                    nguon.SelectCommand.Parameters.Add("p_CUR", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Same as Get_all_benh_vien but calls HIDM_BENH_VIEN_GET_USE; both bind a single output
        /// cursor named p_CUR.
        /// </summary>
        public static DataTable Get_all_benh_vien_use()
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_BENH_VIEN_GET_USE";
                    nguon.SelectCommand.Parameters.Add("p_CUR", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Reads the HIDM_MA_TAI_NAN_GET_ALL cursor into a table; on failure the result is an empty
        /// table, the same as when no rows exist.
        /// </summary>
        public static DataTable Get_tai_nan()
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_MA_TAI_NAN_GET_ALL";
                    nguon.SelectCommand.Parameters.Add("p_CUR", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Passes both ids as Varchar2 inputs ahead of the output cursor; the matching rules for
        /// the two ids live in the package procedure.
        /// </summary>
        public static DataTable Get_hidm_benh_nhan_bhyt_by(string id_benh_nhan, string idluotkham)
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_TIEP_DON_PKG.GET_HIDM_BENH_NHAN_BHYT_BY";
                    nguon.SelectCommand.Parameters.Add("p_ID_BENH_NHAN", OracleDbType.Varchar2, id_benh_nhan, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("p_ID_LUOT_KHAM", OracleDbType.Varchar2, idluotkham, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("FV_PV_CURSOR", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Returns only the first column of the first row that GetIDBN yields for the given unit
        /// id, as text.
        /// </summary>
        public static string Get_ma_bn(string unid_id)
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "GetIDBN";
                    nguon.SelectCommand.Parameters.Add("p_unit_id", OracleDbType.Varchar2, unid_id, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("p_cursor", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    // An empty cursor makes Rows[0] throw, which the catch turns into an empty
                    // string, the same result as a connection failure.
                    return thenguon.Rows[0][0].ToString();
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return "";
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Like Get_hidm_benh_nhan_bhyt_by but adds p_SO_THE as a third input, placed before the
        /// cursor to keep positional binding right.
        /// </summary>
        public static DataTable Get_hidm_benh_nhan_bhyt_by_st(string id_benh_nhan, string id_luot_kham, string so_the)
        {
            OracleDataAdapter nguon = new OracleDataAdapter();
            DataTable thenguon = new DataTable();

            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                try
                {
                    mConnect.Open();
                    nguon.SelectCommand = mConnect.CreateCommand();
                    nguon.SelectCommand.CommandType = CommandType.StoredProcedure;
                    nguon.SelectCommand.CommandText = "HIDM_TIEP_DON_PKG.GET_HIDM_BENH_NHAN_BHYT_BY_ST";
                    nguon.SelectCommand.Parameters.Add("p_ID_BENH_NHAN", OracleDbType.Varchar2, id_benh_nhan, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("p_ID_LUOT_KHAM", OracleDbType.Varchar2, id_luot_kham, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("p_SO_THE", OracleDbType.Varchar2, so_the, ParameterDirection.Input);
                    nguon.SelectCommand.Parameters.Add("FV_PV_CURSOR", OracleDbType.RefCursor, null, ParameterDirection.Output);
                    nguon.Fill(thenguon);
                    return thenguon;
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally { mConnect.Close(); nguon.Dispose(); }
            }
        }

        /// <summary>
        /// Sends every field of BNThe to PROC_HIDM_BENH_NHAN_UPDATE in one call; true means the
        /// procedure ran and the commit succeeded, not that any row changed.
        /// </summary>
        public static bool UPDATE_BENHNHAN(HIDM_BENH_NHAN BNThe)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    // The transaction must be attached to the command before ExecuteNonQuery,
                    // because Oracle rejects a command whose transaction differs from the
                    // connection's open one.
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "PROC_HIDM_BENH_NHAN_UPDATE";
                    // Thirty-six inputs bound by position; adding or reordering a procedure
                    // parameter requires the same change here, or values land in the wrong columns
                    // without any error.
                    oraCmd.Parameters.Add("p_ID_BENH_NHAN", OracleDbType.Varchar2, BNThe.ID_BENH_NHAN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_UNIT_ID", OracleDbType.Decimal, BNThe.UNIT_ID, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DOMAIN_CODE", OracleDbType.Varchar2, BNThe.DOMAIN_CODE, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HO_TEN", OracleDbType.Varchar2, BNThe.HO_TEN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_TEN_KHONG_DAU", OracleDbType.Varchar2, BNThe.TEN_KHONG_DAU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_BHYT", OracleDbType.Varchar2, BNThe.SO_BHYT, ParameterDirection.Input);
                    // GIOI_TINH is bound as Char here but as Varchar2 in InsertThemThe, so the two
                    // procedures receive the same property with different Oracle types.
                    oraCmd.Parameters.Add("p_GIOI_TINH", OracleDbType.Char, BNThe.GIOI_TINH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGAY_SINH", OracleDbType.Varchar2, BNThe.NGAY_SINH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DIA_CHI", OracleDbType.Varchar2, BNThe.DIA_CHI, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DIA_CHI_HC", OracleDbType.Varchar2, BNThe.DIA_CHI_HC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_DT", OracleDbType.Varchar2, BNThe.SO_DT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HAN_BHYT_TU", OracleDbType.Varchar2, BNThe.HAN_BHYT_TU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HAN_BHYT_DEN", OracleDbType.Varchar2, BNThe.HAN_BHYT_DEN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_MA_DKKBD", OracleDbType.Varchar2, BNThe.MA_DKKBD, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NOI_DKKBD", OracleDbType.Varchar2, BNThe.NOI_DKKBD, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_CO_BHYT", OracleDbType.Decimal, BNThe.CO_BHYT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DAN_TOC", OracleDbType.Varchar2, BNThe.DAN_TOC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_QUOC_TICH", OracleDbType.Varchar2, BNThe.QUOC_TICH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_IMG_PATH", OracleDbType.Varchar2, BNThe.IMG_PATH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGUOI_THAN", OracleDbType.Varchar2, BNThe.NGUOI_THAN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_BN_HT_CU", OracleDbType.Varchar2, BNThe.ID_BN_HT_CU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_THUOC_VUNG_KK", OracleDbType.Varchar2, BNThe.THUOC_VUNG_KK, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGHE_NGHIEP", OracleDbType.Varchar2, BNThe.NGHE_NGHIEP, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_CMT_HC", OracleDbType.Varchar2, BNThe.SO_CMT_HC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_GHI_CHU", OracleDbType.Varchar2, BNThe.GHI_CHU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGAY_DOI_THE_BHYT", OracleDbType.Varchar2, BNThe.NGAY_DOI_THE_BHYT, ParameterDirection.Input);
                    // The only Date-typed input; the other date-like fields such as NGAY_SINH and
                    // HAN_BHYT_TU go as Varchar2, so their text format is left to the procedure.
                    oraCmd.Parameters.Add("p_LAST_UPDATE_DATE", OracleDbType.Date, BNThe.LAST_UPDATE_DATE, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_LAST_UPDATED_BY", OracleDbType.Decimal, BNThe.LAST_UPDATED_BY, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ENABLED_FLAG", OracleDbType.Char, BNThe.ENABLED_FLAG, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DU_5_NAM_BH", OracleDbType.Char, BNThe.DU_5_NAM_BH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DU_6_THANG_LT", OracleDbType.Char, BNThe.DU_6_THANG_LT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_KHONG_CUNG_CT", OracleDbType.Char, BNThe.KHONG_CUNG_CT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGAY_BD_KO_CCT", OracleDbType.Varchar2, BNThe.NGAY_BD_KO_CCT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_DAN_TOC", OracleDbType.Decimal, BNThe.ID_DAN_TOC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_QUOC_TICH", OracleDbType.Decimal, BNThe.ID_QUOC_TICH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_QH_NGUOI_THAN", OracleDbType.Decimal, BNThe.ID_QH_NGUOI_THAN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_DT_NGUOI_THAN", OracleDbType.Varchar2, BNThe.SO_DT_NGUOI_THAN, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    // Commit happens only after ExecuteNonQuery returns without throwing; an
                    // exception from the procedure jumps to the rollback instead.
                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // If Open or BeginTransaction throws, Transaction is still null, so the null
                    // check keeps the catch from throwing a second exception.
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    // Errors go to the console rather than the log, so in a service process they
                    // are easy to lose; the caller only sees false.
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Inserts one HIDM_BENH_NHAN_BHYT row through the package procedure inside its own
        /// transaction; nineteen inputs, bound by position.
        /// </summary>
        public static bool InsertThemThe(HIDM_BENH_NHAN_BHYT BNThe)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "HIDM_TIEP_DON_PKG.Insert_hidm_benh_nhan_bhyt";
                    // ID_LUOT_KHAM comes first here, ahead of ID_BENH_NHAN, which is the reverse
                    // of the read procedures' order; the order must follow this procedure's
                    // signature.
                    oraCmd.Parameters.Add("p_ID_LUOT_KHAM", OracleDbType.Varchar2, BNThe.ID_LUOT_KHAM, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_BENH_NHAN", OracleDbType.Varchar2, BNThe.ID_BENH_NHAN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HO_TEN", OracleDbType.Varchar2, BNThe.HO_TEN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_TEN_KHONG_DAU", OracleDbType.Varchar2, BNThe.TEN_KHONG_DAU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_BHYT", OracleDbType.Varchar2, BNThe.SO_BHYT, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_GIOI_TINH", OracleDbType.Varchar2, BNThe.GIOI_TINH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGAY_SINH", OracleDbType.Varchar2, BNThe.NGAY_SINH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DIA_CHI", OracleDbType.Varchar2, BNThe.DIA_CHI, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_DIA_CHI_HC", OracleDbType.Varchar2, BNThe.DIA_CHI_HC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HAN_BHYT_TU", OracleDbType.Varchar2, BNThe.HAN_BHYT_TU, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_HAN_BHYT_DEN", OracleDbType.Varchar2, BNThe.HAN_BHYT_DEN, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_MA_DKKBD", OracleDbType.Varchar2, BNThe.MA_DKKBD, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NOI_DKKBD", OracleDbType.Varchar2, BNThe.NOI_DKKBD, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_NGAY_AP_DUNG", OracleDbType.Varchar2, BNThe.NGAY_AP_DUNG, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_THUOC_VUNG_KK", OracleDbType.Varchar2, BNThe.THUOC_VUNG_KK, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_IS_THE_CHINH", OracleDbType.Varchar2, BNThe.IS_THE_CHINH, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_DIA_CHI_HC", OracleDbType.Decimal, BNThe.ID_DIA_CHI_HC, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_IS_DOI_THE", OracleDbType.Decimal, BNThe.IS_DOI_THE, ParameterDirection.Input);
                    // MUC_HUONG here is the card object's own value, not the static MUC_HUONG
                    // property used by the in-memory cost calculation.
                    oraCmd.Parameters.Add("p_MUC_HUONG", OracleDbType.Decimal, BNThe.MUC_HUONG, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Removes the row matched by the three keys; the method's argument order (idbn, idlk,
        /// sbhyt) differs from the binding order below, so the mapping must be kept by name.
        /// </summary>
        public static bool DeleteThemThe(string idbn, string idlk, string sbhyt)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "HIDM_TIEP_DON_PKG.Delete_hidm_benh_nhan_bhyt";
                    // idlk is bound first to match the procedure's positional order, even though
                    // it is the second method argument.
                    oraCmd.Parameters.Add("p_ID_LUOT_KHAM", OracleDbType.Varchar2, idlk, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_ID_BENH_NHAN", OracleDbType.Varchar2, idbn, ParameterDirection.Input);
                    oraCmd.Parameters.Add("p_SO_BHYT", OracleDbType.Varchar2, sbhyt, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Deletes by visit id through DEL_HIKB_CLS_BYLK in a transaction; true does not tell how
        /// many rows were removed.
        /// </summary>
        public static bool DeleteCLSByIDLK(string idlk)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "DEL_HIKB_CLS_BYLK";
                    oraCmd.Parameters.Add("p_LK", OracleDbType.Varchar2, idlk, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Same pattern as DeleteCLSByIDLK but calls DEL_HIKB_CK_BYLK; the two are separate
        /// transactions, so calling both is not atomic.
        /// </summary>
        public static bool DeleteCKByIDLK(string idlk)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "DEL_HIKB_CK_BYLK";
                    oraCmd.Parameters.Add("p_LK", OracleDbType.Varchar2, idlk, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Runs DEL_LUOT_KHAM_BYLK in its own transaction; any ordering against the CLS and CK
        /// deletes is up to the caller and the database constraints.
        /// </summary>
        public static bool DeleteLuotKham(string idlk)
        {
            using (OracleConnection mConnect = new OracleConnection(oradb))
            {
                OracleCommand oraCmd = new OracleCommand();
                try
                {
                    oraCmd.Connection = mConnect;
                    mConnect.Open();
                    oraCmd.Transaction = mConnect.BeginTransaction();

                    oraCmd.CommandType = CommandType.StoredProcedure;
                    oraCmd.CommandText = "DEL_LUOT_KHAM_BYLK";
                    oraCmd.Parameters.Add("p_LK", OracleDbType.Varchar2, idlk, ParameterDirection.Input);
                    oraCmd.ExecuteNonQuery();

                    oraCmd.Transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    if (oraCmd.Transaction != null) oraCmd.Transaction.Rollback();
                    Console.Write(ex.Message);
                    return false;
                }
                finally { mConnect.Close(); }
            }
        }

        /// <summary>
        /// Replaces the list rather than clearing it, so any list previously obtained from DICH_VU
        /// keeps its old entries.
        /// </summary>
        public static void RefeshDichVu()
        {
            DICH_VU = new List<HIKB_DICH_VU>();
        }

        /// <summary>
        /// Appends without the duplicate check used by AddDichVuKham, so the same entry can appear
        /// twice.
        /// </summary>
        public static void AddCongKham(HIKB_DICH_VU dv)
        {
            DICH_VU.Add(dv);
        }

        /// <summary>
        /// Merges or appends: CheckData returns true only for a DICH_VU_KY_THUAT entry with the
        /// same id, type and NGAY_Y_LENH, so only those have their quantity added to the existing
        /// row; every other type is appended as a new row.
        /// </summary>
        public static void AddDichVuKham(HIKB_DICH_VU dv)
        {
            bool kiemtra = CheckData((decimal)dv.ID_DICH_VU, dv.LOAI_DICH_VU, dv.NGAY_Y_LENH);
            if (!kiemtra)
            {
                DICH_VU.Add(dv);
            }
            else
            {
                // Passes the new item's SO_LUONG as the amount to add; the new object itself is
                // discarded, so its prices are not used.
                UpdateSoLuongDichVu((decimal)dv.ID_DICH_VU, dv.LOAI_DICH_VU, (decimal)dv.SO_LUONG, dv.NGAY_Y_LENH);
            }
        }

        /// <summary>
        /// Requires a matching entry to exist and CO_BHYT to be set; a missing entry leaves
        /// CurrentDV null and the first property access throws.
        /// </summary>
        public static void UpdateSoLuongDichVu(decimal idDichVu, int loaiDichVu, decimal soLuong, string ngayYLenh)
        {
            // Both branches run the same arithmetic; they differ only in whether LOAI_DICH_VU is
            // part of the match.
            if (loaiDichVu == (int)HIKB_DICH_VU.LoaiDichVu.CongKham)
            {
                // THANH_TIEN is divided by the old SO_LUONG to recover a unit price, then
                // multiplied by the new total; for example 300 over 2 gives 150, adding 1 makes
                // SO_LUONG 3 and THANH_TIEN 450. A zero SO_LUONG gives no unit price.
                var CurrentDV = DICH_VU.FirstOrDefault(x => x.ID_DICH_VU == idDichVu && x.LOAI_DICH_VU == loaiDichVu && x.NGAY_Y_LENH == ngayYLenh);

                // donGia
                CurrentDV.THANH_TIEN = CurrentDV.THANH_TIEN / CurrentDV.SO_LUONG;
                // SO_LUONG
                CurrentDV.SO_LUONG += soLuong;
                // THANH_TIEN
                CurrentDV.THANH_TIEN = CurrentDV.THANH_TIEN * CurrentDV.SO_LUONG;
                // BHTT
                CurrentDV.BHTT = CO_BHYT.Value ? (CurrentDV.TRONG_DMBH == "Y" ? ((CurrentDV.DON_GIA ?? 0) * CurrentDV.SO_LUONG * (CurrentDV.TY_LE ?? 0)) * MUC_HUONG : 0) : 0;
                // BENH_NHAN_TT
                CurrentDV.BENH_NHAN_TT = CO_BHYT.Value ? (CurrentDV.THANH_TIEN - CurrentDV.BHTT) - CurrentDV.NGUON_KHAC : CurrentDV.THANH_TIEN;
            }
            else
            {
                // Matches on id and date only, taking the first entry in list order. With CO_BHYT
                // true, TRONG_DMBH "Y", DON_GIA 150, SO_LUONG 3, TY_LE 1 and MUC_HUONG 0.8, BHTT
                // is 360 and BENH_NHAN_TT is 450 minus 360 minus NGUON_KHAC.
                var CurrentDV = DICH_VU.FirstOrDefault(x => x.ID_DICH_VU == idDichVu && x.NGAY_Y_LENH == ngayYLenh);

                // donGia
                CurrentDV.THANH_TIEN = CurrentDV.THANH_TIEN / CurrentDV.SO_LUONG;
                // SO_LUONG
                CurrentDV.SO_LUONG += soLuong;
                // THANH_TIEN
                CurrentDV.THANH_TIEN = CurrentDV.THANH_TIEN * CurrentDV.SO_LUONG;
                // BHTT
                CurrentDV.BHTT = CO_BHYT.Value ? (CurrentDV.TRONG_DMBH == "Y" ? ((CurrentDV.DON_GIA ?? 0) * CurrentDV.SO_LUONG * (CurrentDV.TY_LE ?? 0)) * MUC_HUONG : 0) : 0;
                // BENH_NHAN_TT
                CurrentDV.BENH_NHAN_TT = CO_BHYT.Value ? (CurrentDV.THANH_TIEN - CurrentDV.BHTT) - CurrentDV.NGUON_KHAC : CurrentDV.THANH_TIEN;
            }
        }

        /// <summary>
        /// Removes at most one entry, the first match; List.Remove with a null match removes
        /// nothing and does not throw, so true is also returned when nothing matched.
        /// </summary>
        public static bool DeleteDichVu(decimal idDichVu, int loaiDichVu, string ngayYLenh)
        {
            try
            {
                // CongKham entries match on id and type only, so the date argument is ignored and
                // the first such entry is removed whatever its NGAY_Y_LENH.
                if (loaiDichVu == (int)HIKB_DICH_VU.LoaiDichVu.CongKham)
                {
                    var CurrentDV = DICH_VU.FirstOrDefault(x => x.ID_DICH_VU == idDichVu && x.LOAI_DICH_VU == loaiDichVu);
                    DICH_VU.Remove(CurrentDV);
                }
                else if (loaiDichVu == (int)HIKB_DICH_VU.LoaiDichVu.GIUONG)
                {
                    // GIUONG entries need id, type and date all to match, so the same bed service
                    // on different dates is kept apart.
                    var CurrentDV = DICH_VU.FirstOrDefault(x => x.ID_DICH_VU == idDichVu && x.LOAI_DICH_VU == loaiDichVu && x.NGAY_Y_LENH == ngayYLenh);
                    DICH_VU.Remove(CurrentDV);
                }
                else
                {
                    // Other types ignore LOAI_DICH_VU, so an entry of a different type with the
                    // same id and date can be the one removed.
                    var CurrentDV = DICH_VU.FirstOrDefault(x => x.ID_DICH_VU == idDichVu && x.NGAY_Y_LENH == ngayYLenh);
                    DICH_VU.Remove(CurrentDV);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites NGAY_Y_LENH on every CongKham entry and leaves all other types unchanged.
        /// </summary>
        public static void UpdateNgayYLCK(string ngayYLenh)
        {
            foreach (HIKB_DICH_VU item in DICH_VU)
            {
                // Setting a property on the current item does not change the list itself, so
                // changing it inside the foreach is allowed.
                if (item.LOAI_DICH_VU == (int)HIKB_DICH_VU.LoaiDichVu.CongKham)
                {
                    item.NGAY_Y_LENH = ngayYLenh;
                }
            }
        }

        /// <summary>
        /// Removes every CongKham entry and leaves the other types in place.
        /// </summary>
        public static bool DeleteAllCongKham()
        {
            try
            {
                // Matches are copied with ToList first, because removing from DICH_VU while a
                // foreach enumerates it would throw InvalidOperationException.
                var listTemp = DICH_VU.Where(x => x.LOAI_DICH_VU == (int)HIKB_DICH_VU.LoaiDichVu.CongKham).ToList();
                foreach (HIKB_DICH_VU item in listTemp)
                {
                    DICH_VU.Remove(item);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only for a DICH_VU_KY_THUAT entry already in DICH_VU with the same id, type
        /// and date; AddDichVuKham uses this to pick merge or append.
        /// </summary>
        public static bool CheckData(decimal idDichVu, int loaiDichVu, string ngayYLenh)
        {
            try
            {
                // For every other type the answer is false, so AddDichVuKham always appends those
                // even when an identical entry exists.
                if (loaiDichVu == (int)HIKB_DICH_VU.LoaiDichVu.DICH_VU_KY_THUAT)
                {
                    foreach (HIKB_DICH_VU item in DICH_VU)
                    {
                        if (item.ID_DICH_VU == idDichVu && item.LOAI_DICH_VU == loaiDichVu && item.NGAY_Y_LENH == ngayYLenh)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                // Reached for any type other than DICH_VU_KY_THUAT, without looking at the list at
                // all.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
