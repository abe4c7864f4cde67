-- PCK_THONGKE: statistics and look-ups over the visits of a period. Every filter left empty matches all:
-- unit, department of a billing line, ICD code, "1" inpatients or "0" outpatients, insured "Y" or not "N",
-- the period, free text in the patient's name, code or card or the visit's code, the registered hospital,
-- the route (MA_LY_DO_VV) and the patient category (first two letters of the card).
CREATE SCHEMA pck_thongke;

CREATE FUNCTION pck_thongke.luot_kham(p_unit_id numeric, p_ma_khoa text, p_ma_benh text, p_noi_ngoai text, p_bhyt text,
        p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text, p_mabv text, p_tuyen numeric,
        p_doituong text) RETURNS SETOF his_luot_kham_tong AS $$
    SELECT t.* FROM his_luot_kham_tong t
     WHERE (p_unit_id IS NULL OR t.unit_id = p_unit_id)
       AND (p_ma_khoa IS NULL OR t.id_luot_kham IN (SELECT id_luot_kham FROM hivp_bang_ke_vp WHERE khoa_cd = p_ma_khoa))
       AND (p_ma_benh IS NULL OR t.ma_icd = p_ma_benh)
       AND (p_noi_ngoai IS NULL OR p_noi_ngoai NOT IN ('0', '1') OR t.noi_tru = (p_noi_ngoai = '1'))
       AND (p_bhyt IS NULL OR t.co_bhyt = p_bhyt)
       AND his_trong_ky(t.ngay, p_thang, p_nam::text, p_tungay, p_den_ngay)
       AND (p_input IS NULL OR concat_ws(' ', t.ho_ten, t.ho_ten_ko_dau, t.id_benh_nhan, t.so_bhyt, t.id_luot_kham) ILIKE '%' || p_input || '%')
       AND (p_mabv IS NULL OR t.ma_noi_dkkbd = p_mabv)
       AND (coalesce(p_tuyen, 0) = 0 OR t.ma_ly_do_vv = p_tuyen)
       AND (p_doituong IS NULL OR left(t.so_bhyt, 2) = p_doituong);
$$ LANGUAGE sql;

-- The visits found, or with p_search_kind 1 their count and totals.
CREATE FUNCTION pck_thongke.thong_ke_luot_kham(p_search_kind numeric, p_unit_id numeric, p_ma_khoa text, p_ma_benh text,
        p_noi_ngoai text, p_bhyt text, p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text,
        p_mabv text, p_tuyen numeric) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    IF p_search_kind = 1 THEN
        OPEN c FOR
            SELECT count(*) AS so_luot_kham, count(DISTINCT id_benh_nhan) AS so_benh_nhan, sum(tong_chi_phi) AS tong_chi,
                   sum(bhxhtt) AS bhtt, sum(bntt) AS bntt
              FROM pck_thongke.luot_kham(p_unit_id, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay, p_den_ngay, p_thang,
                                         p_nam, p_input, p_mabv, p_tuyen, NULL);
    ELSE
        OPEN c FOR
            SELECT id_luot_kham, ngay_kham, ngay_ttoan, id_benh_nhan, ho_ten, so_bhyt AS ma_the, ma_icd AS ma_benh,
                   ten_icd AS ten_benh, ma_noi_dkkbd AS kcbbd, tong_chi_phi AS tong_chi, bhxhtt AS bhtt, bntt
              FROM pck_thongke.luot_kham(p_unit_id, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay, p_den_ngay, p_thang,
                                         p_nam, p_input, p_mabv, p_tuyen, NULL)
             ORDER BY ngay, id_luot_kham;
    END IF;
    RETURN c;
END $$ LANGUAGE plpgsql;

-- Called two ways: with the shared filters, or also with the unit, registered hospital and route.
CREATE FUNCTION pck_thongke.prc_thongke_luot_kham(OUT p_cursor refcursor, p_ma_khoa text, p_ma_benh text, p_noi_ngoai text,
        p_bhyt text, p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text, p_search_kind numeric) AS $$
