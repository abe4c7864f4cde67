/*
 * A property bag derived from ActionTitle for a record keyed by MA_GOI. Its one computed member
 * turns ENABLED_FLAG into a number.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_GOI_KTC : ActionTitle
    {
        public string MA_GOI { get; set; }
        public string TEN_GOI { get; set; }
        public string GHI_CHU { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal USER_CREATED { get; set; }
        public DateTime DATE_CREATED { get; set; }
        public decimal MUC_HUONG { get; set; }
        public string ENABLED_FLAG { get; set; }

        public decimal USER_MODIFY { get; set; }

        public DateTime DATE_MODIFY { get; set; }

        public string LANG_CODE { get; set; }
        public decimal? STT { get; set; }
        /// <summary>
        /// Read-only. Exactly "Y" gives 1, and any other value gives 0, including null, lowercase
        /// "y" or "N".
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }
        public string Formula { get; set; }

        /// <summary>
        /// The empty constructor leaves DATE_CREATED and DATE_MODIFY at DateTime.MinValue and the
        /// decimals at 0 until they are set.
        /// </summary>
        public HIDM_GOI_KTC()
        {
        }

    }




}
