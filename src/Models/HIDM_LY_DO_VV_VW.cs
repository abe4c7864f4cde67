/*
 * Holds one row of a read-only lookup shape: a required decimal key, a code and a name string,
 * language and domain strings, and an optional unit number.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_LY_DO_VV_VW
    {
        public decimal ID_HIDM_LY_DO_VV { get; set; }
        public string MA_LY_DO_VV { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
    }
}
