/*
 * A plain data holder that repeats HIDM_DICH_VU_KCB's properties from ID_DICH_VU through
 * MA_NHOM_CHA. It puts ID_BD in front and leaves out DON_GIA_BH_CU and DON_GIA_BV_CU. It has no
 * base type and no navigation property.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DICH_VU_KCB_GIA
    {
        /// <summary>
        /// ID_BD and ID_DICH_VU are both non-nullable and default to 0 when unset. Nothing here
        /// makes either one unique.
        /// </summary>
        public decimal ID_BD { get; set; }
        public decimal ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        /// <summary>
        /// Because these are strings, sorting or comparing them compares text, not dates.
        /// </summary>
        public string NGAY_AD_GIA_BH { get; set; }
        public string NGAY_AD_GIA_BV { get; set; }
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
    }
}
