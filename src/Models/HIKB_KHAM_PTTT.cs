/*
 * Holds one record as plain settable properties, keyed by a non-nullable decimal ID_CHI_DINH. It
 * is attached to an HIKB_KHAM_HS both through the string ID_LUOT_KHAM and through a virtual
 * back-reference. The columns from ID_CHI_DINH to TRANG_THAI_CD match HIKB_KHAM_CLS in name and
 * type, so those can be mapped one to one; the later columns belong only to this class.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_PTTT
    {
        public decimal ID_CHI_DINH { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public Nullable<decimal> ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<decimal> DON_GIA_KHAC { get; set; }
        public Nullable<decimal> SO_LUONG { get; set; }
        public Nullable<decimal> THANH_TIEN { get; set; }
        public Nullable<decimal> BHXH_CC_CHI_TRA { get; set; }
        public Nullable<decimal> BHXH_TRA { get; set; }
        public Nullable<decimal> NGUON_KHAC_TRA { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string BHYT_TAM_THU { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public string MA_NHOM_CLS { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        public string NGAY_CHI_DINH { get; set; }
        public string TRANG_THAI_CD { get; set; }
        /// <summary>
        /// TG_THUC_HIEN_TU and TG_THUC_HIEN_DEN are strings, so the type checks neither that they
        /// parse nor that one comes before the other.
        /// </summary>
        public string TG_THUC_HIEN_TU { get; set; }
        public string TG_THUC_HIEN_DEN { get; set; }
        /// <summary>
        /// Nullable decimals, so a missing value is kept distinct from 0.
        /// </summary>
        public Nullable<decimal> CS_MACH { get; set; }
        public Nullable<decimal> CS_NHIET_DO { get; set; }
        public Nullable<decimal> CS_HA_TREN { get; set; }
        public Nullable<decimal> CS_HA_DUOI { get; set; }
        public Nullable<decimal> ID_ICD_TRUOC_PTTT { get; set; }
        public string TEN_TRUOC_PTTT { get; set; }
        public Nullable<decimal> ID_NOI_TH { get; set; }
        public string TEN_NOI_TH { get; set; }
        public Nullable<decimal> ID_PP_PTTT { get; set; }
        public string TEN_PP_PTTT { get; set; }
        public Nullable<decimal> ID_PP_VO_CAM { get; set; }
        public string TEN_PP_VO_CAM { get; set; }
        /// <summary>
        /// These seven IDs have no matching TEN_ field or reference here, unlike ID_NOI_TH and
        /// ID_PP_PTTT above, so only the number is stored.
        /// </summary>
        public Nullable<decimal> ID_PT_VIEN { get; set; }
        public Nullable<decimal> ID_PHU_MO1 { get; set; }
        public Nullable<decimal> ID_PHU_MO2 { get; set; }
        public Nullable<decimal> ID_GAY_ME1 { get; set; }
        public Nullable<decimal> ID_GAY_ME2 { get; set; }
        public Nullable<decimal> ID_HOI_SUC { get; set; }
        public Nullable<decimal> ID_DUNG_CU { get; set; }
        public string KET_LUAN { get; set; }
        public Nullable<decimal> ID_BS_KET_LUAN { get; set; }
        public string TEN_BS_KET_LUAN { get; set; }
        /// <summary>
        /// These sit beside LAST_UPDATE_DATE and LAST_UPDATED_BY, and nothing in the class keeps
        /// the two sets in step.
        /// </summary>
        public Nullable<System.DateTime> DATE_CREATED { get; set; }
        public Nullable<System.DateTime> LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
    
        /// <summary>
        /// Setting this does not add the record to the parent's HIKB_KHAM_PTTT set and does not
        /// update ID_LUOT_KHAM.
        /// </summary>
        public virtual HIKB_KHAM_HS HIKB_KHAM_HS { get; set; }
    }
}
