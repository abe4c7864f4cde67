-- HIDM_DANH_MUC_PKG: catalogues.
CREATE SCHEMA hidm_danh_muc_pkg;

-- Adds a department when p_ID_BO_PHAN is 0, otherwise updates it.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_khoa_phong_update(p_id_bo_phan numeric, p_ma_bp text, p_ten_bp text,
        p_id_bp_cha numeric, p_loai_bp text, p_chuyen_khoa text, p_ghi_chu text, p_id_truong_khoa numeric,
        p_nhom text, p_ma_khoa_tt text, p_ma_khoa_bhxh text, p_unit_id numeric, p_lang_code text,
        p_enabled_flag text, p_updated_by numeric, p_is_child text) RETURNS void AS $$
    SELECT his_save('hidm_khoa_phong', 'id_bo_phan', p_id_bo_phan, jsonb_build_object('ma_bp', p_ma_bp,
        'ten_bp', p_ten_bp, 'id_bp_cha', p_id_bp_cha, 'loai_bp', p_loai_bp, 'chuyen_khoa', p_chuyen_khoa,
        'ghi_chu', p_ghi_chu, 'id_truong_khoa', p_id_truong_khoa, 'nhom', p_nhom, 'ma_khoa_tt', p_ma_khoa_tt,
        'ma_khoa_bhxh', p_ma_khoa_bhxh, 'unit_id', p_unit_id, 'lang_code', p_lang_code, 'enabled_flag', p_enabled_flag,
        'updated_by', p_updated_by, 'is_child', p_is_child, 'update_date', now()));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_khoa_phong_ischild(p_id_bo_phan numeric, p_lang_code text,
        p_updated_by numeric, p_is_child text) RETURNS void AS $$
    UPDATE hidm_khoa_phong SET is_child = p_is_child, lang_code = coalesce(p_lang_code, lang_code),
           updated_by = p_updated_by, update_date = now()
     WHERE id_bo_phan = p_id_bo_phan;
$$ LANGUAGE sql;

-- Imports departments given as parallel arrays: a code already in the unit is updated, a new one added.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_khoa_phong_import(p_ma_bp text[], p_ten_bp text[], p_ghi_chu text[],
        p_unit_id numeric[], p_lang_code text[], p_enabled_flag text[], p_updated_by numeric[]) RETURNS void AS $$
BEGIN
    FOR i IN 1 .. coalesce(array_length(p_ma_bp, 1), 0) LOOP
        PERFORM his_import('hidm_khoa_phong', 'id_bo_phan', jsonb_build_object('ma_bp', p_ma_bp[i], 'unit_id', p_unit_id[i]),
            jsonb_build_object('ten_bp', p_ten_bp[i], 'ghi_chu', p_ghi_chu[i], 'lang_code', p_lang_code[i],
                'enabled_flag', p_enabled_flag[i], 'updated_by', p_updated_by[i], 'update_date', now()), 1);
    END LOOP;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_kp_import(p_ma_bp text, p_ten_bp text, p_id_bo_phan numeric,
        p_loai_bp text, p_chuyen_khoa text, p_nhom text, p_unit_id numeric, p_updated_by numeric, p_lang_code text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_khoa_phong', 'id_bo_phan', jsonb_build_object('ma_bp', p_ma_bp, 'unit_id', p_unit_id),
        jsonb_build_object('ten_bp', p_ten_bp, 'loai_bp', p_loai_bp, 'chuyen_khoa', p_chuyen_khoa, 'nhom', p_nhom,
            'updated_by', p_updated_by, 'lang_code', p_lang_code, 'enabled_flag', p_enabled_flag, 'update_date', now()),
        p_delete_all);
$$ LANGUAGE sql;

