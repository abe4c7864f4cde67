/*
 * A plain data holder whose properties match HIDM_DICH_VU_KCB, in the same order, from ID_DICH_VU
 * through THUONG_DUNG. It lacks the ActionTitle base and the fields that follow THUONG_DUNG there.
 * Properties with matching names and types can be copied one to one; STT is the one that differs
 * in type.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DICH_VU_KCB_Export
    {
        public decimal ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        /// <summary>
        /// These fields stay strings, as in HIDM_DICH_VU_KCB, so their text passes through a copy
        /// unchanged.
        /// </summary>
        public string NGAY_AD_GIA_BH { get; set; }
        public string NGAY_AD_GIA_BV { get; set; }
        public decimal? DON_GIA_BH_CU { get; set; }
        public decimal? DON_GIA_BV_CU { get; set; }
        public string MA_NHOM { get; set; }
        public decimal? TY_LE_BH { get; set; }
        public string TEN_TAT { get; set; }
        public string TEN_KO_DAU { get; set; }
        public string MA_LOAI { get; set; }
        public string LOAI { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public string MA_TT { get; set; }
        public string TEN_TT { get; set; }
        public string MA_QD { get; set; }
        public string TEN_QD { get; set; }
        public string MA_TUONG_DUONG { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public decimal? ID_DV_CAP_CHA { get; set; }
        public string MA_NHOM_CHA { get; set; }
        public string MA_ANH_XA { get; set; }
        public decimal? ID_NHOM_CD_CLS { get; set; }
        public string BHYT_NOP_PHI { get; set; }
        public decimal? ID_NOI_THUC_HIEN { get; set; }
        public string PHONG_THUC_HIEN { get; set; }
        public string THUONG_DUNG { get; set; }
        /// <summary>
        /// Non-nullable decimal defaulting to 0, whereas HIDM_DICH_VU_KCB holds STT as a string. A
        /// converter must decide what empty or non-numeric text becomes.
        /// </summary>
        public decimal STT { get; set; }
        
        /// <summary>
        /// The same navigation reference as on HIDM_DICH_VU_KCB. It is filled only if it is copied
        /// across, and nothing here keeps it in step with ID_NHOM_CD_CLS.
        /// </summary>
        public virtual HIDM_NHOM_CD_CLS HIDM_NHOM_CD_CLS { get; set; }
    }
}
