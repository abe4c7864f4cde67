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

-- Patients, visits and their orders.
CREATE TABLE hidm_benh_nhan (
    id_benh_nhan text PRIMARY KEY, unit_id numeric, domain_code text, ho_ten text, ten_khong_dau text,
    so_bhyt text, gioi_tinh text, ngay_sinh text, dia_chi text, dia_chi_hc text, so_dt text, han_bhyt_tu text,
    han_bhyt_den text, ma_dkkbd text, noi_dkkbd text, co_bhyt boolean, dan_toc text, quoc_tich text,
    img_path text, nguoi_than text, id_bn_ht_cu text, thuoc_vung_kk text, nghe_nghiep text, so_cmt_hc text,
    ghi_chu text, ngay_doi_the_bhyt text, last_update_date timestamp, last_updated_by numeric,
    enabled_flag text, du_5_nam_bh text, du_6_thang_lt text, khong_cung_ct text, ngay_bd_ko_cct text,
    id_dan_toc numeric, id_quoc_tich numeric, id_qh_nguoi_than numeric, so_dt_nguoi_than text
);

CREATE TABLE hidm_benh_nhan_bhyt (
    id_luot_kham text, id_benh_nhan text, ho_ten text, ten_khong_dau text, so_bhyt text, gioi_tinh text,
    ngay_sinh text, dia_chi text, dia_chi_hc text, han_bhyt_tu text, han_bhyt_den text, ma_dkkbd text,
    noi_dkkbd text, ngay_ap_dung text, is_the_chinh text, thuoc_vung_kk text, is_doi_the integer,
    muc_huong numeric, id_dia_chi_hc numeric
);

CREATE TABLE hikb_kham_hs (
    id_luot_kham text PRIMARY KEY, ngay_kham text, id_benh_nhan text, ho_ten text, ho_ten_ko_dau text,
    ngay_sinh text, gioi_tinh text, dia_chi text, id_dia_chi_hc numeric, dia_chi_hc text, so_cmt_hc text,
    co_bhyt text, so_bhyt text, han_bhyt_tu text, han_bhyt_den text, ma_noi_dkkbd text, ma_ly_do_vv numeric,
    noi_gioi_thieu text, id_icd_ngt numeric, ma_icd_ngt text, ten_icd_ngt text, trieu_chung text,
    id_icd numeric, ma_icd text, ten_icd text, id_phong_kham numeric, ten_phong_kham text,
    so_thu_tu_kham numeric, id_nhom_uu_tien numeric, xu_tri_sau_kham numeric, co_giu_the_bh numeric,
    ban_kham numeric, ngay_ra_vien timestamp, tien_cong_kham numeric, tien_van_chuyen numeric,
    id_icd_benh_phu numeric, ma_icd_benh_phu text, ten_benh_phu text, id_icd_benh_phu2 numeric,
    ma_icd_benh_phu2 text, ten_benh_phu2 text, loi_dan text, ghi_chu text, ket_luan text, muc_huong numeric,
    du_5_nam_bh text, du_6_thang_lt text, thuoc_vung_kk text, ap_ty_le boolean, khong_cung_ct text,
    ngay_bd_ko_cct text, ma_cong_kham text, tien_cong_kham_bh numeric, trang_thai_hs text,
    muc_huong_ra_vien numeric, noi_tru_cd boolean, so_ho_so text, id_tiep_nhan text, nguoi_tiep_nhan text,
    ngay_tiep_nhan text, id_bac_sy_kham numeric, bac_sy_kham text, ma_noi_chuyen text, id_ket_qua_dt numeric,
    id_tinh_trang_rv numeric, ten_dich_vu_kham text, so_thu_tu_tn numeric, so_lan_in_phieu numeric,
    id_qh_nguoi_than numeric, ten_nguoi_than text, so_dt_nguoi_than text, chan_doan_sb text,
    trang_thai_pk text, user_created text, date_created timestamp, last_modified timestamp, user_modified text,
    ip_client text, unit_id numeric, chk_sum_str text, is_check_service_bhxh text, mo_ta_service_bhxh text,
    xac_nhan_bp_vp text, id_cong_kham numeric, bhxh_tra numeric, ma_tai_nan text, ngay_ttoan text,
    tam_ung numeric, khoa_du_lieu text
);

