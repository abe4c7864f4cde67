/*
 * A property bag for a record keyed by ID_DM with code, text, language, domain and module fields.
 * UNIT_ID, UPDATED_BY and UPDATE_DATE are nullable, so unset values stay null.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DANG_BC
    {
        public decimal ID_DM { get; set; }
        public string MA { get; set; }
        public string MO_TA { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public DateTime? UPDATE_DATE { get; set; }
        public string MODULE { get; set; }
        public string GHI_CHU { get; set; }
    }

}
