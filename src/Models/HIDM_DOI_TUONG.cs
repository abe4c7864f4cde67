/*
 * A plain data holder derived from ActionTitle. Its one computed member turns IS_ACTIVE into a
 * number.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DOI_TUONG :ActionTitle
    {
        public string MA_DOI_TUONG { get; set; }
        public string DIEN_GIAI { get; set; }
        public string NHOM_DOI_TUONG { get; set; }
        public decimal? SO_NGAY_DVKTC { get; set; }
        public string DA_TUYEN { get; set; }
        /// <summary>
        /// Both bounds are nullable and unchecked, so either may be null, or GIA_TRI_THE_TU may
        /// fall after GIA_TRI_THE_DEN.
        /// </summary>
        public DateTime? GIA_TRI_THE_TU { get; set; }
        public DateTime? GIA_TRI_THE_DEN { get; set; }
        public bool IS_ACTIVE { get; set; }
        /// <summary>
        /// Read-only and worked out on each read, with true giving 1 and false giving 0. It
        /// therefore cannot drift from IS_ACTIVE and cannot be set directly.
        /// </summary>
        public decimal IS_ACTIVE_NUMBER { get { return IS_ACTIVE ? 1 : 0; } }
        public string DINH_SUAT { get; set; }
        public decimal? MA_QUYEN_LOI { get; set; }
        public string KHU_VUC_KK { get; set; }
        public string DIA_CHI_DT { get; set; }
        public string STT { get; set; }
    }
}
