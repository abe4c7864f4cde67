-- HIKH_DU_TRU_PKG: drug requisition slips.
CREATE SCHEMA hikh_du_tru_pkg;

CREATE FUNCTION hikh_du_tru_pkg.prc_hikh_dt_get_by_id(p_id_du_tru numeric, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR SELECT * FROM hikh_du_tru_dt WHERE id_du_tru = p_id_du_tru;
END $$ LANGUAGE plpgsql;

-- Adds the slip when p_id_du_tru is 0, otherwise updates it (its creation stays); p_OUT gets its id.
CREATE FUNCTION hikh_du_tru_pkg.prc_hikh_du_tru_dt_udpate(p_id_du_tru numeric, p_unit_id numeric, p_so_phieu text,
        p_ngay_lap text, p_trang_thai text, p_created_by numeric, p_creation_date timestamp, p_updated_by numeric,
        p_update_date timestamp, p_auth_by numeric, p_auth_date timestamp, p_value_ky text, p_ty_le numeric,
        OUT p_out numeric) AS $$
    SELECT his_save('hikh_du_tru_dt', 'id_du_tru', p_id_du_tru, jsonb_build_object('unit_id', p_unit_id,
        'so_phieu', p_so_phieu, 'ngay_lap', p_ngay_lap, 'trang_thai', p_trang_thai, 'updated_by', p_updated_by,
        'update_date', p_update_date, 'auth_by', p_auth_by, 'auth_date', p_auth_date, 'value_ky', p_value_ky, 'ty_le', p_ty_le)
        || CASE WHEN coalesce(p_id_du_tru, 0) = 0
                THEN jsonb_build_object('created_by', p_created_by, 'creation_date', p_creation_date) ELSE '{}' END);
$$ LANGUAGE sql;

CREATE FUNCTION hikh_du_tru_pkg.prc_hikh_dt_delete(p_id_du_tru numeric) RETURNS void AS $$
    DELETE FROM hikh_du_tru_dt_ct WHERE id_du_tru = p_id_du_tru;
    DELETE FROM hikh_du_tru_dt WHERE id_du_tru = p_id_du_tru;
$$ LANGUAGE sql;

CREATE FUNCTION hikh_du_tru_pkg.prc_hikh_dt_ct_delete_by_dt(p_id_du_tru numeric) RETURNS void AS $$
    DELETE FROM hikh_du_tru_dt_ct WHERE id_du_tru = p_id_du_tru;
$$ LANGUAGE sql;

-- Adds the line when p_id_du_tru_ct is 0, otherwise updates it.
CREATE FUNCTION hikh_du_tru_pkg.prc_hikh_du_tru_dt_ct_update(p_id_du_tru_ct numeric, p_id_du_tru numeric,
        p_id_kho_cd numeric, p_id_hang numeric, p_ma_hang text, p_ten_hang text, p_hoat_chat text, p_trong_dmbh text,
        p_ty_le_bh_tra numeric, p_id_dv_tinh numeric, p_don_vi_tinh text, p_id_duong_dung numeric, p_so_luong numeric,
        p_don_gia_bh numeric, p_don_gia_bv numeric, p_last_update_date timestamp, p_last_updated_by numeric,
        p_trang_thai text, p_chk_sum_str numeric, p_so_luong_da_cap numeric, p_so_luong_duyet numeric, p_ty_le numeric,
        p_ham_luong text, p_quy_cach text, p_id_hang_sx numeric, p_ten_hang_sx text, p_id_nuoc_sx numeric,
        p_ten_nuoc_sx text) RETURNS void AS $$
    SELECT his_save('hikh_du_tru_dt_ct', 'id_du_tru_ct', p_id_du_tru_ct, jsonb_build_object('id_du_tru', p_id_du_tru,
        'id_kho_cd', p_id_kho_cd, 'id_hang', p_id_hang, 'ma_hang', p_ma_hang, 'ten_hang', p_ten_hang,
        'hoat_chat', p_hoat_chat, 'trong_dmbh', p_trong_dmbh, 'ty_le_bh_tra', p_ty_le_bh_tra, 'id_dv_tinh', p_id_dv_tinh,
        'don_vi_tinh', p_don_vi_tinh, 'id_duong_dung', p_id_duong_dung, 'so_luong', p_so_luong,
        'don_gia_bh', p_don_gia_bh, 'don_gia_bv', p_don_gia_bv, 'last_update_date', p_last_update_date,
        'last_updated_by', p_last_updated_by, 'trang_thai', p_trang_thai, 'chk_sum_str', p_chk_sum_str,
        'so_luong_da_cap', p_so_luong_da_cap, 'so_luong_duyet', p_so_luong_duyet, 'ty_le', p_ty_le,
        'ham_luong', p_ham_luong, 'quy_cach', p_quy_cach, 'id_hang_sx', p_id_hang_sx, 'ten_hang_sx', p_ten_hang_sx,
        'id_nuoc_sx', p_id_nuoc_sx, 'ten_nuoc_sx', p_ten_nuoc_sx));
$$ LANGUAGE sql;

-- Stock of each drug over the period p_TU_NGAY to p_DEN_NGAY ("dd/MM/yyyy"), from the approved ("A")
-- vouchers by their document date: TON_DAU_KY the stock before the period, SO_LUONG the change during
-- it (received less issued), XUAT_TRONG_KY the quantity issued during it.
CREATE FUNCTION hikh_du_tru_pkg.prc_get_ton(p_tu_ngay text, p_den_ngay text, OUT p_cur refcursor) AS $$
BEGIN
    OPEN p_cur FOR
        SELECT 0 AS id_du_tru_ct, d.id_hang_hoa AS id_hang, d.ma_hang, d.ten_hang, hc.ten_hc AS hoat_chat,
               d.trong_dm_bhyt AS trong_dmbh, d.ty_le_bhyt AS ty_le_bh_tra, d.id_dv_tinh, t.mo_ta AS don_vi_tinh,
               d.id_duong_dung, d.don_gia AS don_gia_bh, coalesce(d.gia_bv, d.don_gia) AS don_gia_bv, d.ham_luong,
               d.quy_cach, d.id_hang_sx, sx.ten_hang_sx, d.id_nuoc_sx, n.ten_nuoc_sx,
               m.ton_dau_ky::integer AS ton_dau_ky, m.nhap - m.xuat AS so_luong, m.xuat AS xuat_trong_ky
          FROM (SELECT ct.id_hang_hoa,
                       sum(CASE WHEN v.ngay < to_date(p_tu_ngay, 'DD/MM/YYYY') THEN v.dau * ct.so_luong_tt ELSE 0 END) AS ton_dau_ky,
                       sum(CASE WHEN v.ngay >= to_date(p_tu_ngay, 'DD/MM/YYYY') AND v.dau > 0 THEN ct.so_luong_tt ELSE 0 END) AS nhap,
                       sum(CASE WHEN v.ngay >= to_date(p_tu_ngay, 'DD/MM/YYYY') AND v.dau < 0 THEN ct.so_luong_tt ELSE 0 END) AS xuat
                  FROM (SELECT id_bd_kho, to_date(left(ngay_chung_tu, 8), 'YYYYMMDD') AS ngay,
                               CASE WHEN loai_nx = 1 THEN 1 ELSE -1 END AS dau
                          FROM hikh_nhap_xuat WHERE trang_thai = 'A') v
                  JOIN hikh_nhap_xuat_ct ct ON ct.id_bd_kho = v.id_bd_kho
                 WHERE v.ngay <= to_date(p_den_ngay, 'DD/MM/YYYY')
                 GROUP BY ct.id_hang_hoa) m
          JOIN hidm_duoc d ON d.id_hang_hoa = m.id_hang_hoa
          LEFT JOIN hidm_hoat_chat hc ON hc.id_hoat_chat = d.id_hoat_chat
          LEFT JOIN hidm_dvt t ON t.id_dvt = d.id_dv_tinh
          LEFT JOIN hidm_hang_sx sx ON sx.id_hang_sx = d.id_hang_sx
          LEFT JOIN hidm_nuoc_sx n ON n.id_nuoc_sx = d.id_nuoc_sx
         ORDER BY d.ma_hang;
END $$ LANGUAGE plpgsql;
