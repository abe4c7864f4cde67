-- HIDM_DANH_MUC_PART2: catalogues, part 2.
CREATE SCHEMA hidm_danh_muc_part2;

-- Patients whose code or name holds p_ID_TEN, of the given sex, whose address holds p_DIA_CHI (empty
-- filters match all).
CREATE FUNCTION hidm_danh_muc_part2.benh_nhan_tim(p_id_ten text, p_gioi_tinh text, p_dia_chi text)
        RETURNS SETOF hidm_benh_nhan AS $$
    SELECT * FROM hidm_benh_nhan
     WHERE (p_id_ten IS NULL OR id_benh_nhan ILIKE '%' || p_id_ten || '%' OR ho_ten ILIKE '%' || p_id_ten || '%'
            OR ten_khong_dau ILIKE '%' || p_id_ten || '%')
       AND (p_gioi_tinh IS NULL OR gioi_tinh = p_gioi_tinh)
       AND (p_dia_chi IS NULL OR dia_chi ILIKE '%' || p_dia_chi || '%');
$$ LANGUAGE sql;

-- Page p_PAGE_INDEX (1 or 0 is the first) of p_PAGE_SIZE found patients, and the page count.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_paging(p_id_ten text, p_gioi_tinh text, p_dia_chi text,
        p_page_index numeric, p_page_size numeric, OUT p_out_data refcursor, OUT p_total_page numeric) AS $$
BEGIN
    p_total_page := ceil((SELECT count(*) FROM hidm_danh_muc_part2.benh_nhan_tim(p_id_ten, p_gioi_tinh, p_dia_chi))
                         / greatest(p_page_size, 1));
    OPEN p_out_data FOR
        SELECT *, row_number() OVER (ORDER BY id_benh_nhan) AS stt
          FROM hidm_danh_muc_part2.benh_nhan_tim(p_id_ten, p_gioi_tinh, p_dia_chi) ORDER BY id_benh_nhan
         OFFSET (greatest(p_page_index, 1) - 1) * p_page_size LIMIT p_page_size;
END $$ LANGUAGE plpgsql;

-- Saves a patient; one with no code is added under the next patient code.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_update(p_id_benh_nhan text, p_unit_id numeric,
        p_domain_code text, p_ho_ten text, p_ten_khong_dau text, p_so_bhyt text, p_gioi_tinh text, p_ngay_sinh text,
        p_dia_chi text, p_dia_chi_hc text, p_so_dt text, p_han_bhyt_tu text, p_han_bhyt_den text, p_ma_dkkbd text,
        p_noi_dkkbd text, p_co_bhyt numeric, p_dan_toc text, p_quoc_tich text, p_img_path text, p_nguoi_than text,
        p_id_bn_ht_cu text, p_thuoc_vung_kk text, p_nghe_nghiep text, p_so_cmt_hc text, p_ghi_chu text,
        p_ngay_doi_the_bhyt text, p_last_updated_by numeric, p_enabled_flag text, p_du_5_nam_bh text,
        p_du_6_thang_lt text, p_khong_cung_ct text, p_ngay_bd_ko_cct text, p_id_dan_toc numeric,
        p_id_quoc_tich numeric, p_id_qh_nguoi_than numeric, p_so_dt_nguoi_than text) RETURNS void AS $$
DECLARE
    next_id refcursor;
BEGIN
    IF p_id_benh_nhan IS NULL THEN
        next_id := getidbn(p_unit_id::text);
        FETCH next_id INTO p_id_benh_nhan;
    END IF;
    PERFORM proc_hidm_benh_nhan_update(p_id_benh_nhan, p_unit_id, p_domain_code, p_ho_ten, p_ten_khong_dau, p_so_bhyt,
        p_gioi_tinh, p_ngay_sinh, p_dia_chi, p_dia_chi_hc, p_so_dt, p_han_bhyt_tu, p_han_bhyt_den, p_ma_dkkbd,
        p_noi_dkkbd, p_co_bhyt, p_dan_toc, p_quoc_tich, p_img_path, p_nguoi_than, p_id_bn_ht_cu, p_thuoc_vung_kk,
        p_nghe_nghiep, p_so_cmt_hc, p_ghi_chu, p_ngay_doi_the_bhyt, localtimestamp, p_last_updated_by, p_enabled_flag,
        p_du_5_nam_bh, p_du_6_thang_lt, p_khong_cung_ct, p_ngay_bd_ko_cct, p_id_dan_toc, p_id_quoc_tich,
        p_id_qh_nguoi_than, p_so_dt_nguoi_than);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_delete(p_id_benh_nhan text[]) RETURNS void AS $$
    DELETE FROM hidm_benh_nhan WHERE id_benh_nhan = ANY (p_id_benh_nhan);
