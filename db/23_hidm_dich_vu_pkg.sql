-- HIDM_DICH_VU_PKG: medical services and beds.
CREATE SCHEMA hidm_dich_vu_pkg;

-- Services whose code or name holds p_MA_TEN, of service-order group p_NHOM_CDCLS when given; page
-- p_PAGE_INDEX (1 or 0 is the first) of p_PAGE_SIZE rows, and the page count.
CREATE FUNCTION hidm_dich_vu_pkg.dich_vu_tim(p_ma_ten text, p_nhom_cdcls numeric) RETURNS SETOF hidm_dich_vu_kcb AS $$
    SELECT * FROM hidm_dich_vu_kcb
     WHERE (p_ma_ten IS NULL OR ma_dich_vu ILIKE '%' || p_ma_ten || '%' OR ten_dich_vu ILIKE '%' || p_ma_ten || '%')
       AND (p_nhom_cdcls IS NULL OR id_nhom_cd_cls = p_nhom_cdcls);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_dich_vu_kcb_paging(p_ma_ten text, p_nhom_cdcls numeric, p_page_index numeric,
        p_page_size numeric, OUT p_out_data refcursor, OUT p_total_page numeric) AS $$
BEGIN
    p_total_page := ceil((SELECT count(*) FROM hidm_dich_vu_pkg.dich_vu_tim(p_ma_ten, p_nhom_cdcls)) / greatest(p_page_size, 1));
    OPEN p_out_data FOR
        SELECT d.*, row_number() OVER (ORDER BY d.ma_dich_vu) AS stt, t.mo_ta AS ten_dvt,
               CASE d.trong_dmbh WHEN 'Y' THEN 1 ELSE 0 END AS trong_dmbh_number,
               CASE d.enabled_flag WHEN 'Y' THEN 1 ELSE 0 END AS enabled_flag_number
          FROM hidm_dich_vu_pkg.dich_vu_tim(p_ma_ten, p_nhom_cdcls) d LEFT JOIN hidm_dvt t ON t.id_dvt = d.id_dv_tinh
         ORDER BY d.ma_dich_vu OFFSET (greatest(p_page_index, 1) - 1) * p_page_size LIMIT p_page_size;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_dich_vu_kcb_update(p_id_dich_vu numeric, p_ma_dich_vu text, p_ten_dich_vu text,
        p_trong_dmbh text, p_bhyt_nop_phi text, p_id_dv_tinh numeric, p_don_gia_bh numeric, p_don_gia_bv numeric,
        p_don_gia_bh_tt15 numeric, p_don_gia_bv_tt15 numeric, p_don_gia_khac numeric, p_ngay_ad_gia_bh text,
        p_ngay_ad_gia_bv text, p_don_gia_bh_cu numeric, p_don_gia_bv_cu numeric, p_ma_nhom text, p_ty_le_bh numeric,
        p_ten_tat text, p_ten_ko_dau text, p_ma_loai text, p_loai text, p_loai_phieu text, p_ghi_chu text, p_ma_tt text,
        p_ten_tt text, p_ma_qd text, p_ten_qd text, p_ma_tuong_duong text, p_lang_code text, p_domain_code text,
        p_unit_id numeric, p_last_updated_by numeric, p_enabled_flag text, p_data_source text, p_id_dv_cap_cha numeric,
        p_ma_nhom_cha text, p_ma_anh_xa text, p_id_nhom_cd_cls numeric, p_ma_khoa text) RETURNS void AS $$
    SELECT his_save('hidm_dich_vu_kcb', 'id_dich_vu', p_id_dich_vu, jsonb_build_object('ma_dich_vu', p_ma_dich_vu,
        'ten_dich_vu', p_ten_dich_vu, 'trong_dmbh', p_trong_dmbh, 'bhyt_nop_phi', p_bhyt_nop_phi, 'id_dv_tinh', p_id_dv_tinh,
        'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv, 'don_gia_bh_tt15', p_don_gia_bh_tt15,
        'don_gia_bv_tt15', p_don_gia_bv_tt15, 'don_gia_khac', p_don_gia_khac, 'ngay_ad_gia_bh', p_ngay_ad_gia_bh,
        'ngay_ad_gia_bv', p_ngay_ad_gia_bv, 'don_gia_bh_cu', p_don_gia_bh_cu, 'don_gia_bv_cu', p_don_gia_bv_cu,
        'ma_nhom', p_ma_nhom, 'ty_le_bh', p_ty_le_bh, 'ten_tat', p_ten_tat, 'ten_ko_dau', p_ten_ko_dau, 'ma_loai', p_ma_loai,
        'loai', p_loai, 'loai_phieu', p_loai_phieu, 'ghi_chu', p_ghi_chu, 'ma_tt', p_ma_tt, 'ten_tt', p_ten_tt,
        'ma_qd', p_ma_qd, 'ten_qd', p_ten_qd, 'ma_tuong_duong', p_ma_tuong_duong, 'lang_code', p_lang_code,
        'domain_code', p_domain_code, 'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by,
        'last_update_date', localtimestamp, 'enabled_flag', p_enabled_flag, 'data_source', p_data_source,
        'id_dv_cap_cha', p_id_dv_cap_cha, 'ma_nhom_cha', p_ma_nhom_cha, 'ma_anh_xa', p_ma_anh_xa,
        'id_nhom_cd_cls', p_id_nhom_cd_cls, 'ma_khoa', p_ma_khoa));
