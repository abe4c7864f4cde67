/*
 * Checks warehouse vouchers, stock posting and requisition slips for one test drug against the
 * test database. The constructor deletes the drug, its stock rows, its voucher lines and every
 * voucher numbered PX99..., then inserts the drug at unit price 1000 and hospital price 1200. So
 * each test starts with no stock of it. A voucher is saved with status N and approved by saving it
 * again with A, which posts its lines to stock; saving it back to N reverses the posting. Stock
 * reads that drug's stock table as comma-joined text.
 */
using System.Collections.Generic;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.Models;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class StockTests
    {
        /// <summary>
        /// Id of the drug inserted by the constructor.
        /// </summary>
        private const decimal Drug = 9901;

        public StockTests()
        {
            TestDb.Query("DELETE FROM hidm_duoc WHERE id_hang_hoa = 9901;"
                + "INSERT INTO hidm_duoc (id_hang_hoa, ma_hang, ten_hang, don_gia, gia_bv) VALUES (9901, 'D99', 'Amoxicillin 500mg', 1000, 1200);"
                + "DELETE FROM hikh_ton_kho_ct WHERE id_mat_hang = 9901;"
                + "DELETE FROM hikh_nhap_xuat_ct WHERE id_hang_hoa = 9901; DELETE FROM hikh_nhap_xuat WHERE so_phieu LIKE 'PX99%'");
        }

        /// <summary>A voucher saved with one line of the test drug.</summary>
        private static HIKH_NHAP_XUAT Voucher(string soPhieu, decimal loaiNx, string ngay, int soLuong, string soLo = "L1", string hanDung = "20251231")
        {
            // The header is saved first so that nx.ID_BD_KHO is set for the line, whose value with
            // VAT is quantity × 1200, the drug's hospital price.
            HIKH_NHAP_XUAT nx = new HIKH_NHAP_XUAT { SO_PHIEU = soPhieu, UNIT_ID = 1, ID_KHO = 7, LOAI_NX = loaiNx, NGAY_CHUNG_TU = ngay, TRANG_THAI = "N" };
            Assert.Equal("OK", NhapXuatKhoController.Update(nx, 2));
            Assert.Equal("OK", NhapXuatKhoController.UpdateCT(new HIKH_NHAP_XUAT_CT { ID_BD_KHO = nx.ID_BD_KHO, ID_HANG_HOA = Drug, MA_HANG = "D99", SO_LO = soLo, HAN_DUNG = hanDung, SO_LUONG_TT = soLuong, THANH_TIEN_CO_VAT = soLuong * 1200 }));
            return nx;
        }

        private static string Approve(HIKH_NHAP_XUAT nx, string trangThai = "A")
        {
            // Saving with a changed status is what posts or unposts the voucher's lines.
            nx.TRANG_THAI = trangThai;
            return NhapXuatKhoController.Update(nx, 2);
        }

        private static object Stock(string column)
        {
            // string_agg over no rows yields NULL, so a drug with no stock row reads as null, not
            // empty text.
            return TestDb.Scalar("SELECT string_agg(" + column + "::text, ',') FROM hikh_ton_kho_ct WHERE id_mat_hang = 9901");
        }

        [Fact]
        public void VouchersPostAndUnpostStock()
        {
            // A saved but unapproved receipt posts nothing.
            HIKH_NHAP_XUAT nhap = Voucher("PX99A", 1, "20240105", 10);
            Assert.Null(Stock("so_luong_dk"));
            Assert.Equal("OK", Approve(nhap));
            Assert.Equal("10", Stock("so_luong_dk"));
            Assert.Equal("7", Stock("id_kho"));
            // Approving an already approved voucher does not post its 10 a second time.
            Assert.Equal("OK", Approve(nhap));
            Assert.Equal("10", Stock("so_luong_dk"));

            // Type 2 is an issue: approving takes 4 from the batch, and returning to N puts them
            // back, with the stock value at 10 × 1200 = 12000.
            HIKH_NHAP_XUAT xuat = Voucher("PX99B", 2, "20240106", 4);
            Assert.Equal("OK", Approve(xuat));
            Assert.Equal("6", Stock("so_luong_dk"));
            Assert.Equal("OK", Approve(xuat, "N"));
            Assert.Equal("10", Stock("so_luong_dk"));
            Assert.Equal("12000", Stock("so_tien_dk"));

            // Unposting the receipt takes the batch to zero, which removes it.
            Assert.Equal("OK", Approve(nhap, "N"));
            Assert.Null(Stock("so_luong_dk"));
            // Delete removes the header of the now unposted receipt.
            Assert.Equal("OK", NhapXuatKhoController.Delete(nhap.ID_BD_KHO, 1));
            Assert.Null(TestDb.Scalar("SELECT id_bd_kho FROM hikh_nhap_xuat WHERE so_phieu = 'PX99A'"));
        }

        [Fact]
        public void ExaminationIssueAndItsCancel()
        {
            // Receipt of 10 in lot LOT7 for the issue to draw from.
            Assert.Equal("OK", Approve(Voucher("PX99C", 1, "20240105", 10, "LOT7", "20251231")));
            HIKH_NHAP_XUAT kham = new HIKH_NHAP_XUAT { SO_PHIEU = "PX99K", UNIT_ID = 1, ID_KHO = 7, LOAI_NX = 2, TRANG_THAI = "A" };
            List<HIKH_NHAP_XUAT_CT> lines = new List<HIKH_NHAP_XUAT_CT>
            {
                new HIKH_NHAP_XUAT_CT { ID_HANG_HOA = Drug, MA_HANG = "D99", HAN_DUNG = "31/12/2025", SO_LUONG_TT = 3, THANH_TIEN_CO_VAT = 3600 },
            };
            // UpdateByKham saves an approved issue in one call. Its line names no lot and gives
            // the expiry as dd/MM/yyyy, which the call rewrites in the passed list to yyyyMMdd.
            // The single batch drops from 10 to 7.
            Assert.Equal("OK", NhapXuatKhoController.UpdateByKham(kham, lines));
            Assert.Equal("20251231", lines[0].HAN_DUNG);
            Assert.Equal("7", Stock("so_luong_dk"));
            // DeleteByLK finds the voucher by number, restores the 3 and removes the header.
            Assert.Equal("OK", NhapXuatKhoController.DeleteByLK("PX99K", 1));
            Assert.Equal("10", Stock("so_luong_dk"));
            Assert.Null(TestDb.Scalar("SELECT id_bd_kho FROM hikh_nhap_xuat WHERE so_phieu = 'PX99K'"));
        }

        [Fact]
        public void VoucherLines()
        {
            HIKH_NHAP_XUAT nx = Voucher("PX99D", 1, "20240105", 5);
            // Reusing the existing ID_DB_KHO_CT makes UpdateCT change that line rather than add
            // one.
            HIKH_NHAP_XUAT_CT line = new HIKH_NHAP_XUAT_CT { ID_DB_KHO_CT = (decimal)TestDb.Scalar("SELECT id_db_kho_ct FROM hikh_nhap_xuat_ct WHERE id_bd_kho = " + nx.ID_BD_KHO), ID_BD_KHO = nx.ID_BD_KHO, ID_HANG_HOA = Drug, HAN_DUNG = "20251231", SO_LUONG_TT = 8 };
            Assert.Equal("OK", NhapXuatKhoController.UpdateCT(line));
            line.SO_LO = "L2";
            line.SO_LUONG_TT = 9;
            // Update_CTGrid rewrites lot and quantity of the same line, leaving only L2:9.
            Assert.Equal("OK", NhapXuatKhoController.Update_CTGrid(line));
            Assert.Equal("L2:9", TestDb.Scalar("SELECT string_agg(so_lo || ':' || so_luong_tt, ',') FROM hikh_nhap_xuat_ct WHERE id_bd_kho = " + nx.ID_BD_KHO));

            Assert.Equal("Amoxicillin 500mg", NhapXuatKhoController.GetByID(Drug).TEN_HANG);
            Assert.Equal("OK", Approve(nx));
            // After approval GetByXuat finds the batch by drug and lot, with its expiry and the 9
            // posted.
            HIKH_NHAP_XUAT_CT batch = NhapXuatKhoController.GetByXuat(Drug, "L2");
            Assert.Equal("20251231", batch.HAN_DUNG);
            Assert.Equal(9, batch.SO_LUONG_TT);

            // Import matches by MA_HANG and leaves a single line, the L2 line being gone; its
            // amounts match the drug row: 3 × 1000 = 3000 before VAT, 3 × 1200 = 3600 after.
            Assert.Equal("OK", NhapXuatKhoController.ImportExcelCT(nx.ID_BD_KHO, new List<HIKH_NHAP_XUAT_CT> { new HIKH_NHAP_XUAT_CT { MA_HANG = "D99", SO_LUONG_TT = 3 } }));
            Assert.Equal("3:3000:3600", TestDb.Scalar("SELECT string_agg(so_luong_tt || ':' || thanh_tien_ko_vat || ':' || thanh_tien_co_vat, ',') FROM hikh_nhap_xuat_ct WHERE id_bd_kho = " + nx.ID_BD_KHO));
            // An unknown code answers with an empty string instead of "OK".
            Assert.Equal("", NhapXuatKhoController.ImportExcelCT(nx.ID_BD_KHO, new List<HIKH_NHAP_XUAT_CT> { new HIKH_NHAP_XUAT_CT { MA_HANG = "KHONG_CO" } }));
        }

        [Fact]
        public void RequisitionFromLastMonthsStock()
        {
            // January: 100 received; February: 60 issued. A March slip reads February.
            Assert.Equal("OK", Approve(Voucher("PX99E", 1, "20240115", 100)));
            Assert.Equal("OK", Approve(Voucher("PX99F", 2, "20240210", 60)));
            // A March issue of 30 is posted too; the expected quantity shows it is not counted.
            Assert.Equal("OK", Approve(Voucher("PX99G", 2, "20240305", 30)));
            TestDb.Query("DELETE FROM hikh_du_tru_dt WHERE so_phieu LIKE 'DT99%'");

            // VALUE_KY names the period as month/year, and TY_LE is the factor applied to issued
            // quantities.
            HIKH_DU_TRU_DT slip = new HIKH_DU_TRU_DT { SO_PHIEU = "DT99", NGAY_LAP = "20240301", TRANG_THAI = "N", VALUE_KY = "3/2024", TY_LE = 1.5m };
            // Update inserts the slip, fills ID_DU_TRU and writes a detail line for the drug.
            Assert.Equal("OK", DuTruController.Update(slip, System.DateTime.Today));
            Assert.True(slip.ID_DU_TRU > 0);
            // Issued 60 x 1.5 = 90, less the stock of 100 - 60 = 40, gives 50.
            Assert.Equal(50m, TestDb.Scalar("SELECT so_luong FROM hikh_du_tru_dt_ct WHERE id_du_tru = " + slip.ID_DU_TRU + " AND id_hang = 9901"));

            slip.TY_LE = 0.5m;
            // At 0.5 the need is 60 × 0.5 = 30 less the 40 in stock, which would be −10, and the
            // stored quantity is 0.
            Assert.Equal("OK", DuTruController.Update(slip, System.DateTime.Today));
            Assert.Equal(0m, TestDb.Scalar("SELECT so_luong FROM hikh_du_tru_dt_ct WHERE id_du_tru = " + slip.ID_DU_TRU + " AND id_hang = 9901"));
            slip.VALUE_KY = "2024";
            // A period with no month is refused.
            Assert.NotEqual("OK", DuTruController.Update(slip, System.DateTime.Today));
            slip.VALUE_KY = "3/2024";

            slip.TRANG_THAI = "D";
            // UpdateIgnoreDetail saves only the header, here the status.
            Assert.Equal("OK", DuTruController.UpdateIgnoreDetail(slip, System.DateTime.Today));
            Assert.Equal("D", TestDb.Scalar("SELECT trang_thai FROM hikh_du_tru_dt WHERE id_du_tru = " + slip.ID_DU_TRU));
            HIKH_DU_TRU_DT_CT line = new HIKH_DU_TRU_DT_CT { ID_DU_TRU_CT = (decimal)TestDb.Scalar("SELECT id_du_tru_ct FROM hikh_du_tru_dt_ct WHERE id_du_tru = " + slip.ID_DU_TRU + " AND id_hang = 9901"), ID_DU_TRU = slip.ID_DU_TRU, ID_HANG = Drug, SO_LUONG = 25 };
            // UpdateCT overwrites that line's computed quantity with 25.
            Assert.Equal("OK", DuTruController.UpdateCT(line));
            Assert.Equal(25m, TestDb.Scalar("SELECT so_luong FROM hikh_du_tru_dt_ct WHERE id_du_tru_ct = " + line.ID_DU_TRU_CT));
            Assert.Equal("OK", DuTruController.Delete(slip.ID_DU_TRU));
            Assert.Null(TestDb.Scalar("SELECT id_du_tru FROM hikh_du_tru_dt WHERE id_du_tru = " + slip.ID_DU_TRU));
        }

        [Fact]
        public void RequisitionOfJanuaryReadsDecember()
        {
            // The only movement is an issue of 10 in the month before the slip's period, with no
            // receipt.
            Assert.Equal("OK", Approve(Voucher("PX99H", 2, "20231220", 10)));
            TestDb.Query("DELETE FROM hikh_du_tru_dt WHERE so_phieu LIKE 'DT99%'");
            HIKH_DU_TRU_DT slip = new HIKH_DU_TRU_DT { SO_PHIEU = "DT99J", TRANG_THAI = "N", VALUE_KY = "1/2024", TY_LE = 2 };
            // A slip for the first month of a year reads the last month of the previous year. The
            // expected 30 is 10 × 2 = 20 less that month's balance, which after an issue of 10
            // with no receipt is −10.
            Assert.Equal("OK", DuTruController.Update(slip, System.DateTime.Today));
            Assert.Equal(30m, TestDb.Scalar("SELECT so_luong FROM hikh_du_tru_dt_ct WHERE id_du_tru = " + slip.ID_DU_TRU + " AND id_hang = 9901"));
        }
    }
}
