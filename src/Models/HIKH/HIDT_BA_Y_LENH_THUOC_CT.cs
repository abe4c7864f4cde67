/*
 * Holds one line record as plain settable properties: item ids and names, quantities, the
 * LUONG_DUNG_* amounts, prices, payment shares and status. Its parent header is reachable two
 * ways, through the ID_CHI_DINH value and the HIDT_BA_Y_LENH_THUOC reference, and the class does
 * not tie them to each other.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    public class HIDT_BA_Y_LENH_THUOC_CT
    {
        public decimal ID_CHI_DINH { get; set; }
        public decimal? ID_KHO_CD { get; set; }
        public decimal? ID_THUOC { get; set; }
        public string MA_THUOC { get; set; }
        public string TEN_THUOC { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? TY_LE_BH_TRA { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }

        public string DUONG_DUNG { get; set; }
        public string DON_VI_DUNG { get; set; }
        public decimal? LUONG_DUNG_SANG { get; set; }
        public decimal? LUONG_DUNG_CHIEU { get; set; }
        public decimal? LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public decimal? ID_DUONG_DUNG { get; set; }
        public decimal? ID_DV_DUNG { get; set; }
        /// <summary>
        /// STT_CD and STT_CD1 are non-nullable, so unset values read as 0 and cannot be told apart
        /// from a stored 0.
        /// </summary>
        public decimal STT_CD { get; set; }
        public decimal STT_CD1 { get; set; }
        public string CHK_SUM_STR { get; set; }
        public decimal? SO_NGAY_DUNG { get; set; }
        /// <summary>
        /// SO_LUONG, SO_LUONG_DA_CAP and SO_LUONG_DUYET are separate nullable values; the class
        /// enforces no relation among them.
        /// </summary>
        public decimal? SO_LUONG_DA_CAP { get; set; }
        public decimal? SO_LUONG_DUYET { get; set; }
        public string LOAI_DUOC { get; set; }
        public string KHO_CD { get; set; }
        public string TEN_TRANG_THAI_CD { get; set; }
        public string TEN_KHO { get; set; }
        public string TEN_DVT { get; set; }
        public string HOAT_CHAT { get; set; }
        public string HAM_LUONG { get; set; }
        /// <summary>
        /// Assigning this reference does not update ID_CHI_DINH, and setting ID_CHI_DINH does not
        /// fill it; it stays null until assigned, and being virtual it can be overridden in a
        /// subclass.
        /// </summary>
        public virtual HIDT_BA_Y_LENH_THUOC HIDT_BA_Y_LENH_THUOC { get; set; }

    }
}
