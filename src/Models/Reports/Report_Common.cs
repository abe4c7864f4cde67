/*
 * Two unrelated row holders. Mau15 keeps all four of its fields, including KET_QUA, as strings.
 * PhieuKham_DVKT keeps text labels plus nullable SO_LUONG, THANH_TIEN and DON_GIA, and
 * Report01_02Model lists it.
 */
namespace HIS_v2.BO.Models.Reports
{
    public class Mau15
    {
        public string TEN_XET_NGHIEM { get; set; }
        public string DON_VI { get; set; }
        public string KET_QUA { get; set; }
        public string CS_BINH_THUONG { get; set; }
    }
    public class PhieuKham_DVKT
    {
        public string NHOM { get; set; }
        public string NOI_DUNG { get; set; }
        public string XEP_LOAI { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? THANH_TIEN { get; set; }
        public decimal? DON_GIA { get; set; }
    }
}
