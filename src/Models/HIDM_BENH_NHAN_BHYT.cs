/*
 * A standalone property bag, not derived from ActionTitle, that pairs ID_LUOT_KHAM with
 * ID_BENH_NHAN. Its date-like fields are strings, while IS_DOI_THE is an int.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_BENH_NHAN_BHYT
    {
        public string ID_LUOT_KHAM { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string TEN_KHONG_DAU { get; set; }
        public string SO_BHYT { get; set; }
        public string GIOI_TINH { get; set; }
        public string NGAY_SINH { get; set; }
        public string DIA_CHI { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public string MA_DKKBD { get; set; }
        public string NOI_DKKBD { get; set; }
        public string NGAY_AP_DUNG { get; set; }
        public string IS_THE_CHINH { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        public int IS_DOI_THE { get; set; }
        /// <summary>
        /// MUC_HUONG is not nullable, so it reads 0 until something assigns it.
        /// </summary>
        public decimal MUC_HUONG { get; set; }
        public decimal? ID_DIA_CHI_HC { get; set; }
    }
}
