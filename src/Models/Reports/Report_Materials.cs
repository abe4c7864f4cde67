/*
 * Four row classes, each a flat set of text fields and nullable decimal quantities, prices, VAT
 * values and amounts. None computes anything, so derived figures such as THANH_TIEN and
 * THANH_TIEN_VAT must be set by whoever fills the rows. ReportNhapXuat, ReportDuTru and
 * ReportNhapXuatTon carry a GROUP_NHOM string, while ReportPhieuNhapCT does not.
 */
namespace HIS_v2.BO.Models.Reports
{
    public class ReportNhapXuat
    {
        public string GROUP_NHOM { get; set; }
        public string TEN_THUOC { get; set; }
        public string NUOC_SX { get; set; }
        public decimal? TON_DAU_KY { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? VAT { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
    }
    public class ReportPhieuNhapCT
    {
        public string MA_THUOC { get; set; }
        public string TEN_THUOC { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }

        /// <summary>
        /// VAT is a bare decimal? with no stated scale, so whether a value is stored as 10 or 0.10
        /// must match the code that fills THANH_TIEN_VAT.
        /// </summary>
        public decimal? VAT { get; set; }

        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
        /// <summary>
        /// HAN_DUNG is a string rather than a date, so sorting rows by it orders text, not dates.
        /// </summary>
        public string HAN_DUNG { get; set; }
        public decimal? THANH_TIEN_VAT { get; set; }
        public string SO_LO { get; set; }
        public string NUOC_SX { get; set; }
    }
    public class ReportDuTru
    {
        public string GROUP_NHOM { get; set; }
        public string TEN_THUOC { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? TON_DAU_KY { get; set; }
        public decimal? DN_BO_SUNG { get; set; }
        public decimal? SO_LUONG { get; set; }
        public string NUOC_SX { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public string GHI_CHU { get; set; }
    }

    public class ReportNhapXuatTon
    {
        public string GROUP_NHOM { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string DVT { get; set; }
        public string SO_LO { get; set; }
        /// <summary>
        /// Each amount field ending in _TT sits beside its quantity field as a separate decimal?,
        /// so the two stay consistent only if they are filled together.
        /// </summary>
        public decimal? DON_GIA_KO_VAT { get; set; }
        public decimal? VAT { get; set; }
        public decimal? TON_DAU_KY { get; set; }
        public decimal? TON_DAU_KY_TT { get; set; }
        public decimal? TON_CUOI_KY { get; set; }
        public decimal? TON_CUOI_KY_TT { get; set; }
        public decimal? SL_NHAP_TON { get; set; }
        public decimal? SL_NHAP { get; set; }
        public decimal? SL_NHAP_TT { get; set; }
        public decimal? SL_XUAT { get; set; }
        public decimal? SL_XUAT_TT { get; set; }
        public string TEN_NUOC_SX { get; set; }
    }
}
