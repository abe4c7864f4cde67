-- HIDM_DANH_MUC_PART2: catalogues, part 2.
CREATE SCHEMA hidm_danh_muc_part2;

-- Patients whose code or name holds p_ID_TEN, of the given sex, whose address holds p_DIA_CHI (empty
-- filters match all).
CREATE FUNCTION hidm_danh_muc_part2.benh_nhan_tim(p_id_ten text, p_gioi_tinh text, p_dia_chi text)
        RETURNS SETOF hidm_benh_nhan AS $$
    SELECT * FROM hidm_benh_nhan
     WHERE (p_id_ten IS NULL OR id_benh_nhan ILIKE '%' || p_id_ten || '%' OR ho_ten ILIKE '%' || p_id_ten || '%'
            OR ten_khong_dau ILIKE '%' || p_id_ten || '%')
       AND (p_gioi_tinh IS NULL OR gioi_tinh = p_gioi_tinh)
       AND (p_dia_chi IS NULL OR dia_chi ILIKE '%' || p_dia_chi || '%');
$$ LANGUAGE sql;

-- Page p_PAGE_INDEX (1 or 0 is the first) of p_PAGE_SIZE found patients, and the page count.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_paging(p_id_ten text, p_gioi_tinh text, p_dia_chi text,
        p_page_index numeric, p_page_size numeric, OUT p_out_data refcursor, OUT p_total_page numeric) AS $$
BEGIN
    p_total_page := ceil((SELECT count(*) FROM hidm_danh_muc_part2.benh_nhan_tim(p_id_ten, p_gioi_tinh, p_dia_chi))
                         / greatest(p_page_size, 1));
    OPEN p_out_data FOR
        SELECT *, row_number() OVER (ORDER BY id_benh_nhan) AS stt
          FROM hidm_danh_muc_part2.benh_nhan_tim(p_id_ten, p_gioi_tinh, p_dia_chi) ORDER BY id_benh_nhan
         OFFSET (greatest(p_page_index, 1) - 1) * p_page_size LIMIT p_page_size;
END $$ LANGUAGE plpgsql;

-- Saves a patient; one with no code is added under the next code of its unit.
CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_update(p_id_benh_nhan text, p_unit_id numeric,
        p_domain_code text, p_ho_ten text, p_ten_khong_dau text, p_so_bhyt text, p_gioi_tinh text, p_ngay_sinh text,
        p_dia_chi text, p_dia_chi_hc text, p_so_dt text, p_han_bhyt_tu text, p_han_bhyt_den text, p_ma_dkkbd text,
        p_noi_dkkbd text, p_co_bhyt numeric, p_dan_toc text, p_quoc_tich text, p_img_path text, p_nguoi_than text,
        p_id_bn_ht_cu text, p_thuoc_vung_kk text, p_nghe_nghiep text, p_so_cmt_hc text, p_ghi_chu text,
        p_ngay_doi_the_bhyt text, p_last_updated_by numeric, p_enabled_flag text, p_du_5_nam_bh text,
        p_du_6_thang_lt text, p_khong_cung_ct text, p_ngay_bd_ko_cct text, p_id_dan_toc numeric,
        p_id_quoc_tich numeric, p_id_qh_nguoi_than numeric, p_so_dt_nguoi_than text) RETURNS void AS $$
DECLARE
    next_id refcursor;
BEGIN
    IF p_id_benh_nhan IS NULL THEN
        next_id := getidbn(p_unit_id::text);
        FETCH next_id INTO p_id_benh_nhan;
    END IF;
    PERFORM proc_hidm_benh_nhan_update(p_id_benh_nhan, p_unit_id, p_domain_code, p_ho_ten, p_ten_khong_dau, p_so_bhyt,
        p_gioi_tinh, p_ngay_sinh, p_dia_chi, p_dia_chi_hc, p_so_dt, p_han_bhyt_tu, p_han_bhyt_den, p_ma_dkkbd,
        p_noi_dkkbd, p_co_bhyt, p_dan_toc, p_quoc_tich, p_img_path, p_nguoi_than, p_id_bn_ht_cu, p_thuoc_vung_kk,
        p_nghe_nghiep, p_so_cmt_hc, p_ghi_chu, p_ngay_doi_the_bhyt, localtimestamp, p_last_updated_by, p_enabled_flag,
        p_du_5_nam_bh, p_du_6_thang_lt, p_khong_cung_ct, p_ngay_bd_ko_cct, p_id_dan_toc, p_id_quoc_tich,
        p_id_qh_nguoi_than, p_so_dt_nguoi_than);
END $$ LANGUAGE plpgsql;

CREATE FUNCTION hidm_danh_muc_part2.prc_hidm_benh_nhan_delete(p_id_benh_nhan text[]) RETURNS void AS $$
    DELETE FROM hidm_benh_nhan WHERE id_benh_nhan = ANY (p_id_benh_nhan);
$$ LANGUAGE sql;
