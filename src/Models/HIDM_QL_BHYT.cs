/*
 * Carries one HIDM_QL_BHYT record derived from ActionTitle. It keeps AP_TY_LE, QL_VAN_CHUYEN and
 * ENABLED_FLAG as strings next to separate numeric counterparts.
 */
namespace HIS_v2.BO.Models
{
    //Bảng quyền lợi khám chữa bệnh theo thẻ BHYT
    public class HIDM_QL_BHYT : ActionTitle
    {
        public decimal ID_QUYEN_LOI { get; set; }
        public decimal MA_QL { get; set; }
        public decimal? QL_CHUNG { get; set; }
        public string QL_DVKT_CAO { get; set; }
        public string QL_VAN_CHUYEN { get; set; }
        public string DOI_TUONG { get; set; }
        public string DIEN_GIAI { get; set; }
        public decimal? QL_DV_KTC { get; set; }
        public decimal? GH_LUONGTT { get; set; }
        public string NGAY_AP_DUNG { get; set; }
        public string AP_TY_LE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string STT { get; set; }
        public string NGAY_AD { get; set; }

        /// <summary>
        /// Unlike HIDM_NHA_CC.ENABLED_NUMBER, these three numbers are ordinary auto-properties.
        /// They hold whatever a caller assigns and are not derived from the string fields here.
        /// </summary>
        public decimal AP_TL_NUMBER { get; set; }

        public decimal QLVC_NUMBER { get; set; }

        public decimal ENABLED_NUMBER { get; set; }

        public string Formula { get; set; }
    }
}