-- The department p_ID_BO_PHAN, or every department when it is 0, with display names and flags as numbers.
CREATE FUNCTION hidm_danh_muc_pkg.prc_get_hidm_khoa_phong(p_id_bo_phan numeric, OUT fv_pv_cursor refcursor) AS $$
BEGIN
    OPEN fv_pv_cursor FOR
        SELECT k.*, row_number() OVER (ORDER BY k.ma_bp) AS stt, cha.ten_bp AS ten_bp_cha, u.full_name AS ten_truong_khoa,
               CASE k.enabled_flag WHEN 'Y' THEN 1 ELSE 0 END AS enabled_flag_number,
               CASE k.is_child WHEN 'Y' THEN 1 ELSE 0 END AS is_child_number,
               CASE k.chuyen_khoa WHEN 'Y' THEN 1 ELSE 0 END AS chuyen_khoa_number
          FROM hidm_khoa_phong k
          LEFT JOIN hidm_khoa_phong cha ON cha.id_bo_phan = k.id_bp_cha
          LEFT JOIN hist_users u ON u.user_id = k.id_truong_khoa
         WHERE coalesce(p_id_bo_phan, 0) = 0 OR k.id_bo_phan = p_id_bo_phan
         ORDER BY k.ma_bp;
END $$ LANGUAGE plpgsql;

