/*
 * Data holders for three line-item reports and their summary. Report19, Report20 and Report21 each
 * describe one row with text identifiers, the two quantity fields SL_NOI_TRU and SL_NGOAI_TRU, a
 * price and THANH_TIEN. Report19_20_21_TongHop holds one set of totals, and Grid_TongHop holds
 * caption and value pairs as strings. No class computes anything, so totals and amounts must be
 * filled by the caller.
 */
namespace HIS_v2.BO.Models.Reports
{
    public class Report19
    {
        public string STT { get; set; }
        public string MA_SO_THEO_BYT { get; set; }
        public string TEN_VTYT_THEO_BYT { get; set; }
        public string TEN_THUONG_MAI { get; set; }
        public string QUY_CACH { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? GIA_MUA_VAO { get; set; }
        public decimal? SL_NOI_TRU { get; set; }
        public decimal? SL_NGOAI_TRU { get; set; }
        public decimal? GIA_TT_BHYT { get; set; }
        /// <summary>
        /// THANH_TIEN is stored on its own and is not derived here from SL_NOI_TRU, SL_NGOAI_TRU
        /// and GIA_TT_BHYT. A null in any of those fields propagates to null through C# arithmetic.
        /// </summary>
        public decimal? THANH_TIEN { get; set; }
    }
    public class Report19_20_21_TongHop
    {
        /// <summary>
        /// The two counts are int? and the rest are decimal?, so mixing them in one expression
        /// promotes the int to decimal.
        /// </summary>
        public int? TONG_BENH_NHAN { get; set; }
        public int? TONG_SO_NGAY_DIEU_TRI { get; set; }
        public decimal? XET_NGHIEM { get; set; }
        public decimal? CDHA { get; set; }
        public decimal? THAM_DO_CHUC_NANG { get; set; }
        public decimal? THUOC_BHYT { get; set; }
        public decimal? THUOCK_THAI_GHEP { get; set; }
        public decimal? THUOC_TY_LE { get; set; }
        public decimal? MAU { get; set; }
        public decimal? THU_THUAT_PT { get; set; }
        public decimal? DVKT_CAO { get; set; }
        public decimal? VAT_TU_BHYT { get; set; }
        public decimal? VAT_TU_TY_LE { get; set; }
        public decimal? VAN_CHUYEN { get; set; }
        public decimal? KHAM_BENH { get; set; }
        public decimal? GIUONG { get; set; }
        public decimal? GIUONG_NGOAI_TRU { get; set; }
        public decimal? GIUONG_NOI_TRU { get; set; }
        public decimal? TONG_CHI_PHI { get; set; }
        public decimal? BNTT { get; set; }
        public decimal? BNCCT { get; set; }
        public decimal? BHXHTT { get; set; }
        public decimal? NGOAI_QUY { get; set; }
    }
    public class Grid_TongHop
    {
        /// <summary>
        /// VALUE is a string, so numeric totals placed in this grid must be formatted as text
        /// first, and the number format chosen at that point is what appears.
        /// </summary>
        public string CAPTION { get; set; }
        public string VALUE { get; set; }
    }
    public class Report20
    {
        /// <summary>
        /// GROUP_NHOM is repeated on each row instead of being held in a parent object. Any
        /// grouping by it compares this string across rows, so a difference in case or spacing
        /// produces separate groups.
        /// </summary>
        public string GROUP_NHOM { get; set; }
        public string STT { get; set; }
        public string STT_THEO_BYT { get; set; }
        public string TEN_HOAT_CHAT { get; set; }
        public string TEN_THUOC_TP { get; set; }
        public string DUONG_DUNG_DANG_BC { get; set; }
        public string HAM_LUONG_NONG_DO { get; set; }
        public string SO_DANG_KY_GPNK { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SL_NOI_TRU { get; set; }
        public decimal? SL_NGOAI_TRU { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
    }
    public class Report21
    {
        public string GROUP_NHOM { get; set; }
        public string STT { get; set; }
        public string MA_SO_THEO_BYT { get; set; }
        public string TEN_DV_Y_TE { get; set; }
        public decimal? SL_NOI_TRU { get; set; }
        public decimal? SL_NGOAI_TRU { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
    }
}
