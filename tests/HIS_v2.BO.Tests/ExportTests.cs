/*
 * Checks two output paths: GetOption.ExportToExcelAddRow filling a workbook template with report
 * rows, and ExportXML writing insurance claim XML from visits seeded by ReportTests.SeedVisits.
 * The Excel test builds its own template with EPPlus, switches the current culture to vi-VN just
 * for the export call and restores it in finally, then reopens the written stream to read the
 * cells. The XML test points XML_PATH at a temporary folder. It needs DeleteDataTable and
 * ExportxmlByPK to fill the export's tables before the table getters and XML_Export_4210 read
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HIS_v2.BO.Models.Reports;
using HIS_v2.BO.Reports;
using HIS_v2.BO.XML;
using OfficeOpenXml;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Both rows share a THANH_TIEN of 15000; only DON_GIA varies, so the cell formats below
        /// are decided by the price.
        /// </summary>
        private static Report20 Row(string group, string stt, string code, decimal? price)
        {
            return new Report20 { GROUP_NHOM = group, STT = stt, STT_THEO_BYT = code, TEN_THUOC_TP = "Tên " + code, DON_GIA = price, THANH_TIEN = 15000 };
        }

        [Fact]
        public void RowsIntoAnExcelTemplate()
        {
            string template = Path.Combine(Path.GetTempPath(), "his-bc20-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (ExcelPackage package = new ExcelPackage())
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Add("BC20");
                // The template has two rows of data at 5 and 6 and a footer at row 8. Three report
                // rows fill rows 5 to 7, so the footer is expected to move down one to row 9.
                sheet.Cells[5, 1].Value = "dòng 1";
                sheet.Cells[6, 1].Value = "dòng 2";
                sheet.Cells[8, 2].Value = "Người lập";
                package.SaveAs(new FileInfo(template));
            }
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The culture is set because the export runs under the current culture; finally
            // restores it and deletes the template even if the export throws.
            CultureInfo.CurrentCulture = new CultureInfo("vi-VN");
            MemoryStream output = new MemoryStream();
            try
            {
                // The first row, with group "1", STT "A" and no price, is the heading; the two
                // rows under "1.U" are items.
                List<Report20> rows = new List<Report20> { Row("1", "A", "Thuốc trong danh mục", null), Row("1.U", "7", "PARA", 1234.5m), Row("1.U", "8", "AMOX", 1000) };
                // Only the return value 1 is checked here; the positional arguments are checked
                // through where the cells land below.
                Assert.Equal(1, GetOption.ExportToExcelAddRow(output, rows, "BC20", template, "BV Test", "01001", "Sở Y tế", "Tháng 03/2024",
                    1, 1, 2, 1, 3, 1, 5, 6, 2, 4, 4, 2024, "03", 0, 0, 0, 0, 0, 0, 0));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
                File.Delete(template);
            }
            using (ExcelPackage written = new ExcelPackage(new MemoryStream(output.ToArray())))
            {
                ExcelWorksheet sheet = written.Workbook.Worksheets.First();
                Assert.Equal(new object[] { "Sở Y tế", "BV Test", "01001", "Tháng 03/2024" }, new[] { sheet.Cells[1, 1].Value, sheet.Cells[2, 1].Value, sheet.Cells[3, 1].Value, sheet.Cells[4, 2].Value });
                // The heading row keeps its letter and name, bold, with its other cells blanked.
                Assert.Equal(new object[] { "A", "Thuốc trong danh mục", "" }, new[] { sheet.Cells[5, 1].Value, sheet.Cells[5, 2].Value, sheet.Cells[5, 4].Value });
                Assert.True(sheet.Cells[5, 2].Style.Font.Bold);
                // Item rows are numbered from 1 under their heading.
                Assert.Equal(new[] { 1, 2 }, new[] { Convert.ToInt32(sheet.Cells[6, 1].Value), Convert.ToInt32(sheet.Cells[7, 1].Value) });
                // Price 1234.5 gets "#,##0.##" and price 1000 gets "#,##0", so the format follows
                // whether the value has a fractional part.
                Assert.Equal("#,##0.##", sheet.Cells[6, 11].Style.Numberformat.Format);
                Assert.Equal("#,##0", sheet.Cells[7, 11].Style.Numberformat.Format);
                Assert.Equal("Người lập", sheet.Cells[9, 2].Value);
            }
        }

        [Fact]
        public void InsuranceClaimXmlFiles()
        {
            // The seeded visits include the claim key 900001 used below.
            ReportTests.SeedVisits();
            string folder = Path.Combine(Path.GetTempPath(), "his-xml-" + Guid.NewGuid().ToString("N"));
            TestDb.Query("DELETE FROM hist_parameters WHERE param_code = 'XML_PATH';"
                + "INSERT INTO hist_parameters (param_code, param_value) VALUES ('XML_PATH', '" + folder + "')");
            ExportXML export = new ExportXML();
            // Clears the tables this export object holds, so the row counts reflect only the one
            // claim exported next.
            export.DeleteDataTable();
            // One claim is expected to give one summary row, one drug line and four service lines.
            Assert.True(export.ExportxmlByPK("900001"));
            Assert.Single(export.Tong_Hop().Rows);
            Assert.Single(export.Bang_ctthuoc().Rows);
            Assert.Equal(4, export.Bang_ctdv().Rows.Count);

            export.XML_Export_4210();
            // Exactly one file is expected; only its prefix and suffix are checked, not the full
            // name.
            string file = Directory.GetFiles(folder).Single();
            Assert.StartsWith("BV01_", Path.GetFileName(file));
            Assert.EndsWith("_DN4010123456789_FileCheckOut.xml", file);
            XElement chiTiet = XDocument.Load(file).Root.Element("THONGTINCHITIET");
            Assert.Equal("900001", chiTiet.Element("TONGHOP").Element("ma_lk").Value);
            // The summary total is written without decimals.
            Assert.Equal("250000", chiTiet.Element("TONGHOP").Element("t_tongchi").Value);
            Assert.Equal("1", chiTiet.Element("Bang_CTTHUOC").Element("CTTHUOC").Element("pham_vi").Value);
            Assert.Equal(4, chiTiet.Element("Bang_CTDV").Elements("CTDV").Count());
            Directory.Delete(folder, true);

            // A folder that cannot be made is an error for the caller.
            File.WriteAllText(folder, "");
            // With a plain file sitting at the folder's path, the folder cannot be created;
            // ThrowsAny also accepts any exception derived from IOException.
            Assert.ThrowsAny<IOException>(() => export.XML_Export_4210());
            File.Delete(folder);

            // After clearing, the summary table is empty, as DeleteDataTable is meant to leave it.
            export.DeleteDataTable();
            Assert.Empty(export.Tong_Hop().Rows);
        }
    }
}
