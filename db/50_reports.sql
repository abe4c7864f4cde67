-- Reports and statistics, computed from the visits (HIKB_KHAM_HS) and their billing lines (HIVP_BANG_KE_VP).
-- A billing line's NHOM_VP is its cost group (decision 9324): 1 tests, 2 imaging, 3 functional tests,
-- 4 drugs in the list, 5 drugs outside the list, 6 drugs paid by ratio, 7 blood, 8 procedures and
-- surgery, 9 technical services paid by ratio, 10 supplies in the list, 11 supplies paid by ratio,
-- 12 transport, 13 examination, 14 outpatient beds, 15 inpatient beds.
-- A visit counts in a period by its settlement date NGAY_TTOAN ("yyyyMMdd"). Period filters: a list of
-- months ("01, 02") of a year, or else the dates p_TuNgay..p_DenNgay ("dd/MM/yyyy"), either end open.

CREATE FUNCTION his_trong_ky(p_ngay date, p_thang text, p_nam text, p_tungay text, p_denngay text) RETURNS boolean AS $$
    SELECT CASE WHEN p_thang IS NOT NULL
        THEN extract(month FROM p_ngay)::integer = ANY (string_to_array(replace(p_thang, ' ', ''), ',')::integer[])
             AND extract(year FROM p_ngay)::text = p_nam
        ELSE p_ngay BETWEEN coalesce(to_date(p_tungay, 'DD/MM/YYYY'), '-infinity') AND coalesce(to_date(p_denngay, 'DD/MM/YYYY'), 'infinity')
    END;
$$ LANGUAGE sql;

-- Billing lines with the fields of their visit.
CREATE VIEW his_chi_phi AS
    SELECT b.*, h.ho_ten, h.so_bhyt AS ma_the, h.ma_noi_dkkbd, h.ma_icd, h.noi_tru_cd, h.ngay_kham,
           h.ma_ly_do_vv, to_date(left(h.ngay_ttoan, 8), 'YYYYMMDD') AS ngay, coalesce(h.noi_tru_cd, false) AS noi_tru
      FROM hivp_bang_ke_vp b JOIN hikb_kham_hs h ON h.id_luot_kham = b.id_luot_kham;

-- Each visit with its totals by cost group.
CREATE VIEW his_luot_kham_tong AS
    SELECT h.*, to_date(left(h.ngay_ttoan, 8), 'YYYYMMDD') AS ngay, coalesce(h.noi_tru_cd, false) AS noi_tru,
           greatest(coalesce(h.ngay_ra_vien::date - to_date(left(h.ngay_kham, 8), 'YYYYMMDD'), 0), 1) AS so_ngay,
           left(h.ngay_sinh, 4) AS nam_sinh, s.*
      FROM hikb_kham_hs h LEFT JOIN (
        SELECT id_luot_kham AS id_lk, sum(thanh_tien) AS tong_chi_phi, sum(bhxh_tra) AS bhxhtt,
               sum(bhxh_cc_chi_tra) AS bncct, sum(coalesce(nguon_khac_tra, 0)) AS nguon_khac,
               sum(thanh_tien - coalesce(bhxh_tra, 0) - coalesce(nguon_khac_tra, 0)) AS bntt,
               coalesce(sum(thanh_tien) FILTER (WHERE trong_dmbh IS DISTINCT FROM 'Y'), 0) AS ngoai_quy,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '1'), 0) AS xet_nghiem,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '2'), 0) AS cdha,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '3'), 0) AS tham_do_chuc_nang,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '4'), 0) AS thuoc_bhyt,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '5'), 0) AS thuock_thai_ghep,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '6'), 0) AS thuoc_ty_le,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '7'), 0) AS mau,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '8'), 0) AS thu_thuat_pt,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '9'), 0) AS dvkt_cao,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '10'), 0) AS vat_tu_bhyt,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '11'), 0) AS vat_tu_ty_le,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '12'), 0) AS van_chuyen,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '13'), 0) AS kham_benh,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '14'), 0) AS giuong_ngoai_tru,
               coalesce(sum(thanh_tien) FILTER (WHERE nhom_vp = '15'), 0) AS giuong_noi_tru
          FROM hivp_bang_ke_vp GROUP BY id_luot_kham) s ON s.id_lk = h.id_luot_kham;

-- HIKB_REPORT_PKG: the printed forms of one visit, and the look-up summary.
CREATE SCHEMA hikb_report_pkg;

