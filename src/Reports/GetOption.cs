/*
 * Builds the inputs and outputs of the report screens: fixed dropdown lists, comma-joined month
 * and Roman-numeral quarter strings made from a month selection or a date range, a Vietnamese
 * spelling of an amount, an Excel file filled from a template with one row per data item, and
 * caption/value summary lists. Every member is static, and the logger is the only shared state.
 * Both quarter builders use HasQuarter to keep each quarter once. GetQuaterByMonth expects the
 * two-digit month text that GetMonthString produces. Most methods catch any exception, log only
 * its message and return a fallback value instead of throwing.
 */
using HIS_v2.BO.Models;
using HIS_v2.BO.Models.Reports;
using HIS_v2.Common.Utils;
using log4net;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;


namespace HIS_v2.BO.Reports
{
    /// <summary>
    /// Holds only static methods, so nothing is kept between calls apart from the logger.
    /// </summary>
    public class GetOption
    {
        /// <summary>
        /// Logger named after this class. The catch blocks below write only the exception message
        /// to it, so stack traces are not recorded.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns one item per year, from the fixed first year through the current year, with
        /// VALUE and TEXT both set to the year. The upper bound moves with the system clock.
        /// </summary>
        public static List<DropDownItem> GetOptionYear()
        {
            try
            {
                List<DropDownItem> lst = new List<DropDownItem>();
                // Both ends are inclusive, so the current year is always in the list.
                for (int i = 1967; i <= DateTime.Today.Year; i++)
                {
                    lst.Add(new DropDownItem() { VALUE = i, TEXT = i.ToString() });
                }
                // The list is built in ascending order and then reversed by the sort, so callers
                // get the current year at index 0.
                return lst.OrderByDescending(x => x.VALUE).ToList();
            }
            catch (Exception ex)
            {
                // On failure the dropdown comes back empty rather than null, so it can still be
                // bound without a null check.
                log.Error(ex.Message);
                return new List<DropDownItem>();

            }
        }

        /// <summary>
        /// Period-type choices: VALUE 1 is month and 2 is quarter. GetOptionGiaiDoan uses 2 for
        /// month, so a VALUE means different things depending on which list it came from.
        /// </summary>
        public static List<DropDownItem> GetOptionThoiGian()
        {
            int MONTH_ID = 1;
            int QUATER_ID = 2;
            try
            {
                List<DropDownItem> lst = new List<DropDownItem>();
                lst.Add(new DropDownItem() { VALUE = MONTH_ID, TEXT = "Tháng" });
                lst.Add(new DropDownItem() { VALUE = QUATER_ID, TEXT = "Quý" });
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<DropDownItem>();

            }
        }

        /// <summary>
        /// Stage choices: VALUE 1 is day and 2 is month.
        /// </summary>
        public static List<DropDownItem> GetOptionGiaiDoan()
        {
            int DAY_ID = 1;
            int MONTH_ID = 2;
            try
            {
                List<DropDownItem> lst = new List<DropDownItem>();
                lst.Add(new DropDownItem() { VALUE = DAY_ID, TEXT = "Ngày" });
                lst.Add(new DropDownItem() { VALUE = MONTH_ID, TEXT = "Tháng" });
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<DropDownItem>();

            }
        }
        /// <summary>
        /// Quarter choices with VALUE 1 to 4 and Roman-numeral captions, in quarter order.
        /// </summary>
        public static List<DropDownItem> GetOptionQuy()
        {
            int Q1_ID = 1;
            int Q2_ID = 2;
            int Q3_ID = 3;
            int Q4_ID = 4;
            try
            {
                List<DropDownItem> lst = new List<DropDownItem>();
                lst.Add(new DropDownItem() { VALUE = Q1_ID, TEXT = "Quí I" });
                lst.Add(new DropDownItem() { VALUE = Q2_ID, TEXT = "Quý II" });
                lst.Add(new DropDownItem() { VALUE = Q3_ID, TEXT = "Quý III" });
                lst.Add(new DropDownItem() { VALUE = Q4_ID, TEXT = "Quý IV" });
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<DropDownItem>();

            }
        }

