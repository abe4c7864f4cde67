-- HIDM_DVHC_PKG: administrative units (province, district, commune).
CREATE SCHEMA hidm_dvhc_pkg;

CREATE FUNCTION hidm_dvhc_pkg.save_dvhc(p_id_dvhc numeric, p_ma_dvhc text, p_ten_dvhc text, p_ten_tat text, p_ten_kd text,
        p_ma_cap_cha text, p_cap_dv numeric, p_ma_don_vi text, p_ref_id text, p_lang_code text, p_scope text,
        p_domain_code text, p_unit_id numeric, p_last_update_date timestamp, p_last_updated_by numeric,
        p_enabled_flag text, p_data_source text, p_ma_tinh text, p_ma_huyen text, p_ma_xa text, p_ten_xa text,
        p_ten_huyen text, p_ten_tinh text) RETURNS numeric AS $$
    SELECT his_save('hidm_dvhc', 'id_dvhc', p_id_dvhc, jsonb_build_object('ma_dvhc', p_ma_dvhc, 'ten_dvhc', p_ten_dvhc,
        'ten_tat', p_ten_tat, 'ten_kd', p_ten_kd, 'ma_cap_cha', p_ma_cap_cha, 'cap_dv', p_cap_dv, 'ma_don_vi', p_ma_don_vi,
        'ref_id', p_ref_id, 'lang_code', p_lang_code, 'scope', p_scope, 'domain_code', p_domain_code, 'unit_id', p_unit_id,
        'last_update_date', coalesce(p_last_update_date, localtimestamp), 'last_updated_by', p_last_updated_by,
        'enabled_flag', p_enabled_flag, 'data_source', p_data_source, 'ma_tinh', p_ma_tinh, 'ma_huyen', p_ma_huyen,
        'ma_xa', p_ma_xa, 'ten_xa', p_ten_xa, 'ten_huyen', p_ten_huyen, 'ten_tinh', p_ten_tinh));
$$ LANGUAGE sql;

-- Adds a unit; p_out gets its id.
CREATE FUNCTION hidm_dvhc_pkg.insert_hidm_dvhc(p_ma_dvhc text, p_ten_dvhc text, p_ten_tat text, p_ten_kd text,
        p_ma_cap_cha text, p_cap_dv numeric, p_ma_don_vi text, p_ref_id text, p_lang_code text, p_scope text,
        p_domain_code text, p_unit_id numeric, p_last_update_date timestamp, p_last_updated_by numeric,
        p_enabled_flag text, p_data_source text, p_ma_tinh text, p_ma_huyen text, p_ma_xa text, p_ten_xa text,
        p_ten_huyen text, p_ten_tinh text, OUT p_out numeric) AS $$
    SELECT hidm_dvhc_pkg.save_dvhc(NULL, p_ma_dvhc, p_ten_dvhc, p_ten_tat, p_ten_kd, p_ma_cap_cha, p_cap_dv, p_ma_don_vi,
        p_ref_id, p_lang_code, p_scope, p_domain_code, p_unit_id, p_last_update_date, p_last_updated_by, p_enabled_flag,
        p_data_source, p_ma_tinh, p_ma_huyen, p_ma_xa, p_ten_xa, p_ten_huyen, p_ten_tinh);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_dvhc_pkg.update_hidm_dvhc(p_id_dvhc numeric, p_ma_dvhc text, p_ten_dvhc text, p_ten_tat text,
        p_ten_kd text, p_ma_cap_cha text, p_cap_dv numeric, p_ma_don_vi text, p_ref_id text, p_lang_code text,
        p_scope text, p_domain_code text, p_unit_id numeric, p_last_update_date timestamp, p_last_updated_by numeric,
        p_enabled_flag text, p_data_source text, p_ma_tinh text, p_ma_huyen text, p_ma_xa text, p_ten_xa text,
        p_ten_huyen text, p_ten_tinh text) RETURNS void AS $$
    SELECT hidm_dvhc_pkg.save_dvhc(p_id_dvhc, p_ma_dvhc, p_ten_dvhc, p_ten_tat, p_ten_kd, p_ma_cap_cha, p_cap_dv,
        p_ma_don_vi, p_ref_id, p_lang_code, p_scope, p_domain_code, p_unit_id, p_last_update_date, p_last_updated_by,
        p_enabled_flag, p_data_source, p_ma_tinh, p_ma_huyen, p_ma_xa, p_ten_xa, p_ten_huyen, p_ten_tinh);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_dvhc_pkg.prc_delete_dvhc(p_id_dvhc numeric[]) RETURNS void AS $$
    DELETE FROM hidm_dvhc WHERE id_dvhc = ANY (p_id_dvhc);
$$ LANGUAGE sql;
