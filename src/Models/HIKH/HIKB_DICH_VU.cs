/*
 * Describes one charge line with nullable quantities, prices and dose amounts, and stores its kind
 * as a plain int in LOAI_DICH_VU. TEN_LOAI_DICH_VU reads that int back through the nested
 * LoaiDichVu enum to produce a Vietnamese label.
 */
namespace HIS_v2.BO.Models.HIKH
{
    public class HIKB_DICH_VU
    {
        /// <summary>
        /// Members take implicit values 0 to 4 in declaration order, and LOAI_DICH_VU is compared
        /// against those numbers. Inserting or reordering members therefore changes which label a
        /// stored int gets.
        /// </summary>
        public enum LoaiDichVu
        {
            CongKham,
            THUOC,
            DICH_VU_KY_THUAT,
            VAT_TU_Y_TE,
            GIUONG
        }

        #region Properties

        public int? STT { get; set; }
        public decimal? ID_DICH_VU { get; set; }
        public decimal? ID_KHO_CD { get; set; }
        public string MA_DICH_VU { get; set; }
        public string TEN_CHI_PHI { get; set; }
        public decimal? ID_DVT { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? SO_LUONG_GIUONG { get; set; }
        public string LIEU_DUNG { get; set; }
        /// <summary>
        /// The three dose amounts are separate nullable decimals; nothing here totals them or
        /// checks them against LIEU_DUNG.
        /// </summary>
        public decimal? LUONG_DUNG_SANG { get; set; }
        public decimal? LUONG_DUNG_CHIEU { get; set; }
        public decimal? LUONG_DUNG_TOI { get; set; }
        public string CACH_DUNG { get; set; }
        public string HAM_LUONG { get; set; }
        public decimal? DON_GIA { get; set; }
        public decimal? DON_GIA_BN { get; set; }
        public decimal? DON_GIA_BH { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? BHTT { get; set; }
        public decimal? BHXH_CC_CHI_TRA { get; set; }
        public decimal? NGUON_KHAC { get; set; }
        public decimal? BENH_NHAN_TT { get; set; }
        public decimal? T_BNCCT { get; set; }
        public string TRONG_DMBH { get; set; }
        public string NGAY_Y_LENH { get; set; }
        public string MA_BAC_SY { get; set; }
        public string MA_BAC_SY_CD { get; set; }
        public string MA_KHOA { get; set; }
        public string MA_NHOM { get; set; }
        public string MA_LOAI_VP { get; set; }
        public decimal? TY_LE { get; set; }
        /// <summary>
        /// Non-nullable int, so an unassigned row reads as 0 and is labelled as
        /// LoaiDichVu.CongKham.
        /// </summary>
        public int LOAI_DICH_VU { get; set; }
        public string MA_GOI { get; set; }
        public string MA_DICH_VU_GOI { get; set; }
        public string HAN_SU_DUNG { get; set; }
        /// <summary>
        /// Each case casts an enum member to int before comparing; for example, LOAI_DICH_VU = 2
        /// matches DICH_VU_KY_THUAT and gets its label. Values outside 0 to 4 match no case and
        /// return an empty string.
        /// </summary>
        public string TEN_LOAI_DICH_VU
        {
            get
            {
                var x = "";
                switch (LOAI_DICH_VU)
                {
                    case (int)LoaiDichVu.CongKham:
                        x = "Công Khám";
                        break;
                    case (int)LoaiDichVu.THUOC:
                        x = "Thuốc";
                        break;
                    case (int)LoaiDichVu.DICH_VU_KY_THUAT:
                        x = "Dịch Vụ Kỹ Thuật";
                        break;
                    case (int)LoaiDichVu.VAT_TU_Y_TE:
                        x = "Vật Tư Y Tế";
                        break;
                    case (int)LoaiDichVu.GIUONG:
                        x = "Giường Bệnh";
                        break;
                }
                return x;
            }
        }

        #endregion
    }
}
