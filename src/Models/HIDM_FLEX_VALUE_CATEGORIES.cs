/*
 * Holds one category record as auto-properties: a numeric id, set and category strings, audit
 * stamps, display settings, and language, domain and unit values. It has no logic and no
 * constructor.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_FLEX_VALUE_CATEGORIES
    {
        public decimal FLEX_VALUE_CATEGORY_ID { get; set; }
        public string FLEX_VALUE_SET { get; set; }
        public string FLEX_VALUE_CATEGORY { get; set; }
        public string DESCRIPTION { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        /// <summary>
        /// A string, not a numeric id, so linking to another category means matching on text.
        /// </summary>
        public string PARENT_FLEX_VALUE_CATEGORY { get; set; }
        public string NOTE { get; set; }
        /// <summary>
        /// Kept as a string flag; this class sets no allowed values.
        /// </summary>
        public string FORM_DISPLAY_FLAG { get; set; }
        /// <summary>
        /// Nullable, so sorting on it has to place records that have no value.
        /// </summary>
        public Nullable<decimal> DISPLAY_ORDER { get; set; }
        public string LANG_CODE { get; set; }
        public string DATA_SOURCE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string DESCRIPTION_REF { get; set; }
        public string MODULE { get; set; }
    }
}