$$ LANGUAGE sql;

-- The service import comes in two forms. One row per call: a service with the same code is updated in place
-- when p_DELETE_ALL is 1 and kept otherwise.
CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_dich_vu_kcb_import(p_ma_dich_vu text, p_ten_dich_vu text, p_id_dv_tinh numeric,
        p_don_gia_bh numeric, p_don_gia_bh_tt15 numeric, p_ngay_ad_gia_bh text, p_ma_nhom text, p_ma_loai text,
        p_ma_tt text, p_ma_qd text, p_lang_code text, p_domain_code text, p_unit_id numeric, p_last_updated_by numeric,
        p_enabled_flag text, p_delete_all numeric, p_ma_dich_vu_ax text, p_ma_khoa text, p_ty_le_bh numeric)
        RETURNS void AS $$
    SELECT his_import('hidm_dich_vu_kcb', 'id_dich_vu', jsonb_build_object('ma_dich_vu', p_ma_dich_vu),
        jsonb_build_object('ten_dich_vu', p_ten_dich_vu, 'id_dv_tinh', p_id_dv_tinh, 'don_gia_bh', p_don_gia_bh,
            'don_gia_bh_tt15', p_don_gia_bh_tt15, 'ngay_ad_gia_bh', p_ngay_ad_gia_bh, 'ma_nhom', p_ma_nhom,
            'ma_loai', p_ma_loai, 'ma_tt', p_ma_tt, 'ma_qd', p_ma_qd, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by, 'enabled_flag', p_enabled_flag,
            'ma_anh_xa', p_ma_dich_vu_ax, 'ma_khoa', p_ma_khoa, 'ty_le_bh', p_ty_le_bh, 'last_update_date', localtimestamp),
        p_delete_all);
$$ LANGUAGE sql;

-- The whole list in one call, as parallel arrays: a service with the same code is updated in place.
CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_dich_vu_kcb_import(p_ma_dich_vu text[], p_ten_dich_vu text[],
        p_id_dv_tinh numeric[], p_don_gia_bh numeric[], p_ngay_ad_gia_bh text[], p_ma_nhom text[], p_ma_loai text[],
        p_ma_tt text[], p_ma_qd text[], p_lang_code text[], p_domain_code text[], p_unit_id numeric[],
        p_last_updated_by numeric[], p_enabled_flag text[]) RETURNS void AS $$
    SELECT hidm_dich_vu_pkg.prc_hidm_dich_vu_kcb_import(p_ma_dich_vu[i], p_ten_dich_vu[i], p_id_dv_tinh[i], p_don_gia_bh[i],
               NULL, p_ngay_ad_gia_bh[i], p_ma_nhom[i], p_ma_loai[i], p_ma_tt[i], p_ma_qd[i], p_lang_code[i],
               p_domain_code[i], p_unit_id[i], p_last_updated_by[i], p_enabled_flag[i], 1, NULL, NULL, NULL)
      FROM generate_subscripts(p_ma_dich_vu, 1) i;
$$ LANGUAGE sql;

-- The ids come as one comma-separated text.
CREATE FUNCTION hidm_dich_vu_pkg.prc_delete_dich_vu(p_id_dv text) RETURNS void AS $$
    DELETE FROM hidm_dich_vu_kcb WHERE id_dich_vu = ANY (string_to_array(p_id_dv, ',')::numeric[]);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_dich_vu_pkg.prc_delete_van_chuyen(p_id_dv numeric[]) RETURNS void AS $$
    DELETE FROM hidm_van_chuyen WHERE id_hang_hoa = ANY (p_id_dv);
$$ LANGUAGE sql;

