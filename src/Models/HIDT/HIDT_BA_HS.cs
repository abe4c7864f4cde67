/*
 * Holds one record as flat properties with no logic. Every property is a string, int? or decimal?,
 * so a new instance has all of them null and nothing is checked on assignment. Related values,
 * such as an ICD id with its code and name, are kept as independent properties that callers must
 * fill together.
 */
namespace HIS_v2.BO.Models.HIDT
{
    public class HIDT_BA_HS
    {
        public string SO_HO_SO_BA { get; set; }
        public string SO_VAO_VIEN { get; set; }
        /// <summary>
        /// NGAY_VAO_VIEN and the other NGAY_ and HAN_ properties are strings, not DateTime, so this
        /// class parses nothing and their format is whatever the producer writes.
        /// </summary>
        public string NGAY_VAO_VIEN { get; set; }
        public int? ID_LOAI_BA { get; set; }
        public string TEN_BENH_AN { get; set; }
        /// <summary>
        /// ID_LUOT_KHAM, ID_BENH_NHAN and ID_TIEP_NHAN_VV are strings while most other ids are
        /// int?, so they compare as text.
        /// </summary>
        public string ID_LUOT_KHAM { get; set; }
        public int? UNIT_ID { get; set; }
        public int? ID_KHOA_VV { get; set; }
        public int? ID_BAC_SY_TN { get; set; }
        public string TEN_BAC_SY_TN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        /// <summary>
        /// CO_BHYT and the DU_, THUOC_ and KHONG_ properties are strings, whereas CO_GIU_THE_BH is
        /// int?.
        /// </summary>
        public string CO_BHYT { get; set; }
        public string SO_BHYT { get; set; }
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public int? MA_LY_DO_VV { get; set; }
        /// <summary>
        /// ID_ICD_NGT, MA_ICD_NGT and TEN_ICD_NGT are set separately; nothing here keeps them in
        /// step.
        /// </summary>
        public int? ID_ICD_NGT { get; set; }
        public string MA_ICD_NGT { get; set; }
        public string TEN_ICD_NGT { get; set; }
        public int? ID_PK_CHI_DINH { get; set; }
        public string TEN_PHONG_KHAM { get; set; }
        public int? ID_BS_PK_CD { get; set; }
        public string TEN_BAC_SY_PK { get; set; }
        public int? CO_GIU_THE_BH { get; set; }
        public string MA_NOI_DKKBD { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public string LOI_DAN { get; set; }
        public string GHI_CHU { get; set; }
        public int? TIEN_VAN_CHUYEN { get; set; }
        public string TEN_BENH_PHU { get; set; }
        public string KET_LUAN { get; set; }
        public int? MUC_HUONG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        public int? AP_TY_LE { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public int? TIEN_CONG_KHAM_BH { get; set; }
        public string TRANG_THAI_HS { get; set; }
        public int? MUC_HUONG_RA_VIEN { get; set; }
        public string ID_TIEP_NHAN_VV { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public int? ID_KET_QUA_DT { get; set; }
        public int? ID_TINH_TRANG_RV { get; set; }
        /// <summary>
        /// MA_ICD_BENH_PHU and MA_ICD_BENH_PHU2 have their id counterparts further down, at
        /// ID_ICD_BENH_PHU and ID_ICD_BENH_PHU2.
        /// </summary>
        public string MA_ICD_BENH_PHU { get; set; }
        public string TEN_TIEP_NHAN_VV { get; set; }
        public string HO_TEN_KO_DAU { get; set; }
        public string CHK_SUM_STR { get; set; }
        public string MA_ICD_BENH_PHU2 { get; set; }
        public string TEN_BENH_PHU2 { get; set; }
        public string DIA_CHI { get; set; }
        public int? ID_DIA_CHI_HC { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_CMT_HC { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }
        public int? ID_QH_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public int? ID_ICD_BENH_PHU { get; set; }
        public int? ID_ICD_BENH_PHU2 { get; set; }
        public int? ID_KHOA_RV { get; set; }
        public int? ID_BS_CHI_DINH_RV { get; set; }
        public string TEN_BS_CHI_DINH_RV { get; set; }
        public string DA_LAP_DU_TRU { get; set; }
        /// <summary>
        /// SO_LUONG_DA_CAP and SO_LUONG_DUYET are the only decimal? properties, so they can hold
        /// fractional values.
        /// </summary>
        public decimal? SO_LUONG_DA_CAP { get; set; }
        public decimal? SO_LUONG_DUYET { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public int? ID_ICD_RV { get; set; }
        public string MA_ICD_RV { get; set; }
        public string TEN_ICD_RV { get; set; }
        public string TEN_NGUOI_THAN { get; set; }
        public int? ID_TIEP_NHAN_VK { get; set; }
        public string TEN_TIEP_NHAN_VK { get; set; }
        /// <summary>
        /// NGAY_GIO is text as well, with no time type enforced.
        /// </summary>
        public string NGAY_GIO { get; set; }
        public string SO_PHIEU { get; set; }
    }
}
