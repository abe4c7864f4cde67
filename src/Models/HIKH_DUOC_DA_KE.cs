/*
 * Flat record with no navigation properties that ties an ID_CHI_DINH, a store ID and an item ID to
 * a decimal SO_LUONG, with text identifiers, a status, a text date and last-update fields.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_DUOC_DA_KE
    {
        public decimal R_ID { get; set; }
        public string LOAI_DIEU_TRI { get; set; }
        public decimal ID_CHI_DINH { get; set; }
        public decimal ID_KHO_CD { get; set; }
        public decimal ID_THUOC { get; set; }
        public string MA_THUOC { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        /// <summary>
        /// ID_LUOT_KHAM is a string while the other ID_ fields here are decimal or decimal?, so
        /// matching it against a numeric ID needs a conversion.
        /// </summary>
        public string ID_LUOT_KHAM { get; set; }
        public string SO_HO_SO { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<decimal> ID_BAC_SY_CD { get; set; }
        public string NGAY_CHI_DINH { get; set; }
        public string TRANG_THAI_CD { get; set; }
        /// <summary>
        /// SO_LUONG is a plain decimal, so an unset value reads as 0 rather than null.
        /// </summary>
        public decimal SO_LUONG { get; set; }
    }
}
