/*
 * Declares plain data classes with only settable properties and empty constructors, so every
 * reference property, lists included, starts as null. ThongTinThe and KQNhanLichSuKCB each pair a
 * maKetQua string with a payload: a dataSoTheBean, or a list of LichSuKCB. HIKB_KHAM_DVKT_LS and
 * HIKB_KHAM_KE_DON_LS hold line rows with lowercase names, mostly strings plus nullable decimal
 * amounts.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models.HISTORY
{
    public class dataSoTheBean
    {
        /// <summary>
        /// Every field except timeHealthInsurance is a string, including dates such as ngaySinh and
        /// ngayKetThuc and the isCurrent flag, so no parsing or range check happens here.
        /// </summary>
        public string diaChi { get; set; }

        public string gioiTinh { get; set; }

        /// <summary>
        /// highServiceCode and hightServiceDate are spelled differently, so code that reads either
        /// must use each spelling exactly as it stands.
        /// </summary>
        public string highServiceCode { get; set; }

        public string hightServiceDate { get; set; }

        public string hoTen { get; set; }

        public string isCurrent { get; set; }
        public string maDoiTuong { get; set; }
        public string maKCBBanDau { get; set; }
        public string maSo { get; set; }
        public string maThe { get; set; }
        public string maTinh { get; set; }
        public string ngayDongBH { get; set; }
        public string ngayKetThuc { get; set; }
        public string ngaySinh { get; set; }
        public string tenBenhVien { get; set; }

        public string tenCongTy { get; set; }

        public string tenDoiTuong { get; set; }

        /// <summary>
        /// timeHealthInsurance is an int, so it is 0 rather than null when nothing sets it.
        /// </summary>
        public int timeHealthInsurance { get; set; }
        public dataSoTheBean()
        {
        }
    }

    public class KQNhanLichSuKCB
    {
        public string maKetQua { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it is null until assigned and callers must
        /// check before iterating.
        /// </summary>
        public List<LichSuKCB> dsLichSuKCB { get; set; }
        public KQNhanLichSuKCB()
        {
        }
    }
    /// <summary>
    /// LichSuKCB_Ex holds six string fields, TUNGAY and DENNGAY included, and declares no base
    /// class, so its objects cannot be placed in dsLichSuKCB.
    /// </summary>
    public class LichSuKCB_Ex
    {
        public string MAHOSO { get; set; }
        public string TUNGAY { get; set; }
        public string DENNGAY { get; set; }
        public string TENBENH { get; set; }
        public string TINHTRANG { get; set; }
        public string KQDIEUTRI { get; set; }
        public LichSuKCB_Ex()
        {
        }
    }
    public class HIKB_KHAM_DVKT_LS
    {
        public string ma_lk { get; set; }
        public string ma_dich_vu { get; set; }
        public string ma_vat_tu { get; set; }
        public string ma_nhom { get; set; }
        public string goi_vtyt { get; set; }
        public string ten_vat_tu { get; set; }
        public string ten_dich_vu { get; set; }
        public string don_vi_tinh { get; set; }
        public string pham_vi { get; set; }
        /// <summary>
        /// so_luong is a string while don_gia and thanh_tien are nullable decimals, and nothing
        /// here computes thanh_tien from the other two.
        /// </summary>
        public string so_luong { get; set; }
        public decimal? don_gia { get; set; }
        public string tt_thau { get; set; }
        public string tyle_tt { get; set; }
        public decimal? thanh_tien { get; set; }
        public string t_trantt { get; set; }
        public string muc_huong { get; set; }
        /// <summary>
        /// This field is t_nguonhac, while HIKB_KHAM_KE_DON_LS has t_nguonkhac, so copying values
        /// between the two classes needs an explicit mapping.
        /// </summary>
        public decimal? t_nguonhac { get; set; }
        public decimal? T_BNTT { get; set; }
        public decimal? t_bhtt { get; set; }
        public decimal? T_BNCCT { get; set; }
        public decimal? t_ngoaids { get; set; }
        public string ma_khoa { get; set; }
        public string ma_giuong { get; set; }
        public string ma_bac_si { get; set; }
        public string ma_benh { get; set; }
        public string ngay_yl { get; set; }
        public string ngay_kq { get; set; }
        public string ma_pttt { get; set; }
        public HIKB_KHAM_DVKT_LS()
        {
        }
    }

    public class HIKB_KHAM_KE_DON_LS
    {
        public string ma_lk { get; set; }
        public string ma_nhom { get; set; }
        public string ma_thuoc { get; set; }
        public string ten_thuoc { get; set; }
        public string don_vi_tinh { get; set; }
        public string ham_luong { get; set; }
        public string duong_dung { get; set; }
        public string lieu_dung { get; set; }
        public string so_dang_ky { get; set; }
        public string tt_thau { get; set; }
        public string pham_vi { get; set; }
        public string tyle_tt { get; set; }
        public string so_luong { get; set; }
        public decimal? don_gia { get; set; }
        public decimal? thanh_tien { get; set; }
        public string muc_huong { get; set; }
        public decimal? t_nguonkhac { get; set; }
        public decimal? T_BNTT { get; set; }
        public decimal? t_bhtt { get; set; }
        public decimal? T_BNCCT { get; set; }
        public decimal? t_ngoaids { get; set; }
        public string ma_khoa { get; set; }
        public string ma_bac_si { get; set; }
        public string ma_benh { get; set; }
        public string ngay_yl { get; set; }
        public string ma_pttt { get; set; }
        public HIKB_KHAM_KE_DON_LS()
        {
        }
    }

    public class ThongTinThe
    {
        public string maKetQua { get; set; }
        public dataSoTheBean TTThe { get; set; }
        public ThongTinThe()
        {
        }
    }
}
