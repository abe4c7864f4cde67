/*
 * Holds one header record as plain settable properties: ids, codes, names, status strings and
 * audit fields. Line records of type HIDT_BA_Y_LENH_THUOC_CT point back to it through ID_CHI_DINH
 * and a reference property; nothing here keeps a list of them or checks that they match.
 */
using System;

namespace HIS_v2.BO.Models.HIKH
{
    public class HIDT_BA_Y_LENH_THUOC
    {
        /// <summary>
        /// ID_CHI_DINH and UNIT_ID are non-nullable, so an object built without setting them holds
        /// 0 rather than null.
        /// </summary>
        public decimal ID_CHI_DINH { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal? ID_KHO_CD { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public decimal? ID_KHOA_CD { get; set; }
        public decimal? ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        public string NGAY_GIO { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string CHK_SUM_STR { get; set; }
        public decimal? LOAI_DON { get; set; }
        public string NGAY_THUC_HIEN { get; set; }
        public decimal? ID_NGUOI_TH { get; set; }
        public string TEN_NGUOI_TH { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public decimal? ID_DU_TRU { get; set; }
        public string DA_LAP_DU_TRU { get; set; }
        public string DA_CAP { get; set; }
        public string TT_DA_CAP { get; set; }
        public string TEN_BENH_NHAN { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string CO_BHYT { get; set; }
        public string KHOA_CD { get; set; }
        public string BAC_SY_CD { get; set; }
        /// <summary>
        /// TEN_TRANG_THAI_CD and TEN_LOAI_DON are stored strings, not computed from TRANG_THAI_CD
        /// or LOAI_DON the way TRONG_DM_BHYT is in DUOC_KHO, so updating one of a pair leaves the
        /// other unchanged.
        /// </summary>
        public string TEN_TRANG_THAI_CD { get; set; }
        public string TEN_LOAI_DON { get; set; }
        public string KHO_CD { get; set; }
    }
}
