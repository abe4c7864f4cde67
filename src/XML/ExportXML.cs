/*
 * Turns the rows of three Oracle tables into XML files: the summary table XML_TONGHOP and the two
 * detail tables XML_BANG_CTTHUOC and XML_BANG_CTDV. XML_Export_4210 loads all three tables once.
 * For each summary row it passes that row's MA_LK to three private writers, and each filters its
 * own table by that key and appends elements to one shared XmlTextWriter in a fixed order.
 * ExportxmlByPK runs a stored procedure for one id and reports only whether its result was
 * nonzero. DeleteDataTable empties all three tables, so calling it before the export leaves
 * nothing to write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DalmevexMES.Common.DBHelper;
using System.Xml;
using HIS_v2.BO.Models;
using System.Configuration;
using System.IO;
using System.Text;
using System.Reflection;
using log4net;
using Oracle.ManagedDataAccess.Client;

namespace HIS_v2.BO.XML
{
    public class ExportXML
    {
        #region Import khi chuyển dữ liệu từ FILE vào CSDL

        /// <summary>
        /// One Entities context per ExportXML instance; XML_Export_4210 uses it only to read the
        /// XML_PATH row of HIST_PARAMETERS.
        /// </summary>
        private readonly Entities db = new Entities();
        /// <summary>
        /// A single static logger shared by every instance; the export's catch block writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Tách bản ghi trong bảng XML_TONGHOP

        /// <summary>
        /// tao Table du lieu voi bang tong hop
        /// </summary>
        /// <returns></returns>

        public DataTable Tong_Hop()
        {
            // Reads the whole summary table with no filter, so every row present at call time
            // becomes one output file in XML_Export_4210.
            return DatabaseOracle.ExecuteTable("SELECT T.* FROM XML_TONGHOP T");
        }

        #endregion Tách bản ghi trong bảng XML_TONGHOP

        #region Tách bản ghi trong bảng XML_BANG_CTDV

        ///<summary>
        ///Tao table du lieu voi bang chi tiet dich vu
        /// </summary>
        /// <returns></returns>
        public DataTable Bang_ctdv()
        {
            // Reads every service detail row; Bang_CTDV_4210 later narrows the rows to one MA_LK
            // in memory rather than in SQL.
            return DatabaseOracle.ExecuteTable("SELECT * FROM XML_BANG_CTDV");
        }

        #endregion Tách bản ghi trong bảng XML_BANG_CTDV

        #region Tách bản ghi trong bảng XML_BANG_CTTHUOC

        ///<summary>
        /// tao Table du lieu voi bang chi tiet thuoc
        /// </summary>
        /// <returns></returns>

        public DataTable Bang_ctthuoc()
        {
            // Reads every medicine detail row; Bang_CTTHUOC_4210 filters them per MA_LK in memory.
            return DatabaseOracle.ExecuteTable("SELECT * FROM XML_BANG_CTTHUOC");
        }

        #endregion Tách bản ghi trong bảng XML_BANG_CTTHUOC

        /// <summary>
        /// 23-11-2017
        /// Xóa 3 bảng sau khi xuất file
        /// </summary>
        public void DeleteDataTable()
        {
            // Removes every row, with no key filter, from the medicine detail table first, then
            // the service detail table, then the summary table; the three statements run one after
            // another with nothing here grouping them into one transaction.
            DatabaseOracle.ExecuteTable("DELETE FROM XML_BANG_CTTHUOC");
            DatabaseOracle.ExecuteTable("DELETE FROM XML_BANG_CTDV");
            DatabaseOracle.ExecuteTable("DELETE FROM XML_TONGHOP");
        }

        #endregion Import khi chuyển dữ liệu từ FILE vào CSDL

        #region FULL XML

        /// <summary>
        /// Asks the database procedure to act on one id and maps its affected-row result to a flag:
        /// 0 gives false and any other value, negative ones included, gives true.
        /// </summary>
        public bool ExportxmlByPK(string id_pk)
        {
            string procedure = "HIKB_XML.PRC_BHXH_XML";
            List<OracleParameter> parameters = new List<OracleParameter>();
            // The parameter is bound by the name p_id_phieukham, so that name has to match the
            // procedure's parameter.
            parameters.Add(new OracleParameter("p_id_phieukham", id_pk));
            var res = DatabaseOracle.ExecuteProcNonQuery(procedure, parameters);
            // Only an exact zero counts as failure; an exception from the call is not caught here
            // and reaches the caller.
            if (res == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Writes one XML file per row of XML_TONGHOP into the folder held by the XML_PATH
        /// parameter. Medicine and service rows are matched to that row by MA_LK. A failure is
        /// logged and thrown on to the caller.
        /// </summary>
        public void XML_Export_4210()
        {
            // The table loads, the folder lookup and every file write share this one try, so a
            // failure on any row stops the loop. Files already written for earlier rows stay on
            // disk.
            try
            {
                // The three tables are read once, before the loop, and the same in-memory copies
                // are filtered for every summary row, so rows added to the database during the
                // loop are not picked up.
                DataTable dtTongHop = Tong_Hop();
                DataTable dtDichVu = Bang_ctdv();
                DataTable dtThuoc = Bang_ctthuoc();

                // The folder is the XML_PATH row of HIST_PARAMETERS.
                string folderXML = db.HIST_PARAMETERS.FirstOrDefault(x => x.PARAM_CODE == "XML_PATH").PARAM_VALUE;
                // A missing DomainCode setting gives null, which concatenates as an empty string,
                // so file names then start with an underscore.
                string domainCode = ConfigurationManager.AppSettings["DomainCode"];
                // The folder is created only when it is missing; CreateDirectory also builds any
                // missing parent folders.
                if (!Directory.Exists(folderXML))
                {
                    Directory.CreateDirectory(folderXML);
                }
                // One file is written per summary row, not per distinct MA_LK. If two summary rows
                // share a MA_LK, two files are written and each holds both rows inside its TONGHOP
                // element.
                for (int i = 0; i < dtTongHop.Rows.Count; i++)
                {
                    // The stamp is the minute-level format followed by the seconds with no
                    // padding. At 5 seconds past the minute it ends in "5", and at 45 seconds it
                    // ends in "45".
                    string timeStamp = DateTime.Now.ToString("yyyyMMddHHmm") + DateTime.Now.Second;

                    // The name is built as DomainCode, the stamp, the row's MA_THE and
                    // "FileCheckOut.xml", joined by underscores. A DBNull MA_THE concatenates as
                    // an empty string.
                    string filePath = Path.Combine(folderXML, domainCode + "_" + timeStamp + "_" + dtTongHop.Rows[i]["MA_THE"] + "_" + "FileCheckOut.xml");
                    FileInfo fi = new FileInfo(filePath);
                    // An existing file with the same name leads to one alternative name; the
                    // alternative is used as is.
                    if (fi.Exists)
                    {
                        // The seconds value is shifted by the row index i. For row i = 3 at 7
                        // seconds past the minute, the stamp ends in 10 instead of 7.
                        string retryStamp = DateTime.Now.ToString("yyyyMMddHHmm") + (DateTime.Now.Second + i);
                        filePath = Path.Combine(folderXML, domainCode + "_" + retryStamp + "_" + dtTongHop.Rows[i]["MA_THE"] + "_" + "FileCheckOut.xml");
                    }
                    using XmlTextWriter writer = new XmlTextWriter(filePath, Encoding.UTF8);
                    // Passing true writes standalone="yes" into the XML declaration; the
                    // declaration uses the writer's UTF-8 encoding.
                    writer.WriteStartDocument(true);
                    // Indentation settings are applied before the first element is opened, so the
                    // whole body is indented by two spaces per level.
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 2;
                    // Each file is nested as CHECKOUT, then THONGTINCHITIET, then TONGHOP,
                    // Bang_CTTHUOC and Bang_CTDV in that order; the order of the three calls below
                    // fixes the order in the file.
                    writer.WriteStartElement("CHECKOUT");
                    writer.WriteStartElement("THONGTINCHITIET");

                    // MA_LK is the only link between the summary and the detail tables; each
                    // helper writes nothing when no row matches it.
                    TongHop_4210(dtTongHop.Rows[i]["MA_LK"].ToString(), writer, dtTongHop);
                    Bang_CTTHUOC_4210(dtTongHop.Rows[i]["MA_LK"].ToString(), writer, dtThuoc);
                    Bang_CTDV_4210(dtTongHop.Rows[i]["MA_LK"].ToString(), writer, dtDichVu);
                    // The first close ends THONGTINCHITIET and the second ends CHECKOUT. Each
                    // helper must leave every element it opens closed, or these closes would end
                    // the wrong elements.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                    // Close flushes the buffered XML to the file before the next row starts a new
                    // writer; the using declaration disposes the writer as well.
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The bare throw passes the original
                // exception and its stack trace on to the caller.
                log.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Export bang tong hop ra xml
        /// </summary>
        /// <param name="id_phieu_kham"></param>
        /// <param name="writer"></param>
        private void TongHop_4210(string id_phieu_kham, XmlTextWriter writer, DataTable dtTongHop)
        {
            // The filter is a DataTable expression with the key placed between single quotes, so
            // the key is matched as a string against MA_LK.
            DataRow[] dtr = dtTongHop.Select("MA_LK='" + id_phieu_kham + "'");
            // With no matching rows nothing is written, not even an empty TONGHOP element.
            if (dtr.Count() > 0)
            {
                // Copying the matched rows into a new table lets the STT column be added without
                // changing the shared dtTongHop used for later rows.
                DataTable dt = dtr.CopyToDataTable();
                // Add with only a name creates a string column. The source table must not already
                // have a column named STT, in any letter case, or Add throws.
                dt.Columns.Add("STT");
                // Summary rows are written as flat child elements of one TONGHOP element with no
                // per-row wrapper, so several matching rows repeat the same field sequence inside
                // it.
                writer.WriteStartElement("TONGHOP");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // STT is a 1-based running number within this MA_LK: with two matches the rows
                    // get 1 and 2, and it restarts at 1 for the next file.
                    dt.Rows[i]["STT"] = i + 1;
                    writer.WriteStartElement("ma_lk");
                    writer.WriteString(dt.Rows[i]["MA_LK"].ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("stt");
                    writer.WriteString(dt.Rows[i]["STT"].ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("ma_bn");
                    // Column lookups such as "ma_bn" fall back to a case-insensitive match, so
                    // they find upper-case Oracle column names; a column that is absent throws.
                    writer.WriteString(dt.Rows[i]["ma_bn"].ToString());
                    writer.WriteEndElement();
                    writer.WriteStartElement("ho_ten");
                    writer.WriteString(dt.Rows[i]["ho_ten"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ngay_sinh");
                    // DBNull.ToString gives an empty string, so a null field becomes an empty
                    // element rather than a missing one; date and number values are formatted with
                    // the current culture.
                    writer.WriteString(dt.Rows[i]["ngay_sinh"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("gioi_tinh");
                    writer.WriteString(dt.Rows[i]["gioi_tinh"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("dia_chi");
                    writer.WriteString(dt.Rows[i]["dia_chi"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_the");
                    writer.WriteString(dt.Rows[i]["ma_the"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_dkbd");
                    writer.WriteString(dt.Rows[i]["ma_dkbd"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("gt_the_tu");
                    writer.WriteString(dt.Rows[i]["gt_the_tu"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("gt_the_den");
                    writer.WriteString(dt.Rows[i]["gt_the_den"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("mien_cung_ct");
                    writer.WriteString(dt.Rows[i]["mien_cung_ct"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ten_benh");
                    writer.WriteString(dt.Rows[i]["ten_benh"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_benh");
                    writer.WriteString(dt.Rows[i]["ma_benh"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_benhkhac");
                    writer.WriteString(dt.Rows[i]["ma_benhkhac"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_lydo_vvien");
                    writer.WriteString(dt.Rows[i]["ma_lydo_vvien"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_noi_chuyen");
                    writer.WriteString(dt.Rows[i]["ma_noi_chuyen"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_tai_nan");
                    writer.WriteString(dt.Rows[i]["ma_tai_nan"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ngay_vao");
                    writer.WriteString(dt.Rows[i]["ngay_vao"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ngay_ra");
                    writer.WriteString(dt.Rows[i]["ngay_ra"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("so_ngay_dtri");
                    writer.WriteString(dt.Rows[i]["so_ngay_dtri"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ket_qua_dtri");
                    writer.WriteString(dt.Rows[i]["ket_qua_dtri"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("tinh_trang_rv");
                    writer.WriteString(dt.Rows[i]["tinh_trang_rv"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ngay_ttoan");
                    writer.WriteString(dt.Rows[i]["ngay_ttoan"].ToString());
                    writer.WriteEndElement();

                    // The money and total fields are written with ToString, so decimal separators
                    // follow the current culture of the process.
                    writer.WriteStartElement("t_thuoc");
                    writer.WriteString(dt.Rows[i]["t_thuoc"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_vtyt");
                    writer.WriteString(dt.Rows[i]["t_vtyt"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_tongchi");
                    writer.WriteString(dt.Rows[i]["t_tongchi"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_bntt");
                    writer.WriteString(dt.Rows[i]["t_bntt"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_bncct");
                    writer.WriteString(dt.Rows[i]["t_bncct"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_bhtt");
                    writer.WriteString(dt.Rows[i]["t_bhtt"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_nguonkhac");
                    writer.WriteString(dt.Rows[i]["t_nguonkhac"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("t_ngoaids");
                    writer.WriteString(dt.Rows[i]["t_ngoaids"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("nam_qt");
                    writer.WriteString(dt.Rows[i]["nam_qt"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("thang_qt");
                    writer.WriteString(dt.Rows[i]["thang_qt"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_loai_kcb");
                    writer.WriteString(dt.Rows[i]["ma_loai_kcb"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_khoa");
                    writer.WriteString(dt.Rows[i]["ma_khoa"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_cskcb");
                    writer.WriteString(dt.Rows[i]["ma_cskcb"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_khuvuc");
                    writer.WriteString(dt.Rows[i]["ma_khuvuc"].ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("ma_pttt_qt");
                    writer.WriteString(dt.Rows[i]["ma_pttt_qt"].ToString());
                    writer.WriteEndElement();

                    // This is the last field of the summary block, and the element order here is
                    // the order in the output file.
                    writer.WriteStartElement("can_nang");
                    writer.WriteString(dt.Rows[i]["can_nang"].ToString());
                    writer.WriteEndElement();
                }
                // Closes the TONGHOP element opened before the loop; it is reached only when at
                // least one row matched.
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Export bang thuoc ra xml
        /// </summary>
        /// <param name="id_phieu_kham"></param>
        /// <param name="writer"></param>
        private void Bang_CTTHUOC_4210(string id_phieu_kham, XmlTextWriter writer, DataTable dtThuoc)
        {
            // The same in-memory filter by MA_LK is applied to the medicine table; the space after
            // the equals sign does not change the match.
            DataRow[] dtr = dtThuoc.Select("MA_LK= '" + id_phieu_kham + "'");
            if (dtr.Count() > 0)
            {
                // Working on a copy keeps the added STT column out of the shared dtThuoc used for
                // the following summary rows.
                DataTable dt = dtr.CopyToDataTable();
                // Like the summary table, the medicine table must not already have an STT column,
                // or Add throws.
                dt.Columns.Add("STT");
                if (dt.Rows.Count > 0)
                {
                    // Bang_CTTHUOC is written only when there are medicine rows for this MA_LK;
                    // without them the element is left out entirely.
                    writer.WriteStartElement("Bang_CTTHUOC");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Numbering restarts at 1 for each MA_LK, so a visit with three medicine
                        // rows yields stt 1, 2 and 3.
                        dt.Rows[i]["STT"] = i + 1;
                        // Each medicine row gets its own CTTHUOC element inside Bang_CTTHUOC,
                        // unlike the flat TONGHOP block.
                        writer.WriteStartElement("CTTHUOC");
                        writer.WriteStartElement("ma_lk");
                        writer.WriteString(dt.Rows[i]["ma_lk"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("stt");
                        // "stt" resolves case-insensitively to the STT column set just above, so
                        // the exported number is the per-key count and not a database value.
                        writer.WriteString(dt.Rows[i]["stt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_thuoc");
                        writer.WriteString(dt.Rows[i]["ma_thuoc"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_nhom");
                        writer.WriteString(dt.Rows[i]["ma_nhom"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ten_thuoc");
                        writer.WriteString(dt.Rows[i]["ten_thuoc"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("don_vi_tinh");
                        writer.WriteString(dt.Rows[i]["don_vi_tinh"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ham_luong");
                        writer.WriteString(dt.Rows[i]["ham_luong"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("duong_dung");
                        writer.WriteString(dt.Rows[i]["duong_dung"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("lieu_dung");
                        writer.WriteString(dt.Rows[i]["lieu_dung"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("so_dang_ky");
                        writer.WriteString(dt.Rows[i]["so_dang_ky"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("tt_thau");
                        writer.WriteString(dt.Rows[i]["tt_thau"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("pham_vi");
                        writer.WriteString(dt.Rows[i]["pham_vi"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("tyle_tt");
                        writer.WriteString(dt.Rows[i]["tyle_tt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("so_luong");
                        writer.WriteString(dt.Rows[i]["so_luong"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("don_gia");
                        writer.WriteString(dt.Rows[i]["don_gia"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("thanh_tien");
                        writer.WriteString(dt.Rows[i]["thanh_tien"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("muc_huong");
                        writer.WriteString(dt.Rows[i]["muc_huong"].ToString());
                        writer.WriteEndElement();

                        // The payment breakdown fields are copied as stored, with no totals
                        // computed or checked here.
                        writer.WriteStartElement("t_nguonkhac");
                        writer.WriteString(dt.Rows[i]["t_nguonkhac"].ToString());
                        writer.WriteEndElement();
                        writer.WriteStartElement("t_bntt");
                        writer.WriteString(dt.Rows[i]["t_bntt"].ToString());
                        writer.WriteEndElement();
                        writer.WriteStartElement("t_bhtt");
                        writer.WriteString(dt.Rows[i]["t_bhtt"].ToString());
                        writer.WriteEndElement();
                        writer.WriteStartElement("t_bncct");
                        writer.WriteString(dt.Rows[i]["t_bncct"].ToString());
                        writer.WriteEndElement();
                        writer.WriteStartElement("t_ngoaids");
                        writer.WriteString(dt.Rows[i]["t_ngoaids"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_khoa");
                        writer.WriteString(dt.Rows[i]["ma_khoa"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_bac_si");
                        writer.WriteString(dt.Rows[i]["ma_bac_si"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_benh");
                        writer.WriteString(dt.Rows[i]["ma_benh"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ngay_yl");
                        writer.WriteString(dt.Rows[i]["ngay_yl"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_pttt");
                        writer.WriteString(dt.Rows[i]["ma_pttt"].ToString());
                        writer.WriteEndElement();


                        // Closes this row's CTTHUOC; it must come before the next row opens its
                        // own element.
                        writer.WriteEndElement();
                    }
                    // Closes Bang_CTTHUOC after the last medicine row.
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Export bang dichvu ra xml
        /// </summary>
        /// <param name="id_phieu_kham"></param>
        /// <param name="writer"></param>
        private void Bang_CTDV_4210(string id_phieu_kham, XmlTextWriter writer, DataTable dtDichVu)
        {
            // Filters the service table by the same MA_LK string as the summary and medicine
            // sections.
            DataRow[] dtr = dtDichVu.Select("MA_LK= '" + id_phieu_kham + "'");
            if (dtr.Count() > 0)
            {
                // The copy keeps the STT column out of the shared dtDichVu.
                DataTable dt = dtr.CopyToDataTable();
                // The service table must not already have an STT column, or Add throws.
                dt.Columns.Add("STT");
                if (dt.Rows.Count > 0)
                {
                    // Bang_CTDV is left out when the key has no service rows.
                    writer.WriteStartElement("Bang_CTDV");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Numbering is per MA_LK and 1-based, the same as in the medicine section.
                        dt.Rows[i]["STT"] = i + 1;
                        writer.WriteStartElement("CTDV");
                        writer.WriteStartElement("ma_lk");
                        writer.WriteString(dt.Rows[i]["MA_LK"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("stt");
                        // Reads back the running number written above through a case-insensitive
                        // column match.
                        writer.WriteString(dt.Rows[i]["stt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_dich_vu");
                        writer.WriteString(dt.Rows[i]["ma_dich_vu"].ToString());
                        writer.WriteEndElement();

                        // Service rows carry both service and supply codes, and each is written
                        // even when it is empty.
                        writer.WriteStartElement("ma_vat_tu");
                        writer.WriteString(dt.Rows[i]["ma_vat_tu"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_nhom");
                        writer.WriteString(dt.Rows[i]["ma_nhom"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ten_dich_vu");
                        writer.WriteString(dt.Rows[i]["ten_dich_vu"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("don_vi_tinh");
                        writer.WriteString(dt.Rows[i]["don_vi_tinh"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("so_luong");
                        writer.WriteString(dt.Rows[i]["so_luong"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("don_gia");
                        writer.WriteString(dt.Rows[i]["don_gia"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("tyle_tt");
                        writer.WriteString(dt.Rows[i]["tyle_tt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("thanh_tien");
                        writer.WriteString(dt.Rows[i]["thanh_tien"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_khoa");
                        writer.WriteString(dt.Rows[i]["ma_khoa"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_bac_si");
                        writer.WriteString(dt.Rows[i]["ma_bac_si"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_benh");
                        writer.WriteString(dt.Rows[i]["ma_benh"].ToString());
                        writer.WriteEndElement();

                        // ngay_yl and ngay_kq are copied with ToString, so their text depends on
                        // the column type and the current culture.
                        writer.WriteStartElement("ngay_yl");
                        writer.WriteString(dt.Rows[i]["ngay_yl"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ngay_kq");
                        writer.WriteString(dt.Rows[i]["ngay_kq"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ma_pttt");
                        writer.WriteString(dt.Rows[i]["ma_pttt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("goi_vtyt");
                        writer.WriteString(dt.Rows[i]["goi_vtyt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("ten_vat_tu");
                        writer.WriteString(dt.Rows[i]["ten_vat_tu"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("pham_vi");
                        writer.WriteString(dt.Rows[i]["pham_vi"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("tt_thau");
                        writer.WriteString(dt.Rows[i]["tt_thau"].ToString());
                        writer.WriteEndElement();

                        // t_trantt appears only in the service section; the medicine section has
                        // no matching element.
                        writer.WriteStartElement("t_trantt");
                        writer.WriteString(dt.Rows[i]["t_trantt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("muc_huong");
                        writer.WriteString(dt.Rows[i]["muc_huong"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("t_nguonkhac");
                        writer.WriteString(dt.Rows[i]["t_nguonkhac"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("t_bntt");
                        writer.WriteString(dt.Rows[i]["t_bntt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("t_bhtt");
                        writer.WriteString(dt.Rows[i]["t_bhtt"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("t_bncct");
                        writer.WriteString(dt.Rows[i]["t_bncct"].ToString());
                        writer.WriteEndElement();

                        writer.WriteStartElement("t_ngoaids");
                        writer.WriteString(dt.Rows[i]["t_ngoalds"].ToString());
                        writer.WriteEndElement();

                        // ma_giuong is the last field of each service row, and the element order
                        // here is the order in the output file.
                        writer.WriteStartElement("ma_giuong");
                        writer.WriteString(dt.Rows[i]["ma_giuong"].ToString());
                        writer.WriteEndElement();
                        // Closes this row's CTDV element.
                        writer.WriteEndElement();
                    }
                    // Closes Bang_CTDV, which is the last child of THONGTINCHITIET; the caller
                    // closes that element next.
                    writer.WriteEndElement();
                }
            }
        }

        #endregion FULL XML
    }
}
