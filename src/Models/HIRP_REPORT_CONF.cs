/*
 * Flat row pairing a REPORT_CODE with a text group number and name and an optional ORDER_NO, so
 * ordering by GROUP_NO is by string and puts "10" before "9".
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIRP_REPORT_CONF
    {
        public string REPORT_CODE { get; set; }
        public string GROUP_NO { get; set; }
        public string GROUP_NAME { get; set; }
        public Nullable<decimal> ORDER_NO { get; set; }
    }
}
