/*
 * A plain data holder with no base type and no logic. ID_DICH_VU is a string here, while the other
 * classes in this namespace declare it as decimal, so matching against them needs a conversion.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_DICH_VU_KCB_CS
    {
        public string MA_CS { get; set; }
        public string TEN_CS { get; set; }
        public string GHI_CHU { get; set; }
        public string ID_DICH_VU { get; set; }

        /// <summary>
        /// Every TRI_SO bound is nullable. Nothing here checks that a MIN is at most its MAX.
        /// </summary>
        public decimal? TRI_SO { get; set; }
        public decimal? TRI_SO_MIN { get; set; }
        public decimal? TRI_SO_MAX { get; set; }

        public string UPDATED_BY { get; set; }
        public DateTime? UPDATE_DATE { get; set; }

        public decimal? DON_GIA { get; set; }
        public string DON_VI { get; set; }

        public string MA_CS_CHA { get; set; }

        public decimal? TRI_SO_MIN_NAM { get; set; }
        public decimal? TRI_SO_MIN_NU { get; set; }
        public decimal? TRI_SO_MAX_NAM { get; set; }
        public decimal? TRI_SO_MAX_NU { get; set; }

        /// <summary>
        /// Being a nullable bool, null is a third state distinct from false.
        /// </summary>
        public bool? IS_ACTIVE { get; set; }
        public string TEMP_1 { get; set; }
        public string TEMP_2 { get; set; }

        public string NGAY_Y_LENH { get; set; }
        public string CHI_SO_TB { get; set; }

        public decimal? TRI_SO_MIN_TE { get; set; }
        public decimal? TRI_SO_MAX_TE { get; set; }
    }
}
