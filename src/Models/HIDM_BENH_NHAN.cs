/*
 * A plain property bag derived from ActionTitle for one record keyed by the string ID_BENH_NHAN.
 * It has no logic of its own, so other code sets and reads every value.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIDM_BENH_NHAN : ActionTitle
    {
        public string ID_BENH_NHAN { get; set; }
        public decimal UNIT_ID { get; set; }
        public string DOMAIN_CODE { get; set; }
        public string HO_TEN { get; set; }
        public string TEN_KHONG_DAU { get; set; }
        public string SO_BHYT { get; set; }
        public string GIOI_TINH { get; set; }
        /// <summary>
        /// NGAY_SINH and the HAN_BHYT_TU/HAN_BHYT_DEN range are strings, not DateTime. Their format
        /// is whatever the producer writes, and nothing here parses them or checks the range.
        /// </summary>
        public string NGAY_SINH { get; set; }
        public string DIA_CHI { get; set; }
        public string DIA_CHI_HC { get; set; }
        public string SO_DT { get; set; }
        public string HAN_BHYT_TU { get; set; }
        public string HAN_BHYT_DEN { get; set; }
        public string MA_DKKBD { get; set; }
        public string NOI_DKKBD { get; set; }
        /// <summary>
        /// CO_BHYT is a nullable bool, so null is a third state distinct from false, unlike string
        /// flags such as ENABLED_FLAG.
        /// </summary>
        public bool? CO_BHYT { get; set; }
        public string DAN_TOC { get; set; }
        public string QUOC_TICH { get; set; }
        public string IMG_PATH { get; set; }

        public string NGUOI_THAN { get; set; }
        public string ID_BN_HT_CU { get; set; }
        public string THUOC_VUNG_KK { get; set; }
        public string NGHE_NGHIEP { get; set; }
        public string SO_CMT_HC { get; set; }
        public string GHI_CHU { get; set; }
        public string NGAY_DOI_THE_BHYT { get; set; }
        /// <summary>
        /// Only these two audit fields are typed. LAST_UPDATED_BY is nullable, so a row that was
        /// never updated carries null rather than zero.
        /// </summary>
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DU_5_NAM_BH { get; set; }
        public string DU_6_THANG_LT { get; set; }
        public string KHONG_CUNG_CT { get; set; }
        public string NGAY_BD_KO_CCT { get; set; }

        /// <summary>
        /// These nullable numeric keys sit beside the text DAN_TOC and QUOC_TICH fields, and
        /// nothing here keeps each pair consistent.
        /// </summary>
        public decimal? ID_DAN_TOC { get; set; }
        public decimal? ID_QUOC_TICH { get; set; }

        public decimal? ID_QH_NGUOI_THAN { get; set; }
        public string SO_DT_NGUOI_THAN { get; set; }
        public string STT { get; set; }

        public string NGAY_SINH_10 { get; set; }
        public string GIOI_TINH_TEXT { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public string SO_BHYT_2 { get; set; }
        /// <summary>
        /// ENABLED_NUMBER is a settable string here, not computed from ENABLED_FLAG as it is in
        /// HIDM_GOI_KTC and similar models.
        /// </summary>
        public string ENABLED_NUMBER { get; set; }


    }
}
