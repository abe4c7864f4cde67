/*
 * Holds one record as plain settable properties with no navigation references. It relates to an
 * HIKB_KHAM_HS only by a matching string ID_LUOT_KHAM, so code that loads both must join on that
 * value itself.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_CK
    {
        public decimal ID_KHAM_CK { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public Nullable<decimal> LAN_KHAM { get; set; }
        public string NGAY_KHAM { get; set; }
        public Nullable<decimal> ID_PHONG_KHAM { get; set; }
        public string PHONG_KHAM { get; set; }
        public Nullable<decimal> STT_PK { get; set; }
        public string NOI_DUNG { get; set; }
        public Nullable<System.DateTime> NGAY_TAO { get; set; }
        /// <summary>
        /// TRANG_THAI and TRANG_THAI_BN are numbers here, while TRANG_THAI_CD in the other classes
        /// is a string.
        /// </summary>
        public Nullable<decimal> TRANG_THAI { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public string MA_CHI_DINH { get; set; }
        public Nullable<decimal> ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        /// <summary>
        /// Three-state: null is distinct from false, and DA_IN_PHIEU_CD elsewhere is a string
        /// instead.
        /// </summary>
        public Nullable<bool> DA_IN_PHIEU { get; set; }
        public Nullable<decimal> TIEN_CONG_KHAM { get; set; }
        public Nullable<decimal> TRANG_THAI_BN { get; set; }
        public Nullable<decimal> TIEN_CONG_KHAM_BH { get; set; }
        public string NOP_TIEN_TRUOC { get; set; }
        public Nullable<decimal> ID_CONG_KHAM { get; set; }
        public string MA_CONG_KHAM { get; set; }
        public string TEN_DICH_VU_KHAM { get; set; }
    }
}