CREATE TABLE hikb_kham_ck (
    id_kham_ck numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_luot_kham text, lan_kham numeric,
    ngay_kham text, id_phong_kham numeric, phong_kham text, stt_pk numeric, noi_dung text, ngay_tao timestamp,
    trang_thai numeric, don_gia_bv numeric, don_gia_bh numeric, ma_chi_dinh text, id_bac_sy_cd numeric,
    ten_bac_sy_cd text, da_in_phieu boolean, tien_cong_kham numeric, trang_thai_bn numeric,
    tien_cong_kham_bh numeric, nop_tien_truoc text, id_cong_kham numeric, ma_cong_kham text,
    ten_dich_vu_kham text
);

CREATE TABLE hikb_kham_cls (
    id_chi_dinh numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_luot_kham text, id_dich_vu numeric,
    ma_dich_vu text, ten_dich_vu text, trong_dmbh text, ty_le_bh_tra numeric, id_dv_tinh numeric,
    don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric, so_luong numeric, thanh_tien numeric,
    bhxh_cc_chi_tra numeric, bhxh_tra numeric, nguon_khac_tra numeric, da_in_phieu_cd text, bhyt_tam_thu text,
    da_thanh_toan text, ma_nhom_cls text, so_phieu_cd text, loai_phieu text, ghi_chu text, unit_id numeric,
    last_update_date timestamp, last_updated_by numeric, enabled_flag text, id_bac_sy_cd numeric,
    ten_bac_sy_cd text, ngay_chi_dinh text, trang_thai_cd text, da_lay_mau text, id_mau text,
    ngay_thuc_hien text, id_bac_sy_th numeric, ten_bac_sy_th text, id_noi_th numeric, ten_noi_th text,
    ngay_tra_kq text, ket_qua text, id_bs_chan_doan numeric, ten_bs_chan_doan text, ket_luan text,
    id_bs_ket_luan numeric, ten_bs_ket_luan text, imag_path1 text, imag_path2 text, imag_path3 text,
    imag_path4 text, ma_nhom_vp text, ma_nhom_vp_cha text, loai text, muc_huong numeric
);

CREATE TABLE hikb_kham_ke_don (
    id_chi_dinh numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_luot_kham text, id_kho_cd numeric,
    so_phieu_cd text, loai_phieu text, unit_id numeric, last_update_date timestamp, last_updated_by numeric,
    id_bac_sy_cd numeric, ten_bac_sy_cd text, ngay_chi_dinh text, trang_thai_cd text, chk_sum_str text,
    ma_vach text, loai_don numeric, da_in_phieu_cd text, da_thanh_toan text
);

CREATE TABLE hikb_kham_ke_don_ct (
    id_chi_dinh numeric, id_kho_cd numeric, id_thuoc numeric, ma_thuoc text, ten_thuoc text, trong_dmbh text,
    ty_le_bh_tra numeric, id_dv_tinh numeric, don_vi_tinh text, so_luong numeric, duong_dung text,
    don_vi_dung text, luong_dung_sang numeric, luong_dung_chieu numeric, luong_dung_toi numeric,
    cach_dung text, ghi_chu text, don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric,
    thanh_tien numeric, bhxh_cc_chi_tra numeric, bhxh_tra numeric, nguon_khac_tra numeric,
    last_update_date timestamp, last_updated_by numeric, trang_thai_cd text, id_duong_dung numeric,
    id_dv_dung numeric, stt_cd numeric, chk_sum_str text, ma_vach text, da_in_phieu_cd text,
    da_thanh_toan text, so_phieu_cd text, loai_phieu text, unit_id numeric, muc_huong numeric
);

CREATE TABLE hivp_bang_ke_vp (
    id_vien_phi numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_luot_kham text, so_vao_vien text,
    so_ho_so text, loai_kcb text, id_benh_nhan text, unit_id numeric, khoa_cd text, co_bhyt text, ngay_ps text,
    id_dich_vu numeric, ma_dich_vu text, ten_dich_vu text, trong_dmbh text, ty_le_bh_tra numeric,
    id_dv_tinh numeric, ten_dv_tinh text, don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric,
    so_luong numeric, thanh_tien numeric, bhxh_cc_chi_tra numeric, bhxh_tra numeric, nguon_khac_tra numeric,
    ma_nhom_cls text, so_phieu_cd text, nhom_vp text, loai_dich_vu text, da_thanh_toan text,
    dot_thanh_toan numeric, ngay_tt text, khoa_th text, da_thuc_hien text, muc_huong_vv numeric,
    muc_huong_rv numeric, id_khoa_cd numeric, id_khoa_th numeric, id_bien_lai numeric, id_chi_dinh numeric,
    so_bhyt text
);

