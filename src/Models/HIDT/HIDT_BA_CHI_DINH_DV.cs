/*
 * Holds one service-order row as plain settable properties. Numbers are nullable decimals, while
 * flags, codes and timestamps are strings. Three read-only properties turn stored values into
 * display text: one maps the status code to a Vietnamese label, and two reformat stored
 * timestamps. The setters do no checking, and the derived text is worked out again on every read
 * from whatever was last assigned.
 */
using System;

namespace HIS_v2.BO.Models.HIDT
{
    public class HIDT_BA_CHI_DINH_DV
    {
        #region Properties

        /// <summary>
        /// Numeric columns are decimal?, so a missing value stays null rather than reading as 0.
        /// </summary>
        public decimal? ID_CHI_DINH { get; set; }
        public string SO_VAO_VIEN { get; set; }
        public string ID_BENH_NHAN { get; set; }
        public decimal? ID_DICH_VU { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_DICH_VU { get; set; }
        public string TRONG_DMBH { get; set; }
        public decimal? TY_LE_BH_TRA { get; set; }
        public decimal? ID_DV_TINH { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? DON_GIA_BV { get; set; }
        public decimal? DON_GIA_KHAC { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? BHXH_TRA { get; set; }
        public decimal? NGUON_KHAC_TRA { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        public string BHYT_TAM_THU { get; set; }
        public string DA_THANH_TOAN { get; set; }
        public string MA_NHOM_CLS { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public string LOAI_PHIEU { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? UNIT_ID { get; set; }
        /// <summary>
        /// Kept as a string here, whereas HIKB_KHAM_CLS types LAST_UPDATE_DATE as DateTime?, so
        /// copying between the two needs a conversion.
        /// </summary>
        public string LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? ID_KHOA_CD { get; set; }
        public decimal? ID_BAC_SY_CD { get; set; }
        public string TEN_BAC_SY_CD { get; set; }
        public string NGAY_GIO { get; set; }
        public string TRANG_THAI_CD { get; set; }
        public string DA_LAY_MAU { get; set; }
        public string ID_MAU { get; set; }
        public string NGAY_THUC_HIEN { get; set; }
        public decimal? ID_BAC_SY_TH { get; set; }
        public string TEN_BAC_SY_TH { get; set; }
        public decimal? ID_NOI_TH { get; set; }
        public string TEN_NOI_TH { get; set; }
        public string NGAY_TRA_KQ { get; set; }
        public string KET_QUA { get; set; }
        public decimal? ID_BS_CHAN_DOAN { get; set; }
        public string TEN_BS_CHAN_DOAN { get; set; }
        public string KET_LUAN { get; set; }
        public decimal? ID_BS_KET_LUAN { get; set; }
        public string TEN_BS_KET_LUAN { get; set; }
        public string IMAG_PATH1 { get; set; }
        public string IMAG_PATH2 { get; set; }
        public string IMAG_PATH3 { get; set; }
        public string IMAG_PATH4 { get; set; }
        public string MA_NHOM_VP { get; set; }
        public string MA_NHOM_VP_CHA { get; set; }
        public string LOAI { get; set; }
        /// <summary>
        /// Looks up the one-letter TRANG_THAI_CD code. Only I, R, E, W, S and D have labels; any
        /// other value, null included, matches no case and returns an empty string.
        /// </summary>
        public string TRANG_THAI_CD_TEXT
        {
            get
            {
                var x = "";
                switch (TRANG_THAI_CD)
                {
                    case "I":
                        x = "Chưa thực hiện";
                        break;
                    case "R":
                        x = "Đợi thu phí";
                        break;
                    case "E":
                        x = "Đợi thực hiện";
                        break;
                    case "W":
                        x = "Đợi kết quả";
                        break;
                    case "S":
                        x = "Đợi kết luận";
                        break;
                    case "D":
                        x = "Hoàn thành";
                        break;
                }
                return x;
            }
        }
        public string NGAY_GIO_TEXT
        {
            get
            {
                var x = "";
                // NGAY_GIO must be exactly 14 digits in yyyyMMddHHmmss order, and the result drops
                // the seconds to show day/month/year hour:minute. A null, shorter or malformed
                // value makes ParseExact throw, and the empty catch turns that into an empty
                // string. Because the provider is null, the current culture supplies the
                // separators written in place of '/' and ':'.
                try {
                    x = DateTime.ParseExact(NGAY_GIO, "yyyyMMddHHmmss", null).ToString("dd/MM/yyyy HH:mm");
                }
                catch { }
                return x;
            }
        }
        /// <summary>
        /// Same parsing, output format and empty-string fallback as NGAY_GIO_TEXT, applied to
        /// NGAY_THUC_HIEN.
        /// </summary>
        public string NGAY_THUC_HIEN_TEXT
        {
            get
            {
                var x = "";
                try
                {
                    x = DateTime.ParseExact(NGAY_THUC_HIEN, "yyyyMMddHHmmss", null).ToString("dd/MM/yyyy HH:mm");
                }
                catch { }
                return x;
            }
        }
        #endregion
    }
}
