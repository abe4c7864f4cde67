/*
 * Holds one detail line of a HIKH_DU_TRU_DT header, derived from ActionTitle and linked by
 * ID_DU_TRU plus the virtual back reference. It carries item identity and description, unit and
 * route IDs, several quantity fields, two price fields, maker and country fields, and its own
 * status and checksum field.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_DU_TRU_DT_CT : ActionTitle
    {
        public decimal ID_DU_TRU_CT { get; set; }
        public decimal ID_DU_TRU { get; set; }
        public decimal ID_KHO_CD { get; set; }
        public decimal ID_HANG { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string HOAT_CHAT { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public Nullable<decimal> ID_DUONG_DUNG { get; set; }
        public Nullable<decimal> SO_LUONG { get; set; }
        /// <summary>
        /// TON_DAU_KY is int? while the other quantity fields are decimal?, so arithmetic that
        /// mixes them yields decimal?, and any null operand makes the result null.
        /// </summary>
        public Nullable<int> TON_DAU_KY { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string TRANG_THAI { get; set; }
        /// <summary>
        /// CHK_SUM_STR is decimal? here but string on HIKH_PHIEU_LINH_DT_CT, so copying between the
        /// two types needs an explicit conversion.
        /// </summary>
        public Nullable<decimal> CHK_SUM_STR { get; set; }
        /// <summary>
        /// SO_LUONG, SO_LUONG_DUYET and SO_LUONG_DA_CAP are separate nullable fields, and nothing
        /// in this class relates or bounds one against another.
        /// </summary>
        public Nullable<decimal> SO_LUONG_DA_CAP { get; set; }
        public Nullable<decimal> SO_LUONG_DUYET { get; set; }
        public Nullable<decimal> TY_LE { get; set; }
        public Nullable<decimal> XUAT_TRONG_KY { get; set; }
        public string HAM_LUONG { get; set; }
        public string QUY_CACH { get; set; }
        public Nullable<decimal> ID_HANG_SX { get; set; }
        public string TEN_HANG_SX { get; set; }
        public Nullable<decimal> ID_NUOC_SX { get; set; }
        public string TEN_NUOC_SX { get; set; }
        public Nullable<decimal> STT { get; set; }
    
        public virtual HIKH_DU_TRU_DT HIKH_DU_TRU_DT { get; set; }
    }
}