-- Treatment beds, with their department, bed type and unit names.
CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_giuong_dt_get(p_ma_ten text, p_enabled_flag text, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT g.*, row_number() OVER (ORDER BY g.ma_giuong) AS stt, k.ten_bp, l.ten_dich_vu AS ten_loai_giuong,
               t.mo_ta AS ten_dvt, CASE g.enabled_flag WHEN 'Y' THEN 1 ELSE 0 END AS enabled_number,
               CASE g.trong_dmbh WHEN 'Y' THEN 1 ELSE 0 END AS dmbh_number
          FROM hidm_giuong_dt g
          LEFT JOIN hidm_khoa_phong k ON k.id_bo_phan::text = g.id_bo_phan
          LEFT JOIN hidm_loai_giuong l ON l.id_loai_giuong = g.id_loai_giuong
          LEFT JOIN hidm_dvt t ON t.id_dvt = g.id_dv_tinh
         WHERE (p_ma_ten IS NULL OR g.ma_giuong ILIKE '%' || p_ma_ten || '%' OR g.ten_giuong ILIKE '%' || p_ma_ten || '%')
           AND (p_enabled_flag IS NULL OR g.enabled_flag = p_enabled_flag)
         ORDER BY g.ma_giuong;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_giuong_dt_update(p_id_giuong numeric, p_id_bo_phan text, p_unit_id numeric,
        p_ma_giuong text, p_ten_giuong text, p_trong_dmbh text, p_ty_le_bh numeric, p_id_dv_tinh numeric,
        p_don_gia_bh numeric, p_don_gia_bv numeric, p_don_gia_khac numeric, p_ngay_ad_gia_bh text,
        p_ngay_ad_gia_bv text, p_don_gia_bh_cu numeric, p_don_gia_bv_cu numeric, p_id_loai_giuong numeric,
        p_ma_nhom text, p_sl_ghep_max numeric, p_data_source text, p_lang_code text, p_enabled_flag text,
        p_updated_by numeric, p_domain_code text, p_ma_giuong_4210 text) RETURNS void AS $$
    SELECT his_save('hidm_giuong_dt', 'id_giuong', p_id_giuong, jsonb_build_object('id_bo_phan', p_id_bo_phan,
        'unit_id', p_unit_id, 'ma_giuong', p_ma_giuong, 'ten_giuong', p_ten_giuong, 'trong_dmbh', p_trong_dmbh,
        'ty_le_bh', p_ty_le_bh, 'id_dv_tinh', p_id_dv_tinh, 'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv,
        'don_gia_khac', p_don_gia_khac, 'ngay_ad_gia_bh', p_ngay_ad_gia_bh, 'ngay_ad_gia_bv', p_ngay_ad_gia_bv,
        'don_gia_bh_cu', p_don_gia_bh_cu, 'don_gia_bv_cu', p_don_gia_bv_cu, 'id_loai_giuong', p_id_loai_giuong,
        'ma_nhom', p_ma_nhom, 'sl_ghep_max', p_sl_ghep_max, 'data_source', p_data_source, 'lang_code', p_lang_code,
        'enabled_flag', p_enabled_flag, 'updated_by', p_updated_by, 'update_date', localtimestamp,
        'domain_code', p_domain_code, 'ma_giuong_4210', p_ma_giuong_4210));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_dich_vu_pkg.prc_hidm_giuong_dt_delete(p_id_giuong numeric[]) RETURNS void AS $$
    DELETE FROM hidm_giuong_dt WHERE id_giuong = ANY (p_id_giuong);
$$ LANGUAGE sql;

-- Imports one ICD-10 code: one with the same code is updated in place when p_DELETE_ALL is 1 and kept otherwise.
CREATE FUNCTION hidm_dich_vu_pkg.hidm_idc_import(p_ma_icd text, p_ten_icd text, p_id_icd_nhom numeric, p_unit_id numeric,
        p_last_updated_by numeric, p_domain_code text, p_lang_code text, p_enabled_flag text, p_benh_man_tinh text,
        p_ghi_chu text, p_benh_thuong_gap text, p_ngoai_dinh_suat text, p_ma_khoa text, p_benh_yhct text,
        p_delete_all numeric) RETURNS void AS $$
    SELECT his_import('hidm_icd10', 'id_dm', jsonb_build_object('ma_icd', p_ma_icd),
        jsonb_build_object('ten_icd', p_ten_icd, 'id_icd_nhom', p_id_icd_nhom, 'unit_id', p_unit_id,
            'last_updated_by', p_last_updated_by, 'domain_code', p_domain_code, 'lang_code', p_lang_code,
            'enabled_flag', p_enabled_flag, 'benh_man_tinh', p_benh_man_tinh, 'ghi_chu', p_ghi_chu,
            'benh_thuong_gap', p_benh_thuong_gap, 'ngoai_dinh_suat', p_ngoai_dinh_suat, 'ma_khoa', p_ma_khoa,
            'benh_yhct', p_benh_yhct, 'last_update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;