-- ICD-10 chapters.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_chuong_get(OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hidm_icd10_chuong ORDER BY ma;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_chuong_update(p_id_dm numeric, p_ma numeric, p_ten text,
        p_lang_code text, p_domain_code text, p_unit_id numeric, p_last_updated_by numeric, p_enabled_flag text,
        p_data_source text) RETURNS void AS $$
    SELECT his_save('hidm_icd10_chuong', 'id_dm', p_id_dm, jsonb_build_object('ma', p_ma, 'ten', p_ten,
        'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by,
        'last_update_date', localtimestamp, 'enabled_flag', p_enabled_flag, 'data_source', p_data_source));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_chuong_delete(p_id_dm numeric[]) RETURNS void AS $$
    DELETE FROM hidm_icd10_chuong WHERE id_dm = ANY (p_id_dm);
$$ LANGUAGE sql;

-- Row-by-row imports: a row with the same code is updated in place when p_DELETE_ALL is 1 and kept otherwise.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_benh_vien_bv_import(p_ma_nha_cc text, p_ten_nha_cc text, p_hang_bv numeric,
        p_loai_bv numeric, p_tuyen_bv numeric, p_dia_chi text, p_enabled_flag text, p_unit_id numeric,
        p_domain_code text, p_last_updated_by numeric, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_benh_vien', 'id_benh_vien', jsonb_build_object('ma_benh_vien', p_ma_nha_cc),
        jsonb_build_object('ten_benh_vien', p_ten_nha_cc, 'hang_bv', p_hang_bv, 'loai_bv', p_loai_bv, 'tuyen_bv', p_tuyen_bv,
            'dia_chi', p_dia_chi, 'enabled_flag', p_enabled_flag, 'unit_id', p_unit_id, 'domain_code', p_domain_code,
            'last_updated_by', p_last_updated_by, 'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_dvhc_import(p_ma_dvhc text, p_ten_dvhc text, p_ten_xa text, p_ten_huyen text,
        p_ten_tinh text, p_unit_id numeric, p_lang_code text, p_domain_code text, p_enabled_flag text,
        p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_dvhc', 'id_dvhc', jsonb_build_object('ma_dvhc', p_ma_dvhc),
        jsonb_build_object('ten_dvhc', p_ten_dvhc, 'ten_xa', p_ten_xa, 'ten_huyen', p_ten_huyen, 'ten_tinh', p_ten_tinh,
            'unit_id', p_unit_id, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'enabled_flag', p_enabled_flag,
            'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_flex_values_import(p_flex_value_set text, p_flex_value text,
        p_description text, p_unit_id numeric, p_last_updated_by numeric, p_lang_code text, p_domain_code text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_flex_values', 'flex_value_id',
        jsonb_build_object('flex_value_set', p_flex_value_set, 'flex_value', p_flex_value),
        jsonb_build_object('description', p_description, 'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by,
            'lang_code', p_lang_code, 'domain_code', p_domain_code, 'enabled_flag', p_enabled_flag,
            'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_flex_cate_import(p_flex_value_set text, p_flex_value_category text,
        p_description text, p_unit_id numeric, p_last_updated_by numeric, p_lang_code text, p_domain_code text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_flex_value_categories', 'flex_value_category_id',
        jsonb_build_object('flex_value_set', p_flex_value_set, 'flex_value_category', p_flex_value_category),
        jsonb_build_object('description', p_description, 'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by,
            'lang_code', p_lang_code, 'domain_code', p_domain_code, 'enabled_flag', p_enabled_flag,
            'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_dtuong_import(p_ma_doi_tuong text, p_dien_giai text, p_is_active numeric,
        p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_doi_tuong', NULL, jsonb_build_object('ma_doi_tuong', p_ma_doi_tuong),
        jsonb_build_object('dien_giai', p_dien_giai, 'is_active', coalesce(p_is_active <> 0, true)), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_dvt_import(p_ma_nha_cc text, p_ten_nha_cc text, p_unit_id numeric,
        p_updated_by numeric, p_lang_code text, p_domain_code text, p_enabled_flag text, p_delete_all numeric)
        RETURNS void AS $$
    SELECT his_import('hidm_dvt', 'id_dvt', jsonb_build_object('ma_dvt', p_ma_nha_cc),
        jsonb_build_object('mo_ta', p_ten_nha_cc, 'unit_id', p_unit_id, 'updated_by', p_updated_by, 'lang_code', p_lang_code,
            'domain_code', p_domain_code, 'enabled_flag', p_enabled_flag, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_giuong_dt_import(p_ma_giuong text, p_ma_giuong_4210 text, p_ten_giuong text,
        p_id_bo_phan text, p_trong_dmbh text, p_don_gia_bh numeric, p_don_gia_bv numeric, p_ty_le_bh numeric,
        p_id_loai_giuong numeric, p_sl_ghep_max numeric, p_unit_id numeric, p_updated_by numeric, p_lang_code text,
        p_domain_code text, p_enabled_flag text, p_id_dv_tinh numeric, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_giuong_dt', 'id_giuong', jsonb_build_object('ma_giuong', p_ma_giuong),
        jsonb_build_object('ma_giuong_4210', p_ma_giuong_4210, 'ten_giuong', p_ten_giuong, 'id_bo_phan', p_id_bo_phan,
            'trong_dmbh', p_trong_dmbh, 'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv, 'ty_le_bh', p_ty_le_bh,
            'id_loai_giuong', p_id_loai_giuong, 'sl_ghep_max', p_sl_ghep_max, 'unit_id', p_unit_id,
            'updated_by', p_updated_by, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'enabled_flag', p_enabled_flag, 'id_dv_tinh', p_id_dv_tinh, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

-- Transport charges.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_van_chuyen_get(p_ma_ten text, p_enabled_flag text, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT *, row_number() OVER (ORDER BY ma_hang) AS stt FROM hidm_van_chuyen
         WHERE (p_ma_ten IS NULL OR ma_hang ILIKE '%' || p_ma_ten || '%' OR ten_hang ILIKE '%' || p_ma_ten || '%')
           AND (p_enabled_flag IS NULL OR enabled_flag = p_enabled_flag)
         ORDER BY ma_hang;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_van_chuyen_update(p_id_hang_hoa numeric, p_ma_hang text, p_ten_hang text,
        p_don_gia numeric, p_ty_le numeric, p_thanh_tien numeric, p_unit_id numeric, p_user_created numeric,
        p_date_created timestamp, p_enabled_flag text, p_user_modify numeric, p_date_modify timestamp,
        p_khoang_cach numeric) RETURNS void AS $$
    SELECT his_save('hidm_van_chuyen', 'id_hang_hoa', p_id_hang_hoa, jsonb_build_object('ma_hang', p_ma_hang,
        'ten_hang', p_ten_hang, 'don_gia', p_don_gia, 'ty_le', p_ty_le, 'thanh_tien', p_thanh_tien, 'unit_id', p_unit_id,
        'user_created', p_user_created, 'date_created', coalesce(p_date_created, localtimestamp),
        'enabled_flag', p_enabled_flag, 'user_modify', p_user_modify, 'date_modify', coalesce(p_date_modify, localtimestamp),
        'khoang_cach', p_khoang_cach));
$$ LANGUAGE sql;

-- Imports one transport charge; a row with the same code is updated in place.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_van_chuyen_import(p_ma_hang text, p_ten_hang text, p_don_gia numeric,
        p_ty_le numeric, p_thanh_tien numeric, p_unit_id numeric, p_user_created numeric, p_date_created timestamp,
        p_enabled_flag text, p_user_modify numeric, p_date_modify timestamp, p_khoang_cach numeric) RETURNS void AS $$
    SELECT his_import('hidm_van_chuyen', 'id_hang_hoa', jsonb_build_object('ma_hang', p_ma_hang),
        jsonb_build_object('ten_hang', p_ten_hang, 'don_gia', p_don_gia, 'ty_le', p_ty_le, 'thanh_tien', p_thanh_tien,
            'unit_id', p_unit_id, 'user_created', p_user_created, 'date_created', coalesce(p_date_created, localtimestamp),
            'enabled_flag', p_enabled_flag, 'user_modify', p_user_modify,
            'date_modify', coalesce(p_date_modify, localtimestamp), 'khoang_cach', p_khoang_cach), 1);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_hang_sx_import(p_ma_hang_sx text, p_ten_hang_sx text, p_id_nuoc_sx numeric,
        p_unit_id numeric, p_updated_by numeric, p_lang_code text, p_domain_code text, p_enabled_flag text,
        p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_hang_sx', 'id_hang_sx', jsonb_build_object('ma_hang_sx', p_ma_hang_sx),
        jsonb_build_object('ten_hang_sx', p_ten_hang_sx, 'id_nuoc_sx', p_id_nuoc_sx, 'unit_id', p_unit_id,
            'updated_by', p_updated_by, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'enabled_flag', p_enabled_flag, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_hoat_chat_import(p_ma_hc text, p_ten_hc text, p_ma_atc text, p_nhom text,
        p_ma_thong_tu text, p_unit_id numeric, p_updated_by numeric, p_lang_code text, p_domain_code text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_hoat_chat', 'id_hoat_chat', jsonb_build_object('ma_hc', p_ma_hc),
        jsonb_build_object('ten_hc', p_ten_hc, 'ma_atc', p_ma_atc, 'nhom', p_nhom, 'ma_thong_tu', p_ma_thong_tu,
            'unit_id', p_unit_id, 'updated_by', p_updated_by, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'enabled_flag', p_enabled_flag, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_nha_cc_import(p_ma_nha_cc text, p_ten_nha_cc text, p_so_tai_khoan text,
        p_dia_chi text, p_unit_id numeric, p_updated_by numeric, p_lang_code text, p_domain_code text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_nha_cc', 'id_nha_cc', jsonb_build_object('ma_nha_cc', p_ma_nha_cc),
        jsonb_build_object('ten_nha_cc', p_ten_nha_cc, 'so_tai_khoan', p_so_tai_khoan, 'dia_chi', p_dia_chi,
            'unit_id', p_unit_id, 'updated_by', p_updated_by, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'enabled_flag', p_enabled_flag, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_nuoc_sx_import(p_ma_nuoc_sx text, p_ten_nuoc_sx text, p_ghi_chu text,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_nuoc_sx', 'id_nuoc_sx', jsonb_build_object('ma_nuoc_sx', p_ma_nuoc_sx),
        jsonb_build_object('ten_nuoc_sx', p_ten_nuoc_sx, 'ghi_chu', p_ghi_chu, 'enabled_flag', p_enabled_flag), p_delete_all);
$$ LANGUAGE sql;

-- ICD-10 groups, with their chapter's name.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_nhom_get(OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT n.*, c.ten AS ten_icd_chuong FROM hidm_icd10_nhom n LEFT JOIN hidm_icd10_chuong c ON c.id_dm = n.id_chuong
         ORDER BY n.ma;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_nhom_update(p_id_dm numeric, p_id_chuong numeric, p_ma text, p_ten text,
        p_lang_code text, p_domain_code text, p_unit_id numeric, p_last_updated_by numeric, p_enabled_flag text,
        p_data_source text) RETURNS void AS $$
    SELECT his_save('hidm_icd10_nhom', 'id_dm', p_id_dm, jsonb_build_object('id_chuong', p_id_chuong, 'ma', p_ma,
        'ten', p_ten, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id,
        'last_updated_by', p_last_updated_by, 'last_update_date', localtimestamp, 'enabled_flag', p_enabled_flag,
        'data_source', p_data_source));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_icd10_nhom_delete(p_id_dm numeric[]) RETURNS void AS $$
    DELETE FROM hidm_icd10_nhom WHERE id_dm = ANY (p_id_dm);
$$ LANGUAGE sql;

-- Bed types whose code or name holds p_MA_TEN, with the given enabled flag when one is given.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_loai_giuong_get(p_ma_ten text, p_enabled_flag text, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT l.*, row_number() OVER (ORDER BY l.ma_dich_vu) AS stt, t.mo_ta AS ten_dvt
          FROM hidm_loai_giuong l LEFT JOIN hidm_dvt t ON t.id_dvt = l.id_dv_tinh
         WHERE (p_ma_ten IS NULL OR l.ma_dich_vu ILIKE '%' || p_ma_ten || '%' OR l.ten_dich_vu ILIKE '%' || p_ma_ten || '%')
           AND (p_enabled_flag IS NULL OR l.enabled_flag = p_enabled_flag)
         ORDER BY l.ma_dich_vu;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_loai_giuong_update(p_id_loai_giuong numeric, p_ma_dich_vu text,
        p_ten_dich_vu text, p_id_dv_tinh numeric, p_don_gia_bh numeric, p_don_gia_bv numeric, p_don_gia_bh_tt15 numeric,
        p_don_gia_bv_tt15 numeric, p_don_gia_khac numeric, p_don_gia_bh_cu numeric, p_don_gia_bv_cu numeric,
        p_ma_nhom text, p_ty_le_bh numeric, p_ma_loai text, p_loai text, p_loai_phieu text, p_ghi_chu text, p_ma_tt text,
        p_ten_tt text, p_ma_qd text, p_ten_qd text, p_lang_code text, p_domain_code text, p_unit_id numeric,
        p_last_updated_by numeric, p_enabled_flag text, p_data_source text, p_id_dv_cap_cha numeric,
        p_ma_nhom_cha text, p_ma_anh_xa text, p_ma_tien_giuong text) RETURNS void AS $$
    SELECT his_save('hidm_loai_giuong', 'id_loai_giuong', p_id_loai_giuong, jsonb_build_object('ma_dich_vu', p_ma_dich_vu,
        'ten_dich_vu', p_ten_dich_vu, 'id_dv_tinh', p_id_dv_tinh, 'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv,
        'don_gia_bh_tt15', p_don_gia_bh_tt15, 'don_gia_bv_tt15', p_don_gia_bv_tt15, 'don_gia_khac', p_don_gia_khac,
        'don_gia_bh_cu', p_don_gia_bh_cu, 'don_gia_bv_cu', p_don_gia_bv_cu, 'ma_nhom', p_ma_nhom, 'ty_le_bh', p_ty_le_bh,
        'ma_loai', p_ma_loai, 'loai', p_loai, 'loai_phieu', p_loai_phieu, 'ghi_chu', p_ghi_chu, 'ma_tt', p_ma_tt,
        'ten_tt', p_ten_tt, 'ma_qd', p_ma_qd, 'ten_qd', p_ten_qd, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
        'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by, 'last_update_date', localtimestamp,
        'enabled_flag', p_enabled_flag, 'data_source', p_data_source, 'id_dv_cap_cha', p_id_dv_cap_cha,
        'ma_nhom_cha', p_ma_nhom_cha, 'ma_anh_xa', p_ma_anh_xa, 'ma_tien_giuong', p_ma_tien_giuong));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_loai_giuong_delete(p_id_loai_giuong numeric[]) RETURNS void AS $$
    DELETE FROM hidm_loai_giuong WHERE id_loai_giuong = ANY (p_id_loai_giuong);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_loai_giuong_import(p_ma_dich_vu text, p_ten_dich_vu text, p_don_gia_bh numeric,
        p_don_gia_bv numeric, p_don_gia_bh_tt15 numeric, p_don_gia_bv_tt15 numeric, p_lang_code text, p_domain_code text,
        p_unit_id numeric, p_last_updated_by numeric, p_ty_le_bh numeric, p_ma_tien_giuong text, p_id_dv_tinh numeric,
        p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_loai_giuong', 'id_loai_giuong', jsonb_build_object('ma_dich_vu', p_ma_dich_vu),
        jsonb_build_object('ten_dich_vu', p_ten_dich_vu, 'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv,
            'don_gia_bh_tt15', p_don_gia_bh_tt15, 'don_gia_bv_tt15', p_don_gia_bv_tt15, 'lang_code', p_lang_code,
            'domain_code', p_domain_code, 'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by,
            'ty_le_bh', p_ty_le_bh, 'ma_tien_giuong', p_ma_tien_giuong, 'id_dv_tinh', p_id_dv_tinh,
            'enabled_flag', p_enabled_flag, 'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

-- The cost groups of one kind.
CREATE FUNCTION hidm_danh_muc_pkg.prc_get_nhom_cp_by_loai(p_loai numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT ma::integer AS ma, ten_nhom AS ten FROM tbyt_9324_dm_nhom_cp WHERE loai = p_loai ORDER BY ma::integer;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_quan_nhan_import(p_ho_ten text, p_ma_the text, p_ma_can_bo text,
        p_ngay_sinh timestamp, p_gioi_tinh numeric, p_ngay_nhap_ngu timestamp, p_ngay_xuat_ngu timestamp,
        p_ly_do_xuat_ngu text, p_cap_bac text, p_chuc_vu text, p_don_vi text, p_dan_toc numeric, p_trinh_do text,
        p_lien_he text, p_nguoi_tao numeric, p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_quan_nhan', 'id', jsonb_build_object('ma_the', p_ma_the),
        jsonb_build_object('ho_ten', p_ho_ten, 'ma_can_bo', p_ma_can_bo, 'ngay_sinh', p_ngay_sinh, 'gioi_tinh', p_gioi_tinh,
            'ngay_nhap_ngu', p_ngay_nhap_ngu, 'ngay_xuat_ngu', p_ngay_xuat_ngu, 'ly_do_xuat_ngu', p_ly_do_xuat_ngu,
            'cap_bac', p_cap_bac, 'chuc_vu', p_chuc_vu, 'don_vi', p_don_vi, 'dan_toc', p_dan_toc, 'trinh_do', p_trinh_do,
            'lien_he', p_lien_he, 'nguoi_tao', p_nguoi_tao, 'ngay_tao', localtimestamp, 'enabled_flag', p_enabled_flag),
        p_delete_all);
$$ LANGUAGE sql;

-- Insurance benefit levels.
CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_ql_bhyt_update(p_id_quyen_loi numeric, p_ma_ql numeric, p_ql_chung numeric,
        p_ql_dvkt_cao text, p_ql_van_chuyen text, p_doi_tuong text, p_dien_giai text, p_ql_dv_ktc numeric,
        p_gh_luongtt numeric, p_ngay_ap_dung text, p_ap_ty_le text, p_enabled_flag text) RETURNS void AS $$
    SELECT his_save('hidm_ql_bhyt', 'id_quyen_loi', p_id_quyen_loi, jsonb_build_object('ma_ql', p_ma_ql,
        'ql_chung', p_ql_chung, 'ql_dvkt_cao', p_ql_dvkt_cao, 'ql_van_chuyen', p_ql_van_chuyen, 'doi_tuong', p_doi_tuong,
        'dien_giai', p_dien_giai, 'ql_dv_ktc', p_ql_dv_ktc, 'gh_luongtt', p_gh_luongtt, 'ngay_ap_dung', p_ngay_ap_dung,
        'ap_ty_le', p_ap_ty_le, 'enabled_flag', p_enabled_flag));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_ql_bhyt_delete(p_id_quyen_loi numeric[]) RETURNS void AS $$
    DELETE FROM hidm_ql_bhyt WHERE id_quyen_loi = ANY (p_id_quyen_loi);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_pkg.prc_hidm_ql_bhyt_import(p_ma_ql numeric, p_ql_chung numeric, p_ql_dvkt_cao text,
        p_ql_van_chuyen text, p_doi_tuong text, p_dien_giai text, p_ql_dv_ktc numeric, p_gh_luongtt numeric,
        p_ngay_ap_dung text, p_ap_ty_le text, p_enabled_flag text, p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_ql_bhyt', 'id_quyen_loi', jsonb_build_object('ma_ql', p_ma_ql),
        jsonb_build_object('ql_chung', p_ql_chung, 'ql_dvkt_cao', p_ql_dvkt_cao, 'ql_van_chuyen', p_ql_van_chuyen,
            'doi_tuong', p_doi_tuong, 'dien_giai', p_dien_giai, 'ql_dv_ktc', p_ql_dv_ktc, 'gh_luongtt', p_gh_luongtt,
            'ngay_ap_dung', p_ngay_ap_dung, 'ap_ty_le', p_ap_ty_le, 'enabled_flag', p_enabled_flag), p_delete_all);
$$ LANGUAGE sql;
