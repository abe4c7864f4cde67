/*
 * Holds one record that derives from ActionTitle and links to a HIDM_DUOC collection. Its
 * constructor starts that collection empty, so a new instance can be added to at once.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_DVT : ActionTitle
    {
        public HIDM_DVT()
        {
            // Starts empty rather than null, so Add or a foreach on a fresh instance does not
            // throw.
            this.HIDM_DUOC = new HashSet<HIDM_DUOC>();
        }

        public decimal ID_DVT { get; set; }
        public string MA_DVT { get; set; }
        public string MO_TA { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public string MODULE { get; set; }
        public string GHI_CHU { get; set; }
        public string STT { get; set; }

        public virtual ICollection<HIDM_DUOC> HIDM_DUOC { get; set; }
        /// <summary>
        /// Settable and independent of ENABLED_FLAG; changing one leaves the other as it was.
        /// </summary>
        public decimal ENABLED_NUMBER { get; set; }
        public string Formula { get; set; }
    }
}
