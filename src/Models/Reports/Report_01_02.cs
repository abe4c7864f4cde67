/*
 * Plain data holders for one report. Report01_02 carries header and total fields,
 * Report01_02_Table carries line rows, and Report01_02Model gathers one header with lists of rows,
 * DonThuoc items and PhieuKham_DVKT items. No type has logic: every property is an independent
 * auto-property, so nothing ties the totals to the sum of the rows. Most dates and codes are
 * strings, so any formatting must happen before they are assigned.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models.Reports
{
    public class Report01_02
    {
        public string TEN_BO_Y_TE { get; set;}
        public string CO_SO_KHAM_CB { get; set;}
        public string KHOA { get; set;}
        public string SO_KHAM_BENH { get; set;}
        public string MA_SO_NGUOI_KHAM { get; set;}
        public string HO_TEN { get; set;}
        public string NGAY_SINH { get; set;}
        public string GIOI_TINH { get; set;}
        public string DIA_CHI { get; set;}
        public string CO_BHYT { get; set;}
        public string MA_THE_BHYT { get; set;}
        public string GIA_TRI_TU { get; set;}
        public string GIA_TRI_DEN { get; set;}
        public string CO_SO_DKKCBBD { get; set;}
        public string MA_CO_SO_DKKCBBD { get; set;}
        public string NGAY_KHAM { get; set; }
        public string NGAY_RA_VIEN { get; set; }
        public string SO_NGAY_DIEU_TRI { get; set; }
        /// <summary>
        /// MA_LY_DO is the only int field in this class and is nullable, so a missing value stays
        /// null instead of becoming 0.
        /// </summary>
        public int? MA_LY_DO { get; set; }
        public string NOI_CHUYEN { get; set; }
        public string CHUAN_DOAN { get; set; }
        public string MA_BENH_ICD { get; set; }
        public string SO_TIEN_BANG_CHU { get; set;}
        /// <summary>
        /// The money fields from here on are decimal?. Under C# lifted operators, adding a null
        /// field to a number gives null, so sums need null handling such as ?? 0.
        /// </summary>
        public decimal? MUC_HUONG { get; set; }
        public decimal? TONG_CHI_PHI_DIEU_TRI  { get; set; }
        public decimal? SO_TIEN_QUY_BHYT_TT { get; set; }
        public decimal? SO_TIEN_NGUOI_BENH_TRA { get; set; }
        public decimal? NGUON_KHAC { get; set; }
        public decimal? TAM_UNG { get; set; }

        public string BENH_PHU { get; set; }
        public string LOI_DAN_BS { get; set; }
        public string SIZE_OF_FORM_01 { get; set; }
        public string SIZE_OF_FORM_02 { get; set; }
        public string SIZE_OF_FORM_1 { get; set; }
        public string SIZE_OF_FORM_2 { get; set; }
        public string KE_TOAN_VIEN_PHI { get; set; }
        public string NGUOI_LAP_BANG_KE { get; set; }
        public string DAI_DIEN_CSKCB { get; set; }
        public string XAC_NHAN_CUA_NN { get; set; }
        public string GIAM_DINH_BHYT { get; set; }
        public string NGUOI_LAP_BIEU { get; set; }
        public string SIZE_OF_FORM_03 { get; set; }

        public decimal? NGUOI_BENH_CHI_TRA { get; set; }
        public decimal? NGUOI_BENH_CC_TRA { get; set; }
        public string CAP_BAC { get; set; }
        public string CHUC_VU { get; set; }
        public string DON_VI { get; set; }
    }
    public class Report01_02Model
    {
        /// <summary>
        /// The lists are null until assigned, because no constructor creates them, so callers must
        /// create a list before adding rows to it.
        /// </summary>
        public Report01_02 report01_02 { get; set; }
        public List<Report01_02_Table> report01_02_Tables { get; set; }
        public List<DonThuoc> donThuoc { get; set; }
        public List<PhieuKham_DVKT> phieuKham_DVKT { get; set; }
    }
    public class Report01_02_Table
    {
        public string STT { get; set; }
        public string TEN_NHOM_CHA { get; set; }
        public string TEN_NHOM { get; set; }
        public string NOI_DUNG { get; set; }
        public string DON_VI_TINH { get; set; }
        public decimal? SO_LUONG { get; set; }
        public decimal? DON_GIA { get; set; }
        /// <summary>
        /// THANH_TIEN is stored, not computed from SO_LUONG and DON_GIA. With SO_LUONG 2 and
        /// DON_GIA 15000, THANH_TIEN is 30000 only if the code that fills the row sets it to that.
        /// </summary>
        public decimal? THANH_TIEN { get; set; }
        public decimal? QUY_BHYT { get; set; }
        public decimal? KHAC { get; set; }
        public decimal? NGUOI_BENH_TT { get; set; }
    }
}
