/*
 * Links one role to one page by ROLE_ID and PAGE_ID, with a control string, a nullable active flag
 * and a nullable TIMES_UPDATED value.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIST_ROLE_PAGE
    {
        public decimal ROLE_ID { get; set; }
        public decimal PAGE_ID { get; set; }
        public string CONTROL_STRING { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public Nullable<decimal> TIMES_UPDATED { get; set; }
    }
}
