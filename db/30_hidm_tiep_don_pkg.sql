-- HIDM_TIEP_DON_PKG: patient reception.
CREATE SCHEMA hidm_tiep_don_pkg;

-- The insurance cards of a patient on a visit, the main card first.
CREATE FUNCTION hidm_tiep_don_pkg.get_hidm_benh_nhan_bhyt_by(p_id_benh_nhan text, p_id_luot_kham text,
        OUT fv_pv_cursor refcursor) AS $$
BEGIN
    OPEN fv_pv_cursor FOR
        SELECT * FROM hidm_benh_nhan_bhyt WHERE id_benh_nhan = p_id_benh_nhan AND id_luot_kham = p_id_luot_kham
         ORDER BY is_the_chinh DESC NULLS LAST, ngay_ap_dung;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_tiep_don_pkg.get_hidm_benh_nhan_bhyt_by_st(p_id_benh_nhan text, p_id_luot_kham text,
        p_so_the text, OUT fv_pv_cursor refcursor) AS $$
BEGIN
    OPEN fv_pv_cursor FOR
        SELECT * FROM hidm_benh_nhan_bhyt WHERE id_benh_nhan = p_id_benh_nhan AND id_luot_kham = p_id_luot_kham
           AND so_bhyt = p_so_the;
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_tiep_don_pkg.insert_hidm_benh_nhan_bhyt(p_id_luot_kham text, p_id_benh_nhan text, p_ho_ten text,
        p_ten_khong_dau text, p_so_bhyt text, p_gioi_tinh text, p_ngay_sinh text, p_dia_chi text, p_dia_chi_hc text,
        p_han_bhyt_tu text, p_han_bhyt_den text, p_ma_dkkbd text, p_noi_dkkbd text, p_ngay_ap_dung text,
        p_thuoc_vung_kk text, p_is_the_chinh text, p_id_dia_chi_hc numeric, p_is_doi_the numeric,
        p_muc_huong numeric) RETURNS void AS $$
    INSERT INTO hidm_benh_nhan_bhyt (id_luot_kham, id_benh_nhan, ho_ten, ten_khong_dau, so_bhyt, gioi_tinh, ngay_sinh,
           dia_chi, dia_chi_hc, han_bhyt_tu, han_bhyt_den, ma_dkkbd, noi_dkkbd, ngay_ap_dung, thuoc_vung_kk,
           is_the_chinh, id_dia_chi_hc, is_doi_the, muc_huong)
    VALUES (p_id_luot_kham, p_id_benh_nhan, p_ho_ten, p_ten_khong_dau, p_so_bhyt, p_gioi_tinh, p_ngay_sinh, p_dia_chi,
           p_dia_chi_hc, p_han_bhyt_tu, p_han_bhyt_den, p_ma_dkkbd, p_noi_dkkbd, p_ngay_ap_dung, p_thuoc_vung_kk,
           p_is_the_chinh, p_id_dia_chi_hc, p_is_doi_the, p_muc_huong);
$$ LANGUAGE sql;

CREATE FUNCTION hidm_tiep_don_pkg.delete_hidm_benh_nhan_bhyt(p_id_luot_kham text, p_id_benh_nhan text, p_so_bhyt text)
        RETURNS void AS $$
    DELETE FROM hidm_benh_nhan_bhyt WHERE id_luot_kham = p_id_luot_kham AND id_benh_nhan = p_id_benh_nhan
       AND so_bhyt = p_so_bhyt;
$$ LANGUAGE sql;
