/*
 * Holds one header record with a collection of HIKB_KHAM_KE_DON_CT lines and a back-reference to
 * its HIKB_KHAM_HS. The lines repeat ID_CHI_DINH, SO_PHIEU_CD, LOAI_PHIEU and UNIT_ID, and nothing
 * copies those values between the header and its lines.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_KE_DON
    {
        public HIKB_KHAM_KE_DON()
        {
            // Created empty so lines can be added at once; the set compares lines by reference,
            // not by ID_CHI_DINH or STT_CD.
            this.HIKB_KHAM_KE_DON_CT = new HashSet<HIKB_KHAM_KE_DON_CT>();
        }

        public decimal ID_CHI_DINH { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public Nullable<decimal> ID_KHO_CD { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<decimal> ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        public string NGAY_CHI_DINH { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string CHK_SUM_STR { get; set; }
        public string MA_VACH { get; set; }
        public Nullable<decimal> LOAI_DON { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string DA_THANH_TOAN { get; set; }
    
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public virtual HIKB_KHAM_HS HIKB_KHAM_HS { get; set; }
        public virtual ICollection<HIKB_KHAM_KE_DON_CT> HIKB_KHAM_KE_DON_CT { get; set; }
    }
}
