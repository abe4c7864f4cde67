-- HIKH_NHAP_HANG_PKG: receipt and issue vouchers, their lines and the batch stock balances.
CREATE SCHEMA hikh_nhap_hang_pkg;

-- Each drug of the catalogue as the default line of a voucher (quantity 0, no batch).
CREATE VIEW hikh_nhap_hang_pkg.hang_hoa AS
    SELECT 0 AS id_bd_kho_ct, 'A' AS trang_thai, d.id_hang_hoa, d.ma_hang, d.ten_hang, d.ham_luong, hc.ten_hc AS hoat_chat,
           d.quy_cach, t.mo_ta AS dvt, d.id_hang_sx, sx.ten_hang_sx, d.id_nuoc_sx, n.ten_nuoc_sx, 0 AS so_luong_tt,
           d.don_gia AS don_gia_ko_vat, 0 AS thanh_tien_ko_vat, coalesce(d.gia_bv, d.don_gia) AS don_gia_co_vat,
           0 AS thanh_tien_co_vat, d.so_dang_ky, d.thong_tin_thau AS so_qd_bv, 0 AS so_luong_ss, 0 AS vat, d.id_loai
      FROM hidm_duoc d
      LEFT JOIN hidm_hoat_chat hc ON hc.id_hoat_chat = d.id_hoat_chat
      LEFT JOIN hidm_dvt t ON t.id_dvt = d.id_dv_tinh
      LEFT JOIN hidm_hang_sx sx ON sx.id_hang_sx = d.id_hang_sx
      LEFT JOIN hidm_nuoc_sx n ON n.id_nuoc_sx = d.id_nuoc_sx;

