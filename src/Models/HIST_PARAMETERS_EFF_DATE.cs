/*
 * Holds one dated value of a parameter: the parameter's PARAM_ID, an effect date, and the value
 * and description for that date. It keeps a reference back to the owning HIST_PARAMETERS, whose
 * collection holds these entries.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIST_PARAMETERS_EFF_DATE : ActionTitle
    {
        public decimal PARAM_ID { get; set; }
        public string EFFECT_DATE { get; set; }
        public string PARAM_VALUE { get; set; }
        public string DESCRIPTION { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }

        public virtual HIST_PARAMETERS HIST_PARAMETERS { get; set; }

        /// <summary>
        /// A second date string kept beside EFFECT_DATE; nothing in this class ties the two
        /// together.
        /// </summary>
        public string EFF_DATE { get; set; }
    }
}
