/*
 * A property bag derived from ActionTitle, keyed by the decimal ID, with typed DateTime fields and
 * a computed ENABLED_NUMBER. HIDM_QUAN_NHAN_EXPORT carries most of the same fields with the dates
 * as strings.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_QUAN_NHAN : ActionTitle
    {
        public decimal ID { get; set; }
        public string HO_TEN { get; set; }
        public string MA_THE { get; set; }
        public string MA_CAN_BO { get; set; }
        public DateTime? NGAY_SINH { get; set; }
        /// <summary>
        /// GIOI_TINH is a non-nullable decimal, so an unset value reads as 0.
        /// </summary>
        public decimal GIOI_TINH { get; set; }
        public DateTime? NGAY_NHAP_NGU { get; set; }
        public DateTime? NGAY_XUAT_NGU { get; set; }
        public string LY_DO_XUAT_NGU { get; set; }
        public string CAP_BAC { get; set; }
        public string CHUC_VU { get; set; }
        public string DON_VI { get; set; }
        public decimal? DAN_TOC { get; set; }
        public string TRINH_DO { get; set; }
        public string LIEN_HE { get; set; }
        /// <summary>
        /// Unlike the other dates, NGAY_TAO is not nullable, so it holds DateTime.MinValue until it
        /// is assigned.
        /// </summary>
        public DateTime NGAY_TAO { get; set; }
        public decimal NGUOI_TAO { get; set; }
        public string ENABLED_FLAG { get; set; }
        /// <summary>
        /// Exactly "Y" maps to 1. Every other value, null included, maps to 0.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }
        public string Formula { get; set; }
        public HIDM_QUAN_NHAN()
        {
        }
    }
}