-- Vouchers.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_gebyid(p_id_bd_kho numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_nhap_xuat WHERE id_bd_kho = p_id_bd_kho;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nx_getbysophieu(p_so_phieu text, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_nhap_xuat WHERE so_phieu = p_so_phieu ORDER BY id_bd_kho;
END $$ LANGUAGE plpgsql;

-- Adds the voucher when p_ID_BD_KHO is 0, otherwise updates it; p_OUT gets its id.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_update(p_id_bd_kho numeric, p_unit_id numeric, p_id_ky numeric,
        p_id_kho numeric, p_loai_nx numeric, p_loai_thuoc numeric, p_loai_xuat numeric, p_so_phieu text,
        p_ngay_lam_viec text, p_so_chung_tu text, p_ngay_chung_tu text, p_nguoi_giao text, p_nguoi_nhan text,
        p_thue_suat_vat numeric, p_tong_tien_ko_vat numeric, p_tong_tien_co_vat numeric, p_mo_ta text,
        p_trang_thai text, p_updated_by numeric, p_update_date timestamp, p_created_by numeric,
        p_creation_date timestamp, p_auth_by numeric, p_auth_date timestamp, OUT p_out numeric) AS $$
    SELECT his_save('hikh_nhap_xuat', 'id_bd_kho', p_id_bd_kho, jsonb_build_object('unit_id', p_unit_id, 'id_ky', p_id_ky,
        'id_kho', p_id_kho, 'loai_nx', p_loai_nx, 'loai_thuoc', p_loai_thuoc, 'loai_xuat', p_loai_xuat,
        'so_phieu', p_so_phieu, 'ngay_lam_viec', p_ngay_lam_viec, 'so_chung_tu', p_so_chung_tu,
        'ngay_chung_tu', p_ngay_chung_tu, 'nguoi_giao', p_nguoi_giao, 'nguoi_nhan', p_nguoi_nhan,
        'thue_suat_vat', p_thue_suat_vat, 'tong_tien_ko_vat', p_tong_tien_ko_vat, 'tong_tien_co_vat', p_tong_tien_co_vat,
        'mo_ta', p_mo_ta, 'trang_thai', p_trang_thai, 'updated_by', p_updated_by, 'update_date', p_update_date,
        'created_by', p_created_by, 'creation_date', p_creation_date, 'auth_by', p_auth_by, 'auth_date', p_auth_date));
$$ LANGUAGE sql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_delete(p_id_bd_kho numeric, p_unit_id numeric) RETURNS void AS $$
    DELETE FROM hikh_nhap_xuat_ct WHERE id_bd_kho IN
        (SELECT id_bd_kho FROM hikh_nhap_xuat WHERE id_bd_kho = p_id_bd_kho AND (p_unit_id IS NULL OR unit_id = p_unit_id));
    DELETE FROM hikh_nhap_xuat WHERE id_bd_kho = p_id_bd_kho AND (p_unit_id IS NULL OR unit_id = p_unit_id);
$$ LANGUAGE sql;

-- Voucher lines.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_ct_get(p_id_bd_kho numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_nhap_xuat_ct WHERE id_bd_kho = p_id_bd_kho ORDER BY id_db_kho_ct;
END $$ LANGUAGE plpgsql;

-- Adds the line when p_ID_DB_KHO_CT is 0, otherwise updates it.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_ct_update(p_id_db_kho_ct numeric, p_id_bd_kho numeric,
        p_trang_thai text, p_id_hang_hoa numeric, p_ma_hang text, p_ten_hang text, p_ham_luong text, p_hoat_chat text,
        p_quy_cach text, p_dvt text, p_so_lo text, p_han_dung text, p_id_hang_sx numeric, p_ten_hang_sx text,
        p_id_nuoc_sx numeric, p_ten_nuoc_sx text, p_so_luong_tt numeric, p_don_gia_ko_vat numeric,
        p_thanh_tien_ko_vat numeric, p_don_gia_co_vat numeric, p_thanh_tien_co_vat numeric, p_so_dang_ky text,
        p_so_qd_bv text, p_so_luong_ss numeric, p_vat numeric) RETURNS void AS $$
    SELECT his_save('hikh_nhap_xuat_ct', 'id_db_kho_ct', p_id_db_kho_ct, jsonb_build_object('id_bd_kho', p_id_bd_kho,
        'trang_thai', p_trang_thai, 'id_hang_hoa', p_id_hang_hoa, 'ma_hang', p_ma_hang, 'ten_hang', p_ten_hang,
        'ham_luong', p_ham_luong, 'hoat_chat', p_hoat_chat, 'quy_cach', p_quy_cach, 'dvt', p_dvt, 'so_lo', p_so_lo,
        'han_dung', p_han_dung, 'id_hang_sx', p_id_hang_sx, 'ten_hang_sx', p_ten_hang_sx, 'id_nuoc_sx', p_id_nuoc_sx,
        'ten_nuoc_sx', p_ten_nuoc_sx, 'so_luong_tt', p_so_luong_tt, 'don_gia_ko_vat', p_don_gia_ko_vat,
        'thanh_tien_ko_vat', p_thanh_tien_ko_vat, 'don_gia_co_vat', p_don_gia_co_vat,
        'thanh_tien_co_vat', p_thanh_tien_co_vat, 'so_dang_ky', p_so_dang_ky, 'so_qd_bv', p_so_qd_bv,
        'so_luong_ss', p_so_luong_ss, 'vat', p_vat));
$$ LANGUAGE sql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nx_ct_updategrid(p_id_db_kho_ct numeric, p_han_dung text,
        p_so_luong_tt numeric, p_so_lo text, p_thanh_tien_ko_vat numeric, p_thanh_tien_co_vat numeric, p_vat numeric)
        RETURNS void AS $$
    UPDATE hikh_nhap_xuat_ct SET han_dung = p_han_dung, so_luong_tt = p_so_luong_tt, so_luong_ss = p_so_luong_tt,
           so_lo = p_so_lo, thanh_tien_ko_vat = p_thanh_tien_ko_vat, thanh_tien_co_vat = p_thanh_tien_co_vat, vat = p_vat
     WHERE id_db_kho_ct = p_id_db_kho_ct;
$$ LANGUAGE sql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nhap_xuat_delete_ct(p_id_bd_kho numeric) RETURNS void AS $$
    DELETE FROM hikh_nhap_xuat_ct WHERE id_bd_kho = p_id_bd_kho;
$$ LANGUAGE sql;

-- The default lines of a new voucher: the drugs of type p_LOAI, every drug when it is 0.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nx_ct_getinsert(p_loai numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_nhap_hang_pkg.hang_hoa WHERE coalesce(p_loai, 0) = 0 OR id_loai = p_loai ORDER BY ma_hang;
END $$ LANGUAGE plpgsql;

-- The lines of a new voucher from the requisition slips of period p_VALUE_KY ("MM/yyyy"): each drug
-- (of type p_LOAI, any when 0) with the quantity ordered and the requisition's hospital price.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_nx_ct_getdtinsert(p_loai numeric, p_value_ky text, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT h.id_bd_kho_ct, h.trang_thai, h.id_hang_hoa, h.ma_hang, h.ten_hang, h.ham_luong, h.hoat_chat, h.quy_cach,
               h.dvt, h.id_hang_sx, h.ten_hang_sx, h.id_nuoc_sx, h.ten_nuoc_sx, d.so_luong AS so_luong_tt,
               d.don_gia AS don_gia_ko_vat, d.so_luong * d.don_gia AS thanh_tien_ko_vat, d.don_gia AS don_gia_co_vat,
               d.so_luong * d.don_gia AS thanh_tien_co_vat, h.so_dang_ky, h.so_qd_bv, d.so_luong AS so_luong_ss, 0 AS vat
          FROM (SELECT ct.id_hang, sum(ct.so_luong) AS so_luong, max(ct.don_gia_bv) AS don_gia
                  FROM hikh_du_tru_dt dt JOIN hikh_du_tru_dt_ct ct ON ct.id_du_tru = dt.id_du_tru
                 WHERE to_date(dt.value_ky, 'MM/YYYY') = to_date(p_value_ky, 'MM/YYYY')
                 GROUP BY ct.id_hang) d
          JOIN hikh_nhap_hang_pkg.hang_hoa h ON h.id_hang_hoa = d.id_hang
         WHERE coalesce(p_loai, 0) = 0 OR h.id_loai = p_loai
         ORDER BY h.ma_hang;
END $$ LANGUAGE plpgsql;

-- The default line of one drug, and of one of its batches in stock.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_get_ct_default(p_id_hang_hoa numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_nhap_hang_pkg.hang_hoa WHERE id_hang_hoa = p_id_hang_hoa;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_get_ct_default_xuat(p_id_hang_hoa numeric, p_so_lo text, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT h.id_bd_kho_ct, h.trang_thai, h.id_hang_hoa, h.ma_hang, h.ten_hang, h.ham_luong, h.hoat_chat, h.quy_cach,
               h.dvt, t.so_lo, t.han_su_dung AS han_dung, h.id_hang_sx, h.ten_hang_sx, h.id_nuoc_sx, h.ten_nuoc_sx,
               t.so_luong_dk AS so_luong_tt, h.don_gia_ko_vat,
               round(t.so_tien_dk / nullif(t.so_luong_dk, 0), 2) AS don_gia_co_vat, h.so_dang_ky, h.so_qd_bv
          FROM hikh_nhap_hang_pkg.hang_hoa h JOIN hikh_ton_kho_ct t ON t.id_mat_hang = h.id_hang_hoa
         WHERE h.id_hang_hoa = p_id_hang_hoa AND t.so_lo IS NOT DISTINCT FROM p_so_lo;
END $$ LANGUAGE plpgsql;

-- Batch stock balances of a drug in a unit, found by batch number or by expiry.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_ton_kho_ct_get(p_id_mat_hang numeric, p_unit_id numeric, p_so_lo text,
        OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT * FROM hikh_ton_kho_ct
         WHERE id_mat_hang = p_id_mat_hang AND unit_id = p_unit_id AND so_lo IS NOT DISTINCT FROM p_so_lo ORDER BY id_ton_kho;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_ton_kho_ct_get2(p_id_mat_hang numeric, p_unit_id numeric, p_han_dung text,
        OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT * FROM hikh_ton_kho_ct
         WHERE id_mat_hang = p_id_mat_hang AND unit_id = p_unit_id AND han_su_dung IS NOT DISTINCT FROM p_han_dung
         ORDER BY id_ton_kho;
END $$ LANGUAGE plpgsql;

-- Adds the balance row when p_ID_TON_KHO is 0, otherwise updates it.
CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_ton_kho_ct_update(p_id_ton_kho numeric, p_id_kho numeric, p_unit_id numeric,
        p_id_mat_hang numeric, p_id_ky numeric, p_so_lo text, p_han_su_dung text, p_so_luong_dk numeric,
        p_so_tien_dk numeric, p_so_luong_nhap numeric, p_so_tien_nhap numeric, p_so_luong_xuat numeric,
        p_so_tien_xuat numeric, p_so_luong_ck numeric, p_so_tien_ck numeric, p_ngay_nhap text, p_id_nguon numeric,
        p_yymm numeric) RETURNS void AS $$
    SELECT his_save('hikh_ton_kho_ct', 'id_ton_kho', p_id_ton_kho, jsonb_build_object('id_kho', p_id_kho,
        'unit_id', p_unit_id, 'id_mat_hang', p_id_mat_hang, 'id_ky', p_id_ky, 'so_lo', p_so_lo, 'han_su_dung', p_han_su_dung,
        'so_luong_dk', p_so_luong_dk, 'so_tien_dk', p_so_tien_dk, 'so_luong_nhap', p_so_luong_nhap,
        'so_tien_nhap', p_so_tien_nhap, 'so_luong_xuat', p_so_luong_xuat, 'so_tien_xuat', p_so_tien_xuat,
        'so_luong_ck', p_so_luong_ck, 'so_tien_ck', p_so_tien_ck, 'ngay_nhap', p_ngay_nhap, 'id_nguon', p_id_nguon,
        'yymm', p_yymm));
$$ LANGUAGE sql;

CREATE FUNCTION hikh_nhap_hang_pkg.prc_hikh_ton_kho_ct_delete(p_id_mat_hang numeric, p_unit_id numeric, p_so_lo text)
        RETURNS void AS $$
    DELETE FROM hikh_ton_kho_ct WHERE id_mat_hang = p_id_mat_hang AND unit_id = p_unit_id AND so_lo IS NOT DISTINCT FROM p_so_lo;
$$ LANGUAGE sql;
