/*
 * Holds one HIDM_NHOM_DUOC record with no constructor, collections or logic; each property is a
 * plain value that callers set and read.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_NHOM_DUOC
    {
        public decimal ID_NHOM { get; set; }
        public string MA_NHOM { get; set; }
        public string TEN_NHOM { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public string MA_NHOM_BYT { get; set; }
        public string MA_ANH_XA { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public DateTime? UPDATE_DATE { get; set; }
        public string MO_TA { get; set; }
        /// <summary>
        /// Nullable, so a row without ID_NHOM_CHA holds null instead of 0.
        /// </summary>
        public decimal? ID_NHOM_CHA { get; set; }

    }
}
