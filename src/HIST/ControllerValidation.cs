/*
 * Works out which page controls and menu pages a user may reach. GetControlsOfPage reads
 * permission and function tables held statically by LoginController, merges the permission strings
 * for one page into a single character mask and maps it by position onto that page's functions.
 * GetMenuAccess asks an Oracle package procedure for a user's pages. Both log the exception
 * message and return an empty list on any failure.
 */
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DalmevexMES.Common.DBHelper;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.Models;

namespace HIS_v2.BO.HIST
{
    public class ControllerValidation
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Static and reassigned on every call, so all instances share the reference.
        /// </summary>
        private static DataTable permissionsByUID;
        private static DataTable functionsByUserId;

        /// <summary>
        /// Returns an empty list when no permission row matches the page or when anything throws,
        /// such as a null table or an unparsable PAGE_ID.
        /// </summary>
        public List<string> GetControlsOfPage(string controller)
        {
            try
            {
                List<string> controls = new List<string>();
                DataTable pageRows = new DataTable();
                pageRows.Columns.Add("USER_ID", typeof(string));
                pageRows.Columns.Add("ROLE_ID", typeof(string));
                pageRows.Columns.Add("CONTROL_STRING", typeof(string));
                pageRows.Columns.Add("FILE_NAME", typeof(string));

                // LoginController's static table, which is shared by all callers.
                permissionsByUID = LoginController.permissionsByUserId;

                foreach (DataRow permission in permissionsByUID.Rows)
                {
                    // Both names are upper-cased, so this match ignores letter case.
                    string FILE_NAME = permission["FILE_NAME"].ToString().ToUpper();
                    string _controller = controller.ToUpper();
                    if (FILE_NAME == _controller)
                    {
                        DataRow r = pageRows.NewRow();
                        r["USER_ID"] = permission["USER_ID"];
                        r["ROLE_ID"] = permission["ROLE_ID"];
                        r["CONTROL_STRING"] = permission["CONTROL_STRING"];
                        r["FILE_NAME"] = permission["FILE_NAME"];

                        pageRows.Rows.Add(r);
                    }
                }

                if (pageRows.Rows.Count > 0)
                {
                    int maxLength = 0;
                    for (int i = 0; i <= pageRows.Rows.Count - 1; i++)
                    {
                        int length = pageRows.Rows[i]["CONTROL_STRING"].ToString().Length;
                        if (i == 0)
                            maxLength = length;
                        else
                        {
                            if (length > maxLength)
                                maxLength = length;
                        }
                    }
            
                    string TOTAL = "";
                    // Each position takes the first '1' found across rows, else the last character
                    // any row has there, else '0'; strings '101' and '0110' give TOTAL '1110'.
                    for (int i = 0; i <= maxLength - 1; i++)
                    {
                        string value = "0";
                        for (int p = 0; p <= pageRows.Rows.Count - 1; p++)
                        {
                            string str = pageRows.Rows[p]["CONTROL_STRING"].ToString();
                            // Checks that position i exists in this row's string.
                            if ((i + 1) <= str.Length)
                            {
                                value = str.Substring(i, 1);
                                // Breaking here makes a position granted if any one row grants it.
                                if (value == "1")
                                    break;
                            }
                        }
                        TOTAL += value;
                    }
                    List<HIST_PAGE_FUNCTIONS> functions = new List<HIST_PAGE_FUNCTIONS>();
                    functionsByUserId = LoginController.functionsByUserId;
                    foreach (DataRow row in functionsByUserId.Rows)
                    {
                        // This match compares FILE_NAME exactly, without upper-casing.
                        if(row["FILE_NAME"].ToString() == controller)
                        {
                            HIST_PAGE_FUNCTIONS f = new HIST_PAGE_FUNCTIONS();
                            f.CONTROL_DESC = row["CONTROL_DESC"].ToString();
                            f.CONTROL_NAME = row["CONTROL_NAME"].ToString();
                            // decimal.Parse throws on empty or non-numeric text, ending the whole
                            // call through the outer catch.
                            f.PAGE_ID = decimal.Parse(row["PAGE_ID"].ToString()) ;
                            f.ORDER_ID = decimal.Parse(row["ORDER_ID"].ToString()) ;
                            functions.Add(f);
                        }
                    }  
                    // Function i takes mask character i, so row order in the function table
                    // decides each control's bit, and ORDER_ID is not used to sort; TOTAL '1110'
                    // with functions A, B, C, D yields A, B, C.
                    for (int i = 0; i <= functions.Count - 1; i++)
                    {
                        int bit = 0;
                        // A mask shorter than the function list makes Substring throw and a
                        // non-digit makes int.Parse throw; both are swallowed, leaving bit 0 so
                        // that control is left out.
                        try
                        {
                            bit = int.Parse(TOTAL.Substring(i, 1));
                        }
                        catch { }
                        if (bit == 1)
                        {
                            controls.Add(functions[i].CONTROL_NAME);
                        }
                    }
                    return controls;
                }

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new List<string>();
        }

        /// <summary>
        /// Returns the pages the procedure yields for user.USER_ID; a null user throws inside the
        /// try and gives an empty list.
        /// </summary>
        public IList<HIST_PAGES_MENU> GetMenuAccess(HIST_USERS user)
        {
            try
            {
                // p_OUT_PAGE is an output ref cursor; p_USER_ID passes the id as Int32.
                List<OracleParameter> parameters = new List<OracleParameter>
                {
                        new OracleParameter("p_OUT_PAGE", OracleDbType.RefCursor, null, ParameterDirection.Output),
                        new OracleParameter("p_USER_ID", OracleDbType.Int32, user.USER_ID, ParameterDirection.Input)
                    };

                //Gọi proc trả list
                return DatabaseOracle.ExecuteProcToList<HIST_PAGES_MENU>("HIST_PKG.PRC_HIST_GET_PAGE_ACCESS", parameters);

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            return new List<HIST_PAGES_MENU>();
        }


    }
}
