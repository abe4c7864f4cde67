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

CREATE TABLE hist_parameters (
    param_id numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    param_code text,
    param_name text,
    param_value text,
    description text,
    param_value_type text,
    app_can_edit text,
    module text,
    scope text,
    domain_code text,
    unit_id numeric,
    id_bo_phan numeric,
    enabled_flag text,
    updated_by numeric,
    update_date timestamp,
    using_effect_date text,
    display_flag text
);

CREATE TABLE hist_parameters_eff_date (
    param_id numeric,
    effect_date text,
    param_value text,
    description text,
    enabled_flag text,
    updated_by numeric,
    update_date timestamp,
    PRIMARY KEY (param_id, effect_date)
);

CREATE TABLE hidm_doi_tuong (
    ma_doi_tuong text PRIMARY KEY,
    dien_giai text,
    nhom_doi_tuong text,
    so_ngay_dvktc numeric,
    da_tuyen text,
    gia_tri_the_tu timestamp,
    gia_tri_the_den timestamp,
    is_active boolean NOT NULL DEFAULT true,
    dinh_suat text,
    ma_quyen_loi numeric,
    khu_vuc_kk text,
    dia_chi_dt text
);

-- Lookup lists that are views in the source database.
CREATE TABLE hidm_duong_dung_vw (
    id_hidm_duong_dung numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma text,
    ten text,
    lang_code text,
    domain_code text,
    unit_id numeric
);

CREATE TABLE hidm_dm_loai_duoc_vw (
    id_hidm_dm_loai_duoc numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma text,
    ten text,
    lang_code text,
    domain_code text,
    unit_id numeric,
    enabled_flag text
);

-- Staging tables of the insurance claim XML export (HIKB_XML.PRC_BHXH_XML fills them).
CREATE TABLE xml_tonghop (
    ma_lk text, ma_bn text, ho_ten text, ngay_sinh text, gioi_tinh numeric, dia_chi text, ma_the text, ma_dkbd text,
    gt_the_tu text, gt_the_den text, mien_cung_ct text, ten_benh text, ma_benh text, ma_benhkhac text,
    ma_lydo_vvien numeric, ma_noi_chuyen text, ma_tai_nan numeric, ngay_vao text, ngay_ra text, so_ngay_dtri numeric,
    ket_qua_dtri numeric, tinh_trang_rv numeric, ngay_ttoan text, t_thuoc numeric, t_vtyt numeric, t_tongchi numeric,
    t_bntt numeric, t_bncct numeric, t_bhtt numeric, t_nguonkhac numeric, t_ngoaids numeric, nam_qt numeric,
    thang_qt numeric, ma_loai_kcb numeric, ma_khoa text, ma_cskcb text, ma_khuvuc text, ma_pttt_qt text, can_nang numeric
);

CREATE TABLE xml_bang_ctthuoc (
    ma_lk text, ma_thuoc text, ma_nhom numeric, ten_thuoc text, don_vi_tinh text, ham_luong text, duong_dung text,
    lieu_dung text, so_dang_ky text, tt_thau text, pham_vi numeric, tyle_tt numeric, so_luong numeric, don_gia numeric,
    thanh_tien numeric, muc_huong numeric, t_nguonkhac numeric, t_bntt numeric, t_bhtt numeric, t_bncct numeric,
    t_ngoaids numeric, ma_khoa text, ma_bac_si text, ma_benh text, ngay_yl text, ma_pttt numeric
);

CREATE TABLE xml_bang_ctdv (
    ma_lk text, ma_dich_vu text, ma_vat_tu text, ma_nhom numeric, goi_vtyt text, ten_vat_tu text, ten_dich_vu text,
    don_vi_tinh text, pham_vi numeric, so_luong numeric, don_gia numeric, tt_thau text, tyle_tt numeric,
    thanh_tien numeric, t_trantt numeric, muc_huong numeric, t_nguonkhac numeric, t_bntt numeric, t_bhtt numeric,
    t_bncct numeric, t_ngoalds numeric, ma_khoa text, ma_giuong text, ma_bac_si text, ma_benh text, ngay_yl text,
    ngay_kq text, ma_pttt numeric
);

CREATE TABLE hidm_benh_vien (
    id_benh_vien numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_tinh text, ma_benh_vien text, ma_huyen text, ten_benh_vien text, hang_bv numeric, tuyen_bv numeric,
    dia_chi text, loai_bv numeric, ma_cap_tren text, ma_xa text, quoc_gia numeric, lang_code text, scope text,
    domain_code text, unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text,
    data_source text, ten_tieng_anh text, ghi_chu text, stt numeric, ten_khong_dau text
);

CREATE TABLE hidm_dvhc (
    id_dvhc numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_dvhc text, ten_dvhc text, ten_tat text, ten_kd text, ma_cap_cha text, cap_dv numeric, ma_don_vi text,
    ref_id text, lang_code text, scope text, domain_code text, unit_id numeric, last_update_date timestamp,
    last_updated_by numeric, enabled_flag text, data_source text, ma_tinh text, ma_huyen text, ma_xa text,
    ten_xa text, ten_huyen text, ten_tinh text
);

CREATE TABLE hidm_icd10 (
    id_dm numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_icd text, ten_icd text, ghi_chu text, benh_thuong_gap text, benh_dai_ngay text, benh_man_tinh text,
    ma_khoa text, ngoai_dinh_suat text, gioi_tinh numeric, nhom_benh text, lang_code text, domain_code text,
    unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text, data_source text,
    id_icd_chuong numeric, id_icd_nhom numeric, ma_icd_anh_xa text, benh_yhct text
);

CREATE TABLE hidm_hoat_chat (
    id_hoat_chat numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_hc text, ten_hc text, lang_code text, domain_code text, unit_id numeric, nhom text, ma_atc text,
    ma_thong_tu text, ghi_chu text, enabled_flag text, updated_by numeric, update_date timestamp
);

CREATE TABLE hidm_nha_cc (
    id_nha_cc numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_nha_cc text, ten_nha_cc text, lang_code text, domain_code text, unit_id numeric, id_nuoc numeric,
    id_tinh_tp numeric, so_tai_khoan text, ma_so_thue text, dia_chi text, so_dt text, nguoi_lh text, ghi_chu text,
    enabled_flag text, updated_by numeric, update_date timestamp
);

CREATE TABLE hidm_hang_sx (
    id_hang_sx numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma_hang_sx text, ten_hang_sx text, lang_code text, domain_code text, unit_id numeric, id_nuoc_sx numeric,
    ghi_chu text, enabled_flag text, updated_by numeric, update_date timestamp
);

CREATE TABLE tbyt_9324_dm_tai_nan_tt (
    ma text PRIMARY KEY,
    ten text,
    ghi_chu text
);