        /// <summary>
        /// Month choices with VALUE 1 to 12. TEXT is the bare number with no leading zero, which is
        /// not the two-digit form GetQuaterByMonth matches; GetMonthString gives that form.
        /// </summary>
        public static List<DropDownItem> GetOptionThang()
        {
            int MONTH1_ID = 1;
            int MONTH2_ID = 2;
            int MONTH3_ID = 3;
            int MONTH4_ID = 4;
            int MONTH5_ID = 5;
            int MONTH6_ID = 6;
            int MONTH7_ID = 7;
            int MONTH8_ID = 8;
            int MONTH9_ID = 9;
            int MONTH10_ID = 10;
            int MONTH11_ID = 11;
            int MONTH12_ID = 12;
            try
            {
                List<DropDownItem> lst = new List<DropDownItem>();
                lst.Add(new DropDownItem() { VALUE = MONTH1_ID, TEXT = "1" });
                lst.Add(new DropDownItem() { VALUE = MONTH2_ID, TEXT = "2" });
                lst.Add(new DropDownItem() { VALUE = MONTH3_ID, TEXT = "3" });
                lst.Add(new DropDownItem() { VALUE = MONTH4_ID, TEXT = "4" });
                lst.Add(new DropDownItem() { VALUE = MONTH5_ID, TEXT = "5" });
                lst.Add(new DropDownItem() { VALUE = MONTH6_ID, TEXT = "6" });
                lst.Add(new DropDownItem() { VALUE = MONTH7_ID, TEXT = "7" });
                lst.Add(new DropDownItem() { VALUE = MONTH8_ID, TEXT = "8" });
                lst.Add(new DropDownItem() { VALUE = MONTH9_ID, TEXT = "9" });
                lst.Add(new DropDownItem() { VALUE = MONTH10_ID, TEXT = "10" });
                lst.Add(new DropDownItem() { VALUE = MONTH11_ID, TEXT = "11" });
                lst.Add(new DropDownItem() { VALUE = MONTH12_ID, TEXT = "12" });
                return lst;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<DropDownItem>();

            }
        }


        /// <summary>
        /// Turns a comma-separated list of two-digit months into the quarters they fall in, each
        /// written once in the order first met and joined by ", ". For "01, 02,05" the trimmed
        /// items give I, I, II, so the result is "I, II". For "10,01" it is "IV, I". Items not
        /// written as "01" to "12", such as "1", match nothing and are ignored.
        /// </summary>
        public static string GetQuaterByMonth(string thang)
        {
            try
            {


                string KQ = "";
                // Null or empty input skips the loop and returns "", while an exception returns
                // null, so callers see different values for the two cases.
                if (!string.IsNullOrEmpty(thang))
                {
                    // Each item is trimmed at every comparison, so spaces around the commas do not
                    // matter.
                    List<string> lst = thang.Split(',').ToList();
                    foreach (string item in lst)
                    {
                        // Months 01–03 give quarter I, 04–06 give II, 07–09 give III and 10–12
                        // give IV, each added only if HasQuarter does not already find it.
                        if (item.Trim() == "01" || item.Trim() == "02" || item.Trim() == "03")
                        {
                            // The quarter is appended only if it is not already in the list.
                            if (!HasQuarter(KQ, "I"))
                            {
                                // The first quarter is written bare and later ones get a ", "
                                // prefix, which is the format HasQuarter splits on.
                                if (string.IsNullOrEmpty(KQ)) KQ = "I";
                                else KQ += ", I";

                            }
                            
                        }
                        if (item.Trim() == "04" || item.Trim() == "05" || item.Trim() == "06")
                        {
                            if (!HasQuarter(KQ, "II"))
                            {

                                if (string.IsNullOrEmpty(KQ)) KQ = "II";
                                else KQ += ", II";
                            }
                        }
                        if (item.Trim() == "07" || item.Trim() == "08" || item.Trim() == "09")
                        {
                            if (!HasQuarter(KQ, "III"))
                            {
                                if (string.IsNullOrEmpty(KQ)) KQ = "III";
                                else KQ += ", III";
                            }
                        }
                        if (item.Trim() == "10" || item.Trim() == "11" || item.Trim() == "12")
                        {
                            if (!HasQuarter(KQ, "IV"))
                            {
                                if (string.IsNullOrEmpty(KQ)) KQ = "IV";
                                else KQ += ", IV";
                            }
                        }
                    }
                }

                return KQ;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Null here marks a failure, unlike the empty string returned when nothing
                // matched.
                return null;
            }
        }


