/*
 * Holds one row of settable properties that mixes non-nullable int keys, nullable money and count
 * fields, string timestamps and DateTime audit fields. One read-only property turns the TRANG_THAI
 * code into a Vietnamese label.
 */
using System;

namespace HIS_v2.BO.Models.HIDT
{
    public class HIDT_BA_GIUONG
    {
        #region Properties
        
        /// <summary>
        /// This and the other plain int fields, such as ID_KHOA_DT, ID_BAC_SY and UNIT_ID, default
        /// to 0 when never assigned, so 0 cannot be told apart from unset.
        /// </summary>
        public int ID_BD_GIUONG { get; set; }
        public int ID_GIUONG_DT { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public int? ID_LOAI_GIUONG { get; set; }
        public string TRANG_THAI { get; set; }
        public int UNIT_ID { get; set; }

        public string ID_BENH_NHAN { get; set; }
        public int ID_KHOA_DT { get; set; }
        public int ID_BAC_SY { get; set; }
        public string TEN_BAC_SY { get; set; }
        public int? ID_DIEU_DUONG { get; set; }
        public string TEN_DIEU_DUONG { get; set; }
        public string NGAY_NHAN { get; set; }
        public string NGAY_TRA { get; set; }
        public string TRONG_DMBH { get; set; }
        public int? TY_LE_BH_TRA { get; set; }
        public int? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public int? SO_LUONG { get; set; }
        public int? THANH_TIEN { get; set; }
        public int? BHXH_CC_CHI_TRA { get; set; }
        public int? BHXH_TRA { get; set; }
        public int? NGUON_KHAC_TRA { get; set; }
        public string CHK_SUM_STR { get; set; }

        /// <summary>
        /// Non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DATE_CREATED { get; set; }
        public int? CREATED_BY { get; set; }
        
        public DateTime LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public string SO_VAO_VIEN { get; set; }

        public string TEN_PHONG { get; set; }
        /// <summary>
        /// Checks O, C and P in turn. The codes are distinct, so at most one assignment fires, and
        /// any other value, null included, yields an empty string.
        /// </summary>
        public string TRANG_THAI_TEXT
        {
            get
            {
                var x = "";
                if (TRANG_THAI == "O") x = "Đang mở";
                if (TRANG_THAI == "C") x = "Đã khóa";
                if (TRANG_THAI == "P") x = "Đang treo";
                return x;
            }
        }
        #endregion
    }
}
