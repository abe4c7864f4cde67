/*
 * Holds one record that derives from ActionTitle and links to a HIDM_DUOC collection, which starts
 * empty. It has one computed member: ENABLED_NUMBER is worked out from ENABLED_FLAG on every read.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_HANG_SX : ActionTitle
    {
        public HIDM_HANG_SX()
        {
            // Starts empty so a new instance can be added to without a null check.
            this.HIDM_DUOC = new HashSet<HIDM_DUOC>();
        }

        public decimal ID_HANG_SX { get; set; }
        public string MA_HANG_SX { get; set; }
        public string TEN_HANG_SX { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal? ID_NUOC_SX { get; set; }
        public string GHI_CHU { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        public System.DateTime? UPDATE_DATE { get; set; }
        public string STT { get; set; }

        public virtual ICollection<HIDM_DUOC> HIDM_DUOC { get; set; }
        public string TEN_NUOC_SX { get; set; }
        /// <summary>
        /// Read-only and computed on each get. Only the exact string "Y" gives 1. "N", "y", "" and
        /// null all give 0, because string == compares ordinally and is case-sensitive.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get { return ENABLED_FLAG == "Y" ? 1 : 0; }
        }
        public string Formula { get; set; }
    }
}
