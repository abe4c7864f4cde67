/*
 * Exercises the reception controllers against the test database through TestDb: hospital lookup,
 * patient numbering and saving, insurance cards, deleting a visit with its orders, the fund-share
 * calculation and patient search. Most tests first clear or insert the rows they read with
 * TestDb.Query, so their expected values depend only on those rows. ServiceListOfAVisit works on
 * members that DichVuKhamController exposes at type level, not on the database. So it calls
 * RefeshDichVu and sets the insurance values before adding any line.
 */
using System;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.HIKH;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class ReceptionTests
    {
        [Fact]
        public void PatientReception()
        {
            // Deleting every patient makes the next generated number start again at 000001, which
            // the numbering assertions below rely on. The two hospitals are deleted before being
            // inserted so the test can be rerun.
            TestDb.Query("DELETE FROM hidm_benh_vien WHERE ma_benh_vien IN ('79001', '79002');"
                + "INSERT INTO hidm_benh_vien (ma_benh_vien, ten_benh_vien) VALUES ('79001', 'BV Chợ Rẫy'), ('79002', 'BV Nhi Đồng');"
                + "DELETE FROM hidm_benh_nhan");
            string maBenh = "";
            // Get_benh_vien_by returns the matching rows and also writes the looked-up code into
            // maBenh.
            Assert.Equal("BV Chợ Rẫy", DichVuKhamController.Get_benh_vien_by("79001", ref maBenh).Rows[0]["TEN_BENH_VIEN"]);
            Assert.Equal("79001", maBenh);

            string idBN = DichVuKhamController.Get_ma_bn("7");
            // A new patient number is the two-digit year followed by a six-digit counter, giving
            // yy000001 on an empty table.
            Assert.Equal(DateTime.Today.ToString("yy") + "000001", idBN);
            Assert.True(DichVuKhamController.UPDATE_BENHNHAN(new HIDM_BENH_NHAN { ID_BENH_NHAN = idBN, UNIT_ID = 7, HO_TEN = "Nguyễn Văn A", CO_BHYT = true }));
            // Saving a patient under 000001 makes the next request return 000002.
            Assert.Equal(DateTime.Today.ToString("yy") + "000002", DichVuKhamController.Get_ma_bn("7"));
            // The unit argument makes no difference here: unit 9 is offered the same 000002 as
            // unit 7.
            Assert.Equal(DateTime.Today.ToString("yy") + "000002", DichVuKhamController.Get_ma_bn("9"));

            // The card is read back by patient and visit, or by patient, visit and card number,
            // which is also how the deletion below names it; the benefit level 0.8 travels with
            // the card.
            HIDM_BENH_NHAN_BHYT the = new HIDM_BENH_NHAN_BHYT { ID_LUOT_KHAM = "LK1", ID_BENH_NHAN = idBN, SO_BHYT = "DN4010123456789", IS_THE_CHINH = "Y", MUC_HUONG = 0.8m };
            Assert.True(DichVuKhamController.InsertThemThe(the));
            Assert.Single(DichVuKhamController.Get_hidm_benh_nhan_bhyt_by(idBN, "LK1").Rows);
            Assert.Equal(0.8m, DichVuKhamController.Get_hidm_benh_nhan_bhyt_by_st(idBN, "LK1", "DN4010123456789").Rows[0]["MUC_HUONG"]);
            Assert.True(DichVuKhamController.DeleteThemThe(idBN, "LK1", "DN4010123456789"));
            Assert.Empty(DichVuKhamController.Get_hidm_benh_nhan_bhyt_by(idBN, "LK1").Rows);
        }

        [Fact]
        public void HospitalLookUpFollowsTheCode()
        {
            TestDb.Query("DELETE FROM hidm_benh_vien WHERE ma_benh_vien IN ('48001', '48002');"
                + "INSERT INTO hidm_benh_vien (ma_benh_vien, ten_benh_vien) VALUES ('48001', 'BV Đà Nẵng'), ('48002', 'BV C Đà Nẵng')");
            string maBenh = "";
            DichVuKhamController.Get_benh_vien_by("48001", ref maBenh);
            Assert.Equal("BV C Đà Nẵng", DichVuKhamController.Get_benh_vien_by("48002", ref maBenh).Rows[0]["TEN_BENH_VIEN"]);
            Assert.Equal("48002", maBenh);
            DichVuKhamController.Get_benh_vien_by("48002", ref maBenh);
            Assert.Equal("48002", maBenh);
        }

        [Fact]
        public void DeleteAVisitAndItsOrders()
        {
            // ON CONFLICT DO NOTHING tolerates a visit row left by an earlier run, while the two
            // order rows are plain inserts for the deletes to clear.
            TestDb.Query("INSERT INTO hikb_kham_hs (id_luot_kham) VALUES ('LKX') ON CONFLICT DO NOTHING;"
                + "INSERT INTO hikb_kham_ck (id_luot_kham) VALUES ('LKX'); INSERT INTO hikb_kham_cls (id_luot_kham) VALUES ('LKX')");
            // Orders are removed by visit id before the visit itself; the final query adds the
            // matching counts of all three tables, so a row left in any of them fails the test.
            Assert.True(DichVuKhamController.DeleteCLSByIDLK("LKX"));
            Assert.True(DichVuKhamController.DeleteCKByIDLK("LKX"));
            Assert.True(DichVuKhamController.DeleteLuotKham("LKX"));
            Assert.Equal(0L, TestDb.Scalar("SELECT (SELECT count(*) FROM hikb_kham_hs WHERE id_luot_kham = 'LKX')"
                + " + (SELECT count(*) FROM hikb_kham_ck WHERE id_luot_kham = 'LKX') + (SELECT count(*) FROM hikb_kham_cls WHERE id_luot_kham = 'LKX')"));
        }

        /// <summary>
        /// Builds one unit at 100, in the insurance list at rate 1 with no other source, so with
        /// MUC_HUONG 0.8 the merged line below gives 200 × 0.8 = 160 to the fund and 40 to the
        /// patient.
        /// </summary>
        private static HIKB_DICH_VU Item(decimal id, int loai, string ngay)
        {
            return new HIKB_DICH_VU { ID_DICH_VU = id, LOAI_DICH_VU = loai, NGAY_Y_LENH = ngay, SO_LUONG = 1, DON_GIA = 100, THANH_TIEN = 100, TY_LE = 1, TRONG_DMBH = "Y", NGUON_KHAC = 0 };
        }

        [Fact]
        public void ServiceListOfAVisit()
        {
            // DICH_VU, CO_BHYT and MUC_HUONG are type-level members, so the list is refreshed and
            // the insurance values set before any line is added.
            DichVuKhamController.RefeshDichVu();
            DichVuKhamController.CO_BHYT = true;
            DichVuKhamController.MUC_HUONG = 0.8m;
            DichVuKhamController.AddCongKham(Item(1, 0, "20240101"));
            DichVuKhamController.AddDichVuKham(Item(2, 2, "20240101"));
            // Adding the same id, type and order date again raises the existing line to quantity 2
            // instead of adding an entry, which is why four additions leave three lines.
            DichVuKhamController.AddDichVuKham(Item(2, 2, "20240101"));
            DichVuKhamController.AddDichVuKham(Item(3, 3, "20240101"));
            Assert.Equal(3, DichVuKhamController.DICH_VU.Count);
            HIKB_DICH_VU merged = DichVuKhamController.DICH_VU.Single(x => x.ID_DICH_VU == 2);
            Assert.Equal(2m, merged.SO_LUONG);
            Assert.Equal(200m, merged.THANH_TIEN);
            Assert.Equal(160m, merged.BHTT);
            Assert.Equal(40m, merged.BENH_NHAN_TT);

            // After this call the exam-fee line's fund share reads 160, the same as a 200 amount
            // at 0.8.
            DichVuKhamController.UpdateSoLuongDichVu(1, 0, 1, "20240101");
            Assert.Equal(160m, DichVuKhamController.DICH_VU.Single(x => x.ID_DICH_VU == 1).BHTT);
            // The order date moves on the exam-fee line, which was added through AddCongKham.
            DichVuKhamController.UpdateNgayYLCK("20240102");
            Assert.Equal("20240102", DichVuKhamController.DICH_VU.Single(x => x.ID_DICH_VU == 1).NGAY_Y_LENH);
            Assert.True(DichVuKhamController.CheckData(2, 2, "20240101"));
            Assert.False(DichVuKhamController.CheckData(3, 3, "20240101"));
            // Removing service 3 and every exam-fee line leaves only the merged service 2.
            Assert.True(DichVuKhamController.DeleteDichVu(3, 3, "20240101"));
            Assert.True(DichVuKhamController.DeleteAllCongKham());
            Assert.Equal(new decimal?[] { 2 }, DichVuKhamController.DICH_VU.Select(x => x.ID_DICH_VU));
        }

        [Fact]
        public void InsuranceAmountsOfAVisit()
        {
            // Rows of the visit are deleted first so the sums see only one in-list line of 2 × 100
            // and one out-of-list line of 50, on a visit at benefit 0.8 and 1 at discharge.
            TestDb.Query("DELETE FROM hikb_kham_hs WHERE id_luot_kham = 'LKQ'; DELETE FROM hivp_bang_ke_vp WHERE id_luot_kham = 'LKQ';"
                + "INSERT INTO hikb_kham_hs (id_luot_kham, co_bhyt, muc_huong, muc_huong_ra_vien) VALUES ('LKQ', 'Y', 0.8, 1);"
                + "INSERT INTO hivp_bang_ke_vp (id_luot_kham, trong_dmbh, so_luong, don_gia_bh, ty_le_bh_tra) VALUES ('LKQ', 'Y', 2, 100, 1), ('LKQ', 'N', 1, 50, 1)");
            // tinh_qlbh_01 gives the fund 200 × 0.8 = 160 and co-payments totalling 40; the
            // out-of-list 50 adds to neither, and lines get today's date as yyyyMMdd.
            Assert.True(QLBVController.tinh_qlbh_01("LKQ"));
            Assert.Equal(160m, TestDb.Scalar("SELECT bhxh_tra FROM hikb_kham_hs WHERE id_luot_kham = 'LKQ'"));
            Assert.Equal(40m, TestDb.Scalar("SELECT sum(bhxh_cc_chi_tra) FROM hivp_bang_ke_vp WHERE id_luot_kham = 'LKQ'"));
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), TestDb.Scalar("SELECT max(ngay_tt) FROM hivp_bang_ke_vp WHERE id_luot_kham = 'LKQ'"));
            // tinh_qlbh_02 sets the fund share to 200, the in-list amount at the discharge benefit
            // of 1 seeded in muc_huong_ra_vien.
            Assert.True(QLBVController.tinh_qlbh_02("LKQ"));
            Assert.Equal(200m, TestDb.Scalar("SELECT bhxh_tra FROM hikb_kham_hs WHERE id_luot_kham = 'LKQ'"));
        }

        [Fact]
        public void Patients()
        {
            TestDb.Query("DELETE FROM hidm_benh_nhan");
            // With no ID_BENH_NHAN, UpdateBenhNhan adds a patient and answers "OK"; with the ID
            // set, as further down, it updates that patient.
            Assert.Equal("OK", BenhNhanController.UpdateBenhNhan(new HIDM_BENH_NHAN { UNIT_ID = 8, HO_TEN = "Trần Thị Bình", GIOI_TINH = "0", DIA_CHI = "Huế", CO_BHYT = false }));
            Assert.Equal("OK", BenhNhanController.UpdateBenhNhan(new HIDM_BENH_NHAN { UNIT_ID = 8, HO_TEN = "Lê Văn Cường", GIOI_TINH = "1", DIA_CHI = "Huế", CO_BHYT = false }));
            // LoadBenhNhan matches the first text against name or patient number, filters by
            // address, then takes a page number and page size.
            HIDM_BENH_NHAN binh = BenhNhanController.LoadBenhNhan("Bình", null, "Huế", 1, 10).Single();
            Assert.Equal(DateTime.Today.ToString("yy") + "000001", binh.ID_BENH_NHAN);
            // Page 2 of size 1 over the two patients from Huế holds only Cường, so Bình sorts
            // first.
            Assert.Equal(new[] { "Lê Văn Cường" }, BenhNhanController.LoadBenhNhan(null, null, "Huế", 2, 1).Select(x => x.HO_TEN));
            binh.SO_DT = "0905123456";
            Assert.Equal("OK", BenhNhanController.UpdateBenhNhan(binh));
            Assert.Equal("0905123456", BenhNhanController.LoadBenhNhan(binh.ID_BENH_NHAN, null, null, 1, 10).Single().SO_DT);
            // DeleteBenhNhan takes an array of numbers; afterwards the name search finds nothing.
            Assert.Equal("OK", BenhNhanController.DeleteBenhNhan(new[] { binh.ID_BENH_NHAN }));
            Assert.Empty(BenhNhanController.LoadBenhNhan("Bình", null, null, 1, 10));
        }
    }
}
