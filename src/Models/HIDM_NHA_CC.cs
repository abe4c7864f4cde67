/*
 * Holds one HIDM_NHA_CC record, derived from ActionTitle, with a set of HIDM_DUOC items, a single
 * HIDM_FLEX_VALUES link and a read-only numeric form of ENABLED_FLAG. Callers fill the properties
 * and read them back; nothing here loads or saves data.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    //Bảng hãng sản xuất/nhà phân phối/công ty
    public class HIDM_NHA_CC : ActionTitle
    {

        /// <summary>
        /// Starts HIDM_DUOC as an empty HashSet so items can be added to a new instance without a
        /// null check; a caller can still assign null later.
        /// </summary>
        public HIDM_NHA_CC()
        {
            HIDM_DUOC = new HashSet<HIDM_DUOC>();
        }

        public decimal ID_NHA_CC { get; set; }
        public string MA_NHA_CC { get; set; }
        public string TEN_NHA_CC { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        /// <summary>
        /// Non-nullable, so an unset UNIT_ID reads as 0 rather than null.
        /// </summary>
        public decimal UNIT_ID { get; set; }
        public decimal? ID_NUOC { get; set; }
        public decimal? ID_TINH_TP { get; set; }
        public string SO_TAI_KHOAN { get; set; }
        public string MA_SO_THUE { get; set; }
        public string DIA_CHI { get; set; }
        public string SO_DT { get; set; }
        public string NGUOI_LH { get; set; }
        public string GHI_CHU { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public DateTime? UPDATE_DATE { get; set; }
        public string STT { get; set; }
        public virtual ICollection<HIDM_DUOC> HIDM_DUOC { get; set; }
        public virtual HIDM_FLEX_VALUES HIDM_FLEX_VALUES { get; set; }

        /// <summary>
        /// Computed on every read and never stored. "Y" gives 1. Null, "N", lowercase "y" or any
        /// other text gives 0, because the comparison is exact and case-sensitive.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }

        public string Formula { get; set; }
    }
}
