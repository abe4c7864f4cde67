/*
 * A property bag derived from ActionTitle with an ID, code, name and note, and with STT held as a
 * string.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_NUOC_SX : ActionTitle
    {
        public decimal ID_NUOC_SX { get; set; }
        public string MA_NUOC_SX { get; set; }
        public string TEN_NUOC_SX { get; set; }
        public string GHI_CHU { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string STT { get; set; }

        /// <summary>
        /// Computed on each read. ENABLED_FLAG exactly "Y" gives 1, and null or anything else gives
        /// 0.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }
        public string Formula { get; set; }

        public HIDM_NUOC_SX()
        {
        }

    }




}
