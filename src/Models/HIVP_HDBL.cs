/*
 * Represents one receipt header, which owns its lines through the HIVP_BANG_KE_VP collection. Each
 * line points back through its own HIVP_HDBL property. The constructor creates the collection
 * empty, so lines can be added at once.
 */
using System;
using System.Collections.Generic;



namespace HIS_v2.BO.Models
{
	public class HIVP_HDBL
	{
        /// <summary>
        /// HIVP_BANG_KE_VP does not override equality, so the HashSet rejects only the exact same
        /// instance added twice.
        /// </summary>
        public HIVP_HDBL()
        {
            this.HIVP_BANG_KE_VP = new HashSet<HIVP_BANG_KE_VP>();
        }
    
        public decimal ID_HDBL { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string MA_QUYEN { get; set; }
        public string LOAI { get; set; }
        public string LOAI_THU { get; set; }
        public decimal ID_QUYEN_BL { get; set; }
        public string KY_HIEU { get; set; }
        /// <summary>
        /// SO_HDBL can be null while ID_QUYEN_BL cannot. SO_BIEN_LAI_VW carries the same pair.
        /// </summary>
        public Nullable<decimal> SO_HDBL { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public string HO_TEN_BN { get; set; }
        public string DIA_CHI { get; set; }
        public string KHOA_PHONG { get; set; }
        public string LY_DO { get; set; }
        /// <summary>
        /// SO_TIEN and ST_BANG_CHU are separate properties, and nothing keeps the text in line with
        /// the amount.
        /// </summary>
        public Nullable<decimal> SO_TIEN { get; set; }
        public string ST_BANG_CHU { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> ID_NGUOI_LAP { get; set; }
        public string NGUOI_THU { get; set; }
        public string NGAY_HDBL { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
    
        public virtual ICollection<HIVP_BANG_KE_VP> HIVP_BANG_KE_VP { get; set; }
	}
}
