-- HIST_PKG: log-in, session, access and administration.
CREATE SCHEMA hist_pkg;

-- One row per enabled role of each account: its id, log-in, password, lock flag and each role's type.
CREATE VIEW hist_pkg.user_roles AS
    SELECT u.user_id, u.login_name, u.password, u.enabled_flag, r.role_id, r.role_type, r.is_supper
      FROM hist_users u
      LEFT JOIN hist_user_role ur ON ur.user_id = u.user_id
      LEFT JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y';

CREATE FUNCTION hist_pkg.prc_login_his_userid(p_login_name text, OUT p_out_userid refcursor) AS $$
BEGIN
    OPEN p_out_userid FOR SELECT * FROM hist_pkg.user_roles WHERE login_name = p_login_name;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_login_his_data(inuid numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hist_pkg.user_roles WHERE user_id = inuid;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_login_his_user(inuid numeric, OUT p_out_user refcursor) AS $$
BEGIN
    OPEN p_out_user FOR SELECT * FROM hist_users WHERE user_id = inuid;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_login_his_unit(inuid numeric, OUT p_out_unit refcursor) AS $$
BEGIN
    OPEN p_out_unit FOR
        SELECT n.* FROM hist_units n JOIN hist_users u ON u.unit_id = n.unit_id WHERE u.user_id = inuid;
END $$ LANGUAGE plpgsql;

-- The active page rights of each user's enabled roles.
CREATE VIEW hist_pkg.user_pages AS
    SELECT ur.user_id, rp.role_id, rp.page_id, rp.control_string, m.file_name
      FROM hist_user_role ur
      JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
      JOIN hist_role_page rp ON rp.role_id = ur.role_id AND coalesce(rp.is_active, true)
      JOIN hist_pages_menu m ON m.page_id = rp.page_id;

CREATE FUNCTION hist_pkg.prc_login_his_permission(inuid numeric, OUT p_out_permission refcursor) AS $$
BEGIN
    OPEN p_out_permission FOR SELECT * FROM hist_pkg.user_pages WHERE user_id = inuid;
END $$ LANGUAGE plpgsql;

-- The functions of every page the user's roles reach, in ORDER_ID order within a page.
CREATE FUNCTION hist_pkg.prc_login_his_functions(inuid numeric, OUT p_out_functions refcursor) AS $$
BEGIN
    OPEN p_out_functions FOR
        SELECT m.file_name, f.control_desc, f.control_name, f.page_id, f.order_id
          FROM hist_page_functions f
          JOIN hist_pages_menu m ON m.page_id = f.page_id
         WHERE f.page_id IN (SELECT page_id FROM hist_pkg.user_pages WHERE user_id = inuid)
         ORDER BY f.page_id, f.order_id;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_login_his(p_login_name text, OUT p_out_data refcursor, OUT p_out_user refcursor,
        OUT p_out_unit refcursor, OUT p_out_permission refcursor, OUT p_out_functions refcursor) AS $$
DECLARE
    v_id numeric := (SELECT user_id FROM hist_users WHERE login_name = p_login_name);
BEGIN
    p_out_data := hist_pkg.prc_login_his_data(v_id);
    p_out_user := hist_pkg.prc_login_his_user(v_id);
    p_out_unit := hist_pkg.prc_login_his_unit(v_id);
    p_out_permission := hist_pkg.prc_login_his_permission(v_id);
    p_out_functions := hist_pkg.prc_login_his_functions(v_id);
END $$ LANGUAGE plpgsql;

-- Records the login time and sets the account's enabled flag ("N" locks it).
CREATE FUNCTION hist_pkg.prc_users_upd_lastlogin(p_user_id numeric, p_flag text) RETURNS void AS $$
BEGIN
    UPDATE hist_users SET last_signed_in = now(), enabled_flag = coalesce(p_flag, enabled_flag)
     WHERE user_id = p_user_id;
END $$ LANGUAGE plpgsql;

-- The rights strings of the user's enabled roles on one page (its file name).
CREATE FUNCTION hist_pkg.prc_hist_check_permission(OUT p_out_permission refcursor, p_user_id numeric, p_file_name text) AS $$
BEGIN
    OPEN p_out_permission FOR SELECT * FROM hist_pkg.user_pages WHERE user_id = p_user_id AND file_name = p_file_name;
END $$ LANGUAGE plpgsql;

-- The active menu pages the user's enabled roles reach.
CREATE FUNCTION hist_pkg.prc_hist_get_page_access(OUT p_out_page refcursor, p_user_id numeric) AS $$
BEGIN
    OPEN p_out_page FOR
        SELECT * FROM hist_pages_menu
         WHERE coalesce(is_active, true) AND page_id IN (SELECT page_id FROM hist_pkg.user_pages WHERE user_id = p_user_id)
         ORDER BY module_id, order_level;
END $$ LANGUAGE plpgsql;

-- Pages and their functions.
CREATE FUNCTION hist_pkg.prc_page_update(p_page_id numeric, p_page_desc text, p_file_name text, p_menu_level_1 text,
        p_menu_level_2 text, p_menu_level_3 text, p_order_level numeric, p_is_active numeric, p_module_id text,
        p_jquery_class text, p_href_url text, p_page_name text, p_permission_require numeric,
        OUT p_out_page_id numeric) AS $$
    SELECT his_save('hist_pages_menu', 'page_id', p_page_id, jsonb_build_object('page_desc', p_page_desc,
        'file_name', p_file_name, 'menu_level_1', p_menu_level_1, 'menu_level_2', p_menu_level_2,
        'menu_level_3', p_menu_level_3, 'order_level', p_order_level, 'is_active', p_is_active <> 0,
        'module_id', p_module_id, 'jquery_class', p_jquery_class, 'href_url', p_href_url, 'page_name', p_page_name,
        'permission_require', coalesce(p_permission_require, 0)));
$$ LANGUAGE sql;

CREATE FUNCTION hist_pkg.prc_pages_get(OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hist_pages_menu ORDER BY module_id, order_level, page_id;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_pages_delete(p_page_id numeric[]) RETURNS void AS $$
    DELETE FROM hist_page_functions WHERE page_id = ANY (p_page_id);
    DELETE FROM hist_role_page WHERE page_id = ANY (p_page_id);
    DELETE FROM hist_pages_menu WHERE page_id = ANY (p_page_id);
$$ LANGUAGE sql;

CREATE FUNCTION hist_pkg.prc_functions_update(p_page_id numeric, p_order_id numeric, p_control_name text,
        p_control_desc text) RETURNS void AS $$
    INSERT INTO hist_page_functions VALUES (p_page_id, p_order_id, p_control_name, p_control_desc)
    ON CONFLICT (page_id, order_id) DO UPDATE SET control_name = p_control_name, control_desc = p_control_desc;
$$ LANGUAGE sql;

CREATE FUNCTION hist_pkg.prc_functions_delete(p_page_id numeric, p_order_id numeric) RETURNS void AS $$
    DELETE FROM hist_page_functions WHERE page_id = p_page_id AND order_id = p_order_id;
$$ LANGUAGE sql;

CREATE FUNCTION hist_pkg.prc_get_functions_page(p_page_id numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hist_page_functions WHERE page_id = p_page_id ORDER BY order_id;
END $$ LANGUAGE plpgsql;

-- Roles and their page rights.
CREATE FUNCTION hist_pkg.prc_role_update(p_role_id numeric, p_role_desc text, p_role_type text, p_enabled_flag text,
        p_scope text, p_domain_code text, p_unit_id numeric, p_last_updated_by numeric) RETURNS void AS $$
    SELECT his_save('hist_roles', 'role_id', p_role_id, jsonb_build_object('role_desc', p_role_desc,
        'role_type', p_role_type, 'enabled_flag', p_enabled_flag, 'scope', p_scope, 'domain_code', p_domain_code,
        'unit_id', p_unit_id, 'last_updated_by', p_last_updated_by, 'last_update_date', now()));
$$ LANGUAGE sql;

CREATE FUNCTION hist_pkg.prc_roles_get(OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hist_roles ORDER BY role_id;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_roles_delete(p_role_id numeric[]) RETURNS void AS $$
    DELETE FROM hist_role_page WHERE role_id = ANY (p_role_id);
    DELETE FROM hist_user_role WHERE role_id = ANY (p_role_id);
    DELETE FROM hist_roles WHERE role_id = ANY (p_role_id);
$$ LANGUAGE sql;

-- Sets the role's rights string of each listed page; the role keeps rights on the listed pages only.
CREATE FUNCTION hist_pkg.prc_role_page_update(p_role_id numeric, p_page_id numeric[], p_list_page_id text,
        p_control_string text[]) RETURNS void AS $$
    DELETE FROM hist_role_page WHERE role_id = p_role_id
       AND NOT page_id = ANY (string_to_array(coalesce(p_list_page_id, ''), ',')::numeric[]);
    INSERT INTO hist_role_page (role_id, page_id, control_string, is_active, times_updated)
    SELECT p_role_id, p.page_id, p.control_string, true, 1 FROM unnest(p_page_id, p_control_string) AS p (page_id, control_string)
    ON CONFLICT (role_id, page_id) DO UPDATE SET control_string = EXCLUDED.control_string,
           times_updated = coalesce(hist_role_page.times_updated, 0) + 1;
$$ LANGUAGE sql;

-- Every function of every page, with the role's rights string of its page.
CREATE FUNCTION hist_pkg.prc_get_page_function(p_role_id numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT f.page_id, m.page_name, f.control_name AS control, f.order_id, p_role_id AS role_id, rp.control_string
          FROM hist_page_functions f
          JOIN hist_pages_menu m ON m.page_id = f.page_id
          LEFT JOIN hist_role_page rp ON rp.page_id = f.page_id AND rp.role_id = p_role_id
         ORDER BY f.page_id, f.order_id;
END $$ LANGUAGE plpgsql;

-- Units.
CREATE FUNCTION hist_pkg.prc_hist_units_update(p_unit_id numeric, p_unit_code text, p_unit_name text, p_unit_desc text,
        p_unit_parent_id numeric, p_office_type text, p_address_1 text, p_address_2 text, p_address_3 text,
        p_address_4 text, p_updated_by numeric, p_update_date timestamp, p_unit_level numeric, p_office_tel text,
        p_website text, p_email text, p_director text, p_chief_accountant text, p_managmt_unit text,
        p_domain_code text, p_enabled_flag text, p_lang_code text, p_unit_class numeric, p_is_bieu03 text,
        p_lt_url text, p_lt_username text, p_ltpassword text, p_ftpurl text, p_ftpusername text, p_ftppassword text,
        p_ma_khoa text, p_general_accounting text) RETURNS void AS $$
    SELECT his_save('hist_units', 'unit_id', p_unit_id, jsonb_build_object('unit_code', p_unit_code,
        'unit_name', p_unit_name, 'unit_desc', p_unit_desc, 'unit_parent_id', p_unit_parent_id, 'office_type', p_office_type,
        'address_1', p_address_1, 'address_2', p_address_2, 'address_3', p_address_3, 'address_4', p_address_4,
        'updated_by', p_updated_by, 'update_date', coalesce(p_update_date, now()), 'unit_level', p_unit_level,
        'office_tel', p_office_tel, 'website', p_website, 'email', p_email, 'director', p_director,
        'chief_accountant', p_chief_accountant, 'managmt_unit', p_managmt_unit, 'domain_code', p_domain_code,
        'enabled_flag', p_enabled_flag, 'lang_code', p_lang_code, 'unit_class', p_unit_class, 'is_bieu03', p_is_bieu03,
        'lturl', p_lt_url, 'ltusername', p_lt_username, 'ltpassword', p_ltpassword, 'ftpurl', p_ftpurl,
        'ftpusername', p_ftpusername, 'ftppassword', p_ftppassword, 'ma_khoa', p_ma_khoa,
        'general_accounting', p_general_accounting));
$$ LANGUAGE sql;

-- Refuses to delete a unit that users or departments still belong to.
CREATE FUNCTION hist_pkg.prc_units_delete(p_unit_id numeric[]) RETURNS void AS $$
BEGIN
    IF EXISTS (SELECT 1 FROM hist_users WHERE unit_id = ANY (p_unit_id))
       OR EXISTS (SELECT 1 FROM hidm_khoa_phong WHERE unit_id = ANY (p_unit_id)) THEN
        RAISE EXCEPTION 'unit in use';
    END IF;
    DELETE FROM hist_units WHERE unit_id = ANY (p_unit_id);
END $$ LANGUAGE plpgsql;

-- System parameters and their dated values.
CREATE FUNCTION hist_pkg.prc_parameter_update(p_param_id numeric, p_param_code text, p_param_name text,
        p_param_value text, p_description text, p_param_value_type text, p_app_can_edit text, p_module text,
        p_scope text, p_domain_code text, p_unit_id numeric, p_id_bo_phan numeric, p_enabled_flag text,
        p_updated_by numeric, p_using_effect_date text, p_display_flag text) RETURNS void AS $$
    SELECT his_save('hist_parameters', 'param_id', p_param_id, jsonb_build_object('param_code', p_param_code,
        'param_name', p_param_name, 'param_value', p_param_value, 'description', p_description,
        'param_value_type', p_param_value_type, 'app_can_edit', p_app_can_edit, 'module', p_module, 'scope', p_scope,
        'domain_code', p_domain_code, 'unit_id', p_unit_id, 'id_bo_phan', p_id_bo_phan, 'enabled_flag', p_enabled_flag,
        'updated_by', p_updated_by, 'update_date', now(), 'using_effect_date', p_using_effect_date,
        'display_flag', p_display_flag));
$$ LANGUAGE sql;

-- Adds the dated value when p_Update is 0, otherwise updates the one of that date.
CREATE FUNCTION hist_pkg.hist_date_insert_up(p_param_id numeric, p_effect_date text, p_param_value text,
        p_description text, p_enabled_flag text, p_updated_by numeric, p_update numeric) RETURNS void AS $$
BEGIN
    IF coalesce(p_update, 0) = 0 THEN
        INSERT INTO hist_parameters_eff_date VALUES (p_param_id, p_effect_date, p_param_value, p_description,
               p_enabled_flag, p_updated_by, now());
    ELSE
        UPDATE hist_parameters_eff_date SET param_value = p_param_value, description = p_description,
               enabled_flag = p_enabled_flag, updated_by = p_updated_by, update_date = now()
         WHERE param_id = p_param_id AND effect_date = p_effect_date;
    END IF;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_parameter_get(OUT p_out_data refcursor, OUT p_out_data_date refcursor) AS $$
BEGIN
    OPEN p_out_data FOR SELECT * FROM hist_parameters ORDER BY param_code;
    OPEN p_out_data_date FOR SELECT * FROM hist_parameters_eff_date ORDER BY param_id, effect_date;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_parameter_delete(p_param_id numeric[]) RETURNS void AS $$
    DELETE FROM hist_parameters_eff_date WHERE param_id = ANY (p_param_id);
    DELETE FROM hist_parameters WHERE param_id = ANY (p_param_id);
$$ LANGUAGE sql;

-- Users (doctors) whose name, log-in or doctor code holds p_KEY; all of them when it is empty.
CREATE FUNCTION hist_pkg.prc_hist_users_get_ex(OUT p_out_user refcursor, p_key text) AS $$
BEGIN
    OPEN p_out_user FOR
        SELECT user_id, full_name, unit_id, enabled_flag, ma_bs FROM hist_users
         WHERE p_key IS NULL OR full_name ILIKE '%' || p_key || '%' OR login_name ILIKE '%' || p_key || '%'
            OR ma_bs ILIKE '%' || p_key || '%'
         ORDER BY full_name;
END $$ LANGUAGE plpgsql;
