/*
 * Tests jobs that go through the Entities model: the controls a role may use on a page, the
 * reference lists cached in LoadFirstDataController's static fields, locking the signed-in user,
 * and the folder used for XML export. Several steps depend on LoginController's static session:
 * Login must run before LoadByUserID, which fills userInfor for the calls that follow. Most seed
 * inserts use ON CONFLICT DO NOTHING so the tests can run again.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.HIST;
using HIS_v2.BO.Models;
using HIS_v2.BO.XML;
using Xunit;

namespace HIS_v2.BO.Tests
{
    /// <summary>The jobs that read or save through the Entities model.</summary>
    public class EntitiesTests
    {
        [Fact]
        public void ControlsOfPageFromTheRolesRights()
        {
            // The functions are inserted out of id order and role 1 gets control string '101'. The
            // expected result, btnThem then btnXoa, matches reading the string position by
            // position against function ids 1, 2 and 3, returned in id order with btnSua left out.
            TestDb.Query("INSERT INTO hist_pages_menu (page_id, file_name, page_name) VALUES (701, 'DmThuoc', 'Thuốc') ON CONFLICT DO NOTHING;"
                + "INSERT INTO hist_page_functions VALUES (701, 3, 'btnXoa', 'Xóa'), (701, 1, 'btnThem', 'Thêm'), (701, 2, 'btnSua', 'Sửa') ON CONFLICT DO NOTHING;"
                + "INSERT INTO hist_role_page (role_id, page_id, control_string) VALUES (1, 701, '101') ON CONFLICT DO NOTHING");
            LoginController login = new LoginController();
            Assert.Equal(new[] { "btnThem", "btnXoa" }, login.GetControlsOfPage(1, "DmThuoc"));
            // An unknown page gives an empty list rather than null or an exception.
            Assert.Empty(login.GetControlsOfPage(1, "KhongCo"));
        }

        [Fact]
        public void ReferenceListsThroughTheModel()
        {
            TestDb.Query("INSERT INTO hidm_doi_tuong (ma_doi_tuong, dien_giai) VALUES ('BH', 'Bảo hiểm') ON CONFLICT DO NOTHING;"
                + "INSERT INTO hidm_duong_dung_vw (id_hidm_duong_dung, ma, ten) VALUES (711, 'U', 'Uống') ON CONFLICT DO NOTHING;"
                + "INSERT INTO hidm_dm_loai_duoc_vw (id_hidm_dm_loai_duoc, ma, ten, enabled_flag) VALUES (712, 'T', 'Tân dược', 'Y'), (713, 'D', 'Đông y', 'N') ON CONFLICT DO NOTHING");
            // Login then LoadByUserID set the session user before the lists are loaded.
            Assert.Equal("OK", LoginController.Login("admin", "admin"));
            new LoginController().LoadByUserID();
            // The return value is not checked; the call only makes sure that department KEF exists
            // for the department list.
            KhoaPhongController.UpdateKhoaPhong(new HIDM_KHOA_PHONG { MA_BP = "KEF", TEN_BP = "Khoa Dược", UNIT_ID = 1, ENABLED_FLAG = "Y" });
            LoadFirstDataController data = new LoadFirstDataController();

            data.LoadDataDT();
            // The element type of DataDoiTuong is not named here, so its properties are read
            // through reflection.
            Assert.Contains(((IEnumerable<object>)LoadFirstDataController.DataDoiTuong).Select(x => Get(x, "MA_DOI_TUONG") + ":" + Get(x, "DIEN_GIAI")), x => x == "BH:Bảo hiểm");
            List<LoadFirstDataController.KhoaPhongDDL> khoa = (List<LoadFirstDataController.KhoaPhongDDL>)data.GetKhoa();
            // The department list starts with an "all" entry and shows every other entry as code,
            // a dash and the name.
            Assert.Equal("-- Tất cả --", khoa[0].TEN_BP);
            Assert.Contains(khoa, x => x.TEN_BP == "KEF - Khoa Dược");
            data.LoadDataDD();
            Assert.Equal("--Tất cả--", LoadFirstDataController.lstDuongDung[0].TEXT);
            Assert.Contains(LoadFirstDataController.lstDuongDung, x => x.VALUE == 711 && x.TEXT == "Uống");
            data.LoadDataLD();
            // The list starts with a null-valued placeholder, and 713 is left out because its
            // enabled_flag is 'N'.
            Assert.Equal(new decimal?[] { null, 712 }, LoadFirstDataController.lstLoaiDuoc.Select(x => x.VALUE));
        }

        /// <summary>
        /// Reads a public property by name; GetProperty returns null for a missing name, so
        /// GetValue then throws NullReferenceException.
        /// </summary>
        private static object Get(object row, string property)
        {
            return row.GetType().GetProperty(property).GetValue(row);
        }

        [Fact]
        public void LockTheCurrentUser()
        {
            // The stored password is encrypted with the user id string, the same way the test
            // expects Login to check it.
            TestDb.Query("DELETE FROM hist_users WHERE user_id = 503; INSERT INTO hist_users (user_id, login_name, password, unit_id, dept_id, updated_by, enabled_flag) VALUES (503, 'doctor', '"
                + LoginController.GenPasswordEncript("503", "pw") + "', 1, 0, 1, 'Y')");
            Assert.Equal("OK", LoginController.Login("doctor", "pw"));
            new LoginController().LoadByUserID();
            // Saving the current user with false is expected to lock the account, so the next
            // login gets the locked-account message.
            LoginController.UpdateCurrentUser(LoginController.userInfor, false);
            Assert.Equal("Tài khoản đã bị khóa", LoginController.Login("doctor", "pw"));
        }

        [Fact]
        public void XmlExportFolderFromParameters()
        {
            // A fresh GUID-named folder keeps runs from colliding; XML_PATH points the export at
            // it.
            string folder = Path.Combine(Path.GetTempPath(), "his-xml-" + System.Guid.NewGuid().ToString("N"));
            TestDb.Query("DELETE FROM hist_parameters WHERE param_code = 'XML_PATH';"
                + "INSERT INTO hist_parameters (param_code, param_value) VALUES ('XML_PATH', '" + folder + "')");
            // The export is expected to create the folder even though no claim data was loaded
            // first.
            new ExportXML().XML_Export_4210();
            Assert.True(Directory.Exists(folder));
            Directory.Delete(folder, true);
        }
    }
}
