/*
 * A property bag derived from ActionTitle and keyed by ID_HANG_HOA, with nullable DON_GIA, TY_LE,
 * THANH_TIEN and KHOANG_CACH and a computed ENABLED_NUMBER.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_VAN_CHUYEN : ActionTitle
    {
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? TY_LE { get; set; }
        /// <summary>
        /// THANH_TIEN is stored, not computed from DON_GIA and TY_LE, so nothing here keeps it
        /// consistent with them.
        /// </summary>
        public decimal? THANH_TIEN { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal USER_CREATED { get; set; }
        public DateTime DATE_CREATED { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal USER_MODIFY { get; set; }
        public DateTime DATE_MODIFY { get; set; }
        public decimal? KHOANG_CACH { get; set; }
        public decimal? STT { get; set; }
        /// <summary>
        /// Exactly "Y" gives 1. Any other ENABLED_FLAG value, null included, gives 0.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get
            {
                return ENABLED_FLAG == "Y" ? 1 : 0;
            }
        }
        public string Formula { get; set; }
        public HIDM_VAN_CHUYEN()
        {
        }

    }




}
