/*
 * A property bag derived from ActionTitle for a record keyed by the decimal ID_BENH_VIEN, with no
 * behavior of its own.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_BENH_VIEN : ActionTitle
    {
        public decimal ID_BENH_VIEN { get; set; }
        public string MA_TINH { get; set; }
        public string MA_BENH_VIEN { get; set; }
        public string MA_HUYEN { get; set; }
        public string TEN_BENH_VIEN { get; set; }
        /// <summary>
        /// HANG_BV and TUYEN_BV are nullable numbers, while HANG_BENH_VIEN and TUYEN_BENH_VIEN are
        /// strings. This class does not derive either form from the other.
        /// </summary>
        public decimal? HANG_BV { get; set; }
        public decimal? TUYEN_BV { get; set; }
        public string HANG_BENH_VIEN { get; set; }
        public string TUYEN_BENH_VIEN { get; set; }
        public string LOAI_BENH_VIEN { get; set; }
        public string DIA_CHI { get; set; }
        public decimal? LOAI_BV { get; set; }
        public string MA_CAP_TREN { get; set; }
        public string MA_XA { get; set; }

        public decimal? QUOC_GIA { get; set; }
        public string LANG_CODE { get; set; }
        public string SCOPE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public string TEN_TIENG_ANH { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? STT { get; set; }
        public string TEN_KHONG_DAU { get; set; }
        /// <summary>
        /// Unlike the computed ENABLED_NUMBER in HIDM_GOI_KTC, this is an independent settable
        /// decimal, so nothing here keeps it in step with ENABLED_FLAG.
        /// </summary>
        public decimal ENABLED_FLAG_NUMBER { get; set; }
        /// <summary>
        /// Formula is a free string that nothing in this class reads.
        /// </summary>
        public string Formula { get; set; }

    }




}
