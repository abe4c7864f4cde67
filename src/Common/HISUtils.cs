using System;
using System.Globalization;

namespace HIS_v2.Common.Utils
{
    public class DropDownItem
    {
        public decimal? VALUE { get; set; }
        public string TEXT { get; set; }
    }

    public static class HISUtils
    {
        /// <summary>
        /// A "dd/MM/yyyy" date as the database's "yyyyMMdd" text; any other text is returned as it is.
        /// </summary>
        public static string GetDate(string date)
        {
            DateTime value;
            return DateTime.TryParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out value)
                ? value.ToString("yyyyMMdd") : date;
        }
    }
}