-- Catalogues.

CREATE TABLE hidm_dich_vu_kham (
    id_dich_vu numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_dich_vu text, ten_dich_vu text,
    trong_dmbh text, ma_nhom text, ten_tat text, ten_khong_dau text, ma_loai text, loai text, loai_phieu text,
    ghi_chu text, lang_code text, domain_code text, unit_id numeric, last_update_date timestamp,
    last_updated_by numeric, enabled_flag text, data_source text, id_dv_cap_cha numeric, id_dv_tinh numeric,
    don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric, ngay_ad_gia_bh text, ngay_ad_gia_bv text,
    don_gia_bh_cu numeric, don_gia_bv_cu numeric, ty_le_bh numeric, ma_anh_xa text
);

CREATE TABLE hidm_dvt (
    id_dvt numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_dvt text, mo_ta text, lang_code text,
    domain_code text, unit_id numeric, enabled_flag text, updated_by numeric, update_date timestamp,
    module text, ghi_chu text
);

CREATE TABLE hidm_icd10_chuong (
    id_dm numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma numeric, ten text, lang_code text,
    domain_code text, unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text,
    data_source text
);

CREATE TABLE hidm_icd10_nhom (
    id_dm numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_chuong numeric, ma text, ten text, lang_code text,
    domain_code text, unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text,
    data_source text
);

CREATE TABLE hidm_flex_values (
    flex_value_id numeric PRIMARY KEY DEFAULT nextval('his_seq'), flex_value_set text, flex_value text,
    last_update_date timestamp, last_updated_by numeric, creation_date timestamp, created_by numeric,
    description text, enabled_flag text, summary_flag text, parent_flex_value_id numeric,
    hierarchy_level numeric, flex_value_category text, attribute1 text, attribute2 text, attribute3 text,
    attribute4 text, attribute5 text, unit_id numeric, display_order numeric, lang_code text,
    description_ref text, brief_name text, domain_code text
);

CREATE TABLE hidm_flex_value_categories (
    flex_value_category_id numeric PRIMARY KEY DEFAULT nextval('his_seq'), flex_value_set text,
    flex_value_category text, description text, enabled_flag text, last_update_date timestamp,
    last_updated_by numeric, creation_date timestamp, created_by numeric, parent_flex_value_category text,
    note text, form_display_flag text, display_order numeric, lang_code text, data_source text,
    domain_code text, unit_id numeric, description_ref text, module text
);

CREATE TABLE hidm_van_chuyen (
    id_hang_hoa numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_hang text, ten_hang text, don_gia numeric,
    ty_le numeric, thanh_tien numeric, unit_id numeric, user_created numeric, date_created timestamp,
    enabled_flag text, user_modify numeric, date_modify timestamp, khoang_cach numeric
);

CREATE TABLE hidm_dich_vu_kcb (
    id_dich_vu numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_dich_vu text, ten_dich_vu text,
    trong_dmbh text, id_dv_tinh numeric, don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric,
    ngay_ad_gia_bh text, ngay_ad_gia_bv text, don_gia_bh_cu numeric, don_gia_bv_cu numeric, ma_nhom text,
    ty_le_bh numeric, ten_tat text, ten_ko_dau text, ma_loai text, loai text, loai_phieu text, ghi_chu text,
    ma_tt text, ten_tt text, ma_qd text, ten_qd text, ma_tuong_duong text, lang_code text, domain_code text,
    unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text, data_source text,
    id_dv_cap_cha numeric, ma_nhom_cha text, ma_anh_xa text, id_nhom_cd_cls numeric, bhyt_nop_phi text,
    id_noi_thuc_hien numeric, phong_thuc_hien text, thuong_dung text, ma_khoa text, don_gia_bh_tt15 numeric,
    don_gia_bv_tt15 numeric
);

CREATE TABLE hidm_giuong_dt (
    id_giuong numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_bo_phan text, unit_id numeric, ma_giuong text,
    ten_giuong text, trong_dmbh text, ty_le_bh numeric, id_dv_tinh numeric, don_gia_bh numeric,
    don_gia_bv numeric, don_gia_khac numeric, ngay_ad_gia_bh text, ngay_ad_gia_bv text, don_gia_bh_cu numeric,
    don_gia_bv_cu numeric, id_loai_giuong numeric, ma_nhom text, sl_ghep_max numeric, data_source text,
    lang_code text, enabled_flag text, updated_by numeric, update_date timestamp, domain_code text,
    ma_giuong_4210 text
);

