/*
 * Three record types. THUOC and DVKT are line records with a ma_lk string, a nullable ho_so_id and
 * nullable money fields. LICENSES holds codes, a status and validity dates. The StringLength
 * attributes come from System.ComponentModel.DataAnnotations. They limit length only when
 * something runs validation or maps the type to storage, and they never truncate. Null passes
 * StringLength, so unset fields are accepted.
 */
using System;
namespace HIS_v2.BO.Models.Reports
{
    public class THUOC
    {
        public int id { get; set; }
        /// <summary>
        /// StringLength(20) lets a 20-character ma_lk pass and reports a 21-character one as
        /// invalid. The same pattern holds for every limit below.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string ma_lk { get; set; }
        /// <summary>
        /// Fields without StringLength, such as stt, ma_nhom, pham_vi, tyle_tt and muc_huong, carry
        /// no length limit.
        /// </summary>
        public string stt { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string ma_thuoc { get; set; }
        public string ma_nhom { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(500)]
        public string ten_thuoc { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string don_vi_tinh { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string ham_luong { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string duong_dung { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string lieu_dung { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string so_dang_ky { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string tt_thau { get; set; }
        public string pham_vi { get; set; }
        public string tyle_tt { get; set; }
        /// <summary>
        /// so_luong is a string while don_gia and thanh_tien are decimal?, so arithmetic with it
        /// needs parsing first. A value that fails to parse is not caught by this type.
        /// </summary>
        public string so_luong { get; set; }
        public decimal? don_gia { get; set; }
        public decimal? thanh_tien { get; set; }
        public string muc_huong { get; set; }
        public decimal? t_nguonkhac { get; set; }
        public decimal? t_bntt { get; set; }
        public decimal? t_bhtt { get; set; }
        public decimal? t_bncct { get; set; }
        public decimal? t_ngoaids { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_khoa { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_bac_si { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_benh { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(12)]
        public string ngay_yl { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_pttt { get; set; }
        /// <summary>
        /// ho_so_id is int? while id is int, so a record may have no ho_so_id, but id always has a
        /// value, which is 0 when unset.
        /// </summary>
        public int? ho_so_id { get; set; }
    }
    
    public class DVKT
    {
        public int id { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        public string ma_lk { get; set; }
        public string stt { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_dich_vu { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_vat_tu { get; set; }
        public string ma_nhom { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(250)]
        public string ten_dich_vu { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string don_vi_tinh { get; set; }
        public string so_luong { get; set; }
        public decimal? don_gia { get; set; }
        public string tyle_tt { get; set; }
        public decimal? thanh_tien { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_khoa { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_bac_si { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_benh { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(12)]
        public string ngay_yl { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(12)]
        public string ngay_kq { get; set; }
        /// <summary>
        /// ma_pttt has no StringLength here, although THUOC caps it at 10, so the two types accept
        /// different lengths.
        /// </summary>
        public string ma_pttt { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string goi_vtyt { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string ten_vat_tu { get; set; }
        public string pham_vi { get; set; }
        /// <summary>
        /// tt_thau is limited to 50 characters here but to 100 in THUOC.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string tt_thau { get; set; }
        public string t_trantt { get; set; }
        public string muc_huong { get; set; }
        public decimal? t_nguonkhac { get; set; }
        public decimal? t_bntt { get; set; }
        public decimal? t_bhtt { get; set; }
        public decimal? t_bncct { get; set; }
        public decimal? t_ngoaids { get; set; }
        [System.ComponentModel.DataAnnotations.StringLength(10)]
        public string ma_giuong { get; set; }
        public int? ho_so_id { get; set; }
    }

    public class LICENSES
    {
        /// <summary>
        /// All fields are non-nullable. An unset DateTime reads as DateTime.MinValue and an unset
        /// int reads as 0, so missing dates and counts look like real values.
        /// </summary>
        public int ID { get; set; }
        public string MA_CSKCB { get; set; }
        public string HDD { get; set; }
        public string KEY { get; set; }
        public string CODE { get; set; }
        public int TRANG_THAI { get; set; }
        public DateTime HIEU_LUC { get; set; }
        public DateTime HET_HAN { get; set; }
        /// <summary>
        /// SO_NGAY_SU_DUNG is stored, not computed from HIEU_LUC and HET_HAN, so it can disagree
        /// with them.
        /// </summary>
        public int SO_NGAY_SU_DUNG { get; set; }
        public DateTime NGAY_SU_DUNG { get; set; }
    }
}
