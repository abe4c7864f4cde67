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
