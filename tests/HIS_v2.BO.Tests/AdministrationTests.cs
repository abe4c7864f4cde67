/*
 * Runs the administration controllers against the test database through TestDb: pages with ordered
 * functions, roles with per-page rights strings, session menu access, units, dated parameters and
 * the start-up reference lists. Each test first deletes rows under its own names or ids so it can
 * run again, then creates data through the controllers and checks it with controller reads or raw
 * SQL scalars. AddPage and AddRole build the page, function and role chain that the access test
 * relies on. The access and reference-list tests log in first, because calls such as
 * GetControlsOfPage take no user and read the session user.
 */
using System.Collections.Generic;
using System.Linq;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class AdministrationTests
    {
        /// <summary>
        /// Creates an active page and gives its controls ORDER_ID 1, 2, … in argument order.
        /// PAGE_ID is read from the same object after UpdatePage, and the test below checks it is
        /// positive. Deleting by file_name first keeps reruns from leaving duplicate pages.
        /// </summary>
        private static decimal AddPage(string fileName, params string[] controls)
        {
            TestDb.Query("DELETE FROM hist_pages_menu WHERE file_name = '" + fileName + "'");
            HIST_PAGES_MENU page = new HIST_PAGES_MENU { FILE_NAME = fileName, PAGE_NAME = fileName, IS_ACTIVE = true, MODULE_ID = "HIDM" };
            Assert.Equal("OK", PageFunctionsController.UpdatePage(page));
            for (int i = 0; i < controls.Length; i++)
                Assert.Equal("OK", PageFunctionsController.UpdateFunction(new HIST_PAGE_FUNCTIONS { PAGE_ID = page.PAGE_ID, ORDER_ID = i + 1, CONTROL_NAME = controls[i] }));
            return page.PAGE_ID;
        }

        /// <summary>
        /// Recreates a role by description and then finds its generated id by scanning GetRoles for
        /// that description. Single throws if two roles share the name, which the delete step
        /// prevents. rights is a string of '0'/'1' characters, one per function of the page.
        /// </summary>
        private static decimal AddRole(string name, decimal pageId, string rights)
        {
            TestDb.Query("DELETE FROM hist_roles WHERE role_desc = '" + name + "'");
            Assert.Equal("OK", RolePagesController.UpdateRole(new HIST_ROLES { ROLE_DESC = name, ROLE_TYPE = name, ENABLED_FLAG = "Y", UNIT_ID = 1 }));
            decimal roleId = RolePagesController.GetRoles().Single(x => x.ROLE_DESC == name).ROLE_ID;
            Assert.Equal("OK", RolePagesController.UpdateRolePage(roleId, new List<FunctionSetting> { new FunctionSetting { PAGE_ID = pageId, CONTROL_STRING = rights } }));
            return roleId;
        }

        [Fact]
        public void PagesAndTheirFunctions()
        {
            decimal pageId = AddPage("DmPage", "btnA", "btnB");
            Assert.True(pageId > 0);
            Assert.Contains(PageFunctionsController.GetPage(), x => x.PAGE_ID == pageId && x.IS_ACTIVE == true);
            Assert.Equal(new[] { "btnA", "btnB" }, PageFunctionsController.GetPageFunctions(pageId).Select(x => x.CONTROL_NAME));
            // DeleteFunction takes the page id and the ORDER_ID, so 1 removes btnA and leaves only
            // btnB.
            Assert.Equal("OK", PageFunctionsController.DeleteFunction(pageId, 1));
            Assert.Equal(new[] { "btnB" }, PageFunctionsController.GetPageFunctions(pageId).Select(x => x.CONTROL_NAME));
            // DeletePage takes an array of ids, so several pages can be removed in one call.
            Assert.Equal("OK", PageFunctionsController.DeletePage(new[] { pageId }));
            Assert.DoesNotContain(PageFunctionsController.GetPage(), x => x.PAGE_ID == pageId);
        }

        [Fact]
        public void RolesAndTheirRights()
        {
            decimal pageId = AddPage("DmRole", "btnA", "btnB");
            decimal roleId = AddRole("Nhóm thử", pageId, "01");
            PageSetting setting = RolePagesController.GetPageSetting(roleId).First(x => x.PAGE_ID == pageId);
            Assert.Equal("01", setting.CONTROL_STRING);
            // CONTROL reads "btnA" even though the rights string is "01"; the test checks the
            // value as the controller returns it.
            Assert.Equal("btnA", setting.CONTROL);
            // Saving an empty list clears the role's rights. The page is still listed by
            // GetPageSetting, but its CONTROL_STRING becomes null, so the saved list replaces the
            // role's earlier settings.
            Assert.Equal("OK", RolePagesController.UpdateRolePage(roleId, new List<FunctionSetting>()));
            Assert.Null(RolePagesController.GetPageSetting(roleId).First(x => x.PAGE_ID == pageId).CONTROL_STRING);
            Assert.Equal("OK", RolePagesController.DeleteRole(new[] { roleId }));
            Assert.DoesNotContain(RolePagesController.GetRoles(), x => x.ROLE_ID == roleId);
        }

        [Fact]
        public void MenuAccessAndControlsOfTheSession()
        {
            decimal pageId = AddPage("DmAccess", "btn1", "btn2", "btn3", "btn4");
            // The password column is filled with GenPasswordEncript of the user id and "pw", so
            // Login("clerk", "pw") below returns OK.
            TestDb.Query("DELETE FROM hist_users WHERE user_id = 504; INSERT INTO hist_users (user_id, login_name, password, unit_id, dept_id, updated_by, enabled_flag) VALUES (504, 'clerk', '"
                + LoginController.GenPasswordEncript("504", "pw") + "', 1, 0, 1, 'Y')");
            decimal role1 = AddRole("Nhóm A", pageId, "010");
            decimal role2 = AddRole("Nhóm B", pageId, "0010");
            // User 504 gets both roles, so its rights on the one page come from two strings.
            TestDb.Query("INSERT INTO hist_user_role (user_id, role_id) VALUES (504, " + role1 + "), (504, " + role2 + ")");
            // Login followed by LoadByUserID sets the session user that GetControlsOfPage reads.
            Assert.Equal("OK", LoginController.Login("clerk", "pw"));
            new LoginController().LoadByUserID();

            HIST_USERS user = new HIST_USERS { USER_ID = 504 };
            // ControllerValidation and LoginController must both list exactly this one page for
            // the user.
            Assert.Equal(new[] { "DmAccess" }, new ControllerValidation().GetMenuAccess(user).Select(x => x.FILE_NAME));
            Assert.Equal(new[] { "DmAccess" }, new LoginController().GetMenuAccess(user).Select(x => x.FILE_NAME));
            // "010" or "0010" gives "0110": the second and third functions; the fourth has no bit.
            Assert.Equal(new[] { "btn2", "btn3" }, new ControllerValidation().GetControlsOfPage("DmAccess"));
            // A file name with no page for this user yields an empty list, not an error.
            Assert.Empty(new ControllerValidation().GetControlsOfPage("DmOther"));
        }

        [Fact]
        public void Units()
        {
            HIST_UNITS unit = new HIST_UNITS { UNIT_CODE = "BV99", UNIT_NAME = "Phòng khám", UNIT_LEVEL = 2, ENABLED_FLAG = "Y" };
            Assert.Equal("OK", UnitsController.InsertUnit(unit));
            // The new id is read back with max(unit_id) for the code. Setting it on the same
            // object makes the second InsertUnit change that row instead of adding one, as the
            // unit_name check shows.
            decimal unitId = (decimal)TestDb.Scalar("SELECT max(unit_id) FROM hist_units WHERE unit_code = 'BV99'");
            unit.UNIT_ID = unitId;
            unit.UNIT_NAME = "Phòng khám đa khoa";
            Assert.Equal("OK", UnitsController.InsertUnit(unit));
            Assert.Equal("Phòng khám đa khoa", TestDb.Scalar("SELECT unit_name FROM hist_units WHERE unit_id = " + unitId));
            // Unit 1 is the unit that the users and roles in these tests point at. Deleting it
            // returns this message instead of OK.
            Assert.Equal("Xóa đơn vị thất bại, đơn vị đang được sử dụng !", UnitsController.DeleteUnit(new[] { 1m }));
            Assert.Equal("OK", UnitsController.DeleteUnit(new[] { unitId }));
            Assert.Null(TestDb.Scalar("SELECT unit_id FROM hist_units WHERE unit_id = " + unitId));
        }

        [Fact]
        public void ParametersAndDatedValues()
        {
            TestDb.Query("DELETE FROM hist_parameters WHERE param_code = 'MUC_LUONG'");
            Assert.Equal("OK", ParametersController.UdpateParameters(new HIST_PARAMETERS { PARAM_CODE = "MUC_LUONG", PARAM_VALUE = "1490000", ENABLED_FLAG = "Y" }));
            HIST_PARAMETERS param = ParametersController.SearchParameters().lstParamters.Single(x => x.PARAM_CODE == "MUC_LUONG");
            // The dated value is tied to the parameter through the PARAM_ID found by the search
            // above.
            HIST_PARAMETERS_EFF_DATE dated = new HIST_PARAMETERS_EFF_DATE { PARAM_ID = param.PARAM_ID, EFFECT_DATE = "20240701", PARAM_VALUE = "2340000", ENABLED_FLAG = "Y" };
            Assert.Equal("OK", ParametersController.UpdateNgayThang(dated));
            // The second save has the same PARAM_ID and EFFECT_DATE but a new value. The search
            // then shows one row with the newer value, so a repeated date is updated, not
            // appended.
            dated.PARAM_VALUE = "2340001";
            Assert.Equal("OK", ParametersController.UpdateNgayThang(dated));
            Assert.Equal(new[] { "2340001" }, ParametersController.SearchParameters().lstParamDate.Where(x => x.PARAM_ID == param.PARAM_ID).Select(x => x.PARAM_VALUE));
            // Deleting the parameter also removes its dated rows. PostgreSQL count(*) comes back
            // as a long, hence the expected 0L.
            Assert.Equal("OK", ParametersController.DeletePARAM(new[] { param.PARAM_ID }));
            Assert.DoesNotContain(ParametersController.SearchParameters().lstParamters, x => x.PARAM_ID == param.PARAM_ID);
            Assert.Equal(0L, TestDb.Scalar("SELECT count(*) FROM hist_parameters_eff_date WHERE param_id = " + param.PARAM_ID));
        }

        [Fact]
        public void ReferenceLists()
        {
            // Empties the active-ingredient, supplier, maker and accident tables so the exact-list
            // checks below see only these rows. The other tables only gain rows, and user 505 is
            // skipped if it already exists.
            TestDb.Query("DELETE FROM hidm_hoat_chat; DELETE FROM hidm_nha_cc; DELETE FROM hidm_hang_sx; DELETE FROM tbyt_9324_dm_tai_nan_tt;"
                + "INSERT INTO hidm_benh_vien (ma_benh_vien, ten_benh_vien, enabled_flag) VALUES ('01001', 'BV A', 'Y'), ('01002', 'BV B', 'N');"
                + "INSERT INTO hidm_dvhc (ma_dvhc, ten_dvhc, enabled_flag) VALUES ('01', 'Hà Nội', 'Y');"
                + "INSERT INTO hidm_icd10 (ma_icd, ten_icd, enabled_flag) VALUES ('J00', 'Viêm mũi họng cấp', 'Y');"
                + "INSERT INTO hidm_hoat_chat (id_hoat_chat, ten_hc, enabled_flag) VALUES (801, 'Paracetamol', 'Y');"
                + "INSERT INTO hidm_nha_cc (id_nha_cc, ten_nha_cc, enabled_flag) VALUES (802, 'Công ty A', 'Y');"
                + "INSERT INTO hidm_hang_sx (id_hang_sx, ten_hang_sx, enabled_flag) VALUES (803, 'Hãng B', 'Y');"
                + "INSERT INTO tbyt_9324_dm_tai_nan_tt VALUES ('1', 'Tai nạn giao thông', NULL);"
                + "INSERT INTO hidm_khoa_phong (ma_bp, ten_bp, unit_id, enabled_flag) VALUES ('KRL', 'Khoa Răng', 1, 'Y');"
                + "INSERT INTO hist_users (user_id, login_name, full_name, unit_id, ma_bs) VALUES (505, 'bs', 'Bác sĩ Nam', 1, 'BS01') ON CONFLICT DO NOTHING");
            Assert.Equal("OK", LoginController.Login("admin", "admin"));
            new LoginController().LoadByUserID();
            LoadFirstDataController data = new LoadFirstDataController();
            data.LoadDataBV(); data.LoadDataBVUse(); data.LoadDataDVHC(); data.LoadDataDVHCUse(); data.LoadDataMB();
            data.LoadDataHC(); data.LoadDataNCC(); data.LoadDataHSX(); data.LoadDataTN(); data.LoadDataBS(); data.LoadDataKP();
            // One seeded hospital has flag 'Y' and one 'N', so the full list must be longer than
            // the in-use list.
            Assert.True(LoadFirstDataController.DTBenhVien.Rows.Count > LoadFirstDataController.DTBenhVienUse.Rows.Count);
            Assert.Contains(LoadFirstDataController.DTDMHCUSE.Rows.Cast<System.Data.DataRow>(), r => (string)r["TEN_DVHC"] == "Hà Nội");
            Assert.Contains(LoadFirstDataController.DataMaBenh.Rows.Cast<System.Data.DataRow>(), r => (string)r["MA_ICD"] == "J00");
            // Each dropdown list starts with a placeholder entry: for ingredients its VALUE is
            // null before 801, and the supplier and maker lists show the placeholder text first.
            Assert.Equal(new decimal?[] { null, 801 }, LoadFirstDataController.lstHoatchat.Select(x => x.VALUE));
            Assert.Equal(new[] { "--Tất cả--", "Công ty A" }, LoadFirstDataController.lstNCC.Select(x => x.TEXT));
            Assert.Equal(new[] { "--Tất cả--", "Hãng B" }, LoadFirstDataController.lstHangSX.Select(x => x.TEXT));
            Assert.Single(((System.Data.DataTable)LoadFirstDataController.DTTaiNan).Rows);
            Assert.Contains((IList<HIST_USERS_EX>)LoadFirstDataController.dataBacSy, x => x.MA_BS == "BS01");
            // The department list also begins with a placeholder, whose text has spaces inside the
            // dashes unlike the other lists.
            Assert.Equal("-- Tất cả --", ((List<LoadFirstDataController.KhoaPhongDDL>)LoadFirstDataController.DataKhoa)[0].TEN_BP);
            Assert.Contains((IList<HIDM_KHOA_PHONG>)data.GetAllKhoaPhong(), x => x.UNIT_ID == 1);
            // Get_tai_nan returns the same single accident row seeded above.
            Assert.Single(DichVuKhamController.Get_tai_nan().Rows);
        }
    }
}
