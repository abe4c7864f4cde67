/*
 * Row types for two tabular reports and one flat export shape. Report79 and Report80 each hold one
 * row of identity fields and cost breakdowns. Report80 uses NGAY_VAO, NGAY_RA and SO_NGAY_DIEU_TRI
 * in place of NGAY_KHAM, and TIEN_GIUONG in place of TIEN_KHAM. Report79_80_Excel holds one record
 * with more identity, date and code fields. All dates are strings and all amounts are decimal?,
 * with no logic in any class.
 */
namespace HIS_v2.BO.Models.Reports
{
    public class Report79
    {
        public string GROUP_REPORT { get; set; }
        public string STT { get; set; }
        public string HO_TEN { get; set; }
        /// <summary>
        /// These are two separate int? year fields. Nothing requires either one to be set, so both
        /// may be null.
        /// </summary>
        public int?  NAM_SINH_NAM { get; set; }
        public int?  NAM_SINH_NU  { get; set; }
        public string MA_THE_BHYT { get; set; }
        public string MA_DKBD { get; set; }
        public string MA_BENH_NHAN { get; set; }
        public string NGAY_KHAM { get; set; }
        public decimal? TONG_CONG_CHI_PHI { get; set; }
        public decimal? XET_NGHIEM { get; set; }
        public decimal? CDHA_TDCN { get; set; }
        public decimal? THUOC_KHONG_TY_LE { get; set; }
        public decimal? MAU { get; set; }
        public decimal? TTPT { get; set; }
        public decimal? VTYT_KHONG_TY_LE { get; set; }
        public decimal? DVKT { get; set; }
        public decimal? THUOC_TY_LE { get; set; }
        public decimal? VTYT_TY_LE { get; set; }
        public decimal? TIEN_KHAM { get; set; }
        public decimal? VAN_CHUYEN { get; set; }
        public decimal? NGUOI_BENH_CHI_TRA { get; set; }
        public decimal? TONG_CONG_BHXH_TT { get; set; }
        public decimal? CP_NGOAI_QUY { get; set; }
    }

    public class Report79_80_Excel
    {
        /// <summary>
        /// LA_NHOM is a non-nullable bool, so every row reads false unless it is set.
        /// </summary>
        public bool LA_NHOM { get; set; }
        public string STT { get; set; }
        public string MA_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string DIA_CHI { get; set; }
        public string MA_THE_BHYT { get; set; }
        public string MA_DKBD { get; set; }
        public string GT_THE_TU { get; set; }
        public string GT_THE_DEN { get; set; }
        public string MA_BENH { get; set; }
        public string MA_BENH_KHAC { get; set; }
        public string MA_LYDO_VAOVIEN { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public string NGAY_VAO { get; set; }
        public string NGAY_RA { get; set; }
        /// <summary>
        /// These values are int? here, but Report80 types SO_NGAY_DIEU_TRI as decimal?, so copying
        /// between them needs an explicit conversion. For example, (int?)3.0m gives 3 and
        /// (int?)2.5m truncates to 2.
        /// </summary>
        public int? SO_NGAY_DIEU_TRI { get; set; }
        public int? KET_QUA_DIEU_TRI { get; set; }
        public int? TINH_TRANG_RV { get; set; }
        public decimal? TONG_CONG_CHI_PHI { get; set; }
        public decimal? XET_NGHIEM { get; set; }
        public decimal? CDHA { get; set; }
        public decimal? THUOC_KHONG_TY_LE { get; set; }
        public decimal? MAU { get; set; }
        public decimal? THU_THUAT_PHAU_THUAT { get; set; }
        public decimal? VTYT_KHONG_TY_LE { get; set; }
        public decimal? DVKT_TY_LE { get; set; }
        public decimal? THUOC_TY_LE { get; set; }
        public decimal? VTYT_TY_LE { get; set; }
        public decimal? TIEN_KHAM { get; set; }
        /// <summary>
        /// TIEN_GIUONG exists here and in Report80 but not in Report79.
        /// </summary>
        public decimal? TIEN_GIUONG { get; set; }
        public decimal? VAN_CHUYEN { get; set; }
        public decimal? NGUOI_BENH_CHI_TRA { get; set; }
        public decimal? TONG_CONG_BHXH_TT { get; set; }
        /// <summary>
        /// This field is named CP_NGOAI_QUY_DS, while Report79 and Report80 use CP_NGOAI_QUY, so a
        /// copy that matches properties by name leaves it unset.
        /// </summary>
        public decimal? CP_NGOAI_QUY_DS { get; set; }
        public string MA_KHOA { get; set; }
        /// <summary>
        /// NAM_QT and THANG_QT are separate int? fields with no range check, so a value such as 13
        /// in THANG_QT is accepted.
        /// </summary>
        public int? NAM_QT { get; set; }
        public int? THANG_QT { get; set; }
        public string MA_KHU_VUC { get; set; }
        public int? MA_LOAI_KCB { get; set; }
        public string MA_CSKCB { get; set; }
    }
    public class Report80
    {
        public string GROUP_REPORT { get; set; }
        public string STT { get; set; }
        public string HO_TEN { get; set; }
        public int? NAM_SINH_NAM { get; set; }
        public int? NAM_SINH_NU { get; set; }
        public string MA_THE_BHYT { get; set; }
        public string MA_DKBD { get; set; }
        public string MA_BENH_NHAN { get; set; }
        public string NGAY_VAO { get; set; }
        public string NGAY_RA { get; set; }
        public decimal? SO_NGAY_DIEU_TRI { get; set; }
        public decimal? TONG_CONG_CHI_PHI { get; set; }
        public decimal? XET_NGHIEM { get; set; }
        public decimal? CDHA_TDCN { get; set; }
        public decimal? THUOC_KHONG_TY_LE { get; set; }
        public decimal? MAU { get; set; }
        public decimal? THU_THUAT_PHAU_THUAT { get; set; }
        public decimal? VTYT_KHONG_TY_LE { get; set; }
        public decimal? DVKT { get; set; }
        public decimal? THUOC_TY_LE { get; set; }
        public decimal? VTYT_TY_LE { get; set; }
        public decimal? TIEN_GIUONG { get; set; }
        public decimal? VAN_CHUYEN { get; set; }
        public decimal? NGUOI_BENH_CHI_TRA { get; set; }
        public decimal? TONG_CONG_BHXH_TT { get; set; }
        public decimal? CP_NGOAI_QUY { get; set; }
    }
}
