/*
 * Holds one configurable parameter with its value, value type, scope, domain and flags, plus a set
 * of effective-date entries for it. Two read-only properties turn the "Y" flags into 1 or 0 for
 * callers that want numbers.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIST_PARAMETERS : ActionTitle
    {
        /// <summary>
        /// Starts the effective-date collection empty so entries can be added to a new parameter
        /// without a null check.
        /// </summary>
        public HIST_PARAMETERS()
        {
            this.HIST_PARAMETERS_EFF_DATE = new HashSet<HIST_PARAMETERS_EFF_DATE>();
        }

        public decimal PARAM_ID { get; set; }
        public string PARAM_CODE { get; set; }
        public string PARAM_NAME { get; set; }
        public string PARAM_VALUE { get; set; }
        public string DESCRIPTION { get; set; }
        public string PARAM_VALUE_TYPE { get; set; }
        public string APP_CAN_EDIT { get; set; }
        public string MODULE { get; set; }
        public string SCOPE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<decimal> ID_BO_PHAN { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public string USING_EFFECT_DATE { get; set; }
        public string DISPLAY_FLAG { get; set; }

        public virtual ICollection<HIST_PARAMETERS_EFF_DATE> HIST_PARAMETERS_EFF_DATE { get; set; }
        /// <summary>
        /// Only the exact string "Y" yields 1; "y", "N", null or anything else yields 0.
        /// </summary>
        public int ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }
        /// <summary>
        /// Follows the same rule as ENABLED_NUMBER, applied to APP_CAN_EDIT.
        /// </summary>
        public int CAN_EDIT
        {
            get
            {
                return APP_CAN_EDIT == "Y" ? 1 : 0;
            }
        }
    }
}
