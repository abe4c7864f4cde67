/*
 * Exercises the catalogue controllers for packages, manufacturers, active ingredients, ICD codes
 * and groups, bed types, suppliers, cost groups, military personnel, countries and benefit levels
 * against the shared test database. Most tests first delete rows under a code prefix of their own,
 * such as P97, M97 or A97, so they can run again on the same database. They then drive the
 * controller's save, import and delete calls and check the outcome, either through the
 * controller's own reads or through raw SQL via TestDb.Scalar. Success is the string "OK", or true
 * for the two package deletes.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.Models;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class CataloguePart2Tests
    {
        [Fact]
        public void PackagesAndTheirItems()
        {
            // Detail rows are removed before their package row, the same order the test uses for
            // its own deletes at the end.
            TestDb.Query("DELETE FROM hidm_goi_ktc_ct WHERE ma_goi = 'P97'; DELETE FROM hidm_goi_ktc WHERE ma_goi = 'P97'");
            HIDM_GOI_KTC goi = new HIDM_GOI_KTC { MA_GOI = "P97", TEN_GOI = "Gói mổ", MUC_HUONG = 0.8m, ENABLED_FLAG = "Y" };
            // The first call stores a new package.
            Assert.Equal("OK", GoiVatTuController.InsertGVT(goi));
            goi.TEN_GOI = "Gói mổ tim";
            // Calling InsertGVT again with the same MA_GOI is expected to succeed and replace the
            // name rather than add a second package, as the next assertion reads back.
            Assert.Equal("OK", GoiVatTuController.InsertGVT(goi));
            Assert.Equal("Gói mổ tim", TestDb.Scalar("SELECT ten_goi FROM hidm_goi_ktc WHERE ma_goi = 'P97'"));
            HIDM_GOI_KTC_CT item = new HIDM_GOI_KTC_CT { ID_VAT_TU = 9701, MA_VAT_TU = "VT97", SO_LUONG = 1, MA_GOI = "P97" };
            // Items are matched on package and material, so the second call with SO_LUONG 3 is
            // expected to update the same row, not add one.
            Assert.Equal("OK", GoiVatTuController.InsertVatTuCT(item));
            item.SO_LUONG = 3;
            Assert.Equal("OK", GoiVatTuController.InsertVatTuCT(item));
            // The quantity column comes back as a decimal, hence 3m rather than 3.
            Assert.Equal(3m, TestDb.Scalar("SELECT so_luong FROM hidm_goi_ktc_ct WHERE ma_goi = 'P97' AND id_vat_tu = 9701"));
            // The detail row is deleted by package code and material code, before the package
            // itself.
            Assert.True(GoiVatTuController.DeleteGoiVatTuCT("P97", "VT97"));
            Assert.True(GoiVatTuController.DeleteGoiVatTu("P97"));
            // Scalar yields null when the query finds no row, which is how the test confirms that
            // the package is gone.
            Assert.Null(TestDb.Scalar("SELECT ma_goi FROM hidm_goi_ktc WHERE ma_goi = 'P97'"));
        }

        [Fact]
        public void Manufacturers()
        {
            // The country FR97 is seeded so that the manufacturer-country dataset at the end has a
            // known name to find.
            TestDb.Query("DELETE FROM hidm_hang_sx WHERE ma_hang_sx LIKE 'M97%'; INSERT INTO hidm_nuoc_sx (ma_nuoc_sx, ten_nuoc_sx, enabled_flag) VALUES ('FR97', 'Pháp', 'Y')");
            // UpdateHangSX is expected to insert when no row has the code M97 yet.
            Assert.Equal("OK", HangSXController.UpdateHangSX(new HIDM_HANG_SX { MA_HANG_SX = "M97", TEN_HANG_SX = "Sanofi", ENABLED_FLAG = "Y" }));
            Assert.Equal("Sanofi", TestDb.Scalar("SELECT ten_hang_sx FROM hidm_hang_sx WHERE ma_hang_sx = 'M97'"));
            // Imported rows may leave ENABLED_FLAG unset and still save.
            Assert.Equal("OK", HangSXController.ImportToDBHSX(new List<HIDM_HANG_SX> { new HIDM_HANG_SX { MA_HANG_SX = "M97B", TEN_HANG_SX = "Pfizer" } }));
            // The id is read back as a decimal, the key type that the delete methods take.
            decimal id = (decimal)TestDb.Scalar("SELECT id_hang_sx FROM hidm_hang_sx WHERE ma_hang_sx = 'M97'");
            Assert.Equal("OK", HangSXController.DeleteHangSX(new[] { id }));
            // count(*) comes back as a long; exactly one of M97 and M97B should remain after
            // deleting M97.
            Assert.Equal(1L, TestDb.Scalar("SELECT count(*) FROM hidm_hang_sx WHERE ma_hang_sx LIKE 'M97%'"));
            // The first table of the returned dataset carries country names in TEN_NUOC_SX.
            Assert.Contains(HangSXController.NT_GET_hidm_HangSX_NUOC().Tables[0].Rows.Cast<DataRow>(), r => (string)r["TEN_NUOC_SX"] == "Pháp");
        }

        [Fact]
        public void ActiveIngredients()
        {
            // Same pattern as the manufacturers: one row saved, one imported, the first deleted by
            // id.
            TestDb.Query("DELETE FROM hidm_hoat_chat WHERE ma_hc LIKE 'A97%'");
            Assert.Equal("OK", HoatChatController.UpdateHoatChat(new HIDM_HOAT_CHAT { MA_HC = "A97", TEN_HC = "Ibuprofen", ENABLED_FLAG = "Y" }));
            Assert.Equal("OK", HoatChatController.ImportToDBHoatChat(new List<HIDM_HOAT_CHAT> { new HIDM_HOAT_CHAT { MA_HC = "A97B", TEN_HC = "Aspirin" } }));
            decimal id = (decimal)TestDb.Scalar("SELECT id_hoat_chat FROM hidm_hoat_chat WHERE ma_hc = 'A97'");
            Assert.Equal("OK", HoatChatController.DeleteHoatChat(new[] { id }));
            // string_agg over the A97 prefix yields just "Aspirin", which proves the delete
            // removed A97 and left the imported A97B.
            Assert.Equal("Aspirin", TestDb.Scalar("SELECT string_agg(ten_hc, ',') FROM hidm_hoat_chat WHERE ma_hc LIKE 'A97%'"));
        }

        [Fact]
        public void IcdCodesAndGroups()
        {
            // ICD codes are cleared before the group they may point at.
            TestDb.Query("DELETE FROM hidm_icd10 WHERE ma_icd LIKE 'Z97%'; DELETE FROM hidm_icd10_nhom WHERE ma = 'N97'");
            Assert.Equal("OK", NhomICDController.UpdateNhomICD(new HIDM_ICD10_NHOM { ID_CHUONG = 97, MA = "N97", TEN = "Nhóm thử", ENABLED_FLAG = "Y" }));
            // The group's generated ID_DM is read back through GetList so that the ICD code below
            // can link to it.
            HIDM_ICD10_NHOM nhom = NhomICDController.GetList().Single(x => x.MA == "N97");
            // NT_GET_hidm_icd10_nhom filters by chapter, and 97 was saved as ID_CHUONG above, so
            // N97 is expected as the first row.
            Assert.Equal("N97", ICD10Controller.NT_GET_hidm_icd10_nhom(97).Tables[0].Rows[0]["MA"]);
            // ID_ICD_NHOM ties the new code to the group saved above.
            Assert.Equal("OK", ICD10Controller.UpdateICD10(new HIDM_ICD10 { MA_ICD = "Z97", TEN_ICD = "Bệnh thử", ID_ICD_NHOM = nhom.ID_DM, ENABLED_FLAG = "Y" }));
            decimal id = (decimal)TestDb.Scalar("SELECT id_dm FROM hidm_icd10 WHERE ma_icd = 'Z97'");
            Assert.Equal("OK", ICD10Controller.DeleteICD10(new[] { id }));
            // The group is deleted only after its code is gone.
            Assert.Equal("OK", NhomICDController.DeleteQL(new[] { nhom.ID_DM }));
            Assert.DoesNotContain(NhomICDController.GetList(), x => x.MA == "N97");
        }

        /// <summary>
        /// Import without a second argument is expected to keep an existing row, and passing 1 to
        /// overwrite it.
        /// </summary>
        [Fact]
        public void IcdImportSendsDeleteAll()
        {
            TestDb.Query("DELETE FROM hidm_icd10 WHERE ma_icd = 'Z98'");
            List<HIDM_ICD10> rows = new List<HIDM_ICD10> { new HIDM_ICD10 { MA_ICD = "Z98", TEN_ICD = "Cũ" } };
            Assert.Equal("OK", ICD10Controller.ImportToDB(rows));
            rows[0].TEN_ICD = "Mới";
            // The second import changes only the name and, without the extra argument, is expected
            // to leave "Cũ" in place.
            Assert.Equal("OK", ICD10Controller.ImportToDB(rows));
            Assert.Equal("Cũ", TestDb.Scalar("SELECT ten_icd FROM hidm_icd10 WHERE ma_icd = 'Z98'"));
            // With 1 the same row is expected to take the new name "Mới".
            Assert.Equal("OK", ICD10Controller.ImportToDB(rows, 1));
            Assert.Equal("Mới", TestDb.Scalar("SELECT ten_icd FROM hidm_icd10 WHERE ma_icd = 'Z98'"));
        }

        [Fact]
        public void BedTypes()
        {
            TestDb.Query("DELETE FROM hidm_loai_giuong WHERE ma_dich_vu LIKE 'L97%'");
            // UpdateLoaiGiuong stores the insurance price as given: 700000 is read back unchanged
            // below.
            Assert.Equal("OK", LoaiGiuongController.UpdateLoaiGiuong(new HIDM_LOAI_GIUONG { MA_DICH_VU = "L97", TEN_DICH_VU = "Giường ICU", DON_GIA_BH = 700000, ENABLED_FLAG = "Y" }));
            // The imported row is disabled ("N") so the flag filter below can tell the two apart.
            Assert.Equal("OK", LoaiGiuongController.ImportToDBLOAIGIUONG(new List<HIDM_LOAI_GIUONG> { new HIDM_LOAI_GIUONG { MA_DICH_VU = "L97B", TEN_DICH_VU = "Giường thường", ENABLED_FLAG = "N" } }));
            // GetList("L97", "Y") must match only L97: L97B shares the prefix but is disabled, and
            // Single fails if both come back.
            HIDM_LOAI_GIUONG loai = LoaiGiuongController.GetList("L97", "Y").Single();
            Assert.Equal(700000m, loai.DON_GIA_BH);
            Assert.Equal("OK", LoaiGiuongController.DeleteQL(new[] { loai.ID_LOAI_GIUONG }));
            // A null flag means no flag filter, so after deleting L97 only the disabled L97B is
            // listed.
            Assert.Equal(new[] { "L97B" }, LoaiGiuongController.GetList("L97", null).Select(x => x.MA_DICH_VU));
        }

        [Fact]
        public void Suppliers()
        {
            TestDb.Query("DELETE FROM hidm_nha_cc WHERE ma_nha_cc LIKE 'C97%'");
            Assert.Equal("OK", NhaCCController.UpdateNhaCC(new HIDM_NHA_CC { MA_NHA_CC = "C97", TEN_NHA_CC = "Công ty D", SO_TAI_KHOAN = "0123", ENABLED_FLAG = "Y" }));
            // The account number is kept as text, so its leading zero survives.
            Assert.Equal("0123", TestDb.Scalar("SELECT so_tai_khoan FROM hidm_nha_cc WHERE ma_nha_cc = 'C97'"));
            Assert.Equal("OK", NhaCCController.ImportToDBNhaCC(new List<HIDM_NHA_CC> { new HIDM_NHA_CC { MA_NHA_CC = "C97B", TEN_NHA_CC = "Công ty E" } }));
            decimal id = (decimal)TestDb.Scalar("SELECT id_nha_cc FROM hidm_nha_cc WHERE ma_nha_cc = 'C97'");
            Assert.Equal("OK", NhaCCController.DeleteNhaCC(new[] { id }));
            // Only the imported supplier should remain under the C97 prefix.
            Assert.Equal("Công ty E", TestDb.Scalar("SELECT string_agg(ten_nha_cc, ',') FROM hidm_nha_cc WHERE ma_nha_cc LIKE 'C97%'"));
        }

        [Fact]
        public void CostGroupsByType()
        {
            // These rely on cost groups already present in the database; type 1 is expected to
            // give codes 4 to 7 in that order.
            Assert.Equal(new[] { 4, 5, 6, 7 }, new NhomCPController().GetNhomCP(1).Select(x => x.MA));
            Assert.Equal("Vật tư y tế trong danh mục", new NhomCPController().GetNhomCP(2).First().TEN);
        }

        [Fact]
        public void MilitaryPersonnel()
        {
            TestDb.Query("DELETE FROM hidm_quan_nhan WHERE ma_the LIKE 'QN97%'");
            // Update stores a new person with the given card code MA_THE.
            Assert.Equal("OK", QuanNhanController.Update(new HIDM_QUAN_NHAN { HO_TEN = "Phạm Văn Dũng", MA_THE = "QN97", NGAY_TAO = System.DateTime.Today, ENABLED_FLAG = "Y" }));
            Assert.Equal("OK", QuanNhanController.ImportData(new List<HIDM_QUAN_NHAN> { new HIDM_QUAN_NHAN { HO_TEN = "Võ Thị E", MA_THE = "QN97B" } }));
            // CountTotalByMa matches the code exactly: "QN97" counts 1 even though QN97B also
            // exists, and after the delete it counts 0 while QN97B still counts 1.
            Assert.Equal(1, QuanNhanController.CountTotalByMa("QN97"));
            decimal id = (decimal)TestDb.Scalar("SELECT id FROM hidm_quan_nhan WHERE ma_the = 'QN97'");
            Assert.Equal("OK", QuanNhanController.Delete(new[] { id }));
            Assert.Equal(0, QuanNhanController.CountTotalByMa("QN97"));
            Assert.Equal(1, QuanNhanController.CountTotalByMa("QN97B"));
        }

        [Fact]
        public void Countries()
        {
            TestDb.Query("DELETE FROM hidm_nuoc_sx WHERE ma_nuoc_sx LIKE 'Q97%'");
            Assert.Equal("OK", QuocGiaController.UpdateQuocGia(new HIDM_NUOC_SX { MA_NUOC_SX = "Q97", TEN_NUOC_SX = "Nhật Bản", ENABLED_FLAG = "Y" }));
            Assert.Equal("OK", QuocGiaController.ImportToDBQG(new List<HIDM_NUOC_SX> { new HIDM_NUOC_SX { MA_NUOC_SX = "Q97B", TEN_NUOC_SX = "Hàn Quốc" } }));
            // GetListNuoc(0) lists every country; a real id narrows the result to that one
            // country.
            HIDM_NUOC_SX nuoc = QuocGiaController.GetListNuoc(0).Single(x => x.MA_NUOC_SX == "Q97");
            Assert.Equal("Nhật Bản", QuocGiaController.GetListNuoc((int)nuoc.ID_NUOC_SX).Single().TEN_NUOC_SX);
            Assert.Equal("OK", QuocGiaController.DeleteQuocGia(new[] { nuoc.ID_NUOC_SX }));
            // After the delete, asking for the same id gives an empty list, not an error.
            Assert.Empty(QuocGiaController.GetListNuoc((int)nuoc.ID_NUOC_SX));
        }

        [Fact]
        public void BenefitLevels()
        {
            // Benefit codes are numeric, so the cleanup matches on 97 and 98 directly.
            TestDb.Query("DELETE FROM hidm_ql_bhyt WHERE ma_ql IN (97, 98)");
            Assert.Equal("OK", QuyenLoiController.UpdateQuyenLoi(new HIDM_QL_BHYT { MA_QL = 97, QL_CHUNG = 80, DIEN_GIAI = "80%", ENABLED_FLAG = "Y" }));
            Assert.Equal("OK", QuyenLoiController.ImportToDBQL(new List<HIDM_QL_BHYT> { new HIDM_QL_BHYT { MA_QL = 98, QL_CHUNG = 100 } }));
            decimal id = (decimal)TestDb.Scalar("SELECT id_quyen_loi FROM hidm_ql_bhyt WHERE ma_ql = 97");
            Assert.Equal("OK", QuyenLoiController.DeleteQL(new[] { id }));
            // Only the imported level 98 is left, so the one value found is its ql_chung of 100.
            Assert.Equal(100m, TestDb.Scalar("SELECT ql_chung FROM hidm_ql_bhyt WHERE ma_ql IN (97, 98)"));
        }
    }
}
