-- HIST_PKG: log-in, session, access and administration.
CREATE SCHEMA hist_pkg;

-- One row per role of the account: its id, password, lock flag and each role's type.
CREATE FUNCTION hist_pkg.prc_login_his_userid(p_login_name text, OUT p_out_userid refcursor) AS $$
BEGIN
    OPEN p_out_userid FOR
        SELECT u.user_id, u.password, u.enabled_flag, r.role_id, r.role_type, r.is_supper
          FROM hist_users u
          LEFT JOIN hist_user_role ur ON ur.user_id = u.user_id
          LEFT JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
         WHERE u.login_name = p_login_name;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hist_pkg.prc_login_his_data(inuid numeric, OUT p_out_data refcursor) AS $$
BEGIN
    OPEN p_out_data FOR
        SELECT u.user_id, u.login_name, u.enabled_flag, r.role_id, r.role_type, r.is_supper
          FROM hist_users u
          LEFT JOIN hist_user_role ur ON ur.user_id = u.user_id
          LEFT JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
         WHERE u.user_id = inuid;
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

-- The page rights of the user's enabled roles.
CREATE FUNCTION hist_pkg.prc_login_his_permission(inuid numeric, OUT p_out_permission refcursor) AS $$
BEGIN
    OPEN p_out_permission FOR
        SELECT m.file_name, ur.user_id, rp.role_id, rp.page_id, rp.control_string
          FROM hist_user_role ur
          JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
          JOIN hist_role_page rp ON rp.role_id = ur.role_id AND coalesce(rp.is_active, true)
          JOIN hist_pages_menu m ON m.page_id = rp.page_id
         WHERE ur.user_id = inuid;
END $$ LANGUAGE plpgsql;

-- The functions of every page the user's roles reach, in ORDER_ID order within a page.
CREATE FUNCTION hist_pkg.prc_login_his_functions(inuid numeric, OUT p_out_functions refcursor) AS $$
BEGIN
    OPEN p_out_functions FOR
        SELECT m.file_name, f.control_desc, f.control_name, f.page_id, f.order_id
          FROM hist_page_functions f
          JOIN hist_pages_menu m ON m.page_id = f.page_id
         WHERE f.page_id IN (SELECT rp.page_id FROM hist_user_role ur
                               JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
                               JOIN hist_role_page rp ON rp.role_id = ur.role_id
                              WHERE ur.user_id = inuid)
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
    OPEN p_out_permission FOR
        SELECT rp.role_id, rp.page_id, rp.control_string
          FROM hist_user_role ur
          JOIN hist_roles r ON r.role_id = ur.role_id AND r.enabled_flag = 'Y'
          JOIN hist_role_page rp ON rp.role_id = ur.role_id AND coalesce(rp.is_active, true)
          JOIN hist_pages_menu m ON m.page_id = rp.page_id
         WHERE ur.user_id = p_user_id AND m.file_name = p_file_name;
END $$ LANGUAGE plpgsql;