$$ LANGUAGE sql;

-- Hospitals.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_vien_update(p_id_benh_vien numeric, p_ma_tinh text,
        p_ma_benh_vien text, p_ma_huyen text, p_ten_benh_vien text, p_hang_bv numeric, p_tuyen_bv numeric,
        p_dia_chi text, p_loai_bv numeric, p_ma_cap_tren text, p_ma_xa text, p_quoc_gia numeric, p_lang_code text,
        p_scope text, p_domain_code text, p_unit_id numeric, p_last_update_date timestamp, p_last_updated_by numeric,
        p_enabled_flag text, p_data_source text, p_ten_tieng_anh text, p_ghi_chu text, p_stt numeric,
        p_ten_khong_dau text) RETURNS void AS $$
    SELECT his_save('hidm_benh_vien', 'id_benh_vien', p_id_benh_vien, jsonb_build_object('ma_tinh', p_ma_tinh,
        'ma_benh_vien', p_ma_benh_vien, 'ma_huyen', p_ma_huyen, 'ten_benh_vien', p_ten_benh_vien, 'hang_bv', p_hang_bv,
        'tuyen_bv', p_tuyen_bv, 'dia_chi', p_dia_chi, 'loai_bv', p_loai_bv, 'ma_cap_tren', p_ma_cap_tren, 'ma_xa', p_ma_xa,
        'quoc_gia', p_quoc_gia, 'lang_code', p_lang_code, 'scope', p_scope, 'domain_code', p_domain_code,
        'unit_id', p_unit_id, 'last_update_date', coalesce(p_last_update_date, localtimestamp),
        'last_updated_by', p_last_updated_by, 'enabled_flag', p_enabled_flag, 'data_source', p_data_source,
        'ten_tieng_anh', p_ten_tieng_anh, 'ghi_chu', p_ghi_chu, 'stt', p_stt, 'ten_khong_dau', p_ten_khong_dau));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_vien_delete(p_id_benh_vien numeric[]) RETURNS void AS $$
    DELETE FROM hidm_benh_vien WHERE id_benh_vien = ANY (p_id_benh_vien);
$$ LANGUAGE sql;

