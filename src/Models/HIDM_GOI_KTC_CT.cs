/*
 * A property bag derived from ActionTitle for one line under a MA_GOI, holding quantity, unit
 * price, total and split amounts.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_GOI_KTC_CT : ActionTitle
    {
        public int ID_VAT_TU { get; set; }
        public string MA_VAT_TU { get; set; }
        public string TEN_VAT_TU { get; set; }
        public decimal SO_LUONG { get; set; }
        public decimal DON_GIA { get; set; }
        /// <summary>
        /// THANH_TIEN and the split amounts are stored as given. Nothing here computes them from
        /// SO_LUONG and DON_GIA or checks that they add up.
        /// </summary>
        public decimal THANH_TIEN { get; set; }
        public decimal TRAN_TT { get; set; }
        public decimal BHTT { get; set; }
        public decimal BNCCT { get; set; }
        public decimal BNTT { get; set; }
        public string MA_GOI { get; set; }

        public string Formula { get; set; }

        public HIDM_GOI_KTC_CT()
        {
        }

    }




}
