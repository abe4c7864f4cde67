/*
 * Tests GetOption's static helpers with no database: option lists for year, period, quarter and
 * month filters, captions built from month lists and date ranges, and amounts written out in
 * Vietnamese words.
 */
using System;
using System.Linq;
using HIS_v2.BO.Reports;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class GetOptionTests
    {
        [Fact]
        public void FilterOptions()
        {
            // Years run down from the current year to 1967 as the last entry.
            var years = GetOption.GetOptionYear();
            Assert.Equal(DateTime.Today.Year, years.First().VALUE);
            Assert.Equal("1967", years.Last().TEXT);
            Assert.Equal(new[] { "Tháng", "Quý" }, GetOption.GetOptionThoiGian().Select(x => x.TEXT));
            Assert.Equal(new[] { "Ngày", "Tháng" }, GetOption.GetOptionGiaiDoan().Select(x => x.TEXT));
            Assert.Equal(4m, GetOption.GetOptionQuy().Last().VALUE);
            Assert.Equal(Enumerable.Range(1, 12).Select(m => m.ToString()), GetOption.GetOptionThang().Select(x => x.TEXT));
        }

        [Fact]
        public void PeriodCaptions()
        {
            Assert.Equal("I, II", GetOption.GetQuaterByMonth("01, 05,02"));
            // Null input gives an empty string, as does a month outside 1 to 12 for
            // GetMonthString.
            Assert.Equal("", GetOption.GetQuaterByMonth(null));
            Assert.Equal("03", GetOption.GetMonthString(3));
            Assert.Equal("", GetOption.GetMonthString(13));
            Assert.Equal(new[] { "02, 03, 04", "I, II" }, GetOption.GetQuaterByTuNgay_DenNgay("2024-02-10", "2024-04-01"));
        }

        [Fact]
        public void QuartersKeepEveryNumeralWhateverTheOrder()
        {
            // Quarters keep the order their months were given in rather than being sorted.
            Assert.Equal("II, I", GetOption.GetQuaterByMonth("04,01"));
            Assert.Equal("IV, III, II, I", GetOption.GetQuaterByMonth("12,07,04,01"));
        }

        [Fact]
        public void DateRangeCrossesTheYear()
        {
            // A range across the new year lists November to February and quarters IV then I; a
            // reversed range gives two empty strings.
            Assert.Equal(new[] { "11, 12, 01, 02", "IV, I" }, GetOption.GetQuaterByTuNgay_DenNgay("2024-11-01", "2025-02-01"));
            Assert.Equal(new[] { "", "" }, GetOption.GetQuaterByTuNgay_DenNgay("2025-02-01", "2024-11-01"));
        }

        [Fact]
        public void AmountInWords()
        {
            Assert.Equal("Một nghìn năm trăm đồng", GetOption.NumberToText(1500));
            Assert.Equal("Không đồng", GetOption.NumberToText(0));
        }

        /// <summary>
        /// The cases cover "mốt" for a final one after twenty, "lăm" for five after ten, "lẻ" for a
        /// missing tens digit, "Âm" for negatives, "nghìn tỷ" for a trillion and "không trăm lẻ"
        /// for an empty hundreds group.
        /// </summary>
        [Theory]
        [InlineData(21, "Hai mươi mốt đồng")]
        [InlineData(11, "Mười một đồng")]
        [InlineData(15, "Mười lăm đồng")]
        [InlineData(101, "Một trăm lẻ một đồng")]
        [InlineData(-1500, "Âm một nghìn năm trăm đồng")]
        [InlineData(1000000000000, "Một nghìn tỷ đồng")]
        [InlineData(1000001, "Một triệu không trăm lẻ một đồng")]
        public void AmountInWordsRules(decimal amount, string words)
        {
            Assert.Equal(words, GetOption.NumberToText(amount));
        }
    }
}
