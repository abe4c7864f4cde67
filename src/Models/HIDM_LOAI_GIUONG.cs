/*
 * Holds one record that derives from ActionTitle. It keeps codes and names, current, previous and
 * alternate prices as nullable decimals, mapping strings and audit data. A HIDM_GIUONG_DT
 * collection starts empty in the constructor, and ENABLED_NUMBER is computed from ENABLED_FLAG on
 * every read.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_LOAI_GIUONG : ActionTitle
    {
        public HIDM_LOAI_GIUONG()
        {
            // Starts empty so a new instance can hold related records without a null check.
            this.HIDM_GIUONG_DT = new HashSet<HIDM_GIUONG_DT>();
        }

        public decimal ID_LOAI_GIUONG { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        /// <summary>
        /// Prices are nullable, so "no price" is null and differs from a real price of 0.
        /// </summary>
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        /// <summary>
        /// The previous prices are plain fields; nothing here moves the current value into them
        /// when it changes.
        /// </summary>
        public decimal? DON_GIA_BH_CU { get; set; }
        public decimal? DON_GIA_BV_CU { get; set; }
        public string MA_NHOM { get; set; }
        public decimal? TY_LE_BH { get; set; }
        public string MA_LOAI { get; set; }
        public string LOAI { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public string MA_TT { get; set; }
        public string TEN_TT { get; set; }
        public string MA_QD { get; set; }
        public string TEN_QD { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public System.DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public decimal? ID_DV_CAP_CHA { get; set; }
        public string MA_NHOM_CHA { get; set; }
        public string MA_ANH_XA { get; set; }
        public string MA_TIEN_GIUONG { get; set; }
        public string TEN_DVT { get; set; }
        public string STT { get; set; }
        /// <summary>
        /// More nullable price fields, stored separately from DON_GIA_BH and DON_GIA_BV with no
        /// link in code.
        /// </summary>
        public decimal? DON_GIA_BH_TT15 { get; set; }
        public decimal? DON_GIA_BV_TT15 { get; set; }

        public virtual ICollection<HIDM_GIUONG_DT> HIDM_GIUONG_DT { get; set; }
        /// <summary>
        /// Read-only: exactly "Y" gives 1. "N", "y", "" and null give 0.
        /// </summary>
        public decimal ENABLED_NUMBER {
            get { return ENABLED_FLAG == "Y" ? 1 : 0; }
        }
    }
}
