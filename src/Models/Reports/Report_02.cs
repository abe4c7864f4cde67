/*
 * Two data holders with no logic. Report02 holds one line made of text fields and nullable
 * amounts. Report02_Info holds one header record with dates, flags and totals. Unlike Report01_02,
 * several fields here are typed DateTime?, int? or bool rather than string.
 */
using System;

namespace HIS_v2.BO.Models.Reports
{
    public class Report02
    {
        public string NHOM { get; set; }
        public string KHOA { get; set; }
        public string NOI_DUNG { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? QUY_BHYT { get; set; }
        public decimal? KHAC { get; set; }
        public decimal? BENH_NHAN { get; set; }
    }
    public class Report02_Info
    {
        public string CHU_QUAN { get; set; }
        public string BENH_VIEN { get; set; }
        public string KHOA { get; set; }
        public string SO_KHAM_BENH { get; set; }
        public string MS_BENH_NHAN { get; set; }
        public string MA_DKBD { get; set; }
        public string HO_TEN { get; set; }
        public DateTime? NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string DIA_CHI { get; set; }
        /// <summary>
        /// The bool flags CO_BHYT, CAP_CUU, DUNG_TUYEN and TRAI_TUYEN are not nullable, so an unset
        /// flag reads as false and cannot be told apart from an explicit false.
        /// </summary>
        public bool CO_BHYT { get; set; }
        public string MA_BHYT { get; set; }
        public DateTime? TU_NGAY_TU_NGAY { get; set; }
        public DateTime? DEN_NGAY_BHYT { get; set; }
        public string CO_SO_DKKCB_BAN_DAU { get; set; }
        public string MA_SO_CSDKKCBBD { get; set; }
        public DateTime? NGAY_VAO_VIEN { get; set; }
        public DateTime? NGAY_RA_VIEN { get; set; }
        public int? SO_NGAY_DIEU_TRI { get; set; }
        public bool CAP_CUU { get; set; }
        public bool DUNG_TUYEN { get; set; }
        public string NOI_CHUYEN_DEN { get; set; }
        public bool TRAI_TUYEN { get; set; }
        public string CHUAN_DOAN { get; set; }
        public string MA_BENH { get; set; }
        public string SO_TIEN_BANG_CHU { get; set; }
        public decimal? TONG_CHI_PHI_DT  { get; set; }
        public decimal? QUY_BHYT_TT { get; set; }
        public decimal? NGUOI_BENH_TRA { get; set; }
        public decimal? NGUON_KHAC { get; set; }
        public decimal? SO_TIEN_TAM_UNG { get; set; }
        /// <summary>
        /// NGAY_THANG_KY is a string while the other dates here are DateTime?, so it is carried
        /// exactly as given.
        /// </summary>
        public string NGAY_THANG_KY { get; set; }
    }
}
