/*
 * A plain data holder that repeats a subset of HIDM_DUOC's fields next to ID_DM, ID_KHO and
 * SO_LUONG, and refers to one HIDM_DUOC.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DUOC_TU_TRUC
    {
        public decimal ID_DM { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal? ID_KHO { get; set; }
        /// <summary>
        /// Non-nullable and defaults to 0. Nothing here keeps it, or the copied fields, in step
        /// with the referenced HIDM_DUOC.
        /// </summary>
        public decimal ID_HANG_HOA { get; set; } 
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string LANG_CODE { get; set; }
        public decimal? ID_HOAT_CHAT { get; set; }
        public string HAM_LUONG { get; set; }
        public decimal? ID_NHOM { get; set; }
        public string MA_NHOM_BYT { get; set; }
        public decimal? ID_LOAI { get; set; }
        public decimal? ID_LOAI_DUOC { get; set; }
        public decimal? ID_DUONG_DUNG { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? ID_DV_DUNG { get; set; }
        public string TRONG_DM_BHYT { get; set; }
        public decimal? TY_LE_BHYT { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public DateTime? UPDATE_DATE { get; set; }
        /// <summary>
        /// Nullable and unchecked, so null, zero and negative values are all accepted.
        /// </summary>
        public decimal? SO_LUONG { get; set; }
        public virtual HIDM_DUOC HIDM_DUOC { get; set; }

    }
}
