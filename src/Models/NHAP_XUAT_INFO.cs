/*
 * Flat set of item description fields, keyed only by ID_HANG_HOA and without navigation
 * properties. Every field has a same-named, same-typed field on HIKH_NHAP_XUAT_CT, so values copy
 * across one to one, such as DON_GIA_KO_VAT from decimal? to decimal?.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class NHAP_XUAT_INFO
    {
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string HAM_LUONG { get; set; }
        public string HOAT_CHAT { get; set; }
        public string QUY_CACH { get; set; }
        public string DVT { get; set; }
        public Nullable<decimal> ID_HANG_SX { get; set; }
        public string TEN_HANG_SX { get; set; }
        public Nullable<decimal> ID_NUOC_SX { get; set; }
        public string TEN_NUOC_SX { get; set; }
        public Nullable<decimal> DON_GIA_KO_VAT { get; set; }
    }
}
