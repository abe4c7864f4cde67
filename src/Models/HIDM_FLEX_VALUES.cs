/*
 * Holds one value record: a numeric id, set and value strings, audit stamps, five free-form
 * ATTRIBUTE strings, and two ordering numbers. It also links to a HIDM_NHA_CC collection, which
 * the constructor sets to an empty HashSet. It derives from ActionTitle and has no other logic.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_FLEX_VALUES : ActionTitle
    {
        public HIDM_FLEX_VALUES()
        {
            // Set here so the collection is never null on a newly built object.
            this.HIDM_NHA_CC = new HashSet<HIDM_NHA_CC>();
        }

        public decimal FLEX_VALUE_ID { get; set; }
        public string FLEX_VALUE_SET { get; set; }
        public string FLEX_VALUE { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public string DESCRIPTION { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string SUMMARY_FLAG { get; set; }
        /// <summary>
        /// Nullable, so a record with no value here holds null; 0 would be read as a real id.
        /// </summary>
        public Nullable<decimal> PARENT_FLEX_VALUE_ID { get; set; }
        public Nullable<decimal> HIERARCHY_LEVEL { get; set; }
        public string FLEX_VALUE_CATEGORY { get; set; }
        public string ATTRIBUTE1 { get; set; }
        public string ATTRIBUTE2 { get; set; }
        public string ATTRIBUTE3 { get; set; }
        public string ATTRIBUTE4 { get; set; }
        public string ATTRIBUTE5 { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        /// <summary>
        /// DISPLAY_ORDER and STT are both nullable decimals, so any sort on them has to decide
        /// where null rows fall.
        /// </summary>
        public Nullable<decimal> DISPLAY_ORDER { get; set; }
        public string LANG_CODE { get; set; }
        public string DESCRIPTION_REF { get; set; }
        public string BRIEF_NAME { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> STT { get; set; }

        public virtual ICollection<HIDM_NHA_CC> HIDM_NHA_CC { get; set; }
        /// <summary>
        /// Plain string; nothing in this class reads or computes it.
        /// </summary>
        public string Formula { get; set; }
    }
}