CREATE TABLE hidm_loai_giuong (
    id_loai_giuong numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_dich_vu text, ten_dich_vu text,
    id_dv_tinh numeric, don_gia_bh numeric, don_gia_bv numeric, don_gia_khac numeric, don_gia_bh_cu numeric,
    don_gia_bv_cu numeric, ma_nhom text, ty_le_bh numeric, ma_loai text, loai text, loai_phieu text,
    ghi_chu text, ma_tt text, ten_tt text, ma_qd text, ten_qd text, lang_code text, domain_code text,
    unit_id numeric, last_update_date timestamp, last_updated_by numeric, enabled_flag text, data_source text,
    id_dv_cap_cha numeric, ma_nhom_cha text, ma_anh_xa text, ma_tien_giuong text, don_gia_bh_tt15 numeric,
    don_gia_bv_tt15 numeric
);

CREATE TABLE hidm_duoc (
    id_hang_hoa numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_hang text, ten_hang text, lang_code text,
    domain_code text, unit_id numeric, id_hoat_chat numeric, quy_cach text, ham_luong text, id_nhom numeric,
    ma_nhom_byt text, id_loai numeric, id_loai_duoc numeric, bar_code text, id_duong_dung numeric,
    luong_dung_sang numeric, luong_dung_chieu numeric, luong_dung_toi numeric, cach_dung text, ghi_chu text,
    id_dv_tinh numeric, id_dv_dung numeric, trong_dm_bhyt text, ty_le_bhyt numeric, so_dang_ky text,
    thiet_yeu text, id_nuoc_sx numeric, id_hang_sx numeric, id_nha_cc numeric, ma_anh_xa text,
    enabled_flag text, updated_by numeric, update_date timestamp, don_gia numeric, gia_bv numeric,
    ngay_ap_dung text, canh_bao_hh numeric, ten_tat text, ma_loai text, thong_tin_thau text,
    tran_thanh_toan numeric, is_stent numeric, is_by numeric, ma_khoa text
);

CREATE TABLE hidm_nuoc_sx (
    id_nuoc_sx numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_nuoc_sx text, ten_nuoc_sx text, ghi_chu text,
    enabled_flag text
);

CREATE TABLE hidm_goi_ktc (
    ma_goi text PRIMARY KEY, ten_goi text, ghi_chu text, unit_id numeric, user_created numeric,
    date_created timestamp, muc_huong numeric, enabled_flag text, user_modify numeric, date_modify timestamp,
    lang_code text
);

CREATE TABLE hidm_goi_ktc_ct (
    id_vat_tu numeric, ma_vat_tu text, ten_vat_tu text, so_luong numeric, don_gia numeric, thanh_tien numeric,
    tran_tt numeric, bhtt numeric, bncct numeric, bntt numeric, ma_goi text
);

CREATE TABLE hidm_ql_bhyt (
    id_quyen_loi numeric PRIMARY KEY DEFAULT nextval('his_seq'), ma_ql numeric, ql_chung numeric,
    ql_dvkt_cao text, ql_van_chuyen text, doi_tuong text, dien_giai text, ql_dv_ktc numeric,
    gh_luongtt numeric, ngay_ap_dung text, ap_ty_le text, enabled_flag text
);

CREATE TABLE hidm_quan_nhan (
    id numeric PRIMARY KEY DEFAULT nextval('his_seq'), ho_ten text, ma_the text, ma_can_bo text,
    ngay_sinh timestamp, gioi_tinh numeric, ngay_nhap_ngu timestamp, ngay_xuat_ngu timestamp,
    ly_do_xuat_ngu text, cap_bac text, chuc_vu text, don_vi text, dan_toc numeric, trinh_do text, lien_he text,
    ngay_tao timestamp, nguoi_tao numeric, enabled_flag text
);

CREATE TABLE hidm_dm_hang_bv_vw (
    id_hidm_dm_hang_bv numeric PRIMARY KEY DEFAULT nextval('his_seq'),
    ma text, ten text, lang_code text, domain_code text, unit_id numeric, enabled_flag text
);

-- Cost groups (decision 9324); LOAI is the kind of item a group belongs to.
CREATE TABLE tbyt_9324_dm_nhom_cp (
    ma text PRIMARY KEY, ten_nhom text, ghi_chu text, loai numeric
);

