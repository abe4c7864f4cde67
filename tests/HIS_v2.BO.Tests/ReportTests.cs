/*
 * Checks printed statements, receipts, prescriptions and period statistics against a fixed set of
 * visits in one month. xUnit builds a new class instance per test, so the constructor reseeds the
 * rows and reruns the fund-share calculation before each test. Every expected amount is derived
 * from those seeded lines. Visit 900001 totals 250000, of which 150000 is in the list and yields
 * 120000 from the fund at 80%. Stay 900002 totals 805000 at 100%, giving 1055000 in costs and
 * 925000 from the fund for the month. Some tests add the uninsured visit 900003 to show which
 * reports leave it out.
 */
using System;
using System.Data;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.HIKH;
using HIS_v2.BO.Models.Reports;
using HIS_v2.BO.Reports;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Two insured visits of one patient in March 2024: 900001 an outpatient visit (benefit 80%,
        /// registered at this unit) with five lines, one outside the insurance list; 900002 an inpatient
        /// stay (benefit 100%, registered elsewhere) with a bed and a drug. Their fund shares are worked
        /// out by QLBVController as before printing.
        /// </summary>
        public ReportTests()
        {
            SeedVisits();
        }

        /// <summary>
        /// Deletes everything the seeds create before inserting, including the uninsured visit
        /// 900003 and any transfer letter, so every test starts from the same rows. The final
        /// tinh_qlbh_01 calls store fund and patient shares that the reports then read.
        /// </summary>
        public static void SeedVisits()
        {
            TestDb.Query("DELETE FROM hivp_bang_ke_vp WHERE id_luot_kham IN ('900001', '900002', '900003');"
                + "DELETE FROM hikb_kham_hs WHERE id_luot_kham IN ('900001', '900002', '900003');"
                + "DELETE FROM hikb_kham_ke_don_ct WHERE id_chi_dinh = 9001; DELETE FROM hikb_kham_ke_don WHERE id_chi_dinh = 9001;"
                + "DELETE FROM hikb_kham_ck WHERE id_luot_kham = '900001'; DELETE FROM hikb_kham_cls WHERE id_luot_kham = '900001';"
                + "DELETE FROM hikh_phieu_chuyen_vien WHERE id_luot_kham = '900001';"
                + "INSERT INTO hikb_kham_hs (id_luot_kham, id_benh_nhan, ho_ten, ngay_sinh, gioi_tinh, co_bhyt, so_bhyt, ma_noi_dkkbd, ma_icd, ten_icd,"
                + " muc_huong, noi_tru_cd, unit_id, ngay_kham, ngay_ttoan, ten_phong_kham) VALUES"
                + " ('900001', '24000001', 'Nguyễn Văn An', '19800101', '1', 'Y', 'DN4010123456789', 'BV01', 'J00', 'Viêm mũi họng cấp', 0.8, false, 1, '20240315', '20240315', 'Phòng khám nội'),"
                + " ('900002', '24000001', 'Nguyễn Văn An', '19800101', '1', 'Y', 'DN4010123456789', '01001', 'J18', 'Viêm phổi', 1, true, 1, '20240310', '20240314', 'Khoa nội');"
                + "UPDATE hikb_kham_hs SET ngay_ra_vien = '2024-03-14' WHERE id_luot_kham = '900002';"
                + "INSERT INTO hivp_bang_ke_vp (id_luot_kham, unit_id, nhom_vp, id_dich_vu, ma_dich_vu, ten_dich_vu, ten_dv_tinh, trong_dmbh, ty_le_bh_tra,"
                + " so_luong, don_gia_bh, don_gia_bv, thanh_tien, khoa_cd) VALUES"
                + " ('900001', 1, '13', 8101, 'K01', 'Khám nội', 'Lần', 'Y', 1, 1, 30000, 35000, 30000, 'KNOI'),"
                + " ('900001', 1, '1', 8102, 'XN01', 'Công thức máu', 'Lần', 'Y', 1, 2, 50000, 60000, 100000, 'KXN'),"
                + " ('900001', 1, '4', 9902, 'PARA', 'Paracetamol', 'Viên', 'Y', 1, 10, 1000, 1200, 10000, 'KNOI'),"
                + " ('900001', 1, '10', 8103, 'BT5', 'Bơm tiêm', 'Cái', 'Y', 1, 2, 5000, 5000, 10000, 'KNOI'),"
                + " ('900001', 1, '8', 8104, 'TP01', 'Tiểu phẫu', 'Lần', 'N', 1, 1, 0, 100000, 100000, 'KNGOAI'),"
                + " ('900002', 1, '15', 8105, 'G01', 'Giường nội khoa', 'Ngày', 'Y', 1, 4, 200000, 200000, 800000, 'KNOI'),"
                + " ('900002', 1, '4', 9902, 'PARA', 'Paracetamol', 'Viên', 'Y', 1, 5, 1000, 1200, 5000, 'KNOI');"
                + "INSERT INTO hikb_kham_ke_don (id_chi_dinh, id_luot_kham, ngay_chi_dinh) VALUES (9001, '900001', '20240315');"
                + "INSERT INTO hikb_kham_ke_don_ct (id_chi_dinh, ten_thuoc, don_vi_tinh, so_luong, luong_dung_sang, cach_dung) VALUES"
                + " (9001, 'Paracetamol', 'Viên', 6, 1, 'Uống sau ăn'), (9001, 'Paracetamol', 'Viên', 4, 1, 'Uống khi sốt');"
                + "INSERT INTO hikb_kham_ck (id_luot_kham, ten_dich_vu_kham, phong_kham, tien_cong_kham) VALUES ('900001', 'Khám nội', 'P1', 30000);"
                + "INSERT INTO hikb_kham_cls (id_luot_kham, ma_nhom_cls, ten_dich_vu, so_luong, don_gia_bv, thanh_tien) VALUES ('900001', 'XN', 'Công thức máu', 2, 60000, 120000)");
            Assert.True(QLBVController.tinh_qlbh_01("900001"));
            Assert.True(QLBVController.tinh_qlbh_01("900002"));
        }

        /// <summary>An uninsured outpatient visit 900003 of March 2024 whose lines are in the insurance list.</summary>
        private static void SeedUninsuredVisit()
        {
            // SeedVisits clears 900003 at the start of every test, so each test calling this
            // inserts its two lines once: 15000 + 30000 = 45000.
            TestDb.Query("INSERT INTO hikb_kham_hs (id_luot_kham, id_benh_nhan, ho_ten, co_bhyt, noi_tru_cd, unit_id, ngay_kham, ngay_ttoan)"
                + " VALUES ('900003', '24000002', 'Lê Văn Cường', 'N', false, 1, '20240320', '20240320');"
                + "INSERT INTO hivp_bang_ke_vp (id_luot_kham, unit_id, nhom_vp, id_dich_vu, ma_dich_vu, ten_dich_vu, trong_dmbh, so_luong, don_gia_bh, thanh_tien) VALUES"
                + " ('900003', 1, '10', 8103, 'BT5', 'Bơm tiêm', 'Y', 3, 5000, 15000), ('900003', 1, '13', 8101, 'K01', 'Khám nội', 'Y', 1, 30000, 30000)");
        }

        [Fact]
        public void CostStatement0102()
        {
            // Mode 1 lists all five lines. The header shows 250000 in all, 120000 from the fund
            // (150000 × 0.8) and 130000 for the patient (30000 co-payment plus the 100000
            // out-of-list line).
            Report01_02Model bk = Report01_02Controller.GetReport("900001", 1);
            Assert.Equal("Nguyễn Văn An", bk.report01_02.HO_TEN);
            Assert.Equal(250000m, bk.report01_02.TONG_CHI_PHI_DIEU_TRI);
            Assert.Equal(120000m, bk.report01_02.SO_TIEN_QUY_BHYT_TT);
            Assert.Equal(130000m, bk.report01_02.SO_TIEN_NGUOI_BENH_TRA);
            Assert.Equal(5, bk.report01_02_Tables.Count);
            // Mode 2 carries each line's department code in TEN_NHOM_CHA, compared here without
            // order; mode 3 keeps only the out-of-list line.
            Assert.Equal(new[] { "KNOI", "KNOI", "KNOI", "KNGOAI", "KXN" }.OrderBy(x => x), Report01_02Controller.GetReport("900001", 2).report01_02_Tables.Select(x => x.TEN_NHOM_CHA).OrderBy(x => x));
            Assert.Equal(new[] { "Tiểu phẫu" }, Report01_02Controller.GetReport("900001", 3).report01_02_Tables.Select(x => x.NOI_DUNG));
            // GetReport01 shows the out-of-list line at 0, matching its don_gia_bh of 0;
            // GetReport_001 prices Khám nội at the hospital price 35000 with no fund share.
            Assert.Equal(0m, Report01_02Controller.GetReport01("900001", 1).report01_02_Tables.Single(x => x.NOI_DUNG == "Tiểu phẫu").THANH_TIEN);
            Report01_02_Table dv = Report01_02Controller.GetReport_001("900001", 1).report01_02_Tables.Single(x => x.NOI_DUNG == "Khám nội");
            Assert.Equal(35000m, dv.THANH_TIEN);
            Assert.Equal(0m, dv.QUY_BHYT);
        }

        [Fact]
        public void CostStatement03()
        {
            // This statement's single line is the out-of-list minor surgery, 100000 paid by the
            // patient, under the group title given by GetReport_03.
            Report01_02Model bk = Report03Controller.GetReport("900001");
            Assert.Equal("J00", bk.report01_02.MA_BENH_ICD);
            Assert.Equal(100000m, bk.report01_02_Tables.Single().NGUOI_BENH_TT);
            Assert.Equal("Thủ thuật, phẫu thuật", Report03Controller.GetReport_03("900001").report01_02_Tables.Single().NOI_DUNG);
        }

        [Fact]
        public void PaymentReceipt()
        {
            // The receipt carries the same 120000 fund share as the cost statement.
            Assert.Equal(120000m, BienLaiThuTienController.GetReport("900001").report01_02.SO_TIEN_QUY_BHYT_TT);
        }

        [Fact]
        public void PrescriptionAndDrugIssueSlip()
        {
            // Both detail lines of prescription 9001 are listed, each with its own directions.
            Report01_02Model don = DonThuocController.GetReport("900001");
            Assert.Equal("Nguyễn Văn An", don.report01_02.HO_TEN);
            Assert.Equal(new[] { "Uống sau ăn", "Uống khi sốt" }.OrderBy(x => x), don.donThuoc.Select(x => x.CACH_DUNG).OrderBy(x => x));
            // For the prescription's date the issue slip joins the 6 and 4 tablets of Paracetamol
            // into one row of 10; a day with no prescription gives null, not an empty list.
            Assert.Equal(10m, DonThuocController.GetReportPLT("900001", new DateTime(2024, 3, 15)).donThuoc.Single().SO_LUONG);
            Assert.Null(DonThuocController.GetReportPLT("900001", new DateTime(2024, 3, 16)).donThuoc);
        }

        [Fact]
        public void ExaminationAndServiceSlip()
        {
            Report01_02Model phieu = PhieuKham_DVKTController.GetReport("900001");
            // Exam fees come first, then ordered tests grouped by ma_nhom_cls; the test row's
            // 120000 is 2 × 60000.
            Assert.Equal(new[] { "Khám bệnh", "XN" }, phieu.phieuKham_DVKT.Select(x => x.NHOM));
            Assert.Equal(120000m, phieu.phieuKham_DVKT[1].THANH_TIEN);
        }

        [Fact]
        public void Report02ByPeriod()
        {
            // Given the month, all seven lines of both visits add up to 250000 + 805000 = 1055000.
            // With no month and 1 as the second argument the bed line is still found, while month
            // 4 excludes it.
            Assert.Equal(1055000m, Report02Controller.GetReport(3, null, 2024).Sum(x => x.THANH_TIEN));
            Assert.Contains(Report02Controller.GetReport(null, 1, 2024), x => x.NOI_DUNG == "Giường nội khoa" && x.THANH_TIEN == 800000);
            Assert.DoesNotContain(Report02Controller.GetReport(4, null, 2024), x => x.NOI_DUNG == "Giường nội khoa");
        }

        [Fact]
        public void Reports19To21()
        {
            SeedUninsuredVisit();
            // 900003 is uninsured and is not counted: BT5 shows 900001's 2 outpatient units, not 2
            // + 3.
            Report19 bom = Report19Controller.GetReport("03", 2024, 1, null, null, null, null).Single(x => x.MA_SO_THEO_BYT == "BT5");
            Assert.Equal(2m, bom.SL_NGOAI_TRU);
            // In the Excel form a group row labelled A precedes the first numbered row.
            Assert.Equal(new[] { "A", "1" }, Report19Controller.GetReport_Excel("03", 2024, 1, null, null, "DN", null).Select(x => x.STT).Take(2));
            // By date range Paracetamol is split by visit type: 5 inpatient from 900002 and 10
            // outpatient from 900001.
            Report20 para = Report20Controller.GetReport(null, null, 1, "01/03/2024", "31/03/2024", null, null).Single(x => x.STT_THEO_BYT == "PARA");
            Assert.Equal(new decimal?[] { 5, 10 }, new[] { para.SL_NOI_TRU, para.SL_NGOAI_TRU });
            Assert.Equal("1.U", para.GROUP_NHOM);
            Assert.Single(Report20Controller.GetReport("03", 2024, 1, null, null, null, "1"), x => x.STT_THEO_BYT == "PARA" && x.SL_NGOAI_TRU == 0);
            // The screen form drops out-of-list TP01 and has no total row; K01 is only 900001's
            // 30000, since 900003's exam is uninsured.
            var screen21 = Report21Controller.GetReport("03", 2024, 1, null, null, null, null);
            Assert.DoesNotContain(screen21, x => x.MA_SO_THEO_BYT == "TP01" || x.GROUP_NHOM == "TONG");
            Assert.Equal(30000m, screen21.Single(x => x.MA_SO_THEO_BYT == "K01").THANH_TIEN);
            // The Excel form appends a TONG row equal to the sum of the detail rows, those whose
            // GROUP_NHOM contains a dot.
            var excel21 = Report21Controller.GetReport_Excel("03", 2024, 1, null, null, null, null);
            Assert.Equal("TONG", excel21.Last().GROUP_NHOM);
            Assert.Equal(excel21.Where(x => x.GROUP_NHOM.Contains(".")).Sum(x => x.THANH_TIEN), excel21.Last().THANH_TIEN);
        }

        [Fact]
        public void SummaryOfReports19To21()
        {
            // With 2 as the sixth argument both visits count: one patient, 1055000 in costs,
            // 120000 + 805000 = 925000 from the fund and 800000 for beds. With 0 the exam column
            // reads 30000, the K01 line of 900001.
            Report19_20_21_TongHop tong = Report19Controller.GetReport_TongHop("03", 2024, 1, null, null, 2, null);
            Assert.Equal(1, tong.TONG_BENH_NHAN);
            Assert.Equal(1055000m, tong.TONG_CHI_PHI);
            Assert.Equal(925000m, tong.BHXHTT);
            Assert.Equal(800000m, tong.GIUONG_NOI_TRU);
            Assert.Equal(30000m, Report19Controller.GetReport_TongHop("03", 2024, 1, null, null, 0, null).KHAM_BENH);
            // SetDataTongHop lays the same summary out as 21 entries, the first reading "1".
            var grid = GetOption.SetDataTongHop("03", 2024, 1, null, null, 2, null);
            Assert.Equal(21, grid.Count);
            Assert.Equal("1", grid[0].VALUE);
        }

        [Fact]
        public void LookUpSummary()
        {
            SeedUninsuredVisit();
            // Registration code 01001 keeps only the inpatient stay at 805000. Department KXN
            // keeps visit 900001 whole at 250000, not just its 100000 test line. With N only the
            // uninsured visit counts: one patient, 45000.
            Assert.Equal(805000m, Report19Controller.GetReport_TongHopTC("03", 2024, 1, null, null, 2, "Y", null, "01001", 0).TONG_CHI_PHI);
            Assert.Equal(250000m, Report19Controller.GetReport_TongHopTC("03", 2024, 1, null, null, 2, "Y", "KXN", null, 0).TONG_CHI_PHI);
            Assert.Equal(21, GetOption.SetDataTongHopTraCuu("03", 2024, 1, null, null, 2, "Y", null, null, 0).Count);
            Report19_20_21_TongHop khongBaoHiem = Report19Controller.GetReport_TongHopTC("03", 2024, 1, null, null, 2, "N", null, null, 0);
            Assert.Equal((1, 45000m), (khongBaoHiem.TONG_BENH_NHAN, khongBaoHiem.TONG_CHI_PHI));
        }

        [Fact]
        public void Reports79And80()
        {
            // The outpatient visit is in group A, with birth year taken from ngay_sinh. Tests are
            // the 2 × 50000 blood count, and the out-of-fund cost is the 100000 minor surgery.
            Report79 r79 = Report79Controller.GetReport("03", 2024, 1, null, null, null).Single(x => x.MA_BENH_NHAN == "24000001");
            Assert.Equal("A", r79.GROUP_REPORT);
            Assert.Equal(1980, r79.NAM_SINH_NAM);
            Assert.Equal(100000m, r79.XET_NGHIEM);
            Assert.Equal(100000m, r79.CP_NGOAI_QUY);
            var excel79 = Report79Controller.GetReport_Excel("03", 2024, 1, null, null, null);
            // The Excel form opens with a group header row labelled A.
            Assert.True(excel79[0].LA_NHOM);
            Assert.Equal("A", excel79[0].STT);
            // The inpatient stay is in group B: 4 treatment days and 800000 for the bed, 805000
            // with the drug.
            Report80 r80 = Report80Controller.GetReport("03", 2024, 1, null, null, null).Single(x => x.MA_BENH_NHAN == "24000001");
            Assert.Equal("B", r80.GROUP_REPORT);
            Assert.Equal(4m, r80.SO_NGAY_DIEU_TRI);
            Assert.Equal(800000m, r80.TIEN_GIUONG);
            Assert.Equal(805000m, Report80Controller.GetReport_Excel("03", 2024, 1, null, null, null).Single(x => !x.LA_NHOM && x.MA_BENH_NHAN == "24000001").TONG_CONG_CHI_PHI);
        }

        [Fact]
        public void StatisticsAndLookUps()
        {
            TraCuu.TraCuu tc = new TraCuu.TraCuu();
            // Filtering by insured status, month, year and part of the name returns both visits,
            // 900002 first.
            Assert.Equal(new[] { "900002", "900001" }, tc.GetLuotKham(null, null, null, "Y", null, null, "03", 2024, "Văn An", 0).Rows.Cast<DataRow>().Select(r => (string)r["ID_LUOT_KHAM"]));
            Assert.Equal(1L, tc.TraCuTongHop(null, "J00", null, null, null, null, "03", 2024, null, 1, 0, null, 1).Rows[0]["SO_LUOT_KHAM"]);
            // Paracetamol adds up across both visits: 10 + 5 = 15.
            Assert.Equal(15m, tc.ThongKe192021(null, null, null, null, "01/03/2024", "31/03/2024", null, null, null, 20, 0, "DN").Rows.Cast<DataRow>().Single(r => (string)r["MA"] == "PARA")["SO_LUONG"]);
            // Two rows come back, matching the patient's two visits in the month.
            Assert.Equal(2, tc.KhamNhieuLan(3, 2024, 1).Rows.Count);
            // Item 9902 is found on two lines, one per visit.
            Assert.Equal(2, tc.GetInfobyIDHangHoa("9902", null, null, null, null, "01/03/2024", "31/03/2024", null, null, null, 20, 0, null).Rows.Count);

            // A failed call gives an empty table, and its error is logged.
            log4net.Appender.MemoryAppender logged = new log4net.Appender.MemoryAppender();
            // BasicConfigurator attaches the in-memory appender to the repository of TraCuu's
            // assembly, so events logged there can be read back.
            log4net.Config.BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(TraCuu.TraCuu).Assembly), logged);
            // A date argument that cannot be read makes the query fail.
            Assert.Empty(tc.GetLuotKham(null, null, null, "Y", "not a date", null, null, null, null, 0).Rows);
            Assert.Contains(logged.GetEvents(), e => e.LoggerName == typeof(TraCuu.TraCuu).FullName);
        }

        [Fact]
        public void TransferLetter()
        {
            // The patient name comes from visit 900001. SeedVisits removed any earlier letter, so
            // Insert starts fresh and Update then sets the doctor on that same row.
            Assert.Equal("Nguyễn Văn An", GiayChuyenVienController.GetReport("900001").HO_TEN);
            HIKH_PHIEU_CHUYEN_VIEN giay = new HIKH_PHIEU_CHUYEN_VIEN { ID_LUOT_KHAM = "900001", BENH_VIEN = "BV Bạch Mai", NGAY_CHUYEN = new DateTime(2024, 3, 15) };
            Assert.Equal("OK", GiayChuyenVienController.Insert(giay));
            giay.MA_BAC_SI = 12;
            Assert.Equal("OK", GiayChuyenVienController.Update(giay));
            Assert.Equal(12m, TestDb.Scalar("SELECT ma_bac_si FROM hikh_phieu_chuyen_vien WHERE id_luot_kham = '900001'"));
        }
    }
}
