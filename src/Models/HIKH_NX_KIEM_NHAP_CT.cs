/*
 * Holds a member row under a HIKH_NHAP_XUAT, identified by ID_BD_KHO together with STT, with a
 * name, a position text, a note and update audit fields.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_NX_KIEM_NHAP_CT
    {
        public decimal ID_BD_KHO { get; set; }
        public decimal STT { get; set; }
        public string TEN_THANH_VIEN { get; set; }
        public string CHUC_VU { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }

        public virtual HIKH_NHAP_XUAT HIKH_NHAP_XUAT { get; set; }
    }
}
