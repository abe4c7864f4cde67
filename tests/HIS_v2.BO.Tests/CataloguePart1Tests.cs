/*
 * Runs the catalogue controllers against the test database: hospitals, ICD chapters, examination
 * and medical services, administrative units, shared values, transport, patient categories, units
 * of measure, drugs and beds, then bulk enable and disable and name-to-id look-ups. Each test
 * deletes rows under a reserved code or id (prefixes 97 and 98, ids 99701 and 99702) before
 * inserting, so reruns start from the same state. Results are checked through the controllers' own
 * list methods or TestDb scalars. Several tests fix behaviour chosen case by case: which user a
 * save records, whether a row-by-row import keeps or replaces an existing code, and where a
 * failing import stops.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class CataloguePart1Tests
    {
        [Fact]
        public void Hospitals()
        {
            // Both rows share LOAI_BV 97, so NT_GET_hidm_BenhVien_nhom(97) returns exactly these
            // two.
            TestDb.Query("DELETE FROM hidm_benh_vien WHERE ma_benh_vien LIKE '97%'");
            HIDM_BENH_VIEN bv = new HIDM_BENH_VIEN { MA_BENH_VIEN = "97001", TEN_BENH_VIEN = "BV Hữu Nghị", TEN_TIENG_ANH = "Friendship Hospital", LOAI_BV = 97, ENABLED_FLAG = "Y" };
            Assert.Equal("OK", BenhVienController.UpdateBenhVien(bv));
            Assert.Equal("Friendship Hospital", TestDb.Scalar("SELECT ten_tieng_anh FROM hidm_benh_vien WHERE ma_benh_vien = '97001'"));
            // The imported row sets no ENABLED_FLAG, yet it still appears in the group query
            // below.
            Assert.Equal("OK", BenhVienController.ImportToDBBenhvien(new List<HIDM_BENH_VIEN> { new HIDM_BENH_VIEN { MA_BENH_VIEN = "97002", TEN_BENH_VIEN = "BV 2", LOAI_BV = 97 } }));
            DataSet nhom = BenhVienController.NT_GET_hidm_BenhVien_nhom(97);
            Assert.Equal(new[] { "97001", "97002" }, nhom.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["MA_BENH_VIEN"]));
            // The group rows come back in code order, as the check above shows, so row 0 is 97001.
            // Deleting it leaves only the imported hospital.
            decimal id = (decimal)nhom.Tables[0].Rows[0]["ID_BENH_VIEN"];
            Assert.Equal("OK", BenhVienController.Delete(new[] { id }));
            Assert.Single(BenhVienController.NT_GET_hidm_BenhVien_nhom(97).Tables[0].Rows);
        }

        [Fact]
        public void IcdChapters()
        {
            TestDb.Query("DELETE FROM hidm_icd10_chuong WHERE ma = 97");
            Assert.Equal("OK", ChuongICDController.UpdateChuongICD(new HIDM_ICD10_CHUONG { MA = 97, TEN = "Chương thử", ENABLED_FLAG = "Y" }));
            // The chapter is found by MA because ID_DM is generated. Saving the loaded object,
            // which carries its ID_DM, changes the name instead of adding a second chapter.
            HIDM_ICD10_CHUONG chuong = ChuongICDController.GetList().Single(x => x.MA == 97);
            chuong.TEN = "Chương sửa";
            Assert.Equal("OK", ChuongICDController.UpdateChuongICD(chuong));
            Assert.Equal("Chương sửa", ChuongICDController.GetList().Single(x => x.MA == 97).TEN);
            Assert.Equal("OK", ChuongICDController.DeleteQL(new[] { chuong.ID_DM }));
            Assert.DoesNotContain(ChuongICDController.GetList(), x => x.MA == 97);
        }

        [Fact]
        public void ExaminationServices()
        {
            TestDb.Query("DELETE FROM hidm_dich_vu_kham WHERE ma_dich_vu = 'K97'");
            Assert.Equal("OK", DMDichVuKhamController.UpdateDichVu(new HIDM_DICH_VU_KHAM { MA_DICH_VU = "K97", TEN_DICH_VU = "Khám nội", DON_GIA_BH = 30500 }));
            HIDM_DICH_VU_KHAM dv = DMDichVuKhamController.LoadDichVu().Single(x => x.MA_DICH_VU == "K97");
            // DON_GIA_BH is a decimal, so the expected value is written 30500m.
            Assert.Equal(30500m, dv.DON_GIA_BH);
            Assert.Equal("OK", DMDichVuKhamController.DeleteDichVu(new[] { dv.ID_DICH_VU }));
            Assert.DoesNotContain(DMDichVuKhamController.LoadDichVu(), x => x.MA_DICH_VU == "K97");
        }

        [Fact]
        public void AdministrativeUnits()
        {
            TestDb.Query("DELETE FROM hidm_dvhc WHERE ma_dvhc LIKE '97%'");
            Assert.Equal("OK", DVHCController.INSERT(new HIDM_DVHC { MA_DVHC = "97", TEN_DVHC = "Tỉnh thử", CAP_DV = 1 }));
            // The generated id is read back by code, and UPDATE is given that ID_DVHC so it edits
            // the same row.
            decimal id = (decimal)TestDb.Scalar("SELECT id_dvhc FROM hidm_dvhc WHERE ma_dvhc = '97'");
            Assert.Equal("OK", DVHCController.UPDATE(new HIDM_DVHC { ID_DVHC = id, MA_DVHC = "97", TEN_DVHC = "Tỉnh sửa", CAP_DV = 1 }));
            Assert.Equal("Tỉnh sửa", TestDb.Scalar("SELECT ten_dvhc FROM hidm_dvhc WHERE id_dvhc = " + id));
            // The imported code 97001 shares the 97 prefix. After the province row is deleted,
            // Get_all_DVHC lists 97001 as the only code starting with 97.
            Assert.Equal("OK", DVHCController.ImportToDBDVHC(new List<HIDM_DVHC> { new HIDM_DVHC { MA_DVHC = "97001", TEN_DVHC = "Huyện thử", ENABLED_FLAG = "Y" } }));
            Assert.Equal("OK", DVHCController.DELETE(new[] { id }));
            Assert.Equal(new[] { "97001" }, DichVuKhamController.Get_all_DVHC().Rows.Cast<DataRow>().Select(r => r["MA_DVHC"].ToString()).Where(m => m.StartsWith("97")));
        }

        [Fact]
        public void SharedValuesAndCategoriesImport()
        {
            TestDb.Query("DELETE FROM hidm_flex_values WHERE flex_value_set = 'TEST'; DELETE FROM hidm_flex_value_categories WHERE flex_value_set = 'TEST'");
            // ImportToDBDMDCHUNG writes to hidm_flex_values and ImportToDBDMDCHUNG2 writes to
            // hidm_flex_value_categories. Each write is checked with raw SQL on its own table.
            Assert.Equal("OK", DVHCController.ImportToDBDMDCHUNG(new List<HIDM_FLEX_VALUES> { new HIDM_FLEX_VALUES { FLEX_VALUE_SET = "TEST", FLEX_VALUE = "A", DESCRIPTION = "Giá trị A" } }));
            Assert.Equal("OK", DVHCController.ImportToDBDMDCHUNG2(new List<HIDM_FLEX_VALUES> { new HIDM_FLEX_VALUES { FLEX_VALUE_SET = "TEST", FLEX_VALUE_CATEGORY = "C", DESCRIPTION = "Nhóm C" } }));
            Assert.Equal("Giá trị A", TestDb.Scalar("SELECT description FROM hidm_flex_values WHERE flex_value_set = 'TEST' AND flex_value = 'A'"));
            Assert.Equal("Nhóm C", TestDb.Scalar("SELECT description FROM hidm_flex_value_categories WHERE flex_value_set = 'TEST' AND flex_value_category = 'C'"));
        }

        /// <summary>
        /// Builds a service row where only the code and the name made from it vary; the other
        /// fields are fixed, including LAST_UPDATED_BY = 1, which the end of MedicalServices checks
        /// is not what gets stored.
        /// </summary>
        private static HIDM_DICH_VU_KCB Service(string ma)
        {
            return new HIDM_DICH_VU_KCB { MA_DICH_VU = ma, TEN_DICH_VU = "Dịch vụ " + ma, ID_DV_TINH = 1, DON_GIA_BH = 100, UNIT_ID = 1, LAST_UPDATED_BY = 1, ENABLED_FLAG = "Y" };
        }

        [Fact]
        public void MedicalServices()
        {
            TestDb.Query("DELETE FROM hidm_dich_vu_kcb WHERE ma_dich_vu LIKE 'S97%'");
            // Creates four S97 services through three paths: a single save,
            // DichVuKCBController.ImportToDB with a trailing 0, and
            // DonViTinhController.ImportToDB. The last one also writes to hidm_dich_vu_kcb.
            Assert.Equal("OK", DichVuKCBController.UpdateDichVu(Service("S97A")));
            Assert.Equal("OK", DichVuKCBController.ImportToDB(new List<HIDM_DICH_VU_KCB> { Service("S97B"), Service("S97C") }, 0));
            Assert.Equal("OK", DonViTinhController.ImportToDB(new List<HIDM_DICH_VU_KCB> { Service("S97D") }));
            // The last two arguments act as a one-based page number and a page size, with rows in
            // code order. Page 1 of size 2 gives S97A and S97B, and page 2 gives S97C and S97D.
            Assert.Equal(new[] { "S97A", "S97B" }, DichVuKCBController.LoadDichVu("S97", null, 1, 2).Select(x => x.MA_DICH_VU));
            Assert.Equal(new[] { "S97C", "S97D" }, DichVuKCBController.LoadDichVu("S97", null, 2, 2).Select(x => x.MA_DICH_VU));
            // Page 1 of size 10 returns all four in code order, so Take(2) picks the ids of S97A
            // and S97B.
            decimal[] ids = DichVuKCBController.LoadDichVu("S97", null, 1, 10).Take(2).Select(x => x.ID_DICH_VU).ToArray();
            Assert.Equal("OK", DichVuKCBController.DeleteDichVu(ids));
            Assert.Equal(new[] { "S97C", "S97D" }, DichVuKCBController.LoadDichVu("S97", null, 1, 10).Select(x => x.MA_DICH_VU));

            // A user who signs in after the class was first used is the one recorded.
            TestDb.Query("DELETE FROM hist_users WHERE user_id = 507; INSERT INTO hist_users (user_id, login_name, password, dept_id, unit_id, enabled_flag, updated_by) VALUES (507, 'clerk507', '"
                + LoginController.GenPasswordEncript("507", "pw") + "', 0, 1, 'Y', 1)");
            Assert.Equal("OK", LoginController.Login("clerk507", "pw"));
            new LoginController().LoadByUserID();
            // Service sets LAST_UPDATED_BY to 1, but the stored value is 507, the signed-in user.
            Assert.Equal("OK", DichVuKCBController.UpdateDichVu(Service("S97E")));
            Assert.Equal(507m, TestDb.Scalar("SELECT last_updated_by FROM hidm_dich_vu_kcb WHERE ma_dich_vu = 'S97E'"));
            // Admin is signed in again because the session user is shared, and later tests would
            // otherwise run as clerk507.
            LoginController.Login("admin", "admin");
            new LoginController().LoadByUserID();
        }

        [Fact]
        public void TransportCharges()
        {
            TestDb.Query("DELETE FROM hidm_van_chuyen WHERE ma_hang LIKE 'VC97%'");
            Assert.Equal("OK", DichVuKCBController.UpdateVanChuyen(new HIDM_VAN_CHUYEN { MA_HANG = "VC97A", TEN_HANG = "Xe cứu thương", DON_GIA = 15000, ENABLED_FLAG = "Y" }));
            Assert.Equal("OK", DichVuKCBController.ImportToDB(new List<HIDM_VAN_CHUYEN> { new HIDM_VAN_CHUYEN { MA_HANG = "VC97B", TEN_HANG = "Xe 2", ENABLED_FLAG = "N" } }));
            // The second argument filters by enabled flag. VC97B was imported with 'N', so only
            // VC97A matches 'Y', and null applies no flag filter.
            Assert.Equal(new[] { "VC97A" }, DichVuKCBController.LoadVanChuyen("VC97", "Y").Select(x => x.MA_HANG));
            HIDM_VAN_CHUYEN b = DichVuKCBController.LoadVanChuyen("VC97B", null).Single();
            Assert.Equal("OK", DichVuKCBController.DeleteVanChuyen(new[] { b.ID_HANG_HOA }));
            Assert.Empty(DichVuKCBController.LoadVanChuyen("VC97B", null));
        }

        [Fact]
        public void PatientCategories()
        {
            TestDb.Query("DELETE FROM hidm_doi_tuong WHERE ma_doi_tuong LIKE 'CAT97%'");
            Assert.Equal("OK", DoiTuongController.ImportToDBDT(new List<HIDM_DOI_TUONG> { new HIDM_DOI_TUONG { MA_DOI_TUONG = "CAT97", DIEN_GIAI = "Thử", IS_ACTIVE = true } }));
            // With existing code CAT97 and CAT97X, the row ends up inactive with the new
            // description. Searching by CAT97 then finds it only when asking for inactive rows.
            Assert.Equal("OK", DoiTuongController.UpdateDT("CAT97", "CAT97X", "Thử sửa", false));
            Assert.Empty(DoiTuongController.GetListDT("CAT97", true));
            Assert.Equal("Thử sửa", DoiTuongController.GetListDT("CAT97", false).Single().DIEN_GIAI);
            // A failed save is reported, not taken for success.
            Assert.Equal("Thêm mới thất bại !", DoiTuongController.UpdateDT("CAT97Y", null, "Không mã", true));
        }

        [Fact]
        public void UnitsOfMeasure()
        {
            TestDb.Query("DELETE FROM hidm_dvt WHERE ma_dvt LIKE 'U97%'");
            Assert.Equal("OK", DonViTinhController.UpdateDVT(new HIDM_DVT { MA_DVT = "U97", MO_TA = "Viên", ENABLED_FLAG = "Y" }));
            // GetList takes a code and an enabled flag. Passing null for the flag lists the row
            // whatever its flag, which is how the deletion is confirmed.
            HIDM_DVT dvt = DonViTinhController.GetList("U97", "Y").Single();
            Assert.Equal("OK", DonViTinhController.DeleteDVT(new[] { dvt.ID_DVT }));
            Assert.Empty(DonViTinhController.GetList("U97", null));
        }

        [Fact]
        public void RowByRowImportKeepsOrReplaces()
        {
            TestDb.Query("DELETE FROM hidm_dvt WHERE ma_dvt = 'U97I'");
            List<HIDM_DVT> rows = new List<HIDM_DVT> { new HIDM_DVT { MA_DVT = "U97I", MO_TA = "Cũ" } };
            // The second import, with no mode argument, keeps the existing row with the same code,
            // so MO_TA stays at its first value. Passing 1 replaces the row.
            Assert.Equal("OK", DonViTinhController.ImportToDBDVT(rows));
            rows[0].MO_TA = "Mới";
            Assert.Equal("OK", DonViTinhController.ImportToDBDVT(rows));
            Assert.Equal("Cũ", DonViTinhController.GetList("U97I", null).Single().MO_TA);
            Assert.Equal("OK", DonViTinhController.ImportToDBDVT(rows, 1));
            Assert.Equal("Mới", DonViTinhController.GetList("U97I", null).Single().MO_TA);
            // An empty list is still reported as OK.
            Assert.Equal("OK", DonViTinhController.ImportToDBDVT(new List<HIDM_DVT>()));
        }

        [Fact]
        public void Drugs()
        {
            TestDb.Query("DELETE FROM hidm_duoc WHERE ma_hang LIKE 'D97%'");
            HIDM_DUOC duoc = new HIDM_DUOC { MA_HANG = "D97", TEN_HANG = "Paracetamol 500mg", ID_NHOM = 5, MA_NHOM_BYT = "N05", ENABLED_FLAG = "Y" };
            Assert.Equal("OK", DuocController.UpdateDrug(duoc));
            // The id is read by code. GetListDuoc(id) returns the one drug with that id, or
            // nothing once it is deleted.
            decimal id = (decimal)TestDb.Scalar("SELECT id_hang_hoa FROM hidm_duoc WHERE ma_hang = 'D97'");
            HIDM_DUOC saved = DuocController.GetListDuoc((int)id).Single();
            Assert.Equal("N05", saved.MA_NHOM_BYT);
            saved.TEN_HANG = "Paracetamol 650mg";
            // The loaded object carries its ID_HANG_HOA, so saving it edits the drug in place.
            Assert.Equal("OK", DuocController.UpdateDrug(saved));
            Assert.Equal("Paracetamol 650mg", DuocController.GetListDuoc((int)id).Single().TEN_HANG);
            Assert.Equal("OK", DuocController.ImportToDB(new List<HIDM_DUOC> { new HIDM_DUOC { MA_HANG = "D97B", TEN_HANG = "Vitamin C" } }));
            // Deleting by id removes only D97, and the imported D97B stays.
            Assert.Equal("OK", DuocController.DeleteDrugs(new[] { id }));
            Assert.Empty(DuocController.GetListDuoc((int)id));
            Assert.Equal("Vitamin C", TestDb.Scalar("SELECT ten_hang FROM hidm_duoc WHERE ma_hang = 'D97B'"));
        }

        [Fact]
        public void Beds()
        {
            // Bed type 9701 is seeded directly so beds can point at it. LoadGiuongDT then fills
            // TEN_LOAI_GIUONG from that type.
            TestDb.Query("DELETE FROM hidm_giuong_dt WHERE ma_giuong LIKE 'G97%'; DELETE FROM hidm_loai_giuong WHERE ma_dich_vu = 'LG97';"
                + "INSERT INTO hidm_loai_giuong (id_loai_giuong, ma_dich_vu, ten_dich_vu) VALUES (9701, 'LG97', 'Giường hồi sức')");
            Assert.Equal("OK", GiuongDTController.UpdateGiuong(new HIDM_GIUONG_DT { MA_GIUONG = "G97A", TEN_GIUONG = "Giường 1", ID_LOAI_GIUONG = 9701, UNIT_ID = 1, ENABLED_FLAG = "Y" }));
            HIDM_GIUONG_DT g = GiuongDTController.LoadGiuongDT("G97A", "Y").Single();
            Assert.Equal("Giường hồi sức", g.TEN_LOAI_GIUONG);
            // The seeded type has no price, so the 200000 read back for G97B comes from the nested
            // HIDM_LOAI_GIUONG object given to the import.
            Assert.Equal("OK", GiuongDTController.ImportToDBGIUONGDT(new List<HIDM_GIUONG_DT> { new HIDM_GIUONG_DT { MA_GIUONG = "G97B", ID_LOAI_GIUONG = 9701, HIDM_LOAI_GIUONG = new HIDM_LOAI_GIUONG { DON_GIA_BH = 200000 } } }));
            Assert.Equal(200000m, GiuongDTController.LoadGiuongDT("G97B", null).Single().DON_GIA_BH);
            Assert.Equal("OK", GiuongDTController.DeleteDichVu(new[] { g.ID_GIUONG }));
            Assert.Empty(GiuongDTController.LoadGiuongDT("G97A", null));
        }

        [Fact]
        public void ImportStopsAtTheFirstException()
        {
            TestDb.Query("DELETE FROM hidm_giuong_dt WHERE ma_giuong LIKE 'G98%'");
            // The middle row has no nested HIDM_LOAI_GIUONG. The import saves G98A, does not
            // return OK, and leaves neither G98B nor G98C stored.
            List<HIDM_GIUONG_DT> rows = new List<HIDM_GIUONG_DT>
            {
                new HIDM_GIUONG_DT { MA_GIUONG = "G98A", HIDM_LOAI_GIUONG = new HIDM_LOAI_GIUONG() },
                new HIDM_GIUONG_DT { MA_GIUONG = "G98B" },
                new HIDM_GIUONG_DT { MA_GIUONG = "G98C", HIDM_LOAI_GIUONG = new HIDM_LOAI_GIUONG() },
            };
            Assert.NotEqual("OK", GiuongDTController.ImportToDBGIUONGDT(rows));
            Assert.Equal(new[] { "G98A" }, GiuongDTController.LoadGiuongDT("G98", null).Select(x => x.MA_GIUONG));
        }

        [Fact]
        public void BulkEnableAndDisable()
        {
            // Each case pairs a table and its key column with the controller method that sets
            // enabled_flag for an array of ids. The same two-row check runs for all twenty tables.
            var cases = new (string table, string key, Action<decimal[], string> set)[]
            {
                ("hidm_dich_vu_kcb", "id_dich_vu", CapNhatHieuLucController.DICH_VU_KHAM_Update),
                ("hidm_benh_vien", "id_benh_vien", CapNhatHieuLucController.BENH_VIEN_Update),
                ("hidm_icd10_chuong", "id_dm", CapNhatHieuLucController.ICD10_CHUONG_Update),
                ("hidm_benh_nhan", "id_benh_nhan", CapNhatHieuLucController.BENH_NHAN_UPDATE),
                ("hidm_flex_values", "flex_value_id", CapNhatHieuLucController.FLEX_VALUES_UPDATE),
                ("hidm_ql_bhyt", "id_quyen_loi", CapNhatHieuLucController.QUYEN_LOI_UPDATE),
                ("hidm_dvt", "id_dvt", CapNhatHieuLucController.DON_VI_TINH_UPDATE),
                ("hidm_duoc", "id_hang_hoa", CapNhatHieuLucController.DUOC_UPDATE),
                ("hidm_giuong_dt", "id_giuong", CapNhatHieuLucController.HIDM_GIUONG_UPDATE),
                ("hidm_hang_sx", "id_hang_sx", CapNhatHieuLucController.HANG_SX_UPDATE),
                ("hidm_hoat_chat", "id_hoat_chat", CapNhatHieuLucController.HOAT_CHAT_UPDATE),
                ("hidm_icd10", "id_dm", CapNhatHieuLucController.ICD10_UPDATE),
                ("hidm_khoa_phong", "id_bo_phan", CapNhatHieuLucController.KHOA_PHONG_UPDATE),
                ("hidm_loai_giuong", "id_loai_giuong", CapNhatHieuLucController.LOAI_GIUONG_UPDATE),
                ("hidm_nha_cc", "id_nha_cc", CapNhatHieuLucController.NHA_CC_UPDATE),
                ("hidm_icd10_nhom", "id_dm", CapNhatHieuLucController.ICD10_NHOM_UPDATE),
                ("hidm_quan_nhan", "id", CapNhatHieuLucController.QUAN_NHAN_UPDATE),
                ("hidm_nuoc_sx", "id_nuoc_sx", CapNhatHieuLucController.NUOC_SX_UPDATE),
                ("hidm_van_chuyen", "id_hang_hoa", CapNhatHieuLucController.VAN_CHUYEN_UPDATE),
                ("hidm_dvhc", "id_dvhc", CapNhatHieuLucController.DVHC_UPDATE),
            };
            foreach (var c in cases)
            {
                // Keys are cast to text and inserted as quoted literals, so one statement fits
                // both numeric and text key columns.
                TestDb.Query($"DELETE FROM {c.table} WHERE {c.key}::text IN ('99701', '99702');"
                    + $"INSERT INTO {c.table} ({c.key}, enabled_flag) VALUES ('99701', 'Y'), ('99702', 'Y')");
                // Only 99701 is switched to 'N'. string_agg ordered by key must give "N,Y", which
                // shows 99702 was left alone.
                c.set(new[] { 99701m }, "N");
                Assert.Equal("N,Y", TestDb.Scalar($"SELECT string_agg(enabled_flag, ',' ORDER BY {c.key}) FROM {c.table} WHERE {c.key}::text IN ('99701', '99702')"));
            }
            // These two catalogues are keyed by code, not by id. The package table uses a Y/N
            // flag, while the patient category uses a boolean is_active that the call sets from 0.
            TestDb.Query("DELETE FROM hidm_goi_ktc WHERE ma_goi = 'GOI97'; INSERT INTO hidm_goi_ktc (ma_goi, enabled_flag) VALUES ('GOI97', 'Y');"
                + "DELETE FROM hidm_doi_tuong WHERE ma_doi_tuong = 'DT97'; INSERT INTO hidm_doi_tuong (ma_doi_tuong) VALUES ('DT97')");
            CapNhatHieuLucController.GOI_KTC_UPDATE(new[] { "GOI97" }, "N");
            CapNhatHieuLucController.DOI_TUONG_UPDATE(new[] { "DT97" }, 0);
            Assert.Equal("N", TestDb.Scalar("SELECT enabled_flag FROM hidm_goi_ktc WHERE ma_goi = 'GOI97'"));
            Assert.Equal(false, TestDb.Scalar("SELECT is_active FROM hidm_doi_tuong WHERE ma_doi_tuong = 'DT97'"));
        }

        [Fact]
        public void NameToIdLookUps()
        {
            // Each lookup table gets one row with a fixed id. Some methods below match the name
            // column and others the code column.
            TestDb.Query("DELETE FROM hidm_nuoc_sx WHERE id_nuoc_sx = 9801; INSERT INTO hidm_nuoc_sx (id_nuoc_sx, ma_nuoc_sx, ten_nuoc_sx) VALUES (9801, 'VN', 'Việt Nam');"
                + "DELETE FROM hidm_hang_sx WHERE id_hang_sx = 9802; INSERT INTO hidm_hang_sx (id_hang_sx, ma_hang_sx, ten_hang_sx) VALUES (9802, 'DHG', 'Dược Hậu Giang');"
                + "DELETE FROM hidm_dvt WHERE id_dvt = 9803; INSERT INTO hidm_dvt (id_dvt, ma_dvt, mo_ta) VALUES (9803, 'LO', 'Lọ');"
                + "DELETE FROM hidm_duong_dung_vw WHERE id_hidm_duong_dung = 9804; INSERT INTO hidm_duong_dung_vw (id_hidm_duong_dung, ma, ten) VALUES (9804, 'TIEM', 'Tiêm');"
                + "DELETE FROM hidm_hoat_chat WHERE id_hoat_chat = 9805; INSERT INTO hidm_hoat_chat (id_hoat_chat, ma_hc, ten_hc) VALUES (9805, 'HC98', 'Amoxicillin');"
                + "DELETE FROM hidm_nha_cc WHERE id_nha_cc = 9806; INSERT INTO hidm_nha_cc (id_nha_cc, ma_nha_cc, ten_nha_cc) VALUES (9806, 'NCC98', 'Công ty C');"
                + "DELETE FROM hidm_khoa_phong WHERE id_bo_phan = 9807; INSERT INTO hidm_khoa_phong (id_bo_phan, ma_bp, ten_bp) VALUES (9807, 'KNG', 'Khoa Ngoại');"
                + "DELETE FROM hidm_loai_giuong WHERE id_loai_giuong = 9808; INSERT INTO hidm_loai_giuong (id_loai_giuong, ma_dich_vu, ten_dich_vu) VALUES (9808, 'LG98', 'Giường gấp');"
                + "DELETE FROM hidm_dm_hang_bv_vw WHERE id_hidm_dm_hang_bv = 9809; INSERT INTO hidm_dm_hang_bv_vw (id_hidm_dm_hang_bv, ma, ten) VALUES (9809, 'H1', 'Hạng 1')");
            // The country lookup matches "việt nam" to "Việt Nam", so it ignores letter case.
            Assert.Equal(9801, DuocController.GetNuocSanXuatByName("việt nam"));
            Assert.Equal(9802, DuocController.GetHangSanXuat("Dược Hậu Giang"));
            Assert.Equal(9803, DuocController.GetDonviTinhId("Lọ"));
            Assert.Equal(9804, DuocController.GetĐuongungId("TIEM"));
            Assert.Equal(9805, DuocController.GetHoatChatId("HC98"));
            Assert.Equal(9806, DuocController.GetNhaCungCapId("NCC98"));
            Assert.Equal(9807, GiuongDTController.GetKhoaPhongByName("Khoa Ngoại"));
            Assert.Equal(9808, GiuongDTController.GetLoaiGiuongByName("Giường gấp"));
            Assert.Equal(9809, BenhVienController.GetHangbvId("H1"));
            // A code with no match returns 0 instead of an id.
            Assert.Equal(0, DuocController.GetHoatChatId("không có"));
        }
    }
}
