/*
 * Holds the record the other classes attach to. HIKB_KHAM_CAP_THUOC, HIKB_KHAM_KE_DON and
 * HIKB_KHAM_PTTT each carry a virtual reference back to it and a copy of its ID_LUOT_KHAM string,
 * and it lists them in three collections that the constructor creates empty. The remaining
 * properties are plain settable values with no validation. Nothing links the two directions:
 * adding a child to a collection does not set the child's HIKB_KHAM_HS reference or ID_LUOT_KHAM,
 * and setting those does not add the child to a collection.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_HS
    {
        /// <summary>
        /// Starts every collection empty rather than null, so callers can Add or enumerate at once;
        /// a setter can still replace one with null later.
        /// </summary>
        public HIKB_KHAM_HS()
        {
            // The element classes do not override Equals or GetHashCode, so these sets compare by
            // reference. Adding the same object twice keeps one entry, while two separate objects
            // with equal ID_CAP_THUOC are both kept.
            this.HIKB_KHAM_CAP_THUOC = new HashSet<HIKB_KHAM_CAP_THUOC>();
            this.HIKB_KHAM_KE_DON = new HashSet<HIKB_KHAM_KE_DON>();
            this.HIKB_KHAM_PTTT = new HashSet<HIKB_KHAM_PTTT>();
        }

        /// <summary>
        /// A string key that HIKB_KHAM_CK, HIKB_KHAM_CLS, HIKB_KHAM_CLS_KQ and HIKB_KHAM_CSST match
        /// only by value, since they hold no reference to this class.
        /// </summary>
        public string ID_LUOT_KHAM { get; set; }
        public string NGAY_KHAM { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN { get; set; }
        public string HO_TEN_KO_DAU { get; set; }
        public string NGAY_SINH { get; set; }
        public string GIOI_TINH { get; set; }
        public string DIA_CHI { get; set; }
        public Nullable<decimal> ID_DIA_CHI_HC { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_CMT_HC { get; set; }
        public string CO_BHYT { get; set; }
        public string SO_BHYT { get; set; }
        /// <summary>
        /// HAN_BHYT_TU and HAN_BHYT_DEN are strings, so range checks against them compare text, not
        /// dates, unless the values are converted first.
        /// </summary>
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public string MA_NOI_DKKBD { get; set; }
        public Nullable<decimal> MA_LY_DO_VV { get; set; }
        public string NOI_GIOI_THIEU { get; set; }
        public Nullable<decimal> ID_ICD_NGT { get; set; }
        public string MA_ICD_NGT { get; set; }
        public string TEN_ICD_NGT { get; set; }
        public string TRIEU_CHUNG { get; set; }
        public Nullable<decimal> ID_ICD { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public Nullable<decimal> ID_PHONG_KHAM { get; set; }
        public string TEN_PHONG_KHAM { get; set; }
        public Nullable<decimal> SO_THU_TU_KHAM { get; set; }
        public Nullable<decimal> ID_NHOM_UU_TIEN { get; set; }
        public Nullable<decimal> XU_TRI_SAU_KHAM { get; set; }
        public Nullable<decimal> CO_GIU_THE_BH { get; set; }
        public Nullable<decimal> BAN_KHAM { get; set; }
        public Nullable<System.DateTime> NGAY_RA_VIEN { get; set; }
        public Nullable<decimal> TIEN_CONG_KHAM { get; set; }
        public Nullable<decimal> TIEN_VAN_CHUYEN { get; set; }
        public Nullable<decimal> ID_ICD_BENH_PHU { get; set; }
        public string MA_ICD_BENH_PHU { get; set; }
        public string TEN_BENH_PHU { get; set; }
        public Nullable<decimal> ID_ICD_BENH_PHU2 { get; set; }
        public string MA_ICD_BENH_PHU2 { get; set; }
        public string TEN_BENH_PHU2 { get; set; }
        public string LOI_DAN { get; set; }
        public string GHI_CHU { get; set; }
        public string KET_LUAN { get; set; }
        public Nullable<decimal> MUC_HUONG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        /// <summary>
        /// Nullable bool: null, true and false are three separate states, and the same holds for
        /// NOI_TRU_CD.
        /// </summary>
        public Nullable<bool> AP_TY_LE { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }
        public string MA_CONG_KHAM { get; set; }
        public Nullable<decimal> TIEN_CONG_KHAM_BH { get; set; }
        public string TRANG_THAI_HS { get; set; }
        public Nullable<decimal> MUC_HUONG_RA_VIEN { get; set; }
        public Nullable<bool> NOI_TRU_CD { get; set; }
        public string SO_HO_SO { get; set; }
        public string ID_TIEP_NHAN { get; set; }
        public string NGUOI_TIEP_NHAN { get; set; }
        public string NGAY_TIEP_NHAN { get; set; }
        public Nullable<decimal> ID_BAC_SY_KHAM { get; set; }
        public string BAC_SY_KHAM { get; set; }
        public string MA_NOI_CHUYEN { get; set; }
        public Nullable<decimal> ID_KET_QUA_DT { get; set; }
        public Nullable<decimal> ID_TINH_TRANG_RV { get; set; }
        public string TEN_DICH_VU_KHAM { get; set; }
        /// <summary>
        /// One of only two non-nullable numbers in this class, with UNIT_ID; both read 0 until
        /// assigned.
        /// </summary>
        public decimal SO_THU_TU_TN { get; set; }
        public Nullable<decimal> SO_LAN_IN_PHIEU { get; set; }
        public Nullable<decimal> ID_QH_NGUOI_THAN { get; set; }
        public string TEN_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public string CHAN_DOAN_SB { get; set; }
        public string TRANG_THAI_PK { get; set; }
        public string USER_CREATED { get; set; }
        /// <summary>
        /// DATE_CREATED and LAST_MODIFIED are real DateTimes, as is NGAY_RA_VIEN, while NGAY_KHAM
        /// and the other NGAY_* fields are strings.
        /// </summary>
        public Nullable<System.DateTime> DATE_CREATED { get; set; }
        public Nullable<System.DateTime> LAST_MODIFIED { get; set; }
        public string USER_MODIFIED { get; set; }
        public string IP_CLIENT { get; set; }
        public decimal UNIT_ID { get; set; }
        public string CHK_SUM_STR { get; set; }
        public string IS_CHECK_SERVICE_BHXH { get; set; }
        public string MO_TA_SERVICE_BHXH { get; set; }
        public string XAC_NHAN_BP_VP { get; set; }
        public Nullable<decimal> ID_CONG_KHAM { get; set; }
        public Nullable<decimal> BHXH_TRA { get; set; }
        public string MA_TAI_NAN { get; set; }
        public string NGAY_TTOAN { get; set; }
        public Nullable<decimal> TAM_UNG { get; set; }
        public string KHOA_DU_LIEU { get; set; }
    
        /// <summary>
        /// Virtual, so a subclass can override these getters and setters.
        /// </summary>
        public virtual ICollection<HIKB_KHAM_CAP_THUOC> HIKB_KHAM_CAP_THUOC { get; set; }
        public virtual ICollection<HIKB_KHAM_KE_DON> HIKB_KHAM_KE_DON { get; set; }
        public virtual ICollection<HIKB_KHAM_PTTT> HIKB_KHAM_PTTT { get; set; }
    }
}
