/*
 * Saves stock vouchers, their lines and the per-item balance rows through stored procedures in
 * HIKH_NHAP_HANG_PKG. Update and UpdateByKham write the header first, take the voucher ID from the
 * p_OUT output, attach lines to that ID and then move balance quantities and amounts through the
 * private NhapXuatKho writer, which DeleteByLK also uses to add stock back. Update moves balances
 * only when the status crosses to or from "A", keyed by lot number. UpdateByKham and DeleteByLK
 * subtract or add unconditionally, keyed by expiry. Every string-returning method reports success
 * as "OK", which it gives when the procedure returns -1, and otherwise returns a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DalmevexMES.Common.DBHelper;
using Oracle.ManagedDataAccess.Client;
using HIS_v2.BO.Models;
using HIS_v2.BO.HIST;
using System.Reflection;
using HIS_v2.Common.Utils;
using System.Collections;
using log4net;

namespace HIS_v2.BO.HIDM
{
    /// <summary>
    /// All members are static and keep no state between calls apart from the logger, so each call
    /// builds its own parameter lists and reads everything it needs from the database or its
    /// arguments.
    /// </summary>
    public class NhapXuatKhoController
    {

        /// <summary>
        /// The log4net logger for this type. Each catch block writes to it before turning the
        /// exception into a return value or rethrowing it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The signed-in user, read from LoginController.userInfor on each use.
        /// </summary>
        private static HIST_USERS user { get { return LoginController.userInfor; } }

        /// <summary>
        /// Saves a voucher header and, depending on whether it is new, on loaiNhap and on how its
        /// status changed, copies template lines onto it and adjusts batch balances. LOAI_NX
        /// decides the direction: for type 1, reaching status "A" adds stock and leaving "A"
        /// removes it; any other type does the reverse. The returned string is "OK" or a message,
        /// and data.ID_BD_KHO is overwritten with the saved ID.
        /// </summary>
        public static string Update(HIKH_NHAP_XUAT data, int loaiNhap)
        {
            // One list is cleared and refilled for several procedure calls in turn. The header
            // save reads p_OUT back out of this same list, so it must not be cleared between that
            // call and the int.Parse.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            string mes = "";
            try
            {
                // Holds the status stored in the database before this save, and stays "" for a new
                // voucher. It is compared against data.TRANG_THAI further down to detect a change
                // of status.
                string trangthai = "";
                // The incoming ID is kept because data.ID_BD_KHO is replaced by the procedure's
                // output after the save. ID == 0 is how the line-copy blocks below know the
                // voucher is new.
                decimal ID = data.ID_BD_KHO;
                if (data.ID_BD_KHO > 0)
                {
                    HIKH_NHAP_XUAT ctNX;
                    // The old row must be read before PRC_HIKH_NHAP_XUAT_UPDATE runs; reading it
                    // afterwards would return the new status and no status change would ever be
                    // seen.
                    lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_GEBYID", lstParam).FirstOrDefault();
                    // The procedure is expected to return the voucher for an existing ID. With no
                    // row, FirstOrDefault gives null, this line throws, and the catch returns the
                    // exception text before anything is written.
                    trangthai = ctNX.TRANG_THAI;
                }
                lstParam.Clear();
                // The header parameters are taken straight from data; an ID of 0 here is the
                // new-voucher case, and the procedure hands back the resulting ID through p_OUT.
                lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KY", OracleDbType.Decimal, data.ID_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KHO", OracleDbType.Decimal, data.ID_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_NX", OracleDbType.Decimal, data.LOAI_NX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_THUOC", OracleDbType.Decimal, data.LOAI_THUOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_XUAT", OracleDbType.Decimal, data.LOAI_XUAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_PHIEU", OracleDbType.Varchar2, data.SO_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_LAM_VIEC", OracleDbType.Varchar2, data.NGAY_LAM_VIEC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_CHUNG_TU", OracleDbType.Varchar2, data.SO_CHUNG_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_CHUNG_TU", OracleDbType.Varchar2, data.NGAY_CHUNG_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_GIAO", OracleDbType.Varchar2, data.NGUOI_GIAO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_NHAN", OracleDbType.Varchar2, data.NGUOI_NHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THUE_SUAT_VAT", OracleDbType.Decimal, data.THUE_SUAT_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TONG_TIEN_KO_VAT", OracleDbType.Decimal, data.TONG_TIEN_KO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TONG_TIEN_CO_VAT", OracleDbType.Decimal, data.TONG_TIEN_CO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MO_TA", OracleDbType.Varchar2, data.MO_TA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, data.TRANG_THAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, data.UPDATED_BY, ParameterDirection.Input));
                // The audit dates go as OracleDbType.Date, while NGAY_LAM_VIEC and NGAY_CHUNG_TU
                // above go as Varchar2 strings in whatever format the caller supplied.
                lstParam.Add(new OracleParameter("p_UPDATE_DATE", OracleDbType.Date, data.UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATED_BY", OracleDbType.Decimal, data.CREATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATION_DATE", OracleDbType.Date, data.CREATION_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_BY", OracleDbType.Decimal, data.AUTH_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_DATE", OracleDbType.Date, data.AUTH_DATE, ParameterDirection.Input));
                // Output-only parameter with no input value; after the call its Value carries the
                // voucher ID that the following lines and balance steps all use.
                lstParam.Add(new OracleParameter("p_OUT", OracleDbType.Decimal, ParameterDirection.Output));
                // Only this header call's return value decides the final message. The line and
                // balance steps below can still make the method fail by throwing into the catch.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_UPDATE", lstParam);
                // A null or non-integer output makes int.Parse throw, which the catch turns into
                // the returned message.
                data.ID_BD_KHO = int.Parse(lstParam.Where(x => x.ParameterName == "p_OUT").FirstOrDefault().Value.ToString());
                // New voucher with loaiNhap 0: every row returned for the voucher's LOAI_THUOC is
                // copied onto it as a line. An existing voucher (ID > 0) skips this, so saving it
                // again does not duplicate lines.
                if (ID == 0 && loaiNhap == 0)
                {
                    IList<HIKH_NHAP_XUAT_CT> ctNX;
                    List<OracleParameter> lstParamCT = new List<OracleParameter>();
                    // LOAI_THUOC filters which rows the procedure offers as the starting set of
                    // lines.
                    lstParamCT.Add(new OracleParameter("p_LOAI", OracleDbType.Decimal, data.LOAI_THUOC, ParameterDirection.Input));
                    lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NX_CT_GETINSERT", lstParamCT);

                    foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                    {
                        lstParam.Clear();
                        // The line key comes from each returned row's ID_BD_KHO_CT property.
                        // UpdateCT, by contrast, reads ID_DB_KHO_CT for the same parameter.
                        lstParam.Add(new OracleParameter("p_ID_DB_KHO_CT", OracleDbType.Decimal, item.ID_BD_KHO_CT, ParameterDirection.Input));
                        // data.ID_BD_KHO already holds the value from p_OUT, so each copied line
                        // is attached to the voucher just saved, not to the incoming 0.
                        lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, item.TRANG_THAI, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, item.MA_HANG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, item.TEN_HANG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, item.HAM_LUONG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HOAT_CHAT", OracleDbType.Varchar2, item.HOAT_CHAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, item.QUY_CACH, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DVT", OracleDbType.Varchar2, item.DVT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, item.HAN_DUNG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, item.ID_HANG_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, item.TEN_HANG_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, item.ID_NUOC_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, item.TEN_NUOC_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LUONG_TT", OracleDbType.Decimal, item.SO_LUONG_TT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DON_GIA_KO_VAT", OracleDbType.Decimal, item.DON_GIA_KO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_THANH_TIEN_KO_VAT", OracleDbType.Decimal, item.THANH_TIEN_KO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DON_GIA_CO_VAT", OracleDbType.Decimal, item.DON_GIA_CO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_THANH_TIEN_CO_VAT", OracleDbType.Decimal, item.THANH_TIEN_CO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_DANG_KY", OracleDbType.Varchar2, item.SO_DANG_KY, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_QD_BV", OracleDbType.Varchar2, item.SO_QD_BV, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LUONG_SS", OracleDbType.Decimal, item.SO_LUONG_SS, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_VAT", OracleDbType.Decimal, item.VAT, ParameterDirection.Input));
                        // The return value of each line write is not read, so the loop continues
                        // through every template row whatever each call returns.
                        DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_UPDATE", lstParam);
                    }
                }

                // New voucher with loaiNhap 1: like the loaiNhap 0 case, but the rows come from
                // PRC_HIKH_NX_CT_GETDTINSERT, which also takes a period string built from the
                // voucher's document date.
                if (ID == 0 && loaiNhap == 1)
                {
                    // Builds "MM/YYYY" from a NGAY_CHUNG_TU whose first six characters are year
                    // then month: characters 4–5 become the month and characters 0–3 the year. A
                    // string shorter than six characters makes Substring throw, but only after the
                    // header has been saved.
                    string kyValue = data.NGAY_CHUNG_TU.Substring(4, 2) + "/" + data.NGAY_CHUNG_TU.Substring(0, 4);
                    IList<HIKH_NHAP_XUAT_CT> ctNX;
                    List<OracleParameter> lstParamCT = new List<OracleParameter>();
                    lstParamCT.Add(new OracleParameter("p_LOAI", OracleDbType.Decimal, data.LOAI_THUOC, ParameterDirection.Input));
                    // The built period string is passed as p_VALUE_KY, alongside LOAI_THUOC, to
                    // choose which rows are copied.
                    lstParamCT.Add(new OracleParameter("p_VALUE_KY", OracleDbType.Varchar2, kyValue, ParameterDirection.Input));
                    lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    // These rows are copied with the same line-write loop as the loaiNhap 0
                    // branch, again keyed by each row's ID_BD_KHO_CT.
                    ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NX_CT_GETDTINSERT", lstParamCT);

                    foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                    {
                        lstParam.Clear();
                        lstParam.Add(new OracleParameter("p_ID_DB_KHO_CT", OracleDbType.Decimal, item.ID_BD_KHO_CT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, item.TRANG_THAI, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, item.MA_HANG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, item.TEN_HANG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, item.HAM_LUONG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HOAT_CHAT", OracleDbType.Varchar2, item.HOAT_CHAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, item.QUY_CACH, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DVT", OracleDbType.Varchar2, item.DVT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, item.HAN_DUNG, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, item.ID_HANG_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, item.TEN_HANG_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, item.ID_NUOC_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, item.TEN_NUOC_SX, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LUONG_TT", OracleDbType.Decimal, item.SO_LUONG_TT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DON_GIA_KO_VAT", OracleDbType.Decimal, item.DON_GIA_KO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_THANH_TIEN_KO_VAT", OracleDbType.Decimal, item.THANH_TIEN_KO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_DON_GIA_CO_VAT", OracleDbType.Decimal, item.DON_GIA_CO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_THANH_TIEN_CO_VAT", OracleDbType.Decimal, item.THANH_TIEN_CO_VAT, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_DANG_KY", OracleDbType.Varchar2, item.SO_DANG_KY, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_QD_BV", OracleDbType.Varchar2, item.SO_QD_BV, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_SO_LUONG_SS", OracleDbType.Decimal, item.SO_LUONG_SS, ParameterDirection.Input));
                        lstParam.Add(new OracleParameter("p_VAT", OracleDbType.Decimal, item.VAT, ParameterDirection.Input));
                        DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_UPDATE", lstParam);
                    }
                }

                // Type 1 adds stock when the voucher reaches status "A" and removes it when the
                // voucher leaves "A". Any other LOAI_NX takes the else branch, which moves stock
                // the opposite way.
                if (data.LOAI_NX == 1)
                {
                    // Runs only when the status crosses into "A". A new voucher saved directly as
                    // "A" qualifies, because trangthai is still "". Re-saving a voucher that is
                    // already "A" does nothing, so stock is not counted twice.
                    if (data.ID_BD_KHO > 0 && data.TRANG_THAI == "A" && trangthai != "A")
                    {
                        IList<HIKH_NHAP_XUAT_CT> ctNX;
                        List<OracleParameter> lstParamCT = new List<OracleParameter>();
                        lstParamCT.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        // The lines are read back from the database by the saved ID, so lines
                        // copied in the steps above are included. Changes the caller made to lines
                        // but did not save are not included.
                        ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_GET", lstParamCT);
                        foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                        {
                            // Lines with zero or negative quantity are skipped and leave balances
                            // untouched.
                            if (item.SO_LUONG_TT > 0)
                            {
                                IList<HIKH_TON_KHO_CT> tonkho;
                                HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                                lstParamCT = new List<OracleParameter>();
                                lstParamCT.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                                // The balance row is looked up by item, unit and lot number
                                // (SO_LO), not by expiry. UpdateByKham and DeleteByLK use the
                                // expiry-based GET2 procedure instead.
                                tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET", lstParamCT);
                                if (tonkho != null && tonkho.Count > 0)
                                {
                                    // If several rows match, only the first is adjusted.
                                    dataTK = tonkho.FirstOrDefault();
                                    // The balance row's expiry is overwritten with the line's
                                    // HAN_DUNG before it is written back.
                                    dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                                    // Quantity and amount are added in place: a balance of 10
                                    // units worth 200000, plus a line of 4 units worth 80000, is
                                    // written back as 14 units worth 280000.
                                    dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK + item.SO_LUONG_TT;
                                    dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK + item.THANH_TIEN_CO_VAT;
                                    NhapXuatKho(dataTK);
                                }
                                else
                                {
                                    // No balance exists for this item, unit and lot, so a new row
                                    // is built. ID_TON_KHO 0 lets NhapXuatKho's update procedure
                                    // insert it, with the line's quantity and amount as its
                                    // opening figures.
                                    dataTK.ID_TON_KHO = 0;
                                    // The store comes from the voucher header and the item comes
                                    // from the line.
                                    dataTK.ID_KHO = data.ID_KHO;
                                    // UNIT_ID goes through ToString and decimal.Parse, so its text
                                    // must parse as a decimal in the current culture or this
                                    // throws into the catch.
                                    dataTK.UNIT_ID = decimal.Parse(data.UNIT_ID.ToString());
                                    dataTK.ID_MAT_HANG = item.ID_HANG_HOA;
                                    // The period is set to 1 here instead of being taken from the
                                    // voucher's ID_KY.
                                    dataTK.ID_KY = 1;
                                    dataTK.SO_LO = item.SO_LO;
                                    dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                                    dataTK.SO_LUONG_DK = item.SO_LUONG_TT;
                                    dataTK.SO_TIEN_DK = item.THANH_TIEN_CO_VAT;
                                    // The movement and closing columns all start at zero; only the
                                    // opening quantity and amount carry the line's figures.
                                    dataTK.SO_LUONG_NHAP = 0;
                                    dataTK.SO_TIEN_NHAP = 0;
                                    dataTK.SO_LUONG_XUAT = 0;
                                    dataTK.SO_TIEN_XUAT = 0;
                                    dataTK.SO_LUONG_CK = 0;
                                    dataTK.SO_TIEN_CK = 0;
                                    // Today's date is formatted as dd/MM/yyyy and passed through
                                    // HISUtils.GetDate, and the result is stored as the receipt
                                    // date.
                                    dataTK.NGAY_NHAP = HISUtils.GetDate(DateTime.Now.ToString("dd/MM/yyyy"));
                                    // ID_NGUON and YYMM are written as zero for rows created here.
                                    dataTK.ID_NGUON = 0;
                                    dataTK.YYMM = 0;
                                    NhapXuatKho(dataTK);
                                }
                            }
                        }
                    }
                    else if (data.ID_BD_KHO > 0 && data.TRANG_THAI != "A" && trangthai == "A")
                    {
                        IList<HIKH_NHAP_XUAT_CT> ctNX;
                        List<OracleParameter> lstParamCT = new List<OracleParameter>();
                        lstParamCT.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_GET", lstParamCT);
                        foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                        {
                            if (item.SO_LUONG_TT > 0)
                            {
                                IList<HIKH_TON_KHO_CT> tonkho;
                                HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                                lstParamCT = new List<OracleParameter>();
                                lstParamCT.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                                tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET", lstParamCT);
                                if (tonkho != null && tonkho.Count > 0)
                                {
                                    dataTK = tonkho.FirstOrDefault();
                                    dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                                    // Example: a balance of 14 units worth 280000, minus a line of
                                    // 4 units worth 80000, is written back as 10 units worth
                                    // 200000.
                                    dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK - item.SO_LUONG_TT;
                                    dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK - item.THANH_TIEN_CO_VAT;
                                    NhapXuatKho(dataTK);
                                    // The row is written first and then deleted when the quantity
                                    // is exactly zero. A balance that ends below zero is kept with
                                    // its negative figures, and the amount is not checked.
                                    if (dataTK.SO_LUONG_DK == 0)
                                    {
                                        // A new list is assigned here instead of calling Clear.
                                        lstParam = new List<OracleParameter>();
                                        lstParam.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                                        lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                                        lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                                        // The delete uses the same item, unit and lot key as the
                                        // lookup, so it removes the row that was just written.
                                        DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_DELETE", lstParam);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For any type other than 1, reaching "A" removes stock. A missing balance row
                    // is left alone, so nothing is created and nothing goes negative for that
                    // item.
                    if (data.ID_BD_KHO > 0 && data.TRANG_THAI == "A" && trangthai != "A")
                    {
                        IList<HIKH_NHAP_XUAT_CT> ctNX;
                        List<OracleParameter> lstParamCT = new List<OracleParameter>();
                        lstParamCT.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_GET", lstParamCT);
                        foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                        {
                            if (item.SO_LUONG_TT > 0)
                            {
                                IList<HIKH_TON_KHO_CT> tonkho;
                                HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                                lstParamCT = new List<OracleParameter>();
                                lstParamCT.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                                tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET", lstParamCT);
                                if (tonkho != null && tonkho.Count > 0)
                                {
                                    dataTK = tonkho.FirstOrDefault();
                                    dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                                    // Subtracted in place, with the same arithmetic as the
                                    // leaving-"A" case for type 1. A result of zero is written and
                                    // kept, because this branch has no delete step.
                                    dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK - item.SO_LUONG_TT;
                                    dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK - item.THANH_TIEN_CO_VAT;
                                    NhapXuatKho(dataTK);
                                }
                            }
                        }
                    }
                    else if (data.ID_BD_KHO > 0 && data.TRANG_THAI != "A" && trangthai == "A")
                    {
                        IList<HIKH_NHAP_XUAT_CT> ctNX;
                        List<OracleParameter> lstParamCT = new List<OracleParameter>();
                        lstParamCT.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_GET", lstParamCT);
                        foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                        {
                            if (item.SO_LUONG_TT > 0)
                            {
                                IList<HIKH_TON_KHO_CT> tonkho;
                                HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                                lstParamCT = new List<OracleParameter>();
                                lstParamCT.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, item.SO_LO, ParameterDirection.Input));
                                lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                                tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET", lstParamCT);
                                // As in the other branches, only an existing row is adjusted;
                                // nothing is created when the lookup is empty.
                                if (tonkho != null && tonkho.Count > 0)
                                {
                                    dataTK = tonkho.FirstOrDefault();
                                    dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                                    dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK + item.SO_LUONG_TT;
                                    dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK + item.THANH_TIEN_CO_VAT;
                                    NhapXuatKho(dataTK);
                                }
                            }
                        }
                    }
                }

                // The insert or update wording is chosen from data.ID_BD_KHO after it was
                // overwritten by p_OUT, not from the ID the caller passed in.
                mes = result == -1 ? "OK" : (data.ID_BD_KHO == 0 ? "Thêm mới " : "Cập nhật ") + "chứng từ thất bại !";
            }
            catch (Exception ex)
            {
                // Any exception from the reads, writes, parsing or NhapXuatKho ends the method
                // here. Its message is returned in place of "OK", and steps that ran before the
                // exception are not undone here.
                log.Error(ex.Message);
                mes = ex.Message;
            }
            return mes;
        }

        /// <summary>
        /// Saves a voucher header with the caller's own lines and takes each line's quantity and
        /// amount off the matching balance. Unlike Update, it does not look at status or LOAI_NX,
        /// does not copy template lines, and finds balances by expiry rather than by lot.
        /// </summary>
        public static string UpdateByKham(HIKH_NHAP_XUAT data, List<HIKH_NHAP_XUAT_CT> lstCT)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            string mes = "";
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KY", OracleDbType.Decimal, data.ID_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KHO", OracleDbType.Decimal, data.ID_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_NX", OracleDbType.Decimal, data.LOAI_NX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_THUOC", OracleDbType.Decimal, data.LOAI_THUOC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_LOAI_XUAT", OracleDbType.Decimal, data.LOAI_XUAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_PHIEU", OracleDbType.Varchar2, data.SO_PHIEU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_LAM_VIEC", OracleDbType.Varchar2, data.NGAY_LAM_VIEC, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_CHUNG_TU", OracleDbType.Varchar2, data.SO_CHUNG_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_CHUNG_TU", OracleDbType.Varchar2, data.NGAY_CHUNG_TU, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_GIAO", OracleDbType.Varchar2, data.NGUOI_GIAO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGUOI_NHAN", OracleDbType.Varchar2, data.NGUOI_NHAN, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THUE_SUAT_VAT", OracleDbType.Decimal, data.THUE_SUAT_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TONG_TIEN_KO_VAT", OracleDbType.Decimal, data.TONG_TIEN_KO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TONG_TIEN_CO_VAT", OracleDbType.Decimal, data.TONG_TIEN_CO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MO_TA", OracleDbType.Varchar2, data.MO_TA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, data.TRANG_THAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATED_BY", OracleDbType.Decimal, data.UPDATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UPDATE_DATE", OracleDbType.Date, data.UPDATE_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATED_BY", OracleDbType.Decimal, data.CREATED_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CREATION_DATE", OracleDbType.Date, data.CREATION_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_BY", OracleDbType.Decimal, data.AUTH_BY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_AUTH_DATE", OracleDbType.Date, data.AUTH_DATE, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_OUT", OracleDbType.Decimal, ParameterDirection.Output));
                // The same header procedure and parameters as Update. Its return value alone
                // decides the final message.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_UPDATE", lstParam);
                // The saved voucher ID replaces data.ID_BD_KHO and is given to every line below. A
                // null output makes this line throw into the catch.
                data.ID_BD_KHO = int.Parse(lstParam.Where(x => x.ParameterName == "p_OUT").FirstOrDefault().Value.ToString());

                // Lines and balances are handled only when the procedure returned a positive ID.
                if (data.ID_BD_KHO > 0)
                {
                    foreach (HIKH_NHAP_XUAT_CT item in lstCT)
                    {
                        // Every line is attached to the saved voucher, whatever header ID it
                        // carried before.
                        item.ID_BD_KHO = data.ID_BD_KHO;
                        // HAN_DUNG is replaced by HISUtils.GetDate's result before saving, so the
                        // converted expiry is both stored on the line and used as the balance
                        // lookup key.
                        item.HAN_DUNG = HISUtils.GetDate(item.HAN_DUNG);
                        // A line that is not saved stops the voucher before its stock moves.
                        string ct = UpdateCT(item);
                        // Lines already handled keep their saved rows and balance changes, and the
                        // later lines are not processed.
                        if (ct != "OK") return ct;
                        IList<HIKH_TON_KHO_CT> tonkho;
                        HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                        List<OracleParameter> lstParamTK = new List<OracleParameter>();
                        lstParamTK.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                        lstParamTK.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                        // The balance is matched by item, unit and expiry (GET2). DeleteByLK uses
                        // the same key to find the row again when it adds the stock back.
                        lstParamTK.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, item.HAN_DUNG, ParameterDirection.Input));
                        lstParamTK.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET2", lstParamTK);
                        // A line with no matching balance is saved but moves no stock. Zero
                        // quantities are not skipped here.
                        if (tonkho != null && tonkho.Count > 0)
                        {
                            dataTK = tonkho.FirstOrDefault();
                            dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                            // Example: a balance of 50 units worth 500000, minus a line of 5 units
                            // worth 50000, is written back as 45 units worth 450000. Nothing stops
                            // it going below zero, and a zero balance is kept.
                            dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK - item.SO_LUONG_TT;
                            dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK - item.THANH_TIEN_CO_VAT;
                            NhapXuatKho(dataTK);
                        }
                    }
                }

                // Same message rule as Update; an early return from the line loop bypasses it.
                mes = result == -1 ? "OK" : (data.ID_BD_KHO == 0 ? "Thêm mới " : "Cập nhật ") + "chứng từ thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                mes = ex.Message;
            }
            return mes;
        }
        /// <summary>
        /// Writes one balance row through the update procedure, which both inserts and updates.
        /// A failed write is logged and thrown on, so the caller returns its message.
        /// </summary>
        private static void NhapXuatKho(HIKH_TON_KHO_CT data)
        {
            // Built fresh on each call, so callers can invoke this repeatedly inside their own
            // loops without sharing parameter state.
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // ID_TON_KHO carries the existing row's key for an update, or 0 for a row built in
                // Update when no balance existed.
                lstParam.Add(new OracleParameter("p_ID_TON_KHO", OracleDbType.Decimal, data.ID_TON_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KHO", OracleDbType.Decimal, data.ID_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, data.UNIT_ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, data.ID_MAT_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_KY", OracleDbType.Decimal, data.ID_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, data.SO_LO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAN_SU_DUNG", OracleDbType.Varchar2, data.HAN_SU_DUNG, ParameterDirection.Input));
                // SO_LUONG_DK and SO_TIEN_DK are the only figures the callers change. The movement
                // and closing columns are written back as read, or as zero for a new row.
                lstParam.Add(new OracleParameter("p_SO_LUONG_DK", OracleDbType.Decimal, data.SO_LUONG_DK, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_TIEN_DK", OracleDbType.Decimal, data.SO_TIEN_DK, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LUONG_NHAP", OracleDbType.Decimal, data.SO_LUONG_NHAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_TIEN_NHAP", OracleDbType.Decimal, data.SO_TIEN_NHAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LUONG_XUAT", OracleDbType.Decimal, data.SO_LUONG_XUAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_TIEN_XUAT", OracleDbType.Decimal, data.SO_TIEN_XUAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LUONG_CK", OracleDbType.Decimal, data.SO_LUONG_CK, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_TIEN_CK", OracleDbType.Decimal, data.SO_TIEN_CK, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_NGAY_NHAP", OracleDbType.Varchar2, data.NGAY_NHAP, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_NGUON", OracleDbType.Decimal, data.ID_NGUON, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_YYMM", OracleDbType.Decimal, data.YYMM, ParameterDirection.Input));
                // -1 is the only return value treated as success, matching the checks in the
                // public methods; anything else becomes an exception so the calling loop stops.
                if (DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_UPDATE", lstParam) != -1)
                    throw new Exception("Cập nhật tồn kho thất bại !");
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // The bare throw rethrows the original exception with its stack trace intact, so
                // the caller's catch logs it again and returns its message.
                throw;
            }
        }

        /// <summary>
        /// Looks up a voucher by its number, adds every line back into the batch balances (found by
        /// expiry, as UpdateByKham took them), then deletes the voucher. Only the first voucher with that number is used. Lines are added
        /// back whatever the voucher's status, type or line quantity.
        /// </summary>
        public static string DeleteByLK(string soPhieu, decimal? unitID)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                int result = 0;
                lstParam.Add(new OracleParameter("p_SO_PHIEU", OracleDbType.Varchar2, soPhieu, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                // Vouchers are looked up by number. Later steps use the ID_BD_KHO of the first row
                // that comes back.
                IList<HIKH_NHAP_XUAT> nhapxuat = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NX_GETBYSOPHIEU", lstParam);
                // When no voucher matches, result stays 0 and the caller gets the failure message,
                // although nothing went wrong.
                if (nhapxuat != null && nhapxuat.Count > 0)
                {
                    HIKH_NHAP_XUAT data = nhapxuat.FirstOrDefault();
                    IList<HIKH_NHAP_XUAT_CT> ctNX;
                    List<OracleParameter> lstParamCT = new List<OracleParameter>();
                    lstParamCT.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                    lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                    // The lines are read from the database before the voucher is deleted. Once the
                    // delete has run they can no longer be read for restoring stock.
                    ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_GET", lstParamCT);

                    foreach (HIKH_NHAP_XUAT_CT item in ctNX)
                    {
                        IList<HIKH_TON_KHO_CT> tonkho;
                        HIKH_TON_KHO_CT dataTK = new HIKH_TON_KHO_CT();
                        lstParamCT = new List<OracleParameter>();
                        lstParamCT.Add(new OracleParameter("p_ID_MAT_HANG", OracleDbType.Decimal, item.ID_HANG_HOA, ParameterDirection.Input));
                        // The unit comes from the unitID argument, not from the voucher row, and
                        // the same value is passed to the delete below.
                        lstParamCT.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, unitID, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, item.HAN_DUNG, ParameterDirection.Input));
                        lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                        tonkho = DatabaseOracle.ExecuteProcToList<HIKH_TON_KHO_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_TON_KHO_CT_GET2", lstParamCT);
                        // A line whose expiry no longer matches any balance row is skipped, and
                        // its stock is not put back anywhere.
                        if (tonkho != null && tonkho.Count > 0)
                        {
                            dataTK = tonkho.FirstOrDefault();
                            dataTK.HAN_SU_DUNG = item.HAN_DUNG;
                            // Example: a balance of 45 units worth 450000 plus a line of 5 units
                            // worth 50000 becomes 50 units worth 500000, reversing UpdateByKham's
                            // subtraction.
                            dataTK.SO_LUONG_DK = dataTK.SO_LUONG_DK + item.SO_LUONG_TT;
                            dataTK.SO_TIEN_DK = dataTK.SO_TIEN_DK + item.THANH_TIEN_CO_VAT;
                            NhapXuatKho(dataTK);
                        }
                    }

                    // The list from the voucher lookup is cleared and refilled for the delete
                    // call.
                    lstParam.Clear();
                    lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, unitID, ParameterDirection.Input));
                    // The delete runs only after every line's stock has been added back. A
                    // NhapXuatKho failure throws into the catch before the voucher is removed.
                    result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_DELETE", lstParam);
                }

                // result is the delete procedure's return value, or still 0 when no voucher was
                // found.
                return result == -1 ? "OK" : "Xóa phiếu thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes a voucher by its ID and unit with a single procedure call. Unlike DeleteByLK, it
        /// reads no lines and makes no change to any balance.
        /// </summary>
        public static string Delete(decimal IdPhieu, decimal? unitID)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, IdPhieu, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_UNIT_ID", OracleDbType.Decimal, unitID, ParameterDirection.Input));
                // The procedure's return value is the only success signal: -1 gives "OK" and any
                // other value gives the failure text.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_DELETE", lstParam);
                return result == -1 ? "OK" : "Xóa phiếu thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }
        /// <summary>
        /// Inserts or updates one voucher line, keyed by ID_DB_KHO_CT; 0 inserts and selects the
        /// insert wording in the failure message. This method does not change stock balances.
        /// </summary>
        public static string UpdateCT(HIKH_NHAP_XUAT_CT data)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                // The key is read from ID_DB_KHO_CT, the property used for this parameter
                // everywhere except the template-copy loops in Update.
                lstParam.Add(new OracleParameter("p_ID_DB_KHO_CT", OracleDbType.Decimal, data.ID_DB_KHO_CT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, data.ID_BD_KHO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, data.TRANG_THAI, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, data.ID_HANG_HOA, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, data.MA_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, data.TEN_HANG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, data.HAM_LUONG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HOAT_CHAT", OracleDbType.Varchar2, data.HOAT_CHAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, data.QUY_CACH, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DVT", OracleDbType.Varchar2, data.DVT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, data.SO_LO, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, data.HAN_DUNG, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, data.ID_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, data.TEN_HANG_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, data.ID_NUOC_SX, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, data.TEN_NUOC_SX, ParameterDirection.Input));
                // Quantities, prices and totals are passed exactly as the caller set them; nothing
                // is recalculated here.
                lstParam.Add(new OracleParameter("p_SO_LUONG_TT", OracleDbType.Decimal, data.SO_LUONG_TT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_KO_VAT", OracleDbType.Decimal, data.DON_GIA_KO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THANH_TIEN_KO_VAT", OracleDbType.Decimal, data.THANH_TIEN_KO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_DON_GIA_CO_VAT", OracleDbType.Decimal, data.DON_GIA_CO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_THANH_TIEN_CO_VAT", OracleDbType.Decimal, data.THANH_TIEN_CO_VAT, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_DANG_KY", OracleDbType.Varchar2, data.SO_DANG_KY, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_QD_BV", OracleDbType.Varchar2, data.SO_QD_BV, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LUONG_SS", OracleDbType.Decimal, data.SO_LUONG_SS, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_VAT", OracleDbType.Decimal, data.VAT, ParameterDirection.Input));
                int result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_UPDATE", lstParam);
                // The insert or update wording follows the key sent, so a line sent with key 0
                // that fails gets the insert wording.
                return result == -1 ? "OK" : (data.ID_DB_KHO_CT == 0 ? "Thêm mới " : "Cập nhật ") + "hàng hóa thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Updates only seven fields of one existing line, keyed by ID_DB_KHO_CT: expiry, quantity,
        /// lot, both totals and VAT. Prices and descriptive fields are not sent, and balances are
        /// not touched.
        /// </summary>
        public static string Update_CTGrid(HIKH_NHAP_XUAT_CT data)
        {
            try
            {
                List<OracleParameter> lstParamCT = new List<OracleParameter>();
                lstParamCT.Add(new OracleParameter("p_ID_DB_KHO_CT", OracleDbType.Decimal, data.ID_DB_KHO_CT, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, data.HAN_DUNG, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_SO_LUONG_TT", OracleDbType.Decimal, data.SO_LUONG_TT, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, data.SO_LO, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_THANH_TIEN_KO_VAT", OracleDbType.Decimal, data.THANH_TIEN_KO_VAT, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_THANH_TIEN_CO_VAT", OracleDbType.Decimal, data.THANH_TIEN_CO_VAT, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_VAT", OracleDbType.Decimal, data.VAT, ParameterDirection.Input));
                // The caller must keep the totals consistent with the quantity, because this
                // method sends them as given without recomputing either.
                int result = DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NX_CT_UPDATEGRID", lstParamCT);
                return result == -1 ? "OK" : "Cập nhật thông tin chi tiết kho thất bại !";
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Despite the parameter's name, ID is sent as p_ID_HANG_HOA, so it selects by item and
        /// returns the first row from PRC_GET_CT_DEFAULT, or null when none comes back.
        /// </summary>
        public static HIKH_NHAP_XUAT_CT GetByID(decimal ID)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                                lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_GET_CT_DEFAULT", lstParam).FirstOrDefault();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                // Unlike the string-returning methods, this rethrows after logging, so database
                // errors reach the caller as exceptions.
                throw;
            }
        }

        /// <summary>
        /// Returns the first row from PRC_GET_CT_DEFAULT_XUAT for an item and a lot number, or null
        /// when none comes back. Errors are logged and rethrown, as in GetByID.
        /// </summary>
        public static HIKH_NHAP_XUAT_CT GetByXuat(decimal ID,string SoLo)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                                lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, ID, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, SoLo, ParameterDirection.Input));
                lstParam.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                return DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_GET_CT_DEFAULT_XUAT", lstParam).FirstOrDefault();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Replaces all lines of voucher IDBDKho with rows built from imported data merged with
        /// catalog details. It does not change stock balances.
        /// </summary>
        public static string ImportExcelCT(decimal IDBDKho, List<HIKH_NHAP_XUAT_CT> lstData)
        {
            List<OracleParameter> lstParam = new List<OracleParameter>();
            try
            {
                lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, IDBDKho, ParameterDirection.Input));
                // Every existing line of the voucher is deleted first, so running the import twice
                // leaves one set of lines, not two.
                DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_DELETE_CT", lstParam);
                IList<HIKH_NHAP_XUAT_CT> ctNX;
                List<OracleParameter> lstParamCT = new List<OracleParameter>();
                // The catalog is read with p_LOAI fixed at 0, whatever the voucher's own
                // LOAI_THUOC is.
                lstParamCT.Add(new OracleParameter("p_LOAI", OracleDbType.Decimal, 0, ParameterDirection.Input));
                lstParamCT.Add(new OracleParameter("p_CUR", OracleDbType.RefCursor, ParameterDirection.Output));
                ctNX = DatabaseOracle.ExecuteProcToList<HIKH_NHAP_XUAT_CT>("HIKH_NHAP_HANG_PKG.PRC_HIKH_NX_CT_GETINSERT", lstParamCT);
                foreach (HIKH_NHAP_XUAT_CT item in lstData)
                {
                    // Each imported code is matched against the catalog by MA_HANG, taking the
                    // first match. Every code must exist there, because a missing one leaves
                    // catalogItem null and the next property read throws into the catch.
                    HIKH_NHAP_XUAT_CT catalogItem = ctNX.Where(x => x.MA_HANG == item.MA_HANG).FirstOrDefault();
                    lstParam.Clear();
                    // Key 0 marks every imported row as a new line, and each is saved with status
                    // "A".
                    lstParam.Add(new OracleParameter("p_ID_DB_KHO_CT", OracleDbType.Decimal, 0, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_BD_KHO", OracleDbType.Decimal, IDBDKho, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TRANG_THAI", OracleDbType.Varchar2, "A", ParameterDirection.Input));
                    // Identity, strength, packaging, manufacturer, country, prices and
                    // registration come from the catalog row. Name, active ingredient, unit and
                    // quantity come from the imported row.
                    lstParam.Add(new OracleParameter("p_ID_HANG_HOA", OracleDbType.Decimal, catalogItem.ID_HANG_HOA, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_MA_HANG", OracleDbType.Varchar2, item.MA_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG", OracleDbType.Varchar2, item.TEN_HANG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HAM_LUONG", OracleDbType.Varchar2, catalogItem.HAM_LUONG, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HOAT_CHAT", OracleDbType.Varchar2, item.HOAT_CHAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_QUY_CACH", OracleDbType.Varchar2, catalogItem.QUY_CACH, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DVT", OracleDbType.Varchar2, item.DVT, ParameterDirection.Input));
                    // Lot and expiry are sent as empty strings, so imported lines carry neither
                    // until edited, for example through Update_CTGrid.
                    lstParam.Add(new OracleParameter("p_SO_LO", OracleDbType.Varchar2, "", ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_HAN_DUNG", OracleDbType.Varchar2, "", ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_HANG_SX", OracleDbType.Decimal, catalogItem.ID_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_HANG_SX", OracleDbType.Varchar2, catalogItem.TEN_HANG_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_ID_NUOC_SX", OracleDbType.Decimal, catalogItem.ID_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_TEN_NUOC_SX", OracleDbType.Varchar2, catalogItem.TEN_NUOC_SX, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_SO_LUONG_TT", OracleDbType.Decimal, item.SO_LUONG_TT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA_KO_VAT", OracleDbType.Decimal, catalogItem.DON_GIA_KO_VAT, ParameterDirection.Input));
                    // Totals are computed from the catalog price: 3 units at a price of 1000
                    // without VAT gives 3000, and the with-VAT total uses the catalog's with-VAT
                    // price in the same way.
                    lstParam.Add(new OracleParameter("p_THANH_TIEN_KO_VAT", OracleDbType.Decimal, item.SO_LUONG_TT * catalogItem.DON_GIA_KO_VAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_DON_GIA_CO_VAT", OracleDbType.Decimal, catalogItem.DON_GIA_CO_VAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_THANH_TIEN_CO_VAT", OracleDbType.Decimal, item.SO_LUONG_TT * catalogItem.DON_GIA_CO_VAT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_SO_DANG_KY", OracleDbType.Varchar2, catalogItem.SO_DANG_KY, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_SO_QD_BV", OracleDbType.Varchar2, catalogItem.SO_QD_BV, ParameterDirection.Input));
                    // The second quantity column receives the same imported quantity, and VAT is
                    // sent as 0.
                    lstParam.Add(new OracleParameter("p_SO_LUONG_SS", OracleDbType.Decimal, item.SO_LUONG_TT, ParameterDirection.Input));
                    lstParam.Add(new OracleParameter("p_VAT", OracleDbType.Decimal, 0, ParameterDirection.Input));
                    DatabaseOracle.ExecuteProcNonQuery("HIKH_NHAP_HANG_PKG.PRC_HIKH_NHAP_XUAT_CT_UPDATE", lstParam);
                }
                // "OK" is returned once every imported row has been sent. The individual procedure
                // results are never read, so only an exception changes the outcome.
                return "OK";
            }
            catch (Exception ex)
            {
                // The whole exception object is logged, not just its message. The caller gets an
                // empty string, not the error text, so anything other than "OK" has to be treated
                // as failure.
                log.Error(ex);
                return "";
            }
        }
    }
}
