/*
 * Holds one set record as auto-properties: a numeric id, the set name, audit stamps, and several
 * string flags and scope values. It has no logic.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_FLEX_VALUE_SETS
    {
        public decimal FLEX_VALUE_SET_ID { get; set; }
        public string FLEX_VALUE_SET { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public string DESCRIPTION { get; set; }
        public string ENABLED_FLAG { get; set; }
        /// <summary>
        /// A string flag like ENABLED_FLAG; this class does not limit it to particular values.
        /// </summary>
        public string HAS_INPUT_FORM { get; set; }
        public string LANG_CODE { get; set; }
        public string FLEX_TYPE { get; set; }
        public string SCOPE { get; set; }
        public string MODULE { get; set; }
    }
}
