/*
 * Holds one record keyed by a non-nullable decimal ID_HIKB_DBLS, with text fields and an optional
 * NGAY_YL.
 */
using System;

namespace HIS_v2.BO.Models.HIDT
{
    public class HIKB_DBLS
    {
        public decimal ID_HIKB_DBLS { get; set; }
        public decimal ID_BN { get; set; }
        public string MA_LK { get; set; }
        public decimal? STT { get; set; }
        public string DIEN_BIEN { get; set; }
        public string HOI_CHUAN { get; set; }
        public string PHAU_THUAT { get; set; }
        public DateTime? NGAY_YL { get; set; }
        /// <summary>
        /// Virtual, holding a whole HIDM_LOAI_GIUONG object rather than its id.
        /// </summary>
        public virtual HIDM_LOAI_GIUONG HIDM_LOAI_GIUONG { get; set; }
    }
}
