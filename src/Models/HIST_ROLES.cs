/*
 * Describes a role with its type, scope, domain and unit. Two values are derived on read:
 * ENABLED_NUMBER from ENABLED_FLAG, and a Vietnamese scope label from SCOPE.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIST_ROLES : ActionTitle
    {
        public decimal ROLE_ID { get; set; }
        public string ROLE_DESC { get; set; }
        public string ROLE_TYPE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string SCOPE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public string IS_SUPPER { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }

        /// <summary>
        /// 1 only for the exact string "Y"; every other value, null included, gives 0.
        /// </summary>
        public int ENABLED_NUMBER
        {
            get { return ENABLED_FLAG == "Y" ? 1 : 0; }
        }

        /// <summary>
        /// Matches SCOPE against "A", "D" and "U" case-sensitively. With no default branch, any
        /// other value or null leaves x empty, so "D" gives "Theo mã bệnh viện" and "d" gives an
        /// empty string.
        /// </summary>
        public string SCOPE_NAME {
            get {
                string x = "";
                switch (SCOPE)
                {
                    case "A":
                        x = "Toàn hệ thống";
                        break;
                    case "D":
                        x = "Theo mã bệnh viện";
                        break;
                    case "U":
                        x = "Theo đơn vị";
                        break;
                }

                return x;
            } }
    }
}
