-- HIKB_XML: stages one visit (p_id_phieukham, the visit's id) for the insurance claim XML files (decision
-- 4210): its summary in XML_TONGHOP, its drug lines (cost groups 4-7) in XML_BANG_CTTHUOC and its other
-- lines in XML_BANG_CTDV, replacing what was staged for it before.
CREATE SCHEMA hikb_xml;

CREATE FUNCTION hikb_xml.prc_bhxh_xml(p_id_phieukham text) RETURNS void AS $$
    DELETE FROM xml_tonghop WHERE ma_lk = p_id_phieukham;
    DELETE FROM xml_bang_ctthuoc WHERE ma_lk = p_id_phieukham;
    DELETE FROM xml_bang_ctdv WHERE ma_lk = p_id_phieukham;
    INSERT INTO xml_tonghop (ma_lk, ma_bn, ho_ten, ngay_sinh, gioi_tinh, dia_chi, ma_the, ma_dkbd, gt_the_tu, gt_the_den,
           mien_cung_ct, ten_benh, ma_benh, ma_benhkhac, ma_lydo_vvien, ma_noi_chuyen, ma_tai_nan, ngay_vao, ngay_ra,
           so_ngay_dtri, ket_qua_dtri, tinh_trang_rv, ngay_ttoan, t_thuoc, t_vtyt, t_tongchi, t_bntt, t_bncct, t_bhtt,
           t_nguonkhac, t_ngoaids, nam_qt, thang_qt, ma_loai_kcb, ma_khoa, ma_cskcb, ma_khuvuc)
    SELECT t.id_luot_kham, t.id_benh_nhan, t.ho_ten, t.ngay_sinh, CASE t.gioi_tinh WHEN '1' THEN 1 ELSE 2 END, t.dia_chi,
           t.so_bhyt, t.ma_noi_dkkbd, t.han_bhyt_tu, t.han_bhyt_den, t.khong_cung_ct, t.ten_icd, t.ma_icd,
           concat_ws(';', t.ma_icd_benh_phu, t.ma_icd_benh_phu2), t.ma_ly_do_vv, t.ma_noi_chuyen, t.ma_tai_nan::numeric,
           t.ngay_kham, to_char(t.ngay_ra_vien, 'YYYYMMDDHH24MI'), t.so_ngay, t.id_ket_qua_dt, t.id_tinh_trang_rv, t.ngay_ttoan,
           t.thuoc_bhyt + t.thuock_thai_ghep + t.thuoc_ty_le + t.mau, t.vat_tu_bhyt + t.vat_tu_ty_le, t.tong_chi_phi, t.bntt,
           t.bncct, t.bhxhtt, t.nguon_khac, 0, extract(year FROM t.ngay), extract(month FROM t.ngay),
           CASE WHEN t.noi_tru THEN 3 ELSE 1 END, t.ten_phong_kham, u.unit_code, t.thuoc_vung_kk
      FROM his_luot_kham_tong t LEFT JOIN hist_units u ON u.unit_id = t.unit_id
     WHERE t.id_luot_kham = p_id_phieukham;
    INSERT INTO xml_bang_ctthuoc (ma_lk, ma_thuoc, ma_nhom, ten_thuoc, don_vi_tinh, ham_luong, duong_dung, so_dang_ky, tt_thau,
           pham_vi, tyle_tt, so_luong, don_gia, thanh_tien, muc_huong, t_nguonkhac, t_bntt, t_bhtt, t_bncct, t_ngoaids,
           ma_khoa, ma_benh, ngay_yl, ma_pttt)
    SELECT c.id_luot_kham, c.ma_dich_vu, c.nhom_vp::numeric, c.ten_dich_vu, c.ten_dv_tinh, d.ham_luong, dd.ma, d.so_dang_ky,
           d.thong_tin_thau, CASE WHEN c.trong_dmbh = 'Y' THEN 1 ELSE 2 END, coalesce(c.ty_le_bh_tra, 1) * 100, c.so_luong,
           c.don_gia_bh, c.thanh_tien, coalesce(c.muc_huong_rv, 0) * 100, coalesce(c.nguon_khac_tra, 0),
           c.thanh_tien - coalesce(c.bhxh_tra, 0) - coalesce(c.nguon_khac_tra, 0), c.bhxh_tra, c.bhxh_cc_chi_tra, 0,
           c.khoa_cd, c.ma_icd, c.ngay_ps, 1
      FROM his_chi_phi c
      LEFT JOIN hidm_duoc d ON d.id_hang_hoa = c.id_dich_vu
      LEFT JOIN hidm_duong_dung_vw dd ON dd.id_hidm_duong_dung = d.id_duong_dung
     WHERE c.id_luot_kham = p_id_phieukham AND c.nhom_vp IN ('4', '5', '6', '7');
    INSERT INTO xml_bang_ctdv (ma_lk, ma_dich_vu, ma_vat_tu, ma_nhom, ten_vat_tu, ten_dich_vu, don_vi_tinh, pham_vi, so_luong,
           don_gia, tyle_tt, thanh_tien, muc_huong, t_nguonkhac, t_bntt, t_bhtt, t_bncct, t_ngoalds, ma_khoa, ma_benh, ngay_yl,
           ma_pttt)
    SELECT c.id_luot_kham, CASE WHEN c.nhom_vp IN ('10', '11') THEN NULL ELSE c.ma_dich_vu END,
           CASE WHEN c.nhom_vp IN ('10', '11') THEN c.ma_dich_vu END, c.nhom_vp::numeric,
           CASE WHEN c.nhom_vp IN ('10', '11') THEN c.ten_dich_vu END, c.ten_dich_vu, c.ten_dv_tinh,
           CASE WHEN c.trong_dmbh = 'Y' THEN 1 ELSE 2 END, c.so_luong, c.don_gia_bh, coalesce(c.ty_le_bh_tra, 1) * 100,
           c.thanh_tien, coalesce(c.muc_huong_rv, 0) * 100, coalesce(c.nguon_khac_tra, 0),
           c.thanh_tien - coalesce(c.bhxh_tra, 0) - coalesce(c.nguon_khac_tra, 0), c.bhxh_tra, c.bhxh_cc_chi_tra, 0,
           c.khoa_cd, c.ma_icd, c.ngay_ps, 1
      FROM his_chi_phi c
     WHERE c.id_luot_kham = p_id_phieukham AND c.nhom_vp NOT IN ('4', '5', '6', '7');
$$ LANGUAGE sql;
