-- HIDM_DANH_MUC_DUOC_PKG: drugs and their catalogues.
CREATE SCHEMA hidm_danh_muc_duoc_pkg;

-- Adds or updates a drug from its named values; p_err_code stays empty.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.save_duoc(p_id_hang_hoa numeric, p_vals jsonb) RETURNS void AS $$
    SELECT his_save('hidm_duoc', 'id_hang_hoa', p_id_hang_hoa, p_vals || jsonb_build_object('update_date', localtimestamp));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_insert_dm_hang(p_ma_hang text, p_ten_hang text, p_domain_code text,
        p_unit_id numeric, p_id_hoat_chat numeric, p_quy_cach text, p_ham_luong text, p_id_nhom numeric,
        p_ma_nhom_byt text, p_id_loai numeric, p_id_duong_dung numeric, p_ghi_chu text, p_id_dv_tinh numeric,
        p_id_dv_dung numeric, trong_dm_bhyt text, p_ty_le_bhyt numeric, p_so_dang_ky text, p_id_hang_sx numeric,
        p_id_nuoc_sx numeric, p_id_nha_cc numeric, p_enabled_flag text, p_canh_bao_hh numeric,
        p_tran_thanh_toan numeric, p_thong_tin_thau text, p_luong_dung_chieu numeric, p_luong_dung_sang numeric,
        p_luong_dung_toi numeric, p_don_gia numeric, p_cach_dung text, p_ma_anh_xa text, p_gia_bv numeric,
        p_is_stent numeric, p_is_by numeric, OUT p_err_code text, p_ma_khoa text) AS $$
BEGIN
    PERFORM hidm_danh_muc_duoc_pkg.save_duoc(NULL, jsonb_build_object('ma_hang', p_ma_hang, 'ten_hang', p_ten_hang,
        'domain_code', p_domain_code, 'unit_id', p_unit_id, 'id_hoat_chat', p_id_hoat_chat, 'quy_cach', p_quy_cach,
        'ham_luong', p_ham_luong, 'id_nhom', p_id_nhom, 'ma_nhom_byt', p_ma_nhom_byt, 'id_loai', p_id_loai,
        'id_duong_dung', p_id_duong_dung, 'ghi_chu', p_ghi_chu, 'id_dv_tinh', p_id_dv_tinh, 'id_dv_dung', p_id_dv_dung,
        'trong_dm_bhyt', trong_dm_bhyt, 'ty_le_bhyt', p_ty_le_bhyt, 'so_dang_ky', p_so_dang_ky, 'id_hang_sx', p_id_hang_sx,
        'id_nuoc_sx', p_id_nuoc_sx, 'id_nha_cc', p_id_nha_cc, 'enabled_flag', p_enabled_flag, 'canh_bao_hh', p_canh_bao_hh,
        'tran_thanh_toan', p_tran_thanh_toan, 'thong_tin_thau', p_thong_tin_thau, 'luong_dung_chieu', p_luong_dung_chieu,
        'luong_dung_sang', p_luong_dung_sang, 'luong_dung_toi', p_luong_dung_toi, 'don_gia', p_don_gia,
        'cach_dung', p_cach_dung, 'ma_anh_xa', p_ma_anh_xa, 'gia_bv', p_gia_bv, 'is_stent', p_is_stent, 'is_by', p_is_by,
        'ma_khoa', p_ma_khoa));
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_update_dm_duoc(p_id_hang_hoa numeric, p_ma_hang text, p_ten_hang text,
        p_id_hoat_chat numeric, p_quy_cach text, p_ham_luong text, p_id_nhom numeric, p_ma_nhom_byt text,
        p_id_loai numeric, p_id_duong_dung numeric, p_ghi_chu text, p_id_dv_tinh numeric, p_id_dv_dung numeric,
        trong_dm_bhyt text, p_ty_le_bhyt numeric, p_so_dang_ky text, p_id_hang_sx numeric, p_id_nuoc_sx numeric,
        p_id_nha_cc numeric, p_enabled_flag text, p_canh_bao_hh numeric, p_tran_thanh_toan numeric,
        p_thong_tin_thau text, p_luong_dung_chieu numeric, p_luong_dung_sang numeric, p_luong_dung_toi numeric,
        p_don_gia numeric, p_cach_dung text, p_ma_anh_xa text, p_gia_bv numeric, p_is_stent numeric, p_is_by numeric,
        OUT p_err_code text, p_ma_khoa text) AS $$