        /// <summary>
        /// Returns two strings: the months from the start date's month through the end date's month
        /// as "01, 02, …", and their quarters as "I, II, …", across years in date order. If the end
        /// date is before the start month, both strings come back empty. A missing date defaults
        /// to today.
        /// </summary>
        public static List<string> GetQuaterByTuNgay_DenNgay(string _tuNgay,string _denNgay)
        {
            try
            {
                // The list is filled only after the loop, so a successful call always returns
                // exactly two entries, possibly both empty.
                List<string> KQ = new List<string>();
                string lst_quy = "";
                string lst_thang = "";
                // Each date falls back to today when its text is null or empty. Passing neither
                // gives only the current month and its quarter.
                DateTime TuNgay = DateTime.Today;
                DateTime DenNgay = DateTime.Today;
                // Convert.ToDateTime parses with the current culture. Text it cannot read throws
                // and goes to the catch, which returns an empty list instead of the two-string
                // pair.
                if (!string.IsNullOrEmpty(_tuNgay))
                    TuNgay = Convert.ToDateTime(_tuNgay);
                if (!string.IsNullOrEmpty(_denNgay))
                    DenNgay= Convert.ToDateTime(_denNgay);
                // The loop walks the first day of each month, so the years of the two dates count.
                for (DateTime thang = new DateTime(TuNgay.Year, TuNgay.Month, 1); thang <= DenNgay; thang = thang.AddMonths(1))
                {
                    // Example: from mid-November of one year to early February of the next, the
                    // loop visits the first of November, December, January and February. That
                    // gives months "11, 12, 01, 02" and quarters "IV, I". Months are not
                    // deduplicated, so a range longer than twelve months repeats month codes,
                    // while each quarter still appears only once.
                    switch(thang.Month)
                    {
                        // Each case appends its two-digit month unconditionally and its quarter
                        // only if HasQuarter does not already find it. Cases 1–3 feed I, 4–6 feed
                        // II, 7–9 feed III and 10–12 feed IV.
                        case 1:
                            if(string.IsNullOrEmpty(lst_thang))
                                lst_thang ="01";
                            else lst_thang+=", 01";
                            if (!HasQuarter(lst_quy, "I"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "I";
                                else lst_quy += ", I";
                            }
                            break;
                        case 2:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "02";
                            else lst_thang += ", 02";
                            if (!HasQuarter(lst_quy, "I"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "I";
                                else lst_quy += ", I";
                            }
                            break;
                        case 3:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "03";
                            else lst_thang += ", 03";
                            if (!HasQuarter(lst_quy, "I"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "I";
                                else lst_quy += ", I";
                            }
                            break;
                        case 4:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "04";
                            else lst_thang += ", 04";
                            if (!HasQuarter(lst_quy, "II"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "II";
                                else lst_quy += ", II";
                            }
                            break;
                        case 5:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "05";
                            else lst_thang += ", 05";
                            if (!HasQuarter(lst_quy, "II"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "II";
                                else lst_quy += ", II";
                            }
                            break;
                        case 6:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "06";
                            else lst_thang += ", 06";
                            if (!HasQuarter(lst_quy, "II"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "II";
                                else lst_quy += ", II";
                            }
                            break;
                        case 7:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "07";
                            else lst_thang += ", 07";
                            if (!HasQuarter(lst_quy, "III"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "III";
                                else lst_quy += ", III";
                            }
                            break;
                        case 8:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "08";
                            else lst_thang += ", 08";
                            if (!HasQuarter(lst_quy, "III"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "III";
                                else lst_quy += ", III";
                            }
                            break;
                        case 9:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "09";
                            else lst_thang += ", 09";
                            if (!HasQuarter(lst_quy, "III"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "III";
                                else lst_quy += ", III";
                            }
                            break;
                        case 10:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "10";
                            else lst_thang += ", 10";
                            if (!HasQuarter(lst_quy, "IV"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "IV";
                                else lst_quy += ", IV";
                            }
                            break;
                        case 11:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "11";
                            else lst_thang += ", 11";
                            if (!HasQuarter(lst_quy, "IV"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "IV";
                                else lst_quy += ", IV";
                            }
                            break;
                        case 12:
                            if (string.IsNullOrEmpty(lst_thang))
                                lst_thang = "12";
                            else lst_thang += ", 12";
                            if (!HasQuarter(lst_quy, "IV"))
                            {

                                if (string.IsNullOrEmpty(lst_quy)) lst_quy = "IV";
                                else lst_quy += ", IV";
                            }
                            break;
                    }

                }
                // Index 0 is the months string and index 1 is the quarters string; callers depend
                // on this order.
                KQ.Add(lst_thang);
                KQ.Add(lst_quy);
                return KQ;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return new List<string>();
            }
        }

        /// <summary>
        /// Checks for a whole quarter token by splitting on commas and trimming, so "I" is not
        /// found inside "II, III" as it would be by a substring search. An empty string splits into
        /// a single empty token and returns false. A null string would throw, which is why both
        /// callers start from "".
        /// </summary>
        private static bool HasQuarter(string quarters, string quarter)
        {
            return quarters.Split(',').Any(q => q.Trim() == quarter);
        }

        /// <summary>
        /// Maps 1–12 to the two-digit text used by GetQuaterByMonth; for example, 7 gives "07". Any
        /// other number, including 0 or 13, yields an empty string.
        /// </summary>
        public static string GetMonthString(int thang)
        {
            try
            {


                string KQ = "";
                if (thang == 1)
                    KQ = "01";
                else if (thang == 2)
                    KQ = "02";
                else if (thang == 3)
                    KQ = "03";
                else if (thang == 4)
                    KQ = "04";
                else if (thang == 5)
                    KQ = "05";
                else if (thang == 6)
                    KQ = "06";
                else if (thang == 7)
                    KQ = "07";
                else if (thang == 8)
                    KQ = "08";
                else if (thang == 9)
                    KQ = "09";
                else if (thang == 10)
                    KQ = "10";
                else if (thang == 11)
                    KQ = "11";
                else if (thang == 12)
                    KQ = "12";

                return KQ;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Spells a money amount in Vietnamese words ending in " đồng", with the first letter in
        /// upper case. The "#" format first rounds the number to a whole number. The digits are
        /// then read from the right in groups of three, and each group gets its scale word. Returns
        /// null if anything throws.
        /// </summary>
        public static string NumberToText(decimal number)
        {
            try
            {
                // For zero, the "#" format gives an empty string. The conversion below then
                // throws, the empty catch leaves 0, and the length check writes "không", so 0
                // becomes "Không đồng".
                string numberForMat = number.ToString("#");
                string[] arrDigit = { "không", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín" };
                // Scale words indexed by level: none for the units group, then thousand, million
                // and billion.
                string[] arrBaseUnit = { "", "nghìn", "triệu", "tỷ" };
                int length;
                int level;
                int unit1;
                int unit10;
                int unit100;
                string result = " ";
                bool isNegative = false;
                decimal numberFormatToDecimal = 0;
                // Apart from the zero case, any text that cannot be read here also falls back to
                // 0.
                try
                {
                    numberFormatToDecimal = Convert.ToDecimal(numberForMat);
                }
                catch { }
                // A negative value is made positive and rendered again, so the digit loop sees
                // only digits. The sign comes back as the "Âm" prefix at the end.
                if (numberFormatToDecimal < 0)
                {
                    numberFormatToDecimal = -numberFormatToDecimal;
                    numberForMat = numberFormatToDecimal.ToString();
                    isNegative = true;
                }

                length = numberForMat.Length;

                if (length == 0)
                    result = arrDigit[0] + result;
                else
                {
                    // length counts the digits not yet read. Each pass uses up to three and can
                    // drop below zero on the leftmost group; the > 0 checks then turn a missing
                    // digit into -1.
                    level = 0;
                    while (length > 0)
                    {
                        // The three digits of the current group are taken from the right: units
                        // first, then tens, then hundreds.
                        unit1 = Convert.ToInt32(numberForMat.Substring(length - 1, 1));
                        length -= 1;


                        if (length > 0)
                            unit10 = Convert.ToInt32(numberForMat.Substring(length - 1, 1));
                        else
                            unit10 = -1;
                        length -= 1;

                        if (length > 0)
                            unit100 = Convert.ToInt32(numberForMat.Substring(length - 1, 1));
                        else
                            unit100 = -1;
                        length -= 1;

                        // A group's scale word is written only when one of its digits is non-zero.
                        // The billion level is the exception and is always written, so it still
                        // appears when that group is 000.
                        if ((unit1 > 0 || unit10 > 0 || unit100 > 0) || (level == 3))
                            result = arrBaseUnit[level] + result;
                        level += 1;
                        // After billion the levels restart at thousand, so a fifth group reads as
                        // "… nghìn" placed before the "… tỷ" group.
                        if (level > 3) level = 1;
                        // After a tens digit of 2 or more, a trailing 1 is written "mốt". A
                        // trailing 5 after any non-zero tens digit becomes "lăm". For example, 15
                        // gives "mười lăm".
                        if (unit1 == 1 && unit10 > 1)
                            result = "mốt " + result;
                        else
                        {
                            // A 5 with tens digit 0 does not take this case. So 105 uses the plain
                            // "năm" here and gets "lẻ" in front of it below, reading "một trăm lẻ
                            // năm".
                            if (unit1 == 5 && unit10 > 0)
                                result = "lăm " + result;
                            else if (unit1 > 0)
                                result = arrDigit[unit1] + " " + result;
                        }

                        //handle unit 10
                        if (unit10 < 0)
                        {
                            // No tens digit means this was the leftmost group, so the loop ends
                            // here.
                            break;
                        }
                        // A zero tens digit before a non-zero unit is read as "lẻ", as in the 05
                        // of 105.
                        if (unit10 == 0 && unit1 > 0)
                            result = "lẻ " + result;
                        if (unit10 == 1)
                            result = "mười " + result;
                        // Tens 2–9 use the digit followed by "mươi". For 21, the unit gives "mốt"
                        // and this line gives "hai mươi mốt".
                        if (unit10 > 1)
                            result = arrDigit[unit10] + " mươi " + result;
                        //handle unit 100
                        if (unit100 < 0)
                        {
                            break;
                        }
                        // The hundreds word is written unless the whole group is zero, so an inner
                        // group such as 005 still reads "không trăm lẻ năm". Traced for 1005: the
                        // low group gives "không trăm lẻ năm", and the next pass adds "nghìn" and
                        // "một", giving "Một nghìn không trăm lẻ năm đồng".
                        if (!(unit100 <= 0 && unit10 <= 0) || unit1 > 0)
                            result = arrDigit[unit100] + " trăm " + result;
                        // Keeps a space in front so the next group's scale word does not run into
                        // this group's text.
                        if (!result.StartsWith(" ")) result = " " + result;
                    }
                }
                if (isNegative)
                    result = "Âm " + result;
                // Trims the padding built up by the loop, puts the first letter in upper case and
                // appends the currency word. For 15 this gives "Mười lăm đồng".
                return result.Trim().Substring(0, 1).ToUpper() + result.Trim().Substring(1) + " đồng";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Xuất excel và chèn dòng
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="typeReport">Loại báo cáo 1, 2: dòng nhóm theo LA_NHOM; 3, 4, 5: dòng nhóm theo GROUP_NHOM</param>
        public static int ExportToExcelAddRow<T>(Stream stream, List<T> data, string reportName, string reportSource,
            string tenCSKB, string maSo, string chuquan, string ngayThangBaoCao, int tenCQRow, int tenCQColummn,
            int tenCSKBRow, int tenCSKBColummn, int maSoRow, int maSoColummn, int dataRow, int rowCoppy,
            int ngayThangBCColummn, int ngayThangBCRow, int typeReport, int? namQT, string thanQT, int ngayKyRow,
            int ngayKyColummn, int chucvuKyRow, int chucvuColummn, int thutruongColummn, int ketoanColummn, int phutrachduocColummn
            )
        {
            // Fills the first worksheet of the template at reportSource with one row per item of
            // data and saves the workbook into stream. It writes each item's public properties
            // from column 1 across, starting at dataRow. Returns 1 on success and 0 after logging
            // any failure. Only a null stream escapes as an exception, because this check runs
            // before the try.
            if (stream == null)
                throw new ArgumentNullException("stream");
            try
            {

                // The template file is opened read-only with read sharing, so other readers can
                // have it open at the same time.
                using var templateFileStream = new FileStream(reportSource, FileMode.Open, FileAccess.Read, FileShare.Read);
                using (var package = new ExcelPackage(stream, templateFileStream))
                {
                    templateFileStream.Close();



                    Type itemType = typeof(T);
                    var props = itemType.GetProperties();

                    ExcelWorksheet worksheet;
                    // The first worksheet is the one filled. A template with no sheets gets a new
                    // one with an empty name, so the header and data still have a place to go.
                    if (package.Workbook.Worksheets.Count > 0)
                    {
                        worksheet = package.Workbook.Worksheets.First();

                    }
                    else worksheet = package.Workbook.Worksheets.Add("");

                    // Each given header value goes into the cell its row and column name.
                    SetCell(worksheet, tenCQRow, tenCQColummn, chuquan);
                    SetCell(worksheet, tenCSKBRow, tenCSKBColummn, tenCSKB);
                    SetCell(worksheet, maSoRow, maSoColummn, maSo);
                    SetCell(worksheet, ngayThangBCRow, ngayThangBCColummn, ngayThangBaoCao);

                    int position;
                    // rowPosition is the sheet row being written. stt counts items from 1 for the
                    // row-insertion test. sttTheoByt is the running number written into STT cells,
                    // and section rows reset it.
                    int rowPosition = dataRow;
                    int stt = 1;
                    int sttTheoByt = 1;
                    foreach (var item in data)
                    {
                        // Inserts one row below the current one, styled like rowCoppy, while more
                        // than one item remains after this one. With four items, passes 1 and 2
                        // insert and passes 3 and 4 do not. So two rows are added, and the items
                        // fill dataRow through dataRow+3, the last being the template row that
                        // started at dataRow+1.
                        if ((data.Count - stt > 1))
                            worksheet.InsertRow(rowPosition + 1, 1, rowCoppy); //Sao chép dòng chứa dữ liệu theo sau nếu số lượng dòng lớn hơn 1

                        // Columns restart at 1 for every item. Grouping properties reach a
                        // continue before position++, so they take no column and the properties
                        // after them move left.
                        position = 1;
                        // Both flags start false for each item and are set only by the grouping
                        // properties. A flag therefore affects only the properties read after the
                        // one that set it.
                        bool boldFont = false;
                        bool reset = false;
                        foreach (var prop in props)
                        {
                            var value = prop.GetValue(item);// Giá trị

                            // Xử lý riêng format cho từng loại báo cáo
                            if (typeReport == 3 || typeReport == 4 || typeReport == 5)
                            {
                                // For report types 3, 4 and 5, the reset flag is set once per row.
                                // Whichever of STT or GROUP_NHOM comes later decides it for the
                                // cells that follow.
                                if (prop.Name == "STT" && value != null)
                                {
                                    // A letter A–G in STT marks a section row. The running number
                                    // is set to 0, so after the increment at the end of this item,
                                    // the next row is numbered 1.
                                    if (value.ToString() == "A" || value.ToString() == "B" || value.ToString() == "C" || value.ToString() == "D" || value.ToString() == "E" || value.ToString() == "F"
                                        || value.ToString() == "G")
                                    {
                                        sttTheoByt = 0;
                                        reset = true;
                                    }
                                    else reset = false;
                                }

                                if (prop.Name == "GROUP_NHOM" && value != null)
                                {

                                    // Type 4 bolds and blanks the row for every GROUP_NHOM value
                                    // except its two listed codes. Type 5 does the same except for
                                    // its listed codes and TONG. For type 3 neither test holds, so
                                    // GROUP_NHOM never makes its rows bold or blank.
                                    if ((typeReport == 4 && value.ToString() != "1.U" && value.ToString() != "3.X")
                                        || (typeReport == 5 && value.ToString() != "I.L" && value.ToString() != "II.H" && value.ToString() != "III.Y" && value.ToString() != "IV.D" && value.ToString() != "V.U" && value.ToString() != "VI.U" && value.ToString() != "VII.U" && value.ToString() != "TONG"))
                                    {

                                        boldFont = true;// Làm đậm các dòng chính
                                        reset = true;
                                    }
                                    else { boldFont = false; reset = false; }

                                    // A TONG row in type 5 is bold but keeps its values, because
                                    // reset stays false.
                                    if (typeReport == 5 && value.ToString() == "TONG")
                                        boldFont = true;
                                    continue; // Không ghi cột nhóm vào file
                                }
                            }
                            else
                            {


                                // Dòng nhóm thì in đậm và bỏ qua in
                                if (prop.Name == "STT" && value != null)
                                {

                                    // For report types other than 3, 4 and 5, only A–C count as
                                    // section letters.
                                    if (value.ToString() == "A" || value.ToString() == "B" || value.ToString() == "C")
                                    {
                                        sttTheoByt = 0;
                                        reset = true;
                                    }
                                    else reset = false;
                                }

                                if (prop.Name == "LA_NHOM" && value != null)
                                {
                                    // LA_NHOM alone decides bold in this branch. It is read with
                                    // Convert.ToBoolean, so it must hold a boolean or text that
                                    // converts to one.
                                    if (Convert.ToBoolean(value))
                                    {
                                        boldFont = true;
                                    }
                                    else
                                    {
                                        boldFont = false;
                                    }
                                    continue;
                                }
                            }
                            // The cell style is applied at every column position of the row, even
                            // when the value is null and the cell gets no value.
                            worksheet.Cells[rowPosition, position].Style.WrapText = true;

                            worksheet.Cells[rowPosition, position].Style.Font.Name = "Times New Roman";
                            worksheet.Cells[rowPosition, position].Style.Font.Bold = boldFont;
                            worksheet.Cells[rowPosition, position].Style.Font.Italic = false;
                            worksheet.Cells[rowPosition, position].Style.Font.UnderLine = false;
                            worksheet.Cells[rowPosition, position].Style.Font.Color.SetColor(System.Drawing.Color.Black);
                            // border
                            worksheet.Cells[rowPosition, position].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                            worksheet.Cells[rowPosition, position].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                            if (stt <= data.Count)
                                worksheet.Cells[rowPosition, position].Style.Border.Top.Style = ExcelBorderStyle.Dashed;
                            else
                                worksheet.Cells[rowPosition, position].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                            // end border

                            if (value != null)
                            {
                                // A decimal shows two optional decimals only when it has a
                                // fraction. Otherwise it gets a whole-number format with
                                // thousands separators.
                                if (prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(decimal?)) // Nếu ở Model là decimal
                                {
                                    // The decimal is rendered with the invariant culture, so the
                                    // fraction mark is always '.' whatever the server culture is.
                                    // A split into more than one part means the text has a
                                    // fractional part. For example, 1500 gets "#,##0" and 12.5
                                    // gets "#,##0.##".
                                    var arrValue = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Split('.');
                                    if (arrValue.Length > 1)
                                    {
                                        worksheet.Cells[rowPosition, position].Style.Numberformat.Format = "#,##0.##";
                                    }
                                    else
                                    {
                                        worksheet.Cells[rowPosition, position].Style.Numberformat.Format = "#,##0";
                                    }
                                }

                                // Format lại cho từng loại trước khi đưa giá trị vào
                                if (typeReport == 1 || typeReport == 2)
                                {
                                    // In types 1 and 2, reset is set only by an STT of A–C. Such a
                                    // row keeps STT and MA_BENH_NHAN and blanks every other
                                    // non-null column.
                                    if (reset && prop.Name != "STT" &&  prop.Name != "MA_BENH_NHAN")// Nếu dòng tổng thì reset lại tất cả trường ghi dữ liệu
                                        worksheet.Cells[rowPosition, position].Value = "";
                                    else
                                    {
                                        // Rows that are not bold get the running number instead of
                                        // the item's own STT, while bold rows keep their STT
                                        // value. Bold is already known here only if LA_NHOM comes
                                        // before STT in the order reflection returns the
                                        // properties.
                                        if (prop.Name == "STT" && !boldFont)
                                            worksheet.Cells[rowPosition, position].Value = sttTheoByt;
                                        else
                                            worksheet.Cells[rowPosition, position].Value = value;

                                        // Replaces the raw value just written with the cleaned
                                        // string, so empty entries between semicolons do not show.
                                        if (prop.Name == "MA_BENH_KHAC") // Loại bỏ hiển thị dấu chấm phẩy cuối mã bệnh khác
                                            worksheet.Cells[rowPosition, position].Value = XoaMaBenhKhacNull(value.ToString());
                                    }
                                }

                                else
                                {
                                    // Type 3 writes every value as it stands; neither reset nor
                                    // bold changes what is written.
                                    if (typeReport == 3)
                                    {
                                        // Truyền bình thường
                                        worksheet.Cells[rowPosition, position].Value = value;
                                    }
                                    else if (typeReport == 4)
                                    {
                                        // Type 4 renumbers STT cells that are not bold and blanks
                                        // reset rows except STT and STT_THEO_BYT. Everything else
                                        // is written as it is.
                                        if (prop.Name == "STT" && !boldFont)
                                            worksheet.Cells[rowPosition, position].Value = sttTheoByt;
                                        else if (reset && prop.Name != "STT" && prop.Name != "STT_THEO_BYT") // Nếu dòng tổng thì reset lại tất cả trường ghi dữ liệu
                                            worksheet.Cells[rowPosition, position].Value = "";
                                        else
                                        {
                                            worksheet.Cells[rowPosition, position].Value = value;
                                        }
                                    }
                                    else
                                    {
                                        // Type 5 takes this branch, and so does any typeReport
                                        // outside 1 to 4, whose flags come from the LA_NHOM branch
                                        // above. On blanked rows it keeps MA_SO_THEO_BYT instead
                                        // of STT_THEO_BYT.
                                        if (prop.Name == "STT" && !boldFont)
                                            worksheet.Cells[rowPosition, position].Value = sttTheoByt;
                                        else if (reset && prop.Name != "STT" && prop.Name != "MA_SO_THEO_BYT") // Nếu dòng tổng thì reset lại tất cả trường ghi dữ liệu
                                            worksheet.Cells[rowPosition, position].Value = "";
                                        else
                                        {
                                            worksheet.Cells[rowPosition, position].Value = value;
                                        }
                                    }
                                }

                            }

                            position++;
                        }
                        

                        // The counters move on once per item, after all of its columns are
                        // written.
                        sttTheoByt++;
                        rowPosition++;
                        stt++;
                    }


                    package.Save();

                }
                // 1 means the workbook was saved into the caller's stream.
                return 1;
            }
            catch (Exception ex)
            {

                log.Error(ex.Message);
                // 0 reports failure, with only the message logged; nothing is rethrown.
                return 0;
            }
        }
        /// <summary>
        /// Writes a header value only when both coordinates are positive and the value is not null.
        /// Passing 0 for the row or column, or a null value, leaves the template cell as it is.
        /// </summary>
        private static void SetCell(ExcelWorksheet worksheet, int row, int column, string value)
        {
            if (row > 0 && column > 0 && value != null)
                worksheet.Cells[row, column].Value = value;
        }

        /// <summary>
        /// Loại bỏ ký tự ';'(chấm phẩy) thừa của string mã bệnh khác
        /// </summary>
        private static string XoaMaBenhKhacNull(string maBenhKhac)
        {
            // Splits on ';', drops the empty pieces and joins the rest with ';'. So "A01;;B02;"
            // becomes "A01;B02", and input made only of semicolons becomes "".
            try
            {
                string value = "";
                string[] arr = maBenhKhac.Split(';');
                if (arr != null && arr.Count() > 0)
                {
                    foreach (var item in arr)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            if (string.IsNullOrEmpty(value))
                                value = item;
                            else value = value + ";" + item;
                        }
                    }
                    return value;
                }
                return value;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #region Report Tổng Hợp
        /// <summary>
        /// Fetches one summary record and turns it into fixed caption/value rows for a grid, in the
        /// order written. Counts use "n0", which groups with the current culture and shows "0" when
        /// the value is missing. Money values show "0.0" when missing.
        /// </summary>
        public static List<Grid_TongHop> SetDataTongHop(string thang, int? nam, decimal UNIT_ID, string tuNgay, string denNgay, int noiTru, string doituong)
        {
            Report19_20_21_TongHop myInfo = Report19Controller.GetReport_TongHop(thang, nam, UNIT_ID, tuNgay, denNgay, noiTru, doituong);
            List<Grid_TongHop> datatongkqhd = new List<Grid_TongHop>();
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng số bệnh nhân", VALUE = myInfo.TONG_BENH_NHAN.HasValue ? string.Format("{0:n0}", myInfo.TONG_BENH_NHAN) : "0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng số ngày ĐTrị", VALUE = myInfo.TONG_SO_NGAY_DIEU_TRI.HasValue ? string.Format("{0:n0}", myInfo.TONG_SO_NGAY_DIEU_TRI) : "0" });
            // The ".##" part shows at most two decimals and drops them for whole amounts.
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng chi phí", VALUE = myInfo.TONG_CHI_PHI.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.TONG_CHI_PHI) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền xét nghiệm", VALUE = myInfo.XET_NGHIEM.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.XET_NGHIEM) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền CĐHA", VALUE = myInfo.CDHA.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.CDHA) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền thuốc", VALUE = myInfo.THUOC_BHYT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOC_BHYT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền máu", VALUE = myInfo.MAU.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.MAU) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền PTTT", VALUE = myInfo.THU_THUAT_PT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THU_THUAT_PT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền VTYT", VALUE = myInfo.VAT_TU_BHYT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAT_TU_BHYT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền DVKT thanh toán theo tỷ lệ", VALUE = myInfo.DVKT_CAO.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.DVKT_CAO) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền thuốc TT theo tỷ lệ", VALUE = myInfo.THUOC_TY_LE.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOC_TY_LE) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền VTYT TT theo tỷ lệ", VALUE = myInfo.VAT_TU_TY_LE.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAT_TU_TY_LE) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền thuốc K, thải ghép", VALUE = myInfo.THUOCK_THAI_GHEP.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOCK_THAI_GHEP) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền khám bệnh", VALUE = myInfo.KHAM_BENH.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.KHAM_BENH) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền giường", VALUE = myInfo.GIUONG.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.GIUONG) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền vận chuyển", VALUE = myInfo.VAN_CHUYEN.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAN_CHUYEN) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền BHYT thanh toán", VALUE = myInfo.BHXHTT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.BHXHTT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền BN cùng chi trả", VALUE = myInfo.BNCCT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.BNCCT) : "0.0" });
            // This row has no source field, so it always shows "0.0".
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền nguồn khác", VALUE = "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền BN thanh toán", VALUE = myInfo.BNTT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.BNTT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tiền ngoài định suất", VALUE = myInfo.NGOAI_QUY.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.NGOAI_QUY) : "0.0" });
            return datatongkqhd;
        }


        /// <summary>
        /// Builds the same caption/value shape as SetDataTongHop, but passes the extra lookup
        /// filters to GetReport_TongHopTC. It lists a different set of rows in a different order:
        /// outpatient and inpatient beds are separate rows, and the total cost comes after its
        /// parts.
        /// </summary>
        public static List<Grid_TongHop> SetDataTongHopTraCuu(string thang, int? nam, decimal UNIT_ID, string tuNgay, string denNgay, int noiTru, string bhyt, string ma_khoa, string mabv, int tuyen)
        {
            Report19_20_21_TongHop myInfo = Report19Controller.GetReport_TongHopTC(thang, nam, UNIT_ID, tuNgay, denNgay, noiTru, bhyt, ma_khoa, mabv, tuyen);
            List <Grid_TongHop> datatongkqhd = new List<Grid_TongHop>();
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng số bệnh nhân", VALUE = myInfo.TONG_BENH_NHAN.HasValue ? string.Format("{0:n0}", myInfo.TONG_BENH_NHAN) : "0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng số ngày ĐTrị", VALUE = myInfo.TONG_SO_NGAY_DIEU_TRI.HasValue ? string.Format("{0:n0}", myInfo.TONG_SO_NGAY_DIEU_TRI) : "0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Xét nghiệm", VALUE = myInfo.XET_NGHIEM.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.XET_NGHIEM) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "CĐHA", VALUE = myInfo.CDHA.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.CDHA) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Thăm dò chức năng", VALUE = myInfo.THAM_DO_CHUC_NANG.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THAM_DO_CHUC_NANG) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Thuốc trong DM BHYT", VALUE = myInfo.THUOC_BHYT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOC_BHYT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Thuốc K, thải ghép", VALUE = myInfo.THUOCK_THAI_GHEP.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOCK_THAI_GHEP) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Thuốc TT theo tỷ lệ", VALUE = myInfo.THUOC_TY_LE.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THUOC_TY_LE) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Máu", VALUE = myInfo.MAU.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.MAU) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Thủ thuật, phẫu thuật", VALUE = myInfo.THU_THUAT_PT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.THU_THUAT_PT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "DVKT cao", VALUE = myInfo.DVKT_CAO.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.DVKT_CAO) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "VTYT trong DM BHYT", VALUE = myInfo.VAT_TU_BHYT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAT_TU_BHYT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "VTYT TT theo tỷ lệ", VALUE = myInfo.VAT_TU_TY_LE.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAT_TU_TY_LE) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Vận chuyển", VALUE = myInfo.VAN_CHUYEN.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.VAN_CHUYEN) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Khám bệnh", VALUE = myInfo.KHAM_BENH.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.KHAM_BENH) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Giường ĐT ngoại trú", VALUE = myInfo.GIUONG_NGOAI_TRU.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.GIUONG_NGOAI_TRU) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Giường ĐT nội trú", VALUE = myInfo.GIUONG_NOI_TRU.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.GIUONG_NOI_TRU) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Tổng chi phí", VALUE = myInfo.TONG_CHI_PHI.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.TONG_CHI_PHI) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "BNTT", VALUE = myInfo.BNTT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.BNTT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "BHXH TT", VALUE = myInfo.BHXHTT.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.BHXHTT) : "0.0" });
            datatongkqhd.Add(new Grid_TongHop { CAPTION = "Ngoại quỹ ĐS", VALUE = myInfo.NGOAI_QUY.HasValue ? string.Format("{0:### ### ### ##0.##}", myInfo.NGOAI_QUY) : "0.0" });
            return datatongkqhd;
        }
        #endregion
    }
}
