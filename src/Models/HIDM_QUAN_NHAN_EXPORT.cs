/*
 * A flat row shape with most of HIDM_QUAN_NHAN's fields plus STT and TEN_DAN_TOC. The dates are
 * strings here, so whoever fills the row decides their text format.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_QUAN_NHAN_EXPORT
    {

        public decimal STT { get; set; }

        public decimal ID { get; set; }
        public string HO_TEN { get; set; }
        public string MA_THE { get; set; }
        public string MA_CAN_BO { get; set; }
        public string NGAY_SINH { get; set; }
        public decimal GIOI_TINH { get; set; }
        public string NGAY_NHAP_NGU { get; set; }
        public string NGAY_XUAT_NGU { get; set; }
        public string LY_DO_XUAT_NGU { get; set; }
        public string CAP_BAC { get; set; }
        public string CHUC_VU { get; set; }
        public string DON_VI { get; set; }
        /// <summary>
        /// DAN_TOC stays a nullable number. TEN_DAN_TOC is a separate text column that nothing here
        /// fills from it.
        /// </summary>
        public decimal? DAN_TOC { get; set; }
        public string LIEN_HE { get; set; }
        public string TRINH_DO { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string TEN_DAN_TOC { get; set; }

    }
}