-- The header of a visit's cost statement: facility, patient, card, diagnosis and the totals.
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_01_02(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT 'Bộ Y tế' AS ten_bo_y_te, u.unit_name AS co_so_kham_cb, t.ten_phong_kham AS khoa, t.so_ho_so AS so_kham_benh,
               t.id_benh_nhan AS ma_so_nguoi_kham, t.ho_ten, t.ngay_sinh, CASE t.gioi_tinh WHEN '1' THEN 'Nam' ELSE 'Nữ' END AS gioi_tinh,
               t.dia_chi, t.co_bhyt, t.so_bhyt AS ma_the_bhyt, t.han_bhyt_tu AS gia_tri_tu, t.han_bhyt_den AS gia_tri_den,
               bv.ten_benh_vien AS co_so_dkkcbbd, t.ma_noi_dkkbd AS ma_co_so_dkkcbbd, t.ngay_kham,
               to_char(t.ngay_ra_vien, 'YYYYMMDD') AS ngay_ra_vien, t.so_ngay::text AS so_ngay_dieu_tri,
               t.ma_ly_do_vv AS ma_ly_do, t.ma_noi_chuyen AS noi_chuyen, t.ten_icd AS chuan_doan, t.ma_icd AS ma_benh_icd,
               t.ten_benh_phu AS benh_phu, t.loi_dan AS loi_dan_bs, t.muc_huong, t.tong_chi_phi AS tong_chi_phi_dieu_tri,
               t.bhxhtt AS so_tien_quy_bhyt_tt, t.bntt AS so_tien_nguoi_benh_tra, t.nguon_khac, t.tam_ung,
               t.bntt AS nguoi_benh_chi_tra, t.bncct AS nguoi_benh_cc_tra
          FROM his_luot_kham_tong t
          LEFT JOIN hist_units u ON u.unit_id = t.unit_id
          LEFT JOIN hidm_benh_vien bv ON bv.ma_benh_vien = t.ma_noi_dkkbd
         WHERE t.id_luot_kham = p_id_luot_kham;
END $$ LANGUAGE plpgsql;

-- The lines of a visit's cost statement under their cost group (and, p_theo_khoa, their department),
-- at the price p_gia ('BH' insurance, 'BV' hospital, else as billed); p_ngoai_dm keeps only the lines
-- outside the insurance list; with p_bhyt false the fund pays nothing.
CREATE FUNCTION hikb_report_pkg.bang_ke(p_id_luot_kham text, p_theo_khoa boolean, p_ngoai_dm boolean, p_gia text, p_bhyt boolean)
        RETURNS TABLE (stt text, ten_nhom_cha text, ten_nhom text, noi_dung text, don_vi_tinh text, so_luong numeric,
                       don_gia numeric, thanh_tien numeric, quy_bhyt numeric, khac numeric, nguoi_benh_tt numeric) AS $$
    SELECT row_number() OVER (PARTITION BY l.khoa, l.nhom_vp ORDER BY l.id_vien_phi)::text, l.khoa, n.ten_nhom,
           l.ten_dich_vu, l.ten_dv_tinh, l.so_luong, l.gia, l.tien, l.quy, l.khac, l.tien - l.quy - l.khac
      FROM (SELECT b.id_vien_phi, b.nhom_vp, b.ten_dich_vu, b.ten_dv_tinh, b.so_luong,
                   CASE WHEN p_theo_khoa THEN b.khoa_cd END AS khoa,
                   CASE p_gia WHEN 'BH' THEN b.don_gia_bh WHEN 'BV' THEN b.don_gia_bv
                              ELSE b.thanh_tien / nullif(b.so_luong, 0) END AS gia,
                   CASE p_gia WHEN 'BH' THEN b.so_luong * b.don_gia_bh WHEN 'BV' THEN b.so_luong * b.don_gia_bv
                              ELSE b.thanh_tien END AS tien,
                   CASE WHEN p_bhyt THEN coalesce(b.bhxh_tra, 0) ELSE 0 END AS quy, coalesce(b.nguon_khac_tra, 0) AS khac
              FROM hivp_bang_ke_vp b
             WHERE b.id_luot_kham = p_id_luot_kham AND (NOT p_ngoai_dm OR b.trong_dmbh IS DISTINCT FROM 'Y')) l
      LEFT JOIN tbyt_9324_dm_nhom_cp n ON n.ma = l.nhom_vp
     ORDER BY l.khoa NULLS FIRST, l.nhom_vp::integer, l.id_vien_phi;
$$ LANGUAGE sql;

-- Form 01 (outpatient) and 02 (inpatient, by department) as billed; _001/_002 at insurance prices;
-- _0_001/_0_002 at hospital prices for a patient without insurance; 03 the lines outside the list.
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_01(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, false, NULL, true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_02(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, true, false, NULL, true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_03(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, true, NULL, true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_001(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, false, 'BH', true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_002(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, true, false, 'BH', true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_0_001(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, false, 'BV', false); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_0_002(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, true, false, 'BV', false); END $$ LANGUAGE plpgsql;

-- Form 03: its header is that of forms 01/02; its lines (_T), or one total line per cost group (_TT).
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_03_h(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_pkg.prc_rp_bang_ke_chi_phi_01_02(p_id_luot_kham); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_03_t(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN OPEN fv_rp_cursor FOR SELECT * FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, true, NULL, true); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_pkg.prc_rp_bang_ke_chi_phi_03_tt(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT row_number() OVER (ORDER BY b.ten_nhom)::text AS stt, b.ten_nhom AS noi_dung, sum(b.thanh_tien) AS thanh_tien,
               sum(b.quy_bhyt) AS quy_bhyt, sum(b.khac) AS khac, sum(b.nguoi_benh_tt) AS nguoi_benh_tt
          FROM hikb_report_pkg.bang_ke(p_id_luot_kham, false, true, NULL, true) b GROUP BY b.ten_nhom;
END $$ LANGUAGE plpgsql;

-- The prescription of a visit, and the drug-issue slip of the prescriptions ordered on p_ngay_in.
CREATE FUNCTION hikb_report_pkg.prc_rp_don_thuoc(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT ct.ten_thuoc, ct.duong_dung, ct.don_vi_tinh, ct.so_luong, ct.luong_dung_sang, ct.luong_dung_chieu,
               ct.luong_dung_toi, ct.cach_dung
          FROM hikb_kham_ke_don d JOIN hikb_kham_ke_don_ct ct ON ct.id_chi_dinh = d.id_chi_dinh
         WHERE d.id_luot_kham = p_id_luot_kham ORDER BY ct.stt_cd, ct.ten_thuoc;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikb_report_pkg.prc_rp_phieu_linh_thuoc(p_id_luot_kham text, p_ngay_in timestamp, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT ct.ten_thuoc, ct.duong_dung, ct.don_vi_tinh, sum(ct.so_luong) AS so_luong
          FROM hikb_kham_ke_don d JOIN hikb_kham_ke_don_ct ct ON ct.id_chi_dinh = d.id_chi_dinh
         WHERE d.id_luot_kham = p_id_luot_kham AND left(d.ngay_chi_dinh, 8) = to_char(p_ngay_in, 'YYYYMMDD')
         GROUP BY ct.ten_thuoc, ct.duong_dung, ct.don_vi_tinh ORDER BY ct.ten_thuoc;
END $$ LANGUAGE plpgsql;

-- The examinations and service orders of a visit.
CREATE FUNCTION hikb_report_pkg.prc_rp_phieukham_dvkt(p_id_luot_kham text, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT 'Khám bệnh' AS nhom, coalesce(ten_dich_vu_kham, noi_dung) AS noi_dung, phong_kham AS xep_loai,
               'Lần' AS don_vi_tinh, 1 AS so_luong, coalesce(tien_cong_kham, don_gia_bv) AS don_gia,
               coalesce(tien_cong_kham, don_gia_bv) AS thanh_tien
          FROM hikb_kham_ck WHERE id_luot_kham = p_id_luot_kham
        UNION ALL
        SELECT ma_nhom_cls, ten_dich_vu, loai_phieu, NULL, so_luong, don_gia_bv, thanh_tien
          FROM hikb_kham_cls WHERE id_luot_kham = p_id_luot_kham;
END $$ LANGUAGE plpgsql;

-- Report 02: the billing lines of a month (p_thang), a quarter (p_quy) or the whole year p_nam, summed
-- by cost group, department and service.
CREATE FUNCTION hikb_report_pkg.prc_rp_bao_cao_02(p_thang numeric, p_quy numeric, p_nam numeric, OUT fv_rp_cursor refcursor) AS $$
BEGIN
    OPEN fv_rp_cursor FOR
        SELECT n.ten_nhom AS nhom, c.khoa_cd AS khoa, c.ten_dich_vu AS noi_dung, c.ten_dv_tinh AS don_vi_tinh,
               sum(c.so_luong) AS so_luong, max(c.thanh_tien / nullif(c.so_luong, 0)) AS don_gia,
               sum(c.thanh_tien) AS thanh_tien, sum(c.bhxh_tra) AS quy_bhyt, sum(coalesce(c.nguon_khac_tra, 0)) AS khac,
               sum(c.thanh_tien - coalesce(c.bhxh_tra, 0) - coalesce(c.nguon_khac_tra, 0)) AS benh_nhan
          FROM his_chi_phi c LEFT JOIN tbyt_9324_dm_nhom_cp n ON n.ma = c.nhom_vp
         WHERE extract(year FROM c.ngay) = p_nam
           AND (p_thang IS NULL OR extract(month FROM c.ngay) = p_thang)
           AND (p_quy IS NULL OR extract(quarter FROM c.ngay) = p_quy)
         GROUP BY c.nhom_vp, n.ten_nhom, c.khoa_cd, c.ten_dich_vu, c.ten_dv_tinh
         ORDER BY c.nhom_vp::integer, c.khoa_cd, c.ten_dich_vu;
END $$ LANGUAGE plpgsql;

-- The totals of the visits of a unit in the period, as one row: insured visits when p_bhyt is "Y",
-- uninsured ones when it is "N", both when it is null.
CREATE FUNCTION his_tong_hop(p_thang text, p_nam text, p_tungay text, p_denngay text, p_unit_id numeric, p_noitru numeric,
        p_doituong text, p_mabv text, p_tuyen numeric, p_ma_khoa text, p_bhyt text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        SELECT count(DISTINCT id_benh_nhan)::integer AS tong_benh_nhan, sum(so_ngay) FILTER (WHERE noi_tru)::integer AS tong_so_ngay_dieu_tri,
               sum(xet_nghiem) AS xet_nghiem, sum(cdha) AS cdha, sum(tham_do_chuc_nang) AS tham_do_chuc_nang,
               sum(thuoc_bhyt) AS thuoc_bhyt, sum(thuock_thai_ghep) AS thuock_thai_ghep, sum(thuoc_ty_le) AS thuoc_ty_le,
               sum(mau) AS mau, sum(thu_thuat_pt) AS thu_thuat_pt, sum(dvkt_cao) AS dvkt_cao, sum(vat_tu_bhyt) AS vat_tu_bhyt,
               sum(vat_tu_ty_le) AS vat_tu_ty_le, sum(van_chuyen) AS van_chuyen, sum(kham_benh) AS kham_benh,
               sum(giuong_ngoai_tru + giuong_noi_tru) AS giuong, sum(giuong_ngoai_tru) AS giuong_ngoai_tru,
               sum(giuong_noi_tru) AS giuong_noi_tru, sum(tong_chi_phi) AS tong_chi_phi, sum(bntt) AS bntt,
               sum(bncct) AS bncct, sum(bhxhtt) AS bhxhtt, sum(ngoai_quy) AS ngoai_quy
          FROM his_luot_kham_tong
         WHERE (p_bhyt IS NULL OR coalesce(co_bhyt, 'N') = p_bhyt) AND unit_id = p_unit_id
           AND his_trong_ky(ngay, p_thang, p_nam, p_tungay, p_denngay)
           AND (coalesce(p_noitru, -1) NOT IN (0, 1) OR noi_tru = (p_noitru = 1))
           AND (p_doituong IS NULL OR left(so_bhyt, 2) = p_doituong)
           AND (p_mabv IS NULL OR ma_noi_dkkbd = p_mabv)
           AND (coalesce(p_tuyen, 0) = 0 OR ma_ly_do_vv = p_tuyen)
           AND (p_ma_khoa IS NULL OR id_luot_kham IN (SELECT id_luot_kham FROM hivp_bang_ke_vp WHERE khoa_cd = p_ma_khoa));
    RETURN c;
END $$ LANGUAGE plpgsql;

-- The look-up summary: insured visits (p_BHYT "Y") or uninsured ones ("N"), of one registered hospital,
-- route (MA_LY_DO_VV) or department when given; p_NoiTru 1 inpatients, 0 outpatients, else both.
CREATE FUNCTION hikb_report_pkg.prc_rp_bao_cao_192021_tc(p_thang text, p_nam numeric, p_tungay text, p_denngay text,
        p_unitid numeric, p_noitru numeric, p_bhyt text, p_mabv text, p_tuyen numeric, p_ma_khoa text,
        OUT fv_rp_cursor refcursor, OUT p_err_code text) AS $$
BEGIN
    fv_rp_cursor := his_tong_hop(p_thang, p_nam::text, p_tungay, p_denngay, p_unitid, p_noitru, NULL, p_mabv, p_tuyen, p_ma_khoa, p_bhyt);
END $$ LANGUAGE plpgsql;

-- HIKB_REPORT_NEW_PKG: reports 19 (supplies), 20 (drugs), 21 (technical services), 79 and 80 (insured
-- outpatients and inpatients), for a unit and period; p_DoiTuong, when given, is the patient category
-- (the first two letters of the insurance card); p_NOI_NGOAI "1" inpatients, "0" outpatients, else both.
CREATE SCHEMA hikb_report_new_pkg;

CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_192021_tonghop(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_noitru numeric, p_doituong text, OUT fv_rp_cursor refcursor, OUT p_err_code text) AS $$
BEGIN
    fv_rp_cursor := his_tong_hop(p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_noitru, p_doituong, NULL, NULL, NULL, 'Y');
END $$ LANGUAGE plpgsql;

-- The billing lines in the insurance list of the insured visits, in the report's cost groups, summed by
-- item, inpatient and outpatient apart;
-- each row also carries its heading (the cost group's code and name).
CREATE FUNCTION hikb_report_new_pkg.hang_muc(p_nhom text[], p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text)
        RETURNS TABLE (nhom text, ten_nhom text, id_dich_vu numeric, ma text, ten text, don_vi_tinh text, don_gia_bh numeric,
                       don_gia_bv numeric, sl_noi_tru numeric, sl_ngoai_tru numeric, thanh_tien numeric) AS $$
    SELECT c.nhom_vp, n.ten_nhom, c.id_dich_vu, c.ma_dich_vu, c.ten_dich_vu, c.ten_dv_tinh, c.don_gia_bh, max(c.don_gia_bv),
           coalesce(sum(c.so_luong) FILTER (WHERE c.noi_tru), 0), coalesce(sum(c.so_luong) FILTER (WHERE NOT c.noi_tru), 0),
           sum(c.thanh_tien)
      FROM his_chi_phi c LEFT JOIN tbyt_9324_dm_nhom_cp n ON n.ma = c.nhom_vp
     WHERE c.nhom_vp = ANY (p_nhom) AND c.unit_id = p_unitid AND c.trong_dmbh = 'Y'
       AND c.id_luot_kham IN (SELECT id_luot_kham FROM hikb_kham_hs WHERE co_bhyt = 'Y')
       AND his_trong_ky(c.ngay, p_thang, p_nam, p_tungay, p_denngay)
       AND (p_doituong IS NULL OR left(c.ma_the, 2) = p_doituong)
       AND (p_noi_ngoai IS NULL OR p_noi_ngoai NOT IN ('0', '1') OR c.noi_tru = (p_noi_ngoai = '1'))
     GROUP BY c.nhom_vp, n.ten_nhom, c.id_dich_vu, c.ma_dich_vu, c.ten_dich_vu, c.ten_dv_tinh, c.don_gia_bh;
$$ LANGUAGE sql;

-- Report 19: supplies (groups 10 and 11). The Excel rows add a heading row per group (STT "A", "B").
CREATE FUNCTION hikb_report_new_pkg.bao_cao_19(p_excel boolean, p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        SELECT stt, ma_so_theo_byt, ten_vtyt_theo_byt, ten_thuong_mai, quy_cach, don_vi_tinh, gia_mua_vao, sl_noi_tru,
               sl_ngoai_tru, gia_tt_bhyt, thanh_tien FROM (
            SELECT h.nhom, 1 AS thu_tu, row_number() OVER (PARTITION BY h.nhom ORDER BY h.ma)::text AS stt, h.ma AS ma_so_theo_byt,
                   h.ten AS ten_vtyt_theo_byt, h.ten AS ten_thuong_mai, NULL AS quy_cach, h.don_vi_tinh, h.don_gia_bv AS gia_mua_vao,
                   h.sl_noi_tru, h.sl_ngoai_tru, h.don_gia_bh AS gia_tt_bhyt, h.thanh_tien
              FROM hikb_report_new_pkg.hang_muc('{10,11}', p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai) h
            UNION ALL
            SELECT h.nhom, 0, CASE h.nhom WHEN '10' THEN 'A' ELSE 'B' END, NULL, max(h.ten_nhom), NULL, NULL, NULL, NULL,
                   sum(h.sl_noi_tru), sum(h.sl_ngoai_tru), NULL, sum(h.thanh_tien)
              FROM hikb_report_new_pkg.hang_muc('{10,11}', p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai) h
             WHERE p_excel GROUP BY h.nhom) r
         ORDER BY r.nhom::integer, r.thu_tu, r.ma_so_theo_byt;
    RETURN c;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_19(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_19(false, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_19_excel(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_19(true, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;

-- Report 20: drugs (groups 4, 5 and 6). Drug rows have GROUP_NHOM "1.U" (in the list) or "3.X" (paid by
-- ratio or outside the list); the Excel rows add their heading rows (STT "A", "B", the group's name in
-- STT_THEO_BYT).
CREATE FUNCTION hikb_report_new_pkg.bao_cao_20(p_excel boolean, p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        SELECT group_nhom, stt, stt_theo_byt, ten_hoat_chat, ten_thuoc_tp, duong_dung_dang_bc, ham_luong_nong_do,
               so_dang_ky_gpnk, don_vi_tinh, sl_noi_tru, sl_ngoai_tru, don_gia, thanh_tien FROM (
            SELECT CASE h.nhom WHEN '4' THEN '1.U' ELSE '3.X' END AS group_nhom, 1 AS thu_tu,
                   row_number() OVER (PARTITION BY h.nhom = '4' ORDER BY h.ma)::text AS stt, h.ma AS stt_theo_byt,
                   hc.ten_hc AS ten_hoat_chat, h.ten AS ten_thuoc_tp, dd.ten AS duong_dung_dang_bc, d.ham_luong AS ham_luong_nong_do,
                   d.so_dang_ky AS so_dang_ky_gpnk, h.don_vi_tinh, h.sl_noi_tru, h.sl_ngoai_tru, h.don_gia_bh AS don_gia, h.thanh_tien
              FROM hikb_report_new_pkg.hang_muc('{4,5,6}', p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai) h
              LEFT JOIN hidm_duoc d ON d.id_hang_hoa = h.id_dich_vu
              LEFT JOIN hidm_hoat_chat hc ON hc.id_hoat_chat = d.id_hoat_chat
              LEFT JOIN hidm_duong_dung_vw dd ON dd.id_hidm_duong_dung = d.id_duong_dung
            UNION ALL
            SELECT CASE WHEN h.nhom = '4' THEN '1' ELSE '3' END, 0, CASE WHEN h.nhom = '4' THEN 'A' ELSE 'B' END,
                   CASE WHEN h.nhom = '4' THEN 'Thuốc trong danh mục' ELSE 'Thuốc thanh toán theo tỷ lệ, ngoài danh mục' END,
                   NULL, NULL, NULL, NULL, NULL, NULL, sum(h.sl_noi_tru), sum(h.sl_ngoai_tru), NULL, sum(h.thanh_tien)
              FROM hikb_report_new_pkg.hang_muc('{4,5,6}', p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai) h
             WHERE p_excel GROUP BY h.nhom = '4') r
         ORDER BY left(r.group_nhom, 1), r.thu_tu, r.stt_theo_byt;
    RETURN c;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_20(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_20(false, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_20_excel(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_20(true, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;

-- Report 21: technical services. Service rows have GROUP_NHOM I.L (tests), II.H (imaging and functional
-- tests), III.Y (procedures and surgery), IV.D (services paid by ratio), V.U (examination), VI.U (beds) and
-- VII.U (transport); the Excel rows add their heading rows (STT "A".."G", the group's name in MA_SO_THEO_BYT)
-- and the total row "TONG".
CREATE FUNCTION hikb_report_new_pkg.bao_cao_21(p_excel boolean, p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        WITH h AS (
            SELECT m.*, g.nhom_21, g.thu_tu_nhom, g.ten_nhom_21
              FROM hikb_report_new_pkg.hang_muc('{1,2,3,8,9,12,13,14,15}', p_thang, p_nam, p_tungay, p_denngay, p_unitid,
                                                 p_doituong, p_noi_ngoai) m
              JOIN (VALUES ('1', 'I.L', 1, 'Xét nghiệm'), ('2', 'II.H', 2, 'Chẩn đoán hình ảnh, thăm dò chức năng'),
                           ('3', 'II.H', 2, 'Chẩn đoán hình ảnh, thăm dò chức năng'), ('8', 'III.Y', 3, 'Thủ thuật, phẫu thuật'),
                           ('9', 'IV.D', 4, 'Dịch vụ kỹ thuật thanh toán theo tỷ lệ'), ('13', 'V.U', 5, 'Khám bệnh'),
                           ('14', 'VI.U', 6, 'Giường bệnh'), ('15', 'VI.U', 6, 'Giường bệnh'), ('12', 'VII.U', 7, 'Vận chuyển'))
                   AS g (nhom, nhom_21, thu_tu_nhom, ten_nhom_21) ON g.nhom = m.nhom)
        SELECT group_nhom, stt, ma_so_theo_byt, ten_dv_y_te, sl_noi_tru, sl_ngoai_tru, don_gia, thanh_tien FROM (
            SELECT nhom_21 AS group_nhom, thu_tu_nhom, 1 AS thu_tu,
                   row_number() OVER (PARTITION BY nhom_21 ORDER BY ma)::text AS stt, ma AS ma_so_theo_byt, ten AS ten_dv_y_te,
                   sl_noi_tru, sl_ngoai_tru, don_gia_bh AS don_gia, thanh_tien FROM h
            UNION ALL
            SELECT left(nhom_21, position('.' IN nhom_21) - 1), thu_tu_nhom, 0, chr(64 + thu_tu_nhom), max(ten_nhom_21), NULL,
                   sum(sl_noi_tru), sum(sl_ngoai_tru), NULL, sum(thanh_tien) FROM h WHERE p_excel GROUP BY nhom_21, thu_tu_nhom
            UNION ALL
            SELECT 'TONG', 99, 0, NULL, NULL, 'Tổng cộng', sum(sl_noi_tru), sum(sl_ngoai_tru), NULL, sum(thanh_tien)
              FROM h HAVING p_excel) r
         ORDER BY r.thu_tu_nhom, r.thu_tu, r.ma_so_theo_byt;
    RETURN c;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_21(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_21(false, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_21_excel(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, p_noi_ngoai text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_21(true, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong, p_noi_ngoai); END $$ LANGUAGE plpgsql;

-- Reports 79 (insured outpatient visits) and 80 (insured inpatient visits): one row per visit under
-- GROUP_REPORT "A" (card registered at this unit) or "B" (registered elsewhere).
CREATE FUNCTION hikb_report_new_pkg.luot_kham_bhyt(p_noi_tru boolean, p_thang text, p_nam text, p_tungay text,
        p_denngay text, p_unitid numeric, p_doituong text) RETURNS SETOF his_luot_kham_tong AS $$
    SELECT t.* FROM his_luot_kham_tong t
     WHERE t.co_bhyt = 'Y' AND t.noi_tru = p_noi_tru AND t.unit_id = p_unitid
       AND his_trong_ky(t.ngay, p_thang, p_nam, p_tungay, p_denngay)
       AND (p_doituong IS NULL OR left(t.so_bhyt, 2) = p_doituong);
$$ LANGUAGE sql;

CREATE FUNCTION hikb_report_new_pkg.bao_cao_79_80(p_noi_tru boolean, p_thang text, p_nam text, p_tungay text,
        p_denngay text, p_unitid numeric, p_doituong text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        SELECT CASE WHEN t.ma_noi_dkkbd = u.unit_code THEN 'A' ELSE 'B' END AS group_report,
               row_number() OVER (PARTITION BY t.ma_noi_dkkbd = u.unit_code ORDER BY t.ngay, t.id_luot_kham)::text AS stt,
               t.ho_ten, CASE WHEN t.gioi_tinh = '1' THEN t.nam_sinh::integer END AS nam_sinh_nam,
               CASE WHEN t.gioi_tinh = '1' THEN NULL ELSE t.nam_sinh::integer END AS nam_sinh_nu, t.so_bhyt AS ma_the_bhyt,
               t.ma_noi_dkkbd AS ma_dkbd, t.id_benh_nhan AS ma_benh_nhan, t.ngay_kham, t.ngay_kham AS ngay_vao,
               to_char(t.ngay_ra_vien, 'YYYYMMDD') AS ngay_ra, t.so_ngay AS so_ngay_dieu_tri, t.tong_chi_phi AS tong_cong_chi_phi,
               t.xet_nghiem, t.cdha + t.tham_do_chuc_nang AS cdha_tdcn, t.thuoc_bhyt + t.thuock_thai_ghep AS thuoc_khong_ty_le,
               t.mau, t.thu_thuat_pt AS ttpt, t.thu_thuat_pt AS thu_thuat_phau_thuat, t.vat_tu_bhyt AS vtyt_khong_ty_le,
               t.dvkt_cao AS dvkt, t.thuoc_ty_le, t.vat_tu_ty_le AS vtyt_ty_le, t.kham_benh AS tien_kham,
               t.giuong_ngoai_tru + t.giuong_noi_tru AS tien_giuong, t.van_chuyen, t.bntt AS nguoi_benh_chi_tra,
               t.bhxhtt AS tong_cong_bhxh_tt, t.ngoai_quy AS cp_ngoai_quy
          FROM hikb_report_new_pkg.luot_kham_bhyt(p_noi_tru, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong) t
          LEFT JOIN hist_units u ON u.unit_id = t.unit_id
         ORDER BY 1, t.ngay, t.id_luot_kham;
    RETURN c;
END $$ LANGUAGE plpgsql;

-- The Excel rows of reports 79 and 80: a heading row per group (LA_NHOM, STT "A"/"B", its name in
-- MA_BENH_NHAN), then its visits with all claim fields.
CREATE FUNCTION hikb_report_new_pkg.bao_cao_79_80_excel(p_noi_tru boolean, p_thang text, p_nam text, p_tungay text,
        p_denngay text, p_unitid numeric, p_doituong text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR
        WITH v AS (
            SELECT t.*, CASE WHEN t.ma_noi_dkkbd = u.unit_code THEN 'A' ELSE 'B' END AS nhom, u.unit_code
              FROM hikb_report_new_pkg.luot_kham_bhyt(p_noi_tru, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong) t
              LEFT JOIN hist_units u ON u.unit_id = t.unit_id)
        SELECT la_nhom, stt, ma_benh_nhan, ho_ten, ngay_sinh, gioi_tinh, dia_chi, ma_the_bhyt, ma_dkbd, gt_the_tu, gt_the_den,
               ma_benh, ma_benh_khac, ma_lydo_vaovien, ma_noi_chuyen, ngay_vao, ngay_ra, so_ngay_dieu_tri, ket_qua_dieu_tri,
               tinh_trang_rv, tong_cong_chi_phi, xet_nghiem, cdha, thuoc_khong_ty_le, mau, thu_thuat_phau_thuat,
               vtyt_khong_ty_le, dvkt_ty_le, thuoc_ty_le, vtyt_ty_le, tien_kham, tien_giuong, van_chuyen, nguoi_benh_chi_tra,
               tong_cong_bhxh_tt, cp_ngoai_quy_ds, ma_khoa, nam_qt, thang_qt, ma_khu_vuc, ma_loai_kcb, ma_cskcb FROM (
            SELECT v.nhom, 1 AS thu_tu, v.ngay, false AS la_nhom, row_number() OVER (PARTITION BY v.nhom ORDER BY v.ngay, v.id_luot_kham)::text AS stt,
                   v.id_benh_nhan AS ma_benh_nhan, v.ho_ten, v.ngay_sinh, v.gioi_tinh, v.dia_chi, v.so_bhyt AS ma_the_bhyt,
                   v.ma_noi_dkkbd AS ma_dkbd, v.han_bhyt_tu AS gt_the_tu, v.han_bhyt_den AS gt_the_den, v.ma_icd AS ma_benh,
                   concat_ws(';', v.ma_icd_benh_phu, v.ma_icd_benh_phu2) AS ma_benh_khac, v.ma_ly_do_vv::text AS ma_lydo_vaovien,
                   v.ma_noi_chuyen, v.ngay_kham AS ngay_vao, to_char(v.ngay_ra_vien, 'YYYYMMDD') AS ngay_ra,
                   v.so_ngay::integer AS so_ngay_dieu_tri, v.id_ket_qua_dt::integer AS ket_qua_dieu_tri,
                   v.id_tinh_trang_rv::integer AS tinh_trang_rv, v.tong_chi_phi AS tong_cong_chi_phi, v.xet_nghiem,
                   v.cdha + v.tham_do_chuc_nang AS cdha, v.thuoc_bhyt + v.thuock_thai_ghep AS thuoc_khong_ty_le, v.mau,
                   v.thu_thuat_pt AS thu_thuat_phau_thuat, v.vat_tu_bhyt AS vtyt_khong_ty_le, v.dvkt_cao AS dvkt_ty_le,
                   v.thuoc_ty_le, v.vat_tu_ty_le AS vtyt_ty_le, v.kham_benh AS tien_kham,
                   v.giuong_ngoai_tru + v.giuong_noi_tru AS tien_giuong, v.van_chuyen, v.bntt AS nguoi_benh_chi_tra,
                   v.bhxhtt AS tong_cong_bhxh_tt, v.ngoai_quy AS cp_ngoai_quy_ds, NULL AS ma_khoa,
                   extract(year FROM v.ngay)::integer AS nam_qt, extract(month FROM v.ngay)::integer AS thang_qt,
                   NULL AS ma_khu_vuc, CASE WHEN v.noi_tru THEN 3 ELSE 1 END AS ma_loai_kcb, v.unit_code AS ma_cskcb
              FROM v
            UNION ALL
            SELECT v.nhom, 0, NULL, true, v.nhom,
                   CASE v.nhom WHEN 'A' THEN 'Bệnh nhân đăng ký KCB ban đầu' ELSE 'Bệnh nhân đến' END,
                   NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
                   sum(v.tong_chi_phi), sum(v.xet_nghiem), sum(v.cdha + v.tham_do_chuc_nang), sum(v.thuoc_bhyt + v.thuock_thai_ghep),
                   sum(v.mau), sum(v.thu_thuat_pt), sum(v.vat_tu_bhyt), sum(v.dvkt_cao), sum(v.thuoc_ty_le), sum(v.vat_tu_ty_le),
                   sum(v.kham_benh), sum(v.giuong_ngoai_tru + v.giuong_noi_tru), sum(v.van_chuyen), sum(v.bntt), sum(v.bhxhtt),
                   sum(v.ngoai_quy), NULL, NULL, NULL, NULL, NULL, NULL
              FROM v GROUP BY v.nhom) r
         ORDER BY r.nhom, r.thu_tu, r.ngay, r.ma_benh_nhan;
    RETURN c;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_79(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_79_80(false, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_80(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_79_80(true, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_79_excel(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_79_80_excel(false, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong); END $$ LANGUAGE plpgsql;
CREATE FUNCTION hikb_report_new_pkg.prc_rp_bao_cao_80_excel(p_thang text, p_nam text, p_tungay text, p_denngay text,
        p_unitid numeric, p_doituong text, OUT fv_rp_cursor refcursor) AS $$
BEGIN fv_rp_cursor := hikb_report_new_pkg.bao_cao_79_80_excel(true, p_thang, p_nam, p_tungay, p_denngay, p_unitid, p_doituong); END $$ LANGUAGE plpgsql;
