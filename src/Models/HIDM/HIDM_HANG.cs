/*
 * Holds one flat item record with no logic beyond a fixed label. Ids, prices and rates are mostly
 * nullable decimals, so an unset value stays null rather than 0, while names, codes and flags are
 * strings. Several ids sit beside text fields with code or name values for the same entry, and
 * nothing in the class keeps them consistent.
 */
using System;

namespace HIS_v2.BO.Models.HIDM
{
    public class HIDM_HANG
    {
        public decimal? STT { get; set; }

        /// <summary>
        /// Unlike the other ids it is not nullable, so an unset value reads as 0.
        /// </summary>
        public decimal ID_HANG_HOA { get; set; }

        public string MA_HANG { get; set; }

        public string TEN_HANG { get; set; }

        public decimal? ID_NHOM { get; set; }

        public string TEN_NHOM_DUOC { get; set; }

        public string GHI_CHU { get; set; }

        public string ENABLED_FLAG { get; set; }

        public decimal? ID_DV_TINH { get; set; }

        public string MA_DVT { get; set; }

        public string TEN_DV_TINH { get; set; }

        public decimal? ID_DV_DUNG { get; set; }

        public decimal? DON_GIA { get; set; }

        public string DON_VI_DUNG { get; set; }

        public string QUY_CACH { get; set; }

        public string CACH_DUNG { get; set; }

        public string HAM_LUONG { get; set; }

        public decimal? ID_HOAT_CHAT { get; set; }

        public string MA_HC { get; set; }

        public string TEN_HC { get; set; }

        public decimal? ID_DUONG_DUNG { get; set; }

        public string MA_DUONG_DUNG { get; set; }

        public string DUONG_DUNG { get; set; }

        public decimal? ID_LOAI { get; set; }

        public string LOAI_DUOC { get; set; }

        public decimal? ID_HANG_SX { get; set; }

        public string TEN_HANG_SX { get; set; }

        public string TRONG_DM_BHYT { get; set; }

        public decimal? ID_NHA_CC { get; set; }

        public string TEN_NHA_CC { get; set; }

        public decimal? TY_LE_BHYT { get; set; }

        public decimal? CANH_BAO_HH { get; set; }

        public string SO_DANG_KY { get; set; }

        /// <summary>
        /// TOTAL, IN_DM_BH and ENB_FLAG are plain int and read 0 when never set; ENB_FLAG is
        /// separate from the string ENABLED_FLAG.
        /// </summary>
        public int TOTAL { get; set; }

        public int IN_DM_BH { get; set; }

        public int ENB_FLAG { get; set; }

        public decimal? LUONG_DUNG_SANG { get; set; }

        public decimal? LUONG_DUNG_CHIEU { get; set; }

        public decimal? LUONG_DUNG_TOI { get; set; }

        public decimal? TRAN_THANH_TOAN { get; set; }

        public string THONG_TIN_THAU { get; set; }

        public string MA_ANH_XA { get; set; }

        public decimal? GIA_BV { get; set; }

        public string TEN_NUOC_SX { get; set; }

        public string DOMAIN_CODE { get; set; }

        public string MA_NHOM { get; set; }

        public decimal? IS_STENT { get; set; }

        public decimal? IS_BY { get; set; }

        public string MA_KHOA { get; set; }   

        /// <summary>
        /// Not nullable, so an unset value holds DateTime.MinValue.
        /// </summary>
        public DateTime UPDATE_DATE { get; set; }

        public string QUYET_DINH { get; set; }

        public string MA_GOI { get; set; }

        public string NHOM_THAU { get; set; }

        public string CONG_BO { get; set; }

        /// <summary>
        /// Read-only and computed: every instance returns the same fixed text, and there is no
        /// setter to store another.
        /// </summary>
        public string EDIT
        {
            get
            {
                return "✍ Sửa";
            }
        }
    }
}
