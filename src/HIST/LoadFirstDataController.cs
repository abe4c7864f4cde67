/*
 * Loads lookup data for dropdowns and screens: hospitals, administrative units, accident types,
 * doctors, departments, ICD codes, subject types and drug attributes. It keeps them in static
 * fields that every instance and caller shares. Each LoadData method calls one getter and
 * overwrites one static field, so the most recent load wins. The getters read through a
 * Models.Entities context, a direct Oracle adapter call, or DatabaseOracle.ExecuteProcToList.
 * Failures are logged and become null, or an empty table in one path, so a field can be null after
 * a failed load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.Models;
using HIS_v2.Common.Utils;
using DalmevexMES.Common.DBHelper;
using System.Data;
using log4net;
using System.Reflection;
using System.Configuration;

namespace HIS_v2.BO.HIST
{
    public class LoadFirstDataController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The reference is copied once, when the instance is constructed; if
        /// LoginController.userInfor is later reassigned, this instance still filters GetKhoa by
        /// the earlier user's unit.
        /// </summary>
        private readonly HIST_USERS user = LoginController.userInfor;

        public class ICDDropDown
        {
            public int ID_DM { get; set; }
            public string MA_ICD { get; set; }
            public string TEN_ICD { get; set; }
        }

        /// <summary>
        /// Row shape returned by GetKhoa; ID_BO_PHAN is nullable so the leading "all" row can carry
        /// no department ID.
        /// </summary>
        public class KhoaPhongDDL
        {
            public decimal? ID_BO_PHAN { get; set; }
            public string MA_BP { get; set; }
            public string TEN_BP { get; set; }
        }

        /// <summary>
        /// These are typed as object, so a reader must cast to the concrete list type the matching
        /// getter builds, for example List&lt;KhoaPhongDDL&gt; for DataKhoa.
        /// </summary>
        public static object khoa, DTTaiNan, dataBacSy, DataKhoa, DataDoiTuong;
        /// <summary>
        /// Each table stays null until its LoadData method runs, and is replaced whole on every
        /// later call.
        /// </summary>
        public static DataTable DTBenhVien, DTBenhVienUse, DTDMHC, DTDMHCUSE, DataMaBenh;

        public void LoadDataBV()
        {
            DTBenhVien = DichVuKhamController.Get_all_benh_vien();
        }

        public void LoadDataBVUse()
        {
            DTBenhVienUse = DichVuKhamController.Get_all_benh_vien_use();
        }

        public void LoadDataTN()
        {
            DTTaiNan = GetTaiNan();
        }

        public void LoadDataBS()
        {
            // The empty key is bound as a VARCHAR2 input; Oracle treats an empty VARCHAR2 as NULL,
            // so the procedure receives a NULL key for this cached list.
            dataBacSy = GetBacSy("");
        }

        public void LoadDataKP()
        {
            DataKhoa = GetKhoa();
        }

        public void LoadDataDVHC()
        {
            DTDMHC = DichVuKhamController.Get_all_DVHC();
        }

        public void LoadDataDVHCUse()
        {
            DTDMHCUSE = DichVuKhamController.Get_all_DVHC_Use();
        }

        public void LoadDataMB()
        {
            DataMaBenh = GetMaBenh();
        }
        public void LoadDataDT()
        {
            DataDoiTuong = GetDoiTuong();
        }
        public object GetDoiTuong()
        {
            try
            {
                using Models.Entities db = new Models.Entities();
                // ToList runs the query while the context is still open; a deferred query returned
                // past the using block would fail once db is disposed.
                var lst = db.HIDM_DOI_TUONG.Select(x => new { x.MA_DOI_TUONG, x.DIEN_GIAI }).ToList();
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }

        public DataTable GetMaBenh()
        {
            try
            {
                string strCon = ConfigurationManager.AppSettings["connectionString"];
                OracleDataAdapter oraAd = new OracleDataAdapter();
                DataTable dt = new DataTable();
                // The connection is never opened here; DataAdapter.Fill opens a closed connection
                // itself and closes it again when done.
                OracleConnection oraCon = new OracleConnection(strCon);
                try
                {
                    oraAd.SelectCommand = oraCon.CreateCommand();
                    oraAd.SelectCommand.CommandType = CommandType.StoredProcedure;
                    oraAd.SelectCommand.CommandText = "HIDM_ICD_GET_DROPDOWN";
                    // Fill reads its rows from this single output ref cursor, so the procedure
                    // must expose its result through a cursor parameter named cur.
                    oraAd.SelectCommand.Parameters.Add("cur", OracleDbType.RefCursor).Direction = ParameterDirection.Output;
                    oraAd.Fill(dt);
                    return dt;
                }
                catch (Exception ex)
                {
                    // A query failure is logged and gives an empty table, never null.
                    log.Error(ex.Message);
                    return new DataTable();
                }
                finally
                {
                    // This runs after the return value is chosen, on success and on failure alike,
                    // so the connection and adapter are released either way.
                    oraCon.Close();
                    oraAd.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Only errors raised before the inner try reach this catch, such as building the
                // connection from a bad string; callers must therefore handle both null and an
                // empty table.
                log.Error(ex.Message);
                return null;
            }
        }
        public object GetKhoa()
        {
            try
            {
                using Models.Entities db = new Models.Entities();
                List<KhoaPhongDDL> lstKhoaPhong = new List<KhoaPhongDDL>();
                // The "all" row sits at index 0 with a null ID and an empty code, ahead of every
                // real department.
                KhoaPhongDDL tatca = new KhoaPhongDDL()
                {
                    ID_BO_PHAN = null,
                    MA_BP = "",
                    TEN_BP = "-- Tất cả --"
                };
                lstKhoaPhong.Add(tatca);
                // Only enabled departments of the current user's unit are returned; with
                // user.UNIT_ID 5, departments of other units and rows whose flag is not "Y" are
                // left out.
                var lst = db.HIDM_KHOA_PHONG.Where(x => x.UNIT_ID == user.UNIT_ID && x.ENABLED_FLAG == "Y")
                    .Select(x => new { x.ID_BO_PHAN, x.MA_BP, x.TEN_BP })
                    .ToList();
                foreach (var item in lst)
                {
                    KhoaPhongDDL kp = new KhoaPhongDDL()
                    {
                        ID_BO_PHAN = item.ID_BO_PHAN,
                        MA_BP = item.MA_BP,
                        TEN_BP = item.MA_BP + " - " + item.TEN_BP,
                    };
                    lstKhoaPhong.Add(kp);
                }
                return lstKhoaPhong;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }

        public object GetTaiNan()
        {
            return DichVuKhamController.Get_tai_nan();
        }

        /// <summary>
        /// The cursor parameter is added before the key. ODP.NET binds by position unless
        /// BindByName is set, so this order may have to match the procedure's signature.
        /// </summary>
        public IList<HIST_USERS_EX> GetBacSy(string key)
        {
            List<OracleParameter> lstParams = new List<OracleParameter>();
            try
            {
                lstParams.Add(new OracleParameter("p_OUT_USER", OracleDbType.RefCursor, ParameterDirection.Output));
                lstParams.Add(new OracleParameter("p_KEY", OracleDbType.Varchar2, key, ParameterDirection.Input));
                // Rows from the output cursor are mapped onto HIST_USERS_EX; any failure is logged
                // and yields null, not an empty list.
                return DatabaseOracle.ExecuteProcToList<HIST_USERS_EX>("HIST_PKG.PRC_HIST_USERS_GET_EX", lstParams);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike GetKhoa, this returns departments with no unit or enabled filter and with no
        /// leading "all" row.
        /// </summary>
        public object GetAllKhoaPhong()
        {
            try
            {
                List<OracleParameter> lstParams = new List<OracleParameter>();
                lstParams.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIDM_KHOA_PHONG>("HIDM_KHOA_PHONG_GET_ALL", lstParams);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Each list starts with a "--Tất cả--" item whose VALUE is null when its load succeeds,
        /// and is null when the load failed.
        /// </summary>
        public static List<DropDownItem> lstHoatchat, lstHangSX, lstDuongDung, lstLoaiDuoc, lstNCC;
        public void LoadDataHC()
        {
            lstHoatchat = LoadHC();
        }
        public void LoadDataNCC()
        {
            lstNCC = LoadNCC();
        }
        public void LoadDataDD()
        {
            lstDuongDung = LoadDuongDung();
        }
        public void LoadDataLD()
        {
            lstLoaiDuoc = LoadLoaiDuoc();
        }
        public void LoadDataHSX()
        {
            lstHangSX = LoadHangSX();
        }

        /// <summary>
        /// The active-ingredient list comes from a procedure and is appended after the "all" item,
        /// so a list from a load that succeeded always has at least one entry.
        /// </summary>
        private List<DropDownItem> LoadHC()
        {
            try
            {
                List<DropDownItem> lstItem = new List<DropDownItem>();
                DropDownItem itemAll = new DropDownItem()
                {
                    VALUE = null,
                    TEXT = "--Tất cả--"
                };
                lstItem.Add(itemAll);
                List<OracleParameter> lstOra = new List<OracleParameter>();
                lstOra.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                // The procedure's rows follow the "all" entry.
                lstItem.AddRange(DatabaseOracle.ExecuteProcToList<DropDownItem>("HIDM_HOAT_CHAT_GET_USE", lstOra));
                return lstItem;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Supplier list, built the same way as LoadHC but from its own procedure.
        /// </summary>
        private List<DropDownItem> LoadNCC()
        {
            try
            {
                List<DropDownItem> lstItem = new List<DropDownItem>();
                DropDownItem itemAll = new DropDownItem()
                {
                    VALUE = null,
                    TEXT = "--Tất cả--"
                };
                lstItem.Add(itemAll);
                List<OracleParameter> lstOra = new List<OracleParameter>();
                lstOra.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                // The procedure's rows follow the "all" entry.
                lstItem.AddRange(DatabaseOracle.ExecuteProcToList<DropDownItem>("HIDM_NHA_CC_GET_USE", lstOra));
                return lstItem;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        private List<DropDownItem> LoadDuongDung()
        {
            try
            {
                using Models.Entities db = new Models.Entities();
                List<DropDownItem> lstItem = new List<DropDownItem>();
                DropDownItem itemAll = new DropDownItem()
                {
                    VALUE = null,
                    TEXT = "--Tất cả--"

                };
                lstItem.Add(itemAll);
                // The view is read without an enabled filter, unlike LoadLoaiDuoc, and ToList runs
                // the query before db is disposed.
                var lst = db.HIDM_DUONG_DUNG_VW.Select(x => new { x.ID_HIDM_DUONG_DUNG, x.TEN }).ToList();
                foreach (var li in lst)
                {
                    // A new object is made on each pass so every list entry is distinct.
                    DropDownItem item = new DropDownItem();
                    item.VALUE = li.ID_HIDM_DUONG_DUNG;
                    item.TEXT = li.TEN;
                    lstItem.Add(item);
                }
                return lstItem;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        private List<DropDownItem> LoadLoaiDuoc()
        {
            try
            {
                using Models.Entities db = new Models.Entities();
                List<DropDownItem> lstItem = new List<DropDownItem>();
                DropDownItem itemAll = new DropDownItem()
                {
                    VALUE = null,
                    TEXT = "--Tất cả--"
                };
                lstItem.Add(itemAll);
                // Only drug types with ENABLED_FLAG "Y" are listed; disabled types never appear
                // after the "all" item.
                var lst = db.HIDM_DM_LOAI_DUOC_VW.Where(x => x.ENABLED_FLAG == "Y").Select(x => new { x.ID_HIDM_DM_LOAI_DUOC, x.TEN }).ToList();
                foreach (var li in lst)
                {
                    // VALUE takes the view's ID, so picking the "all" item gives a null VALUE
                    // while every other item carries a real ID.
                    DropDownItem item = new DropDownItem();
                    item.VALUE = li.ID_HIDM_DM_LOAI_DUOC;
                    item.TEXT = li.TEN;
                    lstItem.Add(item);
                }
                return lstItem;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Manufacturer list, built with the same procedure-and-cursor pattern as LoadHC and
        /// LoadNCC.
        /// </summary>
        private List<DropDownItem> LoadHangSX()
        {
            try
            {
                List<DropDownItem> lstItem = new List<DropDownItem>();
                DropDownItem itemAll = new DropDownItem()
                {
                    VALUE = null,
                    TEXT = "--Tất cả--"

                };
                lstItem.Add(itemAll);
                List<OracleParameter> lstOra = new List<OracleParameter>();
                lstOra.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                // The procedure's rows follow the "all" entry.
                lstItem.AddRange(DatabaseOracle.ExecuteProcToList<DropDownItem>("HIDM_HANG_SX_GET_USE", lstOra));
                return lstItem;
            }            
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
    }
}
