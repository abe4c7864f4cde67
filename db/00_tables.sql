-- Tables of the PostgreSQL stand-in for the Oracle database; columns as in src/Models.
-- New rows take their ids from one sequence.
CREATE SEQUENCE his_seq START 1000;

CREATE TABLE hist_units (
    unit_id numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    unit_code text,
    unit_name text,
    unit_desc text,
    unit_parent_id numeric,
    office_type text,
    address_1 text,
    address_2 text,
    address_3 text,
    address_4 text,
    updated_by numeric,
    update_date timestamp,
    unit_level numeric,
    office_tel text,
    website text,
    email text,
    director text,
    chief_accountant text,
    managmt_unit text,
    domain_code text,
    enabled_flag text,
    lang_code text,
    unit_class numeric,
    is_bieu03 text,
    lturl text,
    ltusername text,
    ltpassword text,
    ftpurl text,
    ftpusername text,
    ftppassword text,
    ma_khoa text,
    general_accounting text
);

CREATE TABLE hist_users (
    user_id numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    password text,
    full_name text,
    dept_id numeric,
    start_date text,
    end_date text,
    user_group text,
    last_signed_in timestamp,
    login_name text UNIQUE,
    unit_id numeric,
    user_desc text,
    user_class text,
    fail_login_count numeric,
    enabled_flag text,
    tel_no text,
    img_path text,
    updated_by numeric,
    update_date timestamp,
    short_name text,
    ma_bs text
);

CREATE TABLE hist_roles (
    role_id numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    role_desc text,
    role_type text,
    enabled_flag text,
    scope text,
    domain_code text,
    is_supper text,
    unit_id numeric,
    last_update_date timestamp,
    last_updated_by numeric
);

CREATE TABLE hist_user_role (
    user_id numeric,
    role_id numeric,
    updated_by numeric,
    update_date timestamp,
    PRIMARY KEY (user_id, role_id)
);

CREATE TABLE hist_pages_menu (
    page_id numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    page_desc text,
    file_name text,
    menu_level_1 text,
    menu_level_2 text,
    menu_level_3 text,
    order_level numeric,
    is_active boolean,
    module_id text,
    jquery_class text,
    href_url text,
    page_name text,
    permission_require numeric NOT NULL DEFAULT 0
);

CREATE TABLE hist_page_functions (
    page_id numeric,
    order_id numeric,
    control_name text,
    control_desc text,
    PRIMARY KEY (page_id, order_id)
);

CREATE TABLE hist_role_page (
    role_id numeric,
    page_id numeric,
    control_string text,
    is_active boolean,
    times_updated numeric,
    PRIMARY KEY (role_id, page_id)
);

CREATE TABLE hidm_khoa_phong (
    id_bo_phan numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_bp text,
    ten_bp text,
    id_bp_cha numeric,
    loai_bp text,
    chuyen_khoa text,
    ghi_chu text,
    id_truong_khoa numeric,
    nhom text,
    ma_khoa_tt text,
    ma_khoa_bhxh text,
    unit_id numeric,
    lang_code text,
    enabled_flag text,
    updated_by numeric,
    is_child text,
    update_date timestamp
);
