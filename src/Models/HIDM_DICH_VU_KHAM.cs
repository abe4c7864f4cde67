/*
 * A plain data holder that carries many of HIDM_DICH_VU_KCB's properties in a different order,
 * with no base type and no navigation property.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DICH_VU_KHAM
    {
        /// <summary>
        /// Non-nullable, so an unset instance reports 0 rather than null.
        /// </summary>
        public decimal ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public string MA_NHOM { get; set; }
        public string TEN_TAT { get; set; }
        /// <summary>
        /// Named TEN_KHONG_DAU here but TEN_KO_DAU on the other service classes, so mapping by
        /// property name will not carry this value across.
        /// </summary>
        public string TEN_KHONG_DAU { get; set; }
        public string MA_LOAI { get; set; }
        public string LOAI { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public decimal? ID_DV_CAP_CHA { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        /// <summary>
        /// The date-like fields are strings here too, unlike LAST_UPDATE_DATE, so they need parsing
        /// before any date comparison.
        /// </summary>
        public string NGAY_AD_GIA_BH { get; set; }
        public string NGAY_AD_GIA_BV { get; set; }
        public decimal? DON_GIA_BH_CU { get; set; }
        public decimal? DON_GIA_BV_CU { get; set; }
        public decimal? TY_LE_BH { get; set; }
        public string MA_ANH_XA { get; set; }
    }
}
