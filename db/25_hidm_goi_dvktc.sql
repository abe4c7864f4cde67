-- HIDM_GOI_DVKTC: supply and service packages and their items.
CREATE SCHEMA hidm_goi_dvktc;

-- Adds the package when p_Update is 0, otherwise updates the one of that code.
CREATE FUNCTION hidm_goi_dvktc.prc_hidm_goi_dvktc_insert(p_magoi text, p_tengoi text, p_ghi_chu text, p_unit_id numeric,
        p_date_created timestamp, p_user_created numeric, p_date_modify timestamp, p_user_modify numeric,
        p_muc_huong numeric, p_enabled_flag text, p_lang_code text, p_update numeric) RETURNS void AS $$
BEGIN
    IF coalesce(p_update, 0) = 0 THEN
        INSERT INTO hidm_goi_ktc (ma_goi, ten_goi, ghi_chu, unit_id, user_created, date_created, muc_huong, enabled_flag,
               user_modify, date_modify, lang_code)
        VALUES (p_magoi, p_tengoi, p_ghi_chu, p_unit_id, p_user_created, p_date_created, p_muc_huong, p_enabled_flag,
               p_user_modify, p_date_modify, p_lang_code);
    ELSE
        UPDATE hidm_goi_ktc SET ten_goi = p_tengoi, ghi_chu = p_ghi_chu, unit_id = p_unit_id, muc_huong = p_muc_huong,
               enabled_flag = p_enabled_flag, user_modify = p_user_modify, date_modify = p_date_modify, lang_code = p_lang_code
         WHERE ma_goi = p_magoi;
    END IF;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_goi_dvktc.prc_hidm_goi_dvktc_delete(p_magoi text) RETURNS void AS $$
    DELETE FROM hidm_goi_ktc_ct WHERE ma_goi = p_magoi;
    DELETE FROM hidm_goi_ktc WHERE ma_goi = p_magoi;
$$ LANGUAGE sql;

-- Adds the item to the package when p_Update is 0, otherwise updates it.
CREATE FUNCTION hidm_goi_dvktc.prc_hidm_goi_dvktc_ct_insert(p_id_vat_tu numeric, p_ma_vat_tu text, p_ten_vat_tu text,
        p_so_luong numeric, p_don_gia numeric, p_thanh_tien numeric, p_tran_tt numeric, p_bhtt numeric, p_bncct numeric,
        p_bntt numeric, p_ma_goi text, p_update numeric) RETURNS void AS $$
BEGIN
    IF coalesce(p_update, 0) = 0 THEN
        INSERT INTO hidm_goi_ktc_ct VALUES (p_id_vat_tu, p_ma_vat_tu, p_ten_vat_tu, p_so_luong, p_don_gia, p_thanh_tien,
               p_tran_tt, p_bhtt, p_bncct, p_bntt, p_ma_goi);
    ELSE
        UPDATE hidm_goi_ktc_ct SET ma_vat_tu = p_ma_vat_tu, ten_vat_tu = p_ten_vat_tu, so_luong = p_so_luong,
               don_gia = p_don_gia, thanh_tien = p_thanh_tien, tran_tt = p_tran_tt, bhtt = p_bhtt, bncct = p_bncct, bntt = p_bntt
         WHERE id_vat_tu = p_id_vat_tu AND ma_goi = p_ma_goi;
    END IF;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_goi_dvktc.prc_hidm_goi_dvktc_ct_delete(p_ma_goi text, p_ma_vat_tu text) RETURNS void AS $$
    DELETE FROM hidm_goi_ktc_ct WHERE ma_goi = p_ma_goi AND ma_vat_tu = p_ma_vat_tu;
$$ LANGUAGE sql;
