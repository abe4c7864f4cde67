/*
 * Holds one form record keyed by the string ID_LUOT_KHAM, pairing id fields with their display
 * text and storing the rest as free text.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    public class HIKH_PHIEU_CHUYEN_VIEN
    {
        public string ID_LUOT_KHAM { get; set; }
        public string ID_DAN_TOC { get; set; }
        public string DAN_TOC { get; set; }
        public string NGOAI_KIEU { get; set; }
        public string NGHE_NGHIEP { get; set; }
        public string NOI_LAM_VIEC { get; set; }
        public decimal? ID_KHOA_PHONG { get; set; }
        public string KHOA_PHONG { get; set; }
        public decimal? MA_BAC_SI { get; set; }
        public string BAC_SI { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime NGAY_CHUYEN { get; set; }
        public string NGUOI_DUA { get; set; }
        public string MA_BENH_VIEN { get; set; }
        public string BENH_VIEN { get; set; }
        public string PHUONG_TIEN { get; set; }
        public string DAU_HIEU_LS { get; set; }
        public string XET_NGHIEM { get; set; }
        public string CHAN_DOAN { get; set; }
        public string THUOC { get; set; }
        public string TINH_TRANG { get; set; }
        /// <summary>
        /// Non-nullable decimal defaulting to 0, while ID_KHOA_PHONG and MA_BAC_SI are nullable.
        /// </summary>
        public decimal ID_LY_DO_CHUYEN { get; set; }
        public string LY_DO_CHUYEN { get; set; }
    }
}
