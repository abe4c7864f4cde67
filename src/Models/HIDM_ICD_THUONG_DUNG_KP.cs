/*
 * Holds one record with a code and name, audit stamps, a type string, a required unit number and a
 * single HIDM_ICD10 link. It has no logic.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_ICD_THUONG_DUNG_KP
    {
        public decimal ID_DM { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string LOAI { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as 0.
        /// </summary>
        public decimal UNIT_ID { get; set; }

        /// <summary>
        /// A single link, not a collection, and it is set apart from MA_ICD; this class does not
        /// keep the two matched.
        /// </summary>
        public virtual HIDM_ICD10 HIDM_ICD10 { get; set; }
    }
}