-- Examination services.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dich_vu_kham_get(OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hidm_dich_vu_kham ORDER BY ma_dich_vu;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dich_vu_kham_update(p_id_dich_vu numeric, p_ma_dich_vu text,
        p_ten_dich_vu text, p_trong_dmbh text, p_ma_nhom text, p_ten_tat text, p_ten_khong_dau text, p_ma_loai text,
        p_loai text, p_loai_phieu text, p_ghi_chu text, p_lang_code text, p_domain_code text, p_unit_id numeric,
        p_last_update_date timestamp, p_last_updated_by numeric, p_enabled_flag text, p_data_source text,
        p_id_dv_cap_cha numeric, p_id_dv_tinh numeric, p_don_gia_bh numeric, p_don_gia_bv numeric,
        p_don_gia_khac numeric, p_ngay_ad_gia_bh text, p_ngay_ad_gia_bv text, p_don_gia_bh_cu numeric,
        p_don_gia_bv_cu numeric, p_ty_le_bh numeric, p_ma_anh_xa text) RETURNS void AS $$
    SELECT his_save('hidm_dich_vu_kham', 'id_dich_vu', p_id_dich_vu, jsonb_build_object('ma_dich_vu', p_ma_dich_vu,
        'ten_dich_vu', p_ten_dich_vu, 'trong_dmbh', p_trong_dmbh, 'ma_nhom', p_ma_nhom, 'ten_tat', p_ten_tat,
        'ten_khong_dau', p_ten_khong_dau, 'ma_loai', p_ma_loai, 'loai', p_loai, 'loai_phieu', p_loai_phieu,
        'ghi_chu', p_ghi_chu, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id,
        'last_update_date', coalesce(p_last_update_date, localtimestamp), 'last_updated_by', p_last_updated_by,
        'enabled_flag', p_enabled_flag, 'data_source', p_data_source, 'id_dv_cap_cha', p_id_dv_cap_cha,
        'id_dv_tinh', p_id_dv_tinh, 'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv, 'don_gia_khac', p_don_gia_khac,
        'ngay_ad_gia_bh', p_ngay_ad_gia_bh, 'ngay_ad_gia_bv', p_ngay_ad_gia_bv, 'don_gia_bh_cu', p_don_gia_bh_cu,
        'don_gia_bv_cu', p_don_gia_bv_cu, 'ty_le_bh', p_ty_le_bh, 'ma_anh_xa', p_ma_anh_xa));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dich_vu_kham_delete(p_id_dich_vu numeric[]) RETURNS void AS $$
    DELETE FROM hidm_dich_vu_kham WHERE id_dich_vu = ANY (p_id_dich_vu);
$$ LANGUAGE sql;

-- Patient categories whose code or description holds p_MA_TEN, active or not as p_ENABLED_FLAG says.
CREATE FUNCTION hidm_danh_muc_part2.hidm_doi_tuong_get(p_ma_ten text, p_enabled_flag numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT * FROM hidm_doi_tuong
         WHERE (p_ma_ten IS NULL OR ma_doi_tuong ILIKE '%' || p_ma_ten || '%' OR dien_giai ILIKE '%' || p_ma_ten || '%')
           AND (p_enabled_flag IS NULL OR is_active = (p_enabled_flag <> 0))
         ORDER BY ma_doi_tuong;
END $$ LANGUAGE plpgsql;

-- Units of measure.
CREATE FUNCTION hidm_danh_muc_part2.hidm_dvt_get(p_ma_ten text, p_enabled_flag text, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT *, CASE enabled_flag WHEN 'Y' THEN 1 ELSE 0 END AS enabled_number FROM hidm_dvt
         WHERE (p_ma_ten IS NULL OR ma_dvt ILIKE '%' || p_ma_ten || '%' OR mo_ta ILIKE '%' || p_ma_ten || '%')
           AND (p_enabled_flag IS NULL OR enabled_flag = p_enabled_flag)
         ORDER BY ma_dvt;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dvt_update(p_id_dvt numeric, p_ma_dvt text, p_mo_ta text, p_lang_code text,
        p_domain_code text, p_unit_id numeric, p_enabled_flag text, p_updated_by numeric, p_module text,
        p_ghi_chu text) RETURNS void AS $$
    SELECT his_save('hidm_dvt', 'id_dvt', p_id_dvt, jsonb_build_object('ma_dvt', p_ma_dvt, 'mo_ta', p_mo_ta,
        'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id, 'enabled_flag', p_enabled_flag,
        'updated_by', p_updated_by, 'update_date', localtimestamp, 'module', p_module, 'ghi_chu', p_ghi_chu));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dvt_delete(p_id_dvt numeric[]) RETURNS void AS $$
    DELETE FROM hidm_dvt WHERE id_dvt = ANY (p_id_dvt);
$$ LANGUAGE sql;

-- Enabling or disabling the chosen entries of each catalogue.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dich_vu_kcb_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_dich_vu_kcb', 'id_dich_vu', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_vien_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_benh_vien', 'id_benh_vien', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_icd_chuong_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_icd10_chuong', 'id_dm', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_benh_nhan', 'id_benh_nhan', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_flex_values_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_flex_values', 'flex_value_id', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_goi_ktc_update_hl(p_ids text[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_goi_ktc', 'ma_goi', p_ids, p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_ql_bhyt_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_ql_bhyt', 'id_quyen_loi', p_ids::text[], p_hl);
$$ LANGUAGE sql;
-- Patient categories have an active flag, 1 or 0, in place of an enabled flag.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_doi_tuong_update_hl(p_ids text[], p_hl numeric) RETURNS void AS $$
    UPDATE hidm_doi_tuong SET is_active = (p_hl <> 0) WHERE ma_doi_tuong = ANY (p_ids);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dvt_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_dvt', 'id_dvt', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_duoc_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_duoc', 'id_hang_hoa', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_giuong_dt_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_giuong_dt', 'id_giuong', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_hang_sx_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_hang_sx', 'id_hang_sx', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_hoat_chat_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_hoat_chat', 'id_hoat_chat', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_icd10_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_icd10', 'id_dm', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_khoa_phong_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_khoa_phong', 'id_bo_phan', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_loai_giuong_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_loai_giuong', 'id_loai_giuong', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_nha_cc_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_nha_cc', 'id_nha_cc', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_icd10_nhom_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_icd10_nhom', 'id_dm', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_quan_nhan_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_quan_nhan', 'id', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_nuoc_sx_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_nuoc_sx', 'id_nuoc_sx', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_van_chuyen_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_van_chuyen', 'id_hang_hoa', p_ids::text[], p_hl);
$$ LANGUAGE sql;
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_dvhc_update_hl(p_ids numeric[], p_hl text) RETURNS void AS $$
    SELECT his_set_flag('hidm_dvhc', 'id_dvhc', p_ids::text[], p_hl);
$$ LANGUAGE sql;

-- ICD-10 codes.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_icd10_update(p_id_dm numeric, p_ma_icd text, p_ten_icd text, p_ghi_chu text,
        p_benh_thuong_gap text, p_benh_dai_ngay text, p_benh_man_tinh text, p_ma_khoa text, p_ngoai_dinh_suat text,
        p_gioi_tinh numeric, p_nhom_benh text, p_lang_code text, p_domain_code text, p_unit_id numeric,
        p_last_updated_by numeric, p_enabled_flag text, p_data_source text, p_id_icd_chuong numeric,
        p_id_icd_nhom numeric, p_ma_icd_anh_xa text, p_benh_yhct text) RETURNS void AS $$
    SELECT his_save('hidm_icd10', 'id_dm', p_id_dm, jsonb_build_object('ma_icd', p_ma_icd, 'ten_icd', p_ten_icd,
        'ghi_chu', p_ghi_chu, 'benh_thuong_gap', p_benh_thuong_gap, 'benh_dai_ngay', p_benh_dai_ngay,
        'benh_man_tinh', p_benh_man_tinh, 'ma_khoa', p_ma_khoa, 'ngoai_dinh_suat', p_ngoai_dinh_suat,
        'gioi_tinh', p_gioi_tinh, 'nhom_benh', p_nhom_benh, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
        'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by, 'last_update_date', localtimestamp,
        'enabled_flag', p_enabled_flag, 'data_source', p_data_source, 'id_icd_chuong', p_id_icd_chuong,
        'id_icd_nhom', p_id_icd_nhom, 'ma_icd_anh_xa', p_ma_icd_anh_xa, 'benh_yhct', p_benh_yhct));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_icd10_delete(p_id_dm numeric[]) RETURNS void AS $$
    DELETE FROM hidm_icd10 WHERE id_dm = ANY (p_id_dm);
$$ LANGUAGE sql;

-- Military personnel.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_quan_nhan_update(p_id numeric, p_ho_ten text, p_ma_the text,
        p_ma_can_bo text, p_ngay_sinh timestamp, p_gioi_tinh numeric, p_ngay_nhap_ngu timestamp,
        p_ngay_xuat_ngu timestamp, p_ly_do_xuat_ngu text, p_cap_bac text, p_chuc_vu text, p_don_vi text,
        p_dan_toc numeric, p_trinh_do text, p_lien_he text, p_ngay_tao timestamp, p_nguoi_tao numeric,
        p_enabled_flag text) RETURNS void AS $$
    SELECT his_save('hidm_quan_nhan', 'id', p_id, jsonb_build_object('ho_ten', p_ho_ten, 'ma_the', p_ma_the,
        'ma_can_bo', p_ma_can_bo, 'ngay_sinh', p_ngay_sinh, 'gioi_tinh', p_gioi_tinh, 'ngay_nhap_ngu', p_ngay_nhap_ngu,
        'ngay_xuat_ngu', p_ngay_xuat_ngu, 'ly_do_xuat_ngu', p_ly_do_xuat_ngu, 'cap_bac', p_cap_bac, 'chuc_vu', p_chuc_vu,
        'don_vi', p_don_vi, 'dan_toc', p_dan_toc, 'trinh_do', p_trinh_do, 'lien_he', p_lien_he,
        'ngay_tao', coalesce(p_ngay_tao, localtimestamp), 'nguoi_tao', p_nguoi_tao, 'enabled_flag', p_enabled_flag));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_quan_nhan_delete(p_ids numeric[]) RETURNS void AS $$
    DELETE FROM hidm_quan_nhan WHERE id = ANY (p_ids);
$$ LANGUAGE sql;

-- The number of military personnel with the card code.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_quan_nhan_count_ma(p_ma_the text, OUT p_cur numeric) AS $$
    SELECT count(*) FROM hidm_quan_nhan WHERE ma_the = p_ma_the;
$$ LANGUAGE sql;
