/*
 * Describes one menu page: its identity, up to three menu-level labels, ordering, an active flag,
 * link target and required permission. It also derives a display label for its module code. The
 * only logic is MODULE_TEXT, which is recomputed from MODULE_ID on every read.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIST_PAGES_MENU : ActionTitle
    {
        public decimal PAGE_ID { get; set; }
        public string PAGE_DESC { get; set; }
        public string FILE_NAME { get; set; }
        public string MENU_LEVEL_1 { get; set; }
        public string MENU_LEVEL_2 { get; set; }
        public string MENU_LEVEL_3 { get; set; }
        /// <summary>
        /// Nullable, so a page may carry no order value at all.
        /// </summary>
        public Nullable<decimal> ORDER_LEVEL { get; set; }
        public Nullable<bool> IS_ACTIVE { get; set; }
        public string MODULE_ID { get; set; }
        public string JQUERY_CLASS { get; set; }
        public string HREF_URL { get; set; }
        public string PAGE_NAME { get; set; }
        public decimal PERMISSION_REQUIRE { get; set; }

        /// <summary>
        /// Maps MODULE_ID to a fixed Vietnamese label by exact, case-sensitive match. For example
        /// "HIKB" gives "Khám bệnh", while "hikb", an unlisted code or null falls to default and
        /// gives an empty string.
        /// </summary>
        public string MODULE_TEXT
        {
            get
            {
                string x = "";
                switch (MODULE_ID)
                {
                    case "HIST":
                        x = "Quản trị hệ thống";
                        break;
                    case "HIDM":
                        x = "Danh mục";
                        break;
                    case "HIKH":
                        x = "Quản lý dược";
                        break;
                    case "HISE":
                        x = "Tra cứu thông tin";
                        break;
                    case "HIKB":
                        x = "Khám bệnh";
                        break;
                    case "HIRP":
                        x = "Báo cáo";
                        break;
                    default:
                        x = "";
                        break;
                }

                return x;
            }
        }
    }
}
