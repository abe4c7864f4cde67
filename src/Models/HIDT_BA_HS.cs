/*
 * Holds one HIDT_BA_HS record and acts as the parent of five child collections. Among them are the
 * HIDT_BA_CHI_DINH_DV, HIDT_BA_GIUONG, HIDT_BA_TT_CHAM_SOC and HIDT_BA_TT_DIEU_TRI types, and each
 * of these points back through its own HIDT_BA_HS property and repeats SO_VAO_VIEN and
 * ID_BENH_NHAN as same-named strings. The class stores values only; nothing keeps the two sides of
 * a link in step.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIDT_BA_HS
    {

        /// <summary>
        /// Each child collection starts as an empty HashSet, so rows can be added to a new instance
        /// right away; assigning null later brings back the need for null checks.
        /// </summary>
        public HIDT_BA_HS()
        {
            HIDT_BA_CHI_DINH_DV = new HashSet<HIDT_BA_CHI_DINH_DV>();
            HIDT_BA_GIUONG = new HashSet<HIDT_BA_GIUONG>();
            HIDT_BA_TT_CHAM_SOC = new HashSet<HIDT_BA_TT_CHAM_SOC>();
            HIDT_BA_TT_DIEU_TRI = new HashSet<HIDT_BA_TT_DIEU_TRI>();
            HIDT_BA_Y_LENH_THUOC = new HashSet<HIDT_BA_Y_LENH_THUOC>();
        }

        public string SO_HO_SO_BA { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string NGAY_VAO_VIEN { get; set; }
        /// <summary>
        /// ID_LOAI_BA, UNIT_ID, ID_KHOA_VV and ID_KHOA_RV are non-nullable decimals that read as 0
        /// when never set, while the other decimal ids here are nullable.
        /// </summary>
        public decimal ID_LOAI_BA { get; set; }
        public string TEN_BENH_AN { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_KHOA_VV { get; set; }
        public decimal? ID_BAC_SY_TN { get; set; }
        public string TEN_BAC_SY_TN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string CO_BHYT { get; set; }
        public string SO_BHYT { get; set; }
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public decimal? MA_LY_DO_VV { get; set; }
        /// <summary>
        /// Id, code and name are held in separate fields, for example ID_ICD_NGT, MA_ICD_NGT and
        /// TEN_ICD_NGT, and likewise for the BENH_PHU, BENH_PHU2 and RV sets; this class does not
        /// check that they agree.
        /// </summary>
        public decimal? ID_ICD_NGT { get; set; }
        public string MA_ICD_NGT { get; set; }
        public string TEN_ICD_NGT { get; set; }
        public decimal? ID_PK_CHI_DINH { get; set; }
        public string TEN_PHONG_KHAM { get; set; }
        public decimal? ID_BS_PK_CD { get; set; }
        public string TEN_BAC_SY_PK { get; set; }
        /// <summary>
        /// CO_GIU_THE_BH is a nullable decimal whereas CO_BHYT is a string, so code reading them
        /// must handle each by its own type.
        /// </summary>
        public decimal? CO_GIU_THE_BH { get; set; }
        public string MA_NOI_DKKBD { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public string LOI_DAN { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? TIEN_VAN_CHUYEN { get; set; }
        public string TEN_BENH_PHU { get; set; }
        public string KET_LUAN { get; set; }
        public decimal? MUC_HUONG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        /// <summary>
        /// AP_TY_LE is a nullable Boolean here and has three states (true, false, null), unlike the
        /// string AP_TY_LE in HIDM_QL_BHYT.
        /// </summary>
        public Boolean? AP_TY_LE { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public decimal? TIEN_CONG_KHAM_BH { get; set; }
        public string TRANG_THAI_HS { get; set; }
        public decimal? MUC_HUONG_RA_VIEN { get; set; }
        public decimal? ID_TIEP_NHAN_VV { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public decimal? ID_KET_QUA_DT { get; set; }
        public decimal? ID_TINH_TRANG_RV { get; set; }
        public string MA_ICD_BENH_PHU { get; set; }
        public string TEN_TIEP_NHAN_VV { get; set; }
        /// <summary>
        /// HO_TEN_KO_DAU is stored separately and is not derived from HO_TEN by this class.
        /// </summary>
        public string HO_TEN_KO_DAU { get; set; }
        /// <summary>
        /// Kept as supplied; nothing here computes or compares CHK_SUM_STR.
        /// </summary>
        public string CHK_SUM_STR { get; set; }
        public string MA_ICD_BENH_PHU2 { get; set; }
        public string TEN_BENH_PHU2 { get; set; }
        public string DIA_CHI { get; set; }
        public decimal? ID_DIA_CHI_HC { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_CMT_HC { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }
        public decimal? ID_QH_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public decimal? ID_ICD_BENH_PHU { get; set; }
        public decimal? ID_ICD_BENH_PHU2 { get; set; }
        public decimal ID_KHOA_RV { get; set; }
        public decimal? ID_BS_CHI_DINH_RV { get; set; }
        public string TEN_BS_CHI_DINH_RV { get; set; }
        /// <summary>
        /// DATE_CREATED and LAST_MODIFIED are DateTime?, while NGAY_VAO_VIEN, NGAY_RA_VIEN and
        /// NGAY_SINH are strings with no enforced format.
        /// </summary>
        public DateTime? DATE_CREATED { get; set; }
        public DateTime? LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public decimal? ID_ICD_RV { get; set; }
        public string MA_ICD_RV { get; set; }
        public string TEN_ICD_RV { get; set; }
        public string TEN_NGUOI_THAN { get; set; }
        public decimal? ID_TIEP_NHAN_VK { get; set; }
        public string TEN_TIEP_NHAN_VK { get; set; }
        /// <summary>
        /// These collection properties are virtual, so a subclass can override them; the
        /// constructor supplies their first, empty sets.
        /// </summary>
        public virtual ICollection<HIDT_BA_CHI_DINH_DV> HIDT_BA_CHI_DINH_DV { get; set; }
        public virtual ICollection<HIDT_BA_GIUONG> HIDT_BA_GIUONG { get; set; }
        public virtual ICollection<HIDT_BA_TT_CHAM_SOC> HIDT_BA_TT_CHAM_SOC { get; set; }
        public virtual ICollection<HIDT_BA_TT_DIEU_TRI> HIDT_BA_TT_DIEU_TRI { get; set; }
        public virtual ICollection<HIDT_BA_Y_LENH_THUOC> HIDT_BA_Y_LENH_THUOC { get; set; }
    }
}