-- Stock: receipt and issue vouchers, their lines, batch balances and requisition slips.
CREATE TABLE hikh_nhap_xuat (
    id_bd_kho numeric PRIMARY KEY DEFAULT nextval('his_seq'), unit_id numeric, id_ky numeric, id_kho numeric,
    loai_nx numeric, loai_thuoc numeric, loai_xuat numeric, ten_loai_xuat text, so_phieu text,
    ngay_lam_viec text, so_chung_tu text, ngay_chung_tu text, id_nguon numeric, nguoi_giao text,
    nguoi_nhan text, id_nha_cc numeric, ten_nha_cc text, tk_no text, tk_co text, so_bb_kn text,
    ngay_bb_kn text, thue_suat_vat numeric, tong_tien_ko_vat numeric, tong_tien_co_vat numeric, mo_ta text,
    trang_thai text, updated_by numeric, update_date timestamp, created_by numeric, creation_date timestamp,
    auth_by numeric, auth_date timestamp, data_source text
);

CREATE TABLE hikh_nhap_xuat_ct (
    id_db_kho_ct numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_bd_kho numeric, trang_thai text,
    id_hang_hoa numeric, ma_hang text, ten_hang text, ham_luong text, hoat_chat text, quy_cach text, dvt text,
    so_lo text, han_dung text, id_hang_sx numeric, ten_hang_sx text, id_nuoc_sx numeric, ten_nuoc_sx text,
    so_luong_tt numeric, don_gia_ko_vat numeric, thanh_tien_ko_vat numeric, don_gia_co_vat numeric,
    thanh_tien_co_vat numeric, so_dang_ky text, so_qd_bv text, so_luong_ss numeric, vat numeric
);

CREATE TABLE hikh_ton_kho_ct (
    id_ton_kho numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_kho numeric, unit_id numeric,
    id_mat_hang numeric, id_ky numeric, so_lo text, han_su_dung text, so_luong_dk numeric, so_tien_dk numeric,
    so_luong_nhap numeric, so_tien_nhap numeric, so_luong_xuat numeric, so_tien_xuat numeric,
    so_luong_ck numeric, so_tien_ck numeric, ngay_nhap text, id_nguon numeric, yymm numeric
);

CREATE TABLE hikh_du_tru_dt (
    id_du_tru numeric PRIMARY KEY DEFAULT nextval('his_seq'), unit_id numeric, id_ky numeric,
    id_khoa_cd numeric, loai_phieu numeric, ty_le numeric, so_phieu text, nhom numeric, ngay_lap text,
    trang_thai text, created_by numeric, creation_date timestamp, updated_by numeric, update_date timestamp,
    auth_by numeric, auth_date timestamp, id_phieu_in numeric, value_ky text
);

CREATE TABLE hikh_du_tru_dt_ct (
    id_du_tru_ct numeric PRIMARY KEY DEFAULT nextval('his_seq'), id_du_tru numeric, id_kho_cd numeric,
    id_hang numeric, ma_hang text, ten_hang text, hoat_chat text, trong_dmbh text, ty_le_bh_tra numeric,
    id_dv_tinh numeric, don_vi_tinh text, id_duong_dung numeric, so_luong numeric, ton_dau_ky numeric,
    don_gia_bh numeric, don_gia_bv numeric, last_update_date timestamp, last_updated_by numeric,
    trang_thai text, chk_sum_str numeric, so_luong_da_cap numeric, so_luong_duyet numeric, ty_le numeric,
    xuat_trong_ky numeric, ham_luong text, quy_cach text, id_hang_sx numeric, ten_hang_sx text,
    id_nuoc_sx numeric, ten_nuoc_sx text
);

-- Transfer letters of visits.
CREATE TABLE hikh_phieu_chuyen_vien (
    id_luot_kham text PRIMARY KEY, id_dan_toc text, dan_toc text, ngoai_kieu text, nghe_nghiep text, noi_lam_viec text,
    id_khoa_phong numeric, khoa_phong text, ma_bac_si numeric, bac_si text, ngay_chuyen timestamp, nguoi_dua text,
    ma_benh_vien text, benh_vien text, phuong_tien text, dau_hieu_ls text, xet_nghiem text, chan_doan text, thuoc text,
    tinh_trang text, id_ly_do_chuyen numeric, ly_do_chuyen text
);
