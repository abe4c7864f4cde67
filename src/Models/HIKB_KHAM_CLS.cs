/*
 * Holds one record as plain settable properties with no methods and no navigation references. It
 * is keyed by a non-nullable decimal ID_CHI_DINH and linked to an HIKB_KHAM_HS only through the
 * string ID_LUOT_KHAM. HIKB_KHAM_CLS_KQ uses the same ID_LUOT_KHAM and ID_DICH_VU names, but there
 * ID_DICH_VU is a string, so matching the two needs a conversion.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_CLS
    {
        public decimal ID_CHI_DINH { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public Nullable<decimal> ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        /// <summary>
        /// These are nullable decimals, and C# lifted arithmetic returns null when either operand
        /// is null. For example, SO_LUONG 2 times a null DON_GIA_BH gives null, not 0. A caller
        /// building totals must choose a default first, because no member here computes THANH_TIEN.
        /// </summary>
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
        /// <summary>
        /// The NGAY_* fields are strings with no format enforced by the type, whereas
        /// LAST_UPDATE_DATE is a real DateTime.
        /// </summary>
        public string NGAY_CHI_DINH { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string DA_LAY_MAU { get; set; }
        public string ID_MAU { get; set; }
        public string NGAY_THUC_HIEN { get; set; }
        public Nullable<decimal> ID_BAC_SY_TH { get; set; }
        public string TEN_BAC_SY_TH { get; set; }
        public Nullable<decimal> ID_NOI_TH { get; set; }
        public string TEN_NOI_TH { get; set; }
        public string NGAY_TRA_KQ { get; set; }
        public string KET_QUA { get; set; }
        public Nullable<decimal> ID_BS_CHAN_DOAN { get; set; }
        public string TEN_BS_CHAN_DOAN { get; set; }
        public string KET_LUAN { get; set; }
        public Nullable<decimal> ID_BS_KET_LUAN { get; set; }
        public string TEN_BS_KET_LUAN { get; set; }
        /// <summary>
        /// Four fixed slots instead of a collection, so a fifth value has no place in this class.
        /// </summary>
        public string IMAG_PATH1 { get; set; }
        public string IMAG_PATH2 { get; set; }
        public string IMAG_PATH3 { get; set; }
        public string IMAG_PATH4 { get; set; }
        public string MA_NHOM_VP { get; set; }
        public string MA_NHOM_VP_CHA { get; set; }
        public string LOAI { get; set; }
        /// <summary>
        /// Nullable here, and HIKB_KHAM_PTTT has no matching property.
        /// </summary>
        public Nullable<decimal> MUC_HUONG { get; set; }
    }
}
