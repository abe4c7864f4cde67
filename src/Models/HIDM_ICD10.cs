/*
 * Holds one record that derives from ActionTitle. It keeps codes and names, several string flags,
 * optional numeric links and audit stamps, plus two related collections. The constructor starts
 * both collections empty, and the remaining members are auto-properties.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_ICD10 : ActionTitle
    {
        public HIDM_ICD10()
        {
            this.HIDM_DON_THUOC_MAU = new HashSet<HIDM_DON_THUOC_MAU>();
            // Both collections are set here, so neither is null on a new instance.
            this.HIDM_ICD_THUONG_DUNG_KP = new HashSet<HIDM_ICD_THUONG_DUNG_KP>();
        }

        public decimal ID_DM { get; set; }
        public string MA_ICD { get; set; }
        public string TEN_ICD { get; set; }
        public string GHI_CHU { get; set; }
        public string BENH_THUONG_GAP { get; set; }
        public string BENH_DAI_NGAY { get; set; }
        public string BENH_MAN_TINH { get; set; }
        public string MA_KHOA { get; set; }
        public string NGOAI_DINH_SUAT { get; set; }
        /// <summary>
        /// Nullable decimal, so "not set" is null and stays apart from any numeric value.
        /// </summary>
        public decimal? GIOI_TINH { get; set; }
        public string NHOM_BENH { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public System.DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        /// <summary>
        /// ID_ICD_CHUONG and ID_ICD_NHOM are optional numeric links; TEN_ICD_CHUONG and
        /// TEN_ICD_NHOM below are separate strings that nothing here fills in from them.
        /// </summary>
        public decimal? ID_ICD_CHUONG { get; set; }
        public decimal? ID_ICD_NHOM { get; set; }
        public string MA_ICD_ANH_XA { get; set; }
        public string BENH_YHCT { get; set; }
        public string STT { get; set; }
        public decimal? Id_Bo_Phan { get; set; }
        public virtual ICollection<HIDM_DON_THUOC_MAU> HIDM_DON_THUOC_MAU { get; set; }
        public virtual ICollection<HIDM_ICD_THUONG_DUNG_KP> HIDM_ICD_THUONG_DUNG_KP { get; set; }
        public string TEN_ICD_CHUONG { get; set; }
        public string TEN_ICD_NHOM { get; set; }
        /// <summary>
        /// BENH_TG, BENH_DN, BENH_MT and NGOAI_DX are separate properties; nothing in this class
        /// copies values between them and the longer-named flags above.
        /// </summary>
        public string BENH_TG { get; set; }
        public string BENH_DN { get; set; }
        public string BENH_MT { get; set; }
        public string NGOAI_DX { get; set; }
        /// <summary>
        /// A string here, unlike the decimal ENABLED_NUMBER of the other classes, and it is not
        /// computed from ENABLED_FLAG.
        /// </summary>
        public string ENABLED_NUMBER { get; set; }
        public string BENH_YHCT_10 { get; set; }
    }
}
