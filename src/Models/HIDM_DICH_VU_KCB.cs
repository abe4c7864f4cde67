/*
 * A plain data holder with auto-properties and no logic of its own, plus whatever members
 * ActionTitle adds. Up to DON_GIA_BV_TT15 the properties are mostly nullable scalars. The block
 * after the navigation property adds non-nullable decimals and display strings, and nothing in
 * this class fills them.
 */
using System;

namespace HIS_v2.BO.Models
{
    /// <summary>
    /// Derives from ActionTitle, so any members that base type declares travel with each instance.
    /// HIDM_DICH_VU_KCB_Export and HIDM_DICH_VU_KCB_GIA repeat most of these properties without
    /// that base.
    /// </summary>
    public class HIDM_DICH_VU_KCB : ActionTitle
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
        /// The two date-like fields are strings, so any parsing or format rule belongs to the
        /// caller. LAST_UPDATE_DATE is the only DateTime in this class.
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
        /// STT is a string here but a non-nullable decimal in HIDM_DICH_VU_KCB_Export, so copying
        /// between them needs an explicit conversion.
        /// </summary>
        public string STT { get; set; }
        public string MA_KHOA { get; set; }
        public decimal? DON_GIA_BH_TT15 { get; set; }
        public decimal? DON_GIA_BV_TT15 { get; set; }

        /// <summary>
        /// Declared virtual so a derived type can override it. Nothing here keeps it in step with
        /// ID_NHOM_CD_CLS.
        /// </summary>
        public virtual HIDM_NHOM_CD_CLS HIDM_NHOM_CD_CLS { get; set; }
        /// <summary>
        /// TRONG_DMBH_NUMBER and ENABLED_FLAG_NUMBER are stored independently and default to 0.
        /// Setting TRONG_DMBH or ENABLED_FLAG does not update them, unlike the computed
        /// IS_ACTIVE_NUMBER on HIDM_DOI_TUONG.
        /// </summary>
        public decimal TRONG_DMBH_NUMBER { get; set; }
        public string TEN_DVT { get; set; }
        public string TEN_NHOM { get; set; }
        public string UNIT_NAME { get; set; }
        public string TEN_NHOM_CDCLS { get; set; }
        public decimal ENABLED_FLAG_NUMBER { get; set; }
        /// <summary>
        /// Plain text with no evaluation in this class. HIDM_DUOC declares a property of the same
        /// name.
        /// </summary>
        public string Formula { get; set; }
    }
}
