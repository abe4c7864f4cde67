/*
 * Holds one record: numeric ids, several code and name strings, audit stamps, and extra display
 * values, all as auto-properties with no logic. The class derives from ActionTitle, and any value
 * it holds is only what a caller or loader assigned.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_DVHC : ActionTitle
    {
        public decimal ID_DVHC { get; set; }
        public string MA_DVHC { get; set; }
        public string TEN_DVHC { get; set; }
        public string TEN_TAT { get; set; }
        public string TEN_KD { get; set; }
        public string MA_CAP_CHA { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null instead of falling back to 0.
        /// </summary>
        public Nullable<decimal> CAP_DV { get; set; }
        public string MA_DON_VI { get; set; }
        public string REF_ID { get; set; }
        public string LANG_CODE { get; set; }
        public string SCOPE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public string MA_TINH { get; set; }
        public string MA_HUYEN { get; set; }
        public string MA_XA { get; set; }
        public string TEN_XA { get; set; }
        public string TEN_HUYEN { get; set; }
        public string TEN_TINH { get; set; }
        /// <summary>
        /// Kept as a string, so sorting on it is textual: "10" comes before "9".
        /// </summary>
        public string STT { get; set; }
        public decimal ID_DMDVHC { get; set; }
        public string MA_DMDVHC { get; set; }
        /// <summary>
        /// ENABLED_FLAG_NUMBER and ENABLED_NUMBER are plain settable decimals, and nothing here
        /// derives them from ENABLED_FLAG, so whoever fills the object must set them.
        /// </summary>
        public decimal ENABLED_FLAG_NUMBER { get; set; }
        public decimal ENABLED_NUMBER { get; set; }
        public string Formula { get; set; }
    }
}
