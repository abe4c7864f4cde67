// Uses the library end to end on the database that db/start.sh starts: logs in with the seed user,
// adds and lists a department, and prints an amount in words.
using System;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.BO.Reports;

Console.WriteLine("Login: " + LoginController.Login("admin", "admin"));
new LoginController().LoadByUserID();
HIST_USERS user = LoginController.userInfor;
Console.WriteLine("User: " + user.FULL_NAME + ", " + user.HIST_UNITS.UNIT_NAME);

HIDM_KHOA_PHONG khoa = new HIDM_KHOA_PHONG { MA_BP = "K" + DateTime.Now.ToString("HHmmss"), TEN_BP = "Khoa Nội", UNIT_ID = user.UNIT_ID, ENABLED_FLAG = "Y", UPDATED_BY = user.USER_ID };
Console.WriteLine("Add department " + khoa.MA_BP + ": " + KhoaPhongController.UpdateKhoaPhong(khoa));
foreach (HIDM_KHOA_PHONG k in KhoaPhongController.GetListKP(0))
    Console.WriteLine("  " + k.MA_BP + " - " + k.TEN_BP);

Console.WriteLine("1250000: " + GetOption.NumberToText(1250000));
