namespace HIS_v2.BO.Models
{
    //Bảng quyền lợi khám chữa bệnh theo thẻ BHYT trái tuyến
    public class HIDM_QL_TRAI_TUYEN
    {

        public decimal REF_ID { get; set; }
        /// <summary>
        /// Benefit rows here are keyed by hospital grade and line, with separate inpatient and
        /// outpatient rates.
        /// </summary>
        public decimal? HANG_BV { get; set; }
        public decimal? QL_CHUNG { get; set; }
        public string QL_DVKT_CAO { get; set; }
        public string TUYEN_BENH_VIEN { get; set; }
        /// <summary>
        /// NGAY_AP_DUNG is a string, so date comparisons depend on the stored format.
        /// </summary>
        public string NGAY_AP_DUNG { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? QL_NOI_TRU { get; set; }
        public decimal? QL_NGOAI_TRU { get; set; }
    }
}