BEGIN
    p_cursor := pck_thongke.thong_ke_luot_kham(p_search_kind, NULL, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay,
                                               p_den_ngay, p_thang, p_nam, p_input, NULL, NULL);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION pck_thongke.prc_thongke_luot_kham(OUT p_cusor refcursor, p_unit_id numeric, p_ma_khoa text, p_ma_benh text,
        p_noi_ngoai text, p_bhyt text, p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text,
        p_search_kind numeric, p_mabv text, p_tuyen numeric) AS $$
BEGIN
    p_cusor := pck_thongke.thong_ke_luot_kham(p_search_kind, p_unit_id, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay,
                                              p_den_ngay, p_thang, p_nam, p_input, p_mabv, p_tuyen);
END $$ LANGUAGE plpgsql;

-- The cost groups of reports 19 (supplies), 20 (drugs) and 21 (technical services).
CREATE FUNCTION pck_thongke.nhom_bao_cao(p_loai numeric) RETURNS text[] AS $$
    SELECT CASE p_loai WHEN 19 THEN '{10,11}'::text[] WHEN 20 THEN '{4,5,6}' ELSE '{1,2,3,8,9,12,13,14,15}' END;
$$ LANGUAGE sql;

-- The items of report p_loai used by the visits found, with their quantity and amount.
CREATE FUNCTION pck_thongke.prc_thong_ke_192021(OUT p_cursor refcursor, p_ma_khoa text, p_ma_benh text, p_noi_ngoai text,
        p_bhyt text, p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text, p_loai numeric,
        p_doituong text) AS $$
BEGIN
    OPEN p_cursor FOR
        SELECT b.id_dich_vu AS id_hang_hoa, b.ma_dich_vu AS ma, b.ten_dich_vu AS ten, b.ten_dv_tinh AS don_vi_tinh,
               sum(b.so_luong) AS so_luong, sum(b.thanh_tien) AS thanh_tien
          FROM pck_thongke.luot_kham(NULL, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay, p_den_ngay, p_thang, p_nam,
                                     p_input, NULL, NULL, p_doituong) t
          JOIN hivp_bang_ke_vp b ON b.id_luot_kham = t.id_luot_kham
         WHERE b.nhom_vp = ANY (pck_thongke.nhom_bao_cao(p_loai))
         GROUP BY b.id_dich_vu, b.ma_dich_vu, b.ten_dich_vu, b.ten_dv_tinh ORDER BY b.ma_dich_vu;
END $$ LANGUAGE plpgsql;