BEGIN
    PERFORM hidm_danh_muc_duoc_pkg.save_duoc(p_id_hang_hoa, jsonb_build_object('ma_hang', p_ma_hang, 'ten_hang', p_ten_hang,
        'id_hoat_chat', p_id_hoat_chat, 'quy_cach', p_quy_cach, 'ham_luong', p_ham_luong, 'id_nhom', p_id_nhom,
        'ma_nhom_byt', p_ma_nhom_byt, 'id_loai', p_id_loai, 'id_duong_dung', p_id_duong_dung, 'ghi_chu', p_ghi_chu,
        'id_dv_tinh', p_id_dv_tinh, 'id_dv_dung', p_id_dv_dung, 'trong_dm_bhyt', trong_dm_bhyt, 'ty_le_bhyt', p_ty_le_bhyt,
        'so_dang_ky', p_so_dang_ky, 'id_hang_sx', p_id_hang_sx, 'id_nuoc_sx', p_id_nuoc_sx, 'id_nha_cc', p_id_nha_cc,
        'enabled_flag', p_enabled_flag, 'canh_bao_hh', p_canh_bao_hh, 'tran_thanh_toan', p_tran_thanh_toan,
        'thong_tin_thau', p_thong_tin_thau, 'luong_dung_chieu', p_luong_dung_chieu, 'luong_dung_sang', p_luong_dung_sang,
        'luong_dung_toi', p_luong_dung_toi, 'don_gia', p_don_gia, 'cach_dung', p_cach_dung, 'ma_anh_xa', p_ma_anh_xa,
        'gia_bv', p_gia_bv, 'is_stent', p_is_stent, 'is_by', p_is_by, 'ma_khoa', p_ma_khoa));
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_duoc_by_idhh(p_id_hang_hoa numeric, OUT curparam refcursor) AS $$
BEGIN
    OPEN curparam FOR SELECT * FROM hidm_duoc WHERE id_hang_hoa = p_id_hang_hoa;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_delete_dm_hang(p_id_hang_hoa numeric[]) RETURNS void AS $$
    DELETE FROM hidm_duoc WHERE id_hang_hoa = ANY (p_id_hang_hoa);
$$ LANGUAGE sql;

-- Imports one drug: one with the same code is updated in place when p_DELETE_ALL is 1 and kept otherwise.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_duoc_import(p_ma_hang text, p_ten_hang text, p_lang_code text,
        p_domain_code text, p_unit_id numeric, p_quy_cach text, p_ham_luong text, p_so_dang_ky text,
        p_enabled_flag text, p_updated_by numeric, p_don_gia numeric, p_ngay_ap_dung text, p_delete_all numeric,
        p_id_nhom numeric, p_id_nuoc_sx numeric, p_id_hang_sx numeric, p_id_dv_tinh numeric, p_id_hoat_chat numeric,
        p_ma_anh_xa text, p_thong_tin_thau text, p_id_nha_cc numeric, p_duongdung numeric, p_ty_le_bhyt numeric,
        p_is_by numeric, p_ma_khoa text) RETURNS void AS $$
    SELECT his_import('hidm_duoc', 'id_hang_hoa', jsonb_build_object('ma_hang', p_ma_hang),
        jsonb_build_object('ten_hang', p_ten_hang, 'lang_code', p_lang_code, 'domain_code', p_domain_code,
            'unit_id', p_unit_id, 'quy_cach', p_quy_cach, 'ham_luong', p_ham_luong, 'so_dang_ky', p_so_dang_ky,
            'enabled_flag', p_enabled_flag, 'updated_by', p_updated_by, 'don_gia', p_don_gia, 'ngay_ap_dung', p_ngay_ap_dung,
            'id_nhom', p_id_nhom, 'id_nuoc_sx', p_id_nuoc_sx, 'id_hang_sx', p_id_hang_sx, 'id_dv_tinh', p_id_dv_tinh,
            'id_hoat_chat', p_id_hoat_chat, 'ma_anh_xa', p_ma_anh_xa, 'thong_tin_thau', p_thong_tin_thau,
            'id_nha_cc', p_id_nha_cc, 'id_duong_dung', p_duongdung, 'ty_le_bhyt', p_ty_le_bhyt, 'is_by', p_is_by,
            'ma_khoa', p_ma_khoa, 'update_date', localtimestamp), p_delete_all);
$$ LANGUAGE sql;

