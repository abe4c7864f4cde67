-- Procedures with no package.

-- 1 when the parameter already has a value dated p_name, else 0.
CREATE FUNCTION checkngaythang(p_param_id numeric, p_name text, OUT p_cursor refcursor) AS $$
BEGIN
    OPEN p_cursor FOR
        SELECT count(*) FROM hist_parameters_eff_date WHERE param_id = p_param_id AND effect_date = p_name;
END $$ LANGUAGE plpgsql;

-- Reference lists for drop-downs: all rows, or those in use (enabled).
CREATE FUNCTION hidm_benh_vien_get_all(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hidm_benh_vien ORDER BY ma_benh_vien;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_benh_vien_get_use(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hidm_benh_vien WHERE enabled_flag = 'Y' ORDER BY ma_benh_vien;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_dvhc_get_all(OUT p_cur_dvhc refcursor) AS $$
BEGIN
    OPEN p_cur_dvhc FOR SELECT * FROM hidm_dvhc ORDER BY ma_dvhc;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_dvhc_get_use(OUT p_cur_dvhc refcursor) AS $$
BEGIN
    OPEN p_cur_dvhc FOR SELECT * FROM hidm_dvhc WHERE enabled_flag = 'Y' ORDER BY ma_dvhc;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_ma_tai_nan_get_all(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM tbyt_9324_dm_tai_nan_tt ORDER BY ma;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_icd_get_dropdown(OUT cur refcursor) AS $$
BEGIN
    OPEN cur FOR SELECT id_dm, ma_icd, ten_icd FROM hidm_icd10 WHERE enabled_flag = 'Y' ORDER BY ma_icd;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_khoa_phong_get_all(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hidm_khoa_phong ORDER BY ma_bp;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_hoat_chat_get_use(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT id_hoat_chat AS value, ten_hc AS text FROM hidm_hoat_chat WHERE enabled_flag = 'Y' ORDER BY ten_hc;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_nha_cc_get_use(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT id_nha_cc AS value, ten_nha_cc AS text FROM hidm_nha_cc WHERE enabled_flag = 'Y' ORDER BY ten_nha_cc;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_hang_sx_get_use(OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT id_hang_sx AS value, ten_hang_sx AS text FROM hidm_hang_sx WHERE enabled_flag = 'Y' ORDER BY ten_hang_sx;
END $$ LANGUAGE plpgsql;

-- Reception and visits.
CREATE FUNCTION benh_vien_get_by(ovalue text, OUT curparam refcursor) AS $$
BEGIN
    OPEN curparam FOR SELECT * FROM hidm_benh_vien WHERE ma_benh_vien = ovalue;
END $$ LANGUAGE plpgsql;

-- The next patient code of the year: two digits of the year and a six-digit running number, counted over
-- every unit, since the code is the patient table's only key.
CREATE FUNCTION getidbn(p_unit_id text, OUT p_cursor refcursor) AS $$
BEGIN
    OPEN p_cursor FOR
        SELECT to_char(current_date, 'YY') || lpad((coalesce(max(substr(id_benh_nhan, 3)::numeric), 0) + 1)::text, 6, '0') AS id_benh_nhan
          FROM hidm_benh_nhan
         WHERE id_benh_nhan ~ ('^' || to_char(current_date, 'YY') || '[0-9]{6}$');
END $$ LANGUAGE plpgsql;

-- Saves the patient's details: adds the patient when the code is new.
CREATE FUNCTION proc_hidm_benh_nhan_update(p_id_benh_nhan text, p_unit_id numeric, p_domain_code text, p_ho_ten text,
        p_ten_khong_dau text, p_so_bhyt text, p_gioi_tinh text, p_ngay_sinh text, p_dia_chi text, p_dia_chi_hc text,
        p_so_dt text, p_han_bhyt_tu text, p_han_bhyt_den text, p_ma_dkkbd text, p_noi_dkkbd text, p_co_bhyt numeric,
        p_dan_toc text, p_quoc_tich text, p_img_path text, p_nguoi_than text, p_id_bn_ht_cu text, p_thuoc_vung_kk text,
        p_nghe_nghiep text, p_so_cmt_hc text, p_ghi_chu text, p_ngay_doi_the_bhyt text, p_last_update_date timestamp,
        p_last_updated_by numeric, p_enabled_flag text, p_du_5_nam_bh text, p_du_6_thang_lt text, p_khong_cung_ct text,
        p_ngay_bd_ko_cct text, p_id_dan_toc numeric, p_id_quoc_tich numeric, p_id_qh_nguoi_than numeric,
        p_so_dt_nguoi_than text) RETURNS void AS $$
    INSERT INTO hidm_benh_nhan VALUES (p_id_benh_nhan, p_unit_id, p_domain_code, p_ho_ten, p_ten_khong_dau, p_so_bhyt,
           p_gioi_tinh, p_ngay_sinh, p_dia_chi, p_dia_chi_hc, p_so_dt, p_han_bhyt_tu, p_han_bhyt_den, p_ma_dkkbd,
           p_noi_dkkbd, p_co_bhyt <> 0, p_dan_toc, p_quoc_tich, p_img_path, p_nguoi_than, p_id_bn_ht_cu, p_thuoc_vung_kk,
           p_nghe_nghiep, p_so_cmt_hc, p_ghi_chu, p_ngay_doi_the_bhyt, coalesce(p_last_update_date, now()),
           p_last_updated_by, p_enabled_flag, p_du_5_nam_bh, p_du_6_thang_lt, p_khong_cung_ct, p_ngay_bd_ko_cct,
           p_id_dan_toc, p_id_quoc_tich, p_id_qh_nguoi_than, p_so_dt_nguoi_than)
    ON CONFLICT (id_benh_nhan) DO UPDATE SET (unit_id, domain_code, ho_ten, ten_khong_dau, so_bhyt, gioi_tinh, ngay_sinh,
           dia_chi, dia_chi_hc, so_dt, han_bhyt_tu, han_bhyt_den, ma_dkkbd, noi_dkkbd, co_bhyt, dan_toc, quoc_tich,
           img_path, nguoi_than, id_bn_ht_cu, thuoc_vung_kk, nghe_nghiep, so_cmt_hc, ghi_chu, ngay_doi_the_bhyt,
           last_update_date, last_updated_by, enabled_flag, du_5_nam_bh, du_6_thang_lt, khong_cung_ct, ngay_bd_ko_cct,
           id_dan_toc, id_quoc_tich, id_qh_nguoi_than, so_dt_nguoi_than)
         = (EXCLUDED.unit_id, EXCLUDED.domain_code, EXCLUDED.ho_ten, EXCLUDED.ten_khong_dau, EXCLUDED.so_bhyt,
           EXCLUDED.gioi_tinh, EXCLUDED.ngay_sinh, EXCLUDED.dia_chi, EXCLUDED.dia_chi_hc, EXCLUDED.so_dt,
           EXCLUDED.han_bhyt_tu, EXCLUDED.han_bhyt_den, EXCLUDED.ma_dkkbd, EXCLUDED.noi_dkkbd, EXCLUDED.co_bhyt,
           EXCLUDED.dan_toc, EXCLUDED.quoc_tich, EXCLUDED.img_path, EXCLUDED.nguoi_than, EXCLUDED.id_bn_ht_cu,
           EXCLUDED.thuoc_vung_kk, EXCLUDED.nghe_nghiep, EXCLUDED.so_cmt_hc, EXCLUDED.ghi_chu,
           EXCLUDED.ngay_doi_the_bhyt, EXCLUDED.last_update_date, EXCLUDED.last_updated_by, EXCLUDED.enabled_flag,
           EXCLUDED.du_5_nam_bh, EXCLUDED.du_6_thang_lt, EXCLUDED.khong_cung_ct, EXCLUDED.ngay_bd_ko_cct,
           EXCLUDED.id_dan_toc, EXCLUDED.id_quoc_tich, EXCLUDED.id_qh_nguoi_than, EXCLUDED.so_dt_nguoi_than);
$$ LANGUAGE sql;

-- Deleting a visit: its service orders, its examinations, then the visit record.
CREATE FUNCTION del_hikb_cls_bylk(p_lk text) RETURNS void AS $$
    DELETE FROM hikb_kham_cls WHERE id_luot_kham = p_lk;
$$ LANGUAGE sql;

CREATE FUNCTION del_hikb_ck_bylk(p_lk text) RETURNS void AS $$
    DELETE FROM hikb_kham_ck WHERE id_luot_kham = p_lk;
$$ LANGUAGE sql;

CREATE FUNCTION del_luot_kham_bylk(p_lk text) RETURNS void AS $$
    DELETE FROM hikb_kham_hs WHERE id_luot_kham = p_lk;
$$ LANGUAGE sql;

-- Changes a patient category, code included, found by its current code; adds it when there is none.
CREATE FUNCTION hidm_doi_tuong_dmupdate(p_ma_doi_tuong_cu text, p_ma_doi_tuong text, p_dien_giai text,
        p_is_active numeric) RETURNS void AS $$
BEGIN
    UPDATE hidm_doi_tuong SET ma_doi_tuong = p_ma_doi_tuong, dien_giai = p_dien_giai, is_active = (p_is_active <> 0)
     WHERE ma_doi_tuong = p_ma_doi_tuong_cu;
    IF NOT FOUND THEN
        INSERT INTO hidm_doi_tuong (ma_doi_tuong, dien_giai, is_active) VALUES (p_ma_doi_tuong, p_dien_giai, p_is_active <> 0);
    END IF;
END $$ LANGUAGE plpgsql;

-- The hospitals of one type (LOAI_BV).
CREATE FUNCTION nt_get_hidm_bv_nhom(OUT curparam refcursor, oid_chuong numeric) AS $$
BEGIN
    OPEN curparam FOR SELECT * FROM hidm_benh_vien WHERE loai_bv = oid_chuong ORDER BY ma_benh_vien;
END $$ LANGUAGE plpgsql;

-- Name or code to id look-ups: the id of the first row whose code or name is the given text, whatever
-- the case; no row when there is none.
CREATE FUNCTION his_lookup(t text, id text, codes text[], name text) RETURNS refcursor AS $$
DECLARE
    c refcursor;
BEGIN
    OPEN c FOR EXECUTE format('SELECT %I FROM %I WHERE lower($1) IN (%s) ORDER BY %1$I LIMIT 1', id, t,
        (SELECT string_agg(format('lower(%I::text)', x), ', ') FROM unnest(codes) x)) USING name;
    RETURN c;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION getidhang_bv(p_name text, OUT p_cursor refcursor) AS $$
    SELECT his_lookup('hidm_dm_hang_bv_vw', 'id_hidm_dm_hang_bv', '{ma,ten}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getidnuocsanxuat(p_names text, OUT curparam refcursor) AS $$
    SELECT his_lookup('hidm_nuoc_sx', 'id_nuoc_sx', '{ma_nuoc_sx,ten_nuoc_sx}', p_names);
$$ LANGUAGE sql;
CREATE FUNCTION gethangsanxuatbyname(p_name text, OUT p_cusor refcursor) AS $$
    SELECT his_lookup('hidm_hang_sx', 'id_hang_sx', '{ma_hang_sx,ten_hang_sx}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getiddonvitinhbyname(p_name text, OUT p_cursor refcursor) AS $$
    SELECT his_lookup('hidm_dvt', 'id_dvt', '{ma_dvt,mo_ta}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getidduongdung(p_name text, OUT p_cursor refcursor) AS $$
    SELECT his_lookup('hidm_duong_dung_vw', 'id_hidm_duong_dung', '{ma,ten}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getidhoatchat(p_name text, OUT p_cursor refcursor) AS $$
    SELECT his_lookup('hidm_hoat_chat', 'id_hoat_chat', '{ma_hc,ten_hc}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getidnhacc(p_name text, OUT p_cursor refcursor) AS $$
    SELECT his_lookup('hidm_nha_cc', 'id_nha_cc', '{ma_nha_cc,ten_nha_cc}', p_name);
$$ LANGUAGE sql;
CREATE FUNCTION getikhoaphong(p_names text, OUT curparam refcursor) AS $$
    SELECT his_lookup('hidm_khoa_phong', 'id_bo_phan', '{ma_bp,ten_bp}', p_names);
$$ LANGUAGE sql;
CREATE FUNCTION getidloaigiuong(p_names text, OUT curparam refcursor) AS $$
    SELECT his_lookup('hidm_loai_giuong', 'id_loai_giuong', '{ma_dich_vu,ten_dich_vu}', p_names);
$$ LANGUAGE sql;

-- Supply packages: 1 when the package code, or the item within the package, is already there, else 0.
CREATE FUNCTION checkgoivattu(p_name text, OUT p_cursor refcursor) AS $$
BEGIN
    OPEN p_cursor FOR SELECT count(*) FROM hidm_goi_ktc WHERE ma_goi = p_name;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION checkgoivattuct(p_idvt numeric, p_name text, OUT p_cursor refcursor) AS $$
BEGIN
    OPEN p_cursor FOR SELECT count(*) FROM hidm_goi_ktc_ct WHERE id_vat_tu = p_idvt AND ma_goi = p_name;
END $$ LANGUAGE plpgsql;

-- Countries for the manufacturer screen.
CREATE FUNCTION nt_get_hidm__nuoc_sx(OUT curparam refcursor) AS $$
BEGIN
    OPEN curparam FOR SELECT id_nuoc_sx, ma_nuoc_sx, ten_nuoc_sx FROM hidm_nuoc_sx WHERE enabled_flag = 'Y' ORDER BY ten_nuoc_sx;
END $$ LANGUAGE plpgsql;

-- The ICD-10 groups of a chapter.
CREATE FUNCTION nt_get_hidm_icd_nhom(OUT curparam refcursor, oid_chuong numeric) AS $$
BEGIN
    OPEN curparam FOR SELECT * FROM hidm_icd10_nhom WHERE id_chuong = oid_chuong ORDER BY ma;
END $$ LANGUAGE plpgsql;

-- One country, or every country when the id is 0.
CREATE FUNCTION hidm_quoc_gia_byid(OUT curparam refcursor, p_id_nuoc_sx numeric) AS $$
BEGIN
    OPEN curparam FOR
        SELECT *, row_number() OVER (ORDER BY ma_nuoc_sx) AS stt FROM hidm_nuoc_sx
         WHERE coalesce(p_id_nuoc_sx, 0) = 0 OR id_nuoc_sx = p_id_nuoc_sx ORDER BY ma_nuoc_sx;
END $$ LANGUAGE plpgsql;
