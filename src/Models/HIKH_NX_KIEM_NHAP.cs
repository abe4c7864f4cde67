/*
 * Holds the single companion record of a HIKH_NHAP_XUAT, sharing its ID_BD_KHO value, with a
 * number, a text date, a stored path, a note and update audit fields.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_NX_KIEM_NHAP
    {
        public decimal ID_BD_KHO { get; set; }
        public string SO_BIEN_BAN { get; set; }
        public string NGAY_BB { get; set; }
        public string FILE_UPLOAD_PATH { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }

        public virtual HIKH_NHAP_XUAT HIKH_NHAP_XUAT { get; set; }
    }
}
