/*
 * Holds one record that derives from ActionTitle: ids, codes and names, current and previous
 * prices as nullable decimals, effective dates kept as strings, and audit data. It also holds a
 * HIDM_LOAI_GIUONG link and extra display values. None of these are tied to each other in code.
 */
namespace HIS_v2.BO.Models
{
    public partial class HIDM_GIUONG_DT : ActionTitle
    {
        public decimal ID_GIUONG { get; set; }
        public string ID_BO_PHAN { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as 0 instead of null.
        /// </summary>
        public decimal UNIT_ID { get; set; }
        public string MA_GIUONG { get; set; }
        public string TEN_GIUONG { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? TY_LE_BH { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        /// <summary>
        /// Dates are kept as strings and nothing here parses them, so their format is set only by
        /// whatever writes and reads them.
        /// </summary>
        public string NGAY_AD_GIA_BH { get; set; }
        public string NGAY_AD_GIA_BV { get; set; }
        public decimal? DON_GIA_BH_CU { get; set; }
        public decimal? DON_GIA_BV_CU { get; set; }
        /// <summary>
        /// Independent of the HIDM_LOAI_GIUONG link below; setting one does not update the other.
        /// </summary>
        public decimal? ID_LOAI_GIUONG { get; set; }
        public string MA_NHOM { get; set; }
        public decimal? SL_GHEP_MAX { get; set; }
        public string DATA_SOURCE { get; set; }
        public string LANG_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public System.DateTime? UPDATE_DATE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public string MA_GIUONG_4210 { get; set; }
        public string TEN_DVT { get; set; }
        public string STT { get; set; }

        public virtual HIDM_LOAI_GIUONG HIDM_LOAI_GIUONG { get; set; }
        /// <summary>
        /// ENABLED_NUMBER and DMBH_NUMBER are settable decimals and are not computed from
        /// ENABLED_FLAG or TRONG_DMBH.
        /// </summary>
        public decimal ENABLED_NUMBER { get; set; }
        public decimal DMBH_NUMBER { get; set; }
        public string TEN_BP { get; set; }
        public string TEN_LOAI_GIUONG { get; set; }
        public string Formula { get; set; }
    }
}
