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
