/*
 * Holds one record that derives from ActionTitle and links to a HIDM_DUOC collection, which the
 * constructor starts empty. The other members are auto-properties: codes, names, group values,
 * audit stamps and a few display strings.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_HOAT_CHAT : ActionTitle
    {
        public HIDM_HOAT_CHAT()
        {
            this.HIDM_DUOC = new HashSet<HIDM_DUOC>();
        }
        public decimal ID_HOAT_CHAT { get; set; }
        public string MA_HC { get; set; }
        public string TEN_HC { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as 0.
        /// </summary>
        public decimal UNIT_ID { get; set; }
        public string NHOM { get; set; }
        public string MA_ATC { get; set; }
        public string MA_THONG_TU { get; set; }
        public string GHI_CHU { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public string STT { get; set; }

        public virtual ICollection<HIDM_DUOC> HIDM_DUOC { get; set; }
        /// <summary>
        /// Settable and not derived from ENABLED_FLAG; both have to be kept in step by whoever
        /// fills the object.
        /// </summary>
        public decimal ENABLED_NUMBER { get; set; }
        public string TEN_NHOM { get; set; }
        public string Formula { get; set; }
    }
}