-- The visits of a unit in a month by patients who came more than once that month.
CREATE FUNCTION pck_thongke.prc_kham_nhieu_lan(p_unit_id numeric, p_thang numeric, p_nam numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT id_benh_nhan, so_bhyt AS ma_the, ho_ten, ma_icd AS ma_benh, ma_noi_dkkbd AS kcbbd, ngay_kham,
               tong_chi_phi AS tong_chi, bhxhtt AS bhtt, bntt
          FROM (SELECT t.*, count(*) OVER (PARTITION BY t.id_benh_nhan) AS so_lan
                  FROM his_luot_kham_tong t
                 WHERE t.unit_id = p_unit_id AND extract(month FROM t.ngay) = p_thang AND extract(year FROM t.ngay) = p_nam) v
         WHERE so_lan > 1 ORDER BY id_benh_nhan, ngay_kham;
END $$ LANGUAGE plpgsql;

-- HIDM_DANH_MUC_DUOC_PKG: the visits found that used one item of report p_loai.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_getinfoby_id_hanghoa(p_id_hang_hoa numeric, p_ma_khoa text, p_ma_benh text,
        p_noi_ngoai text, p_bhyt text, p_tungay text, p_den_ngay text, p_thang text, p_nam numeric, p_input text,
        p_loai numeric, p_doituong text, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT t.id_luot_kham, t.ngay_kham, t.id_benh_nhan, t.ho_ten, t.so_bhyt AS ma_the, sum(b.so_luong) AS so_luong,
               sum(b.thanh_tien) AS thanh_tien
          FROM pck_thongke.luot_kham(NULL, p_ma_khoa, p_ma_benh, p_noi_ngoai, p_bhyt, p_tungay, p_den_ngay, p_thang, p_nam,
                                     p_input, NULL, NULL, p_doituong) t
          JOIN hivp_bang_ke_vp b ON b.id_luot_kham = t.id_luot_kham
         WHERE b.id_dich_vu = p_id_hang_hoa AND b.nhom_vp = ANY (pck_thongke.nhom_bao_cao(p_loai))
         GROUP BY t.id_luot_kham, t.ngay_kham, t.id_benh_nhan, t.ho_ten, t.so_bhyt ORDER BY t.ngay_kham;
END $$ LANGUAGE plpgsql;

-- HIKB_KHAM_PKG: the transfer letter of a visit.
CREATE SCHEMA hikb_kham_pkg;

CREATE FUNCTION hikb_kham_pkg.pr_insert_phieu_chuyen_vien(p_id_luot_kham text, p_id_dan_toc text, p_dan_toc text,
        p_ngoai_kieu text, p_nghe_nghiep text, p_noi_lam_viec text, p_id_khoa_phong numeric, p_khoa_phong text,
        p_ma_bac_si numeric, p_bac_si text, p_ngay_chuyen timestamp, p_nguoi_dua text, p_ma_benh_vien text,
        p_benh_vien text, p_phuong_tien text, p_dau_hieu_ls text, p_xet_nghiem text, p_chan_doan text, p_thuoc text,
        p_tinh_trang text, p_id_ly_do_chuyen numeric, p_ly_do_chuyen text) RETURNS void AS $$
    INSERT INTO hikh_phieu_chuyen_vien VALUES (p_id_luot_kham, p_id_dan_toc, p_dan_toc, p_ngoai_kieu, p_nghe_nghiep,
           p_noi_lam_viec, p_id_khoa_phong, p_khoa_phong, p_ma_bac_si, p_bac_si, p_ngay_chuyen, p_nguoi_dua, p_ma_benh_vien,
           p_benh_vien, p_phuong_tien, p_dau_hieu_ls, p_xet_nghiem, p_chan_doan, p_thuoc, p_tinh_trang, p_id_ly_do_chuyen,
           p_ly_do_chuyen);
$$ LANGUAGE sql;

CREATE FUNCTION hikb_kham_pkg.pr_update_phieu_chuyen_vien(p_id_luot_kham text, p_id_dan_toc text, p_dan_toc text,
        p_ngoai_kieu text, p_nghe_nghiep text, p_noi_lam_viec text, p_id_khoa_phong numeric, p_khoa_phong text,
        p_ma_bac_si numeric, p_bac_si text, p_ngay_chuyen timestamp, p_nguoi_dua text, p_ma_benh_vien text,
        p_benh_vien text, p_phuong_tien text, p_dau_hieu_ls text, p_xet_nghiem text, p_chan_doan text, p_thuoc text,
        p_tinh_trang text, p_id_ly_do_chuyen numeric, p_ly_do_chuyen text) RETURNS void AS $$
    UPDATE hikh_phieu_chuyen_vien SET (id_dan_toc, dan_toc, ngoai_kieu, nghe_nghiep, noi_lam_viec, id_khoa_phong, khoa_phong,
           ma_bac_si, bac_si, ngay_chuyen, nguoi_dua, ma_benh_vien, benh_vien, phuong_tien, dau_hieu_ls, xet_nghiem, chan_doan,
           thuoc, tinh_trang, id_ly_do_chuyen, ly_do_chuyen)
         = (p_id_dan_toc, p_dan_toc, p_ngoai_kieu, p_nghe_nghiep, p_noi_lam_viec, p_id_khoa_phong, p_khoa_phong, p_ma_bac_si,
           p_bac_si, p_ngay_chuyen, p_nguoi_dua, p_ma_benh_vien, p_benh_vien, p_phuong_tien, p_dau_hieu_ls, p_xet_nghiem,
           p_chan_doan, p_thuoc, p_tinh_trang, p_id_ly_do_chuyen, p_ly_do_chuyen)
     WHERE id_luot_kham = p_id_luot_kham;
$$ LANGUAGE sql;
