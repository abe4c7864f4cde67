/*
 * Holds one HIDM_QUYEN_HDBL record with optional links to a HIST_UNITS object and a HIST_USERS
 * object; the class has no constructor or logic.
 */
using System;


namespace HIS_v2.BO.Models
{
    //Bảng quyển Hóa đơn bán lẻ
    public class HIDM_QUYEN_HDBL
    {

        public decimal ID_QUYEN_BL { get; set; }
        public decimal? UNIT_ID { get; set; }
        public string MA_QUYEN { get; set; }
        public string TEN_QUYEN { get; set; }
        public string LOAI { get; set; }
        public string LOAI_THU { get; set; }
        public string KY_HIEU { get; set; }
        /// <summary>
        /// TU_SO and DEN_SO are both nullable, and nothing here checks that one is below the other,
        /// so either can be null or hold any value.
        /// </summary>
        public decimal? TU_SO { get; set; }
        public decimal? DEN_SO { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? ID_NGUOI_QL { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string MAU_SO_QD { get; set; }
        public string QD_BAN_HANH { get; set; }

        public virtual HIST_UNITS HIST_UNITS { get; set; }
        public virtual HIST_USERS HIST_USERS { get; set; }
    }
}