-- Manufacturers; the calls send the code and name as p_MA_HC/p_TEN_HC and the ids as p_ID_HOAT_CHAT.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_hang_sx_update(p_id_hang_sx numeric, p_ma_hc text, p_ten_hc text,
        p_lang_code text, p_domain_code text, p_unit_id numeric, p_id_nuoc_sx numeric, p_ghi_chu text,
        p_enabled_flag text, p_updated_by numeric) RETURNS void AS $$
    SELECT his_save('hidm_hang_sx', 'id_hang_sx', p_id_hang_sx, jsonb_build_object('ma_hang_sx', p_ma_hc,
        'ten_hang_sx', p_ten_hc, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id,
        'id_nuoc_sx', p_id_nuoc_sx, 'ghi_chu', p_ghi_chu, 'enabled_flag', p_enabled_flag, 'updated_by', p_updated_by,
        'update_date', localtimestamp));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_hang_sx_delete(p_id_hoat_chat numeric[]) RETURNS void AS $$
    DELETE FROM hidm_hang_sx WHERE id_hang_sx = ANY (p_id_hoat_chat);
$$ LANGUAGE sql;

-- Active ingredients.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_hoat_chat_update(p_id_hoat_chat numeric, p_ma_hc text, p_ten_hc text,
        p_lang_code text, p_domain_code text, p_unit_id numeric, p_nhom text, p_ma_atc text, p_ma_thong_tu text,
        p_ghi_chu text, p_enabled_flag text, p_updated_by numeric) RETURNS void AS $$
    SELECT his_save('hidm_hoat_chat', 'id_hoat_chat', p_id_hoat_chat, jsonb_build_object('ma_hc', p_ma_hc,
        'ten_hc', p_ten_hc, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id, 'nhom', p_nhom,
        'ma_atc', p_ma_atc, 'ma_thong_tu', p_ma_thong_tu, 'ghi_chu', p_ghi_chu, 'enabled_flag', p_enabled_flag,
        'updated_by', p_updated_by, 'update_date', localtimestamp));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_hoat_chat_delete(p_id_hoat_chat numeric[]) RETURNS void AS $$
    DELETE FROM hidm_hoat_chat WHERE id_hoat_chat = ANY (p_id_hoat_chat);
$$ LANGUAGE sql;

-- Suppliers; the account number comes as p_MSO_TAI_KHOAN.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_nha_cc_update(p_id_nha_cc numeric, p_ma_nha_cc text, p_ten_nha_cc text,
        p_lang_code text, p_domain_code text, p_unit_id numeric, p_id_nuoc numeric, p_id_tinh_tp numeric,
        p_mso_tai_khoan text, p_ma_so_thue text, p_dia_chi text, p_so_dt text, p_nguoi_lh text, p_ghi_chu text,
        p_enabled_flag text, p_updated_by numeric) RETURNS void AS $$
    SELECT his_save('hidm_nha_cc', 'id_nha_cc', p_id_nha_cc, jsonb_build_object('ma_nha_cc', p_ma_nha_cc,
        'ten_nha_cc', p_ten_nha_cc, 'lang_code', p_lang_code, 'domain_code', p_domain_code, 'unit_id', p_unit_id,
        'id_nuoc', p_id_nuoc, 'id_tinh_tp', p_id_tinh_tp, 'so_tai_khoan', p_mso_tai_khoan, 'ma_so_thue', p_ma_so_thue,
        'dia_chi', p_dia_chi, 'so_dt', p_so_dt, 'nguoi_lh', p_nguoi_lh, 'ghi_chu', p_ghi_chu, 'enabled_flag', p_enabled_flag,
        'updated_by', p_updated_by, 'update_date', localtimestamp));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_nha_cc_delete(p_id_nha_cc numeric[]) RETURNS void AS $$
    DELETE FROM hidm_nha_cc WHERE id_nha_cc = ANY (p_id_nha_cc);
$$ LANGUAGE sql;

-- Countries.
CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_quoc_gia_update(p_id_nuoc_sx numeric, p_ma_nuoc_sx text,
        p_ten_nuoc_sx text, p_ghi_chu text, p_enabled_flag text) RETURNS void AS $$
    SELECT his_save('hidm_nuoc_sx', 'id_nuoc_sx', p_id_nuoc_sx, jsonb_build_object('ma_nuoc_sx', p_ma_nuoc_sx,
        'ten_nuoc_sx', p_ten_nuoc_sx, 'ghi_chu', p_ghi_chu, 'enabled_flag', p_enabled_flag));
$$ LANGUAGE sql;

CREATE FUNCTION hidm_danh_muc_duoc_pkg.prc_hidm_quoc_gia_delete(p_id_nuoc_sx numeric[]) RETURNS void AS $$
    DELETE FROM hidm_nuoc_sx WHERE id_nuoc_sx = ANY (p_id_nuoc_sx);
$$ LANGUAGE sql;
