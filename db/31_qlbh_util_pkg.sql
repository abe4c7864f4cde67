-- QLBH_UTIL_PKG: the insurance amounts of a visit, worked out before its cost statement is printed.
CREATE SCHEMA qlbh_util_pkg;

-- For each billing line: the insured amount (quantity x insurance price x paid ratio of the items in
-- the insurance list), the fund's share at the benefit level p_muc_huong, the patient's co-payment and the
-- calculation date. The visit gets the fund's total.
CREATE FUNCTION qlbh_util_pkg.tinh_qlbh(p_id_luot_kham text, p_ngay_tinh text, p_muc_huong numeric) RETURNS void AS $$
    UPDATE hivp_bang_ke_vp SET
           bhxh_tra = round(CASE WHEN trong_dmbh = 'Y' THEN so_luong * don_gia_bh * coalesce(ty_le_bh_tra, 1) ELSE 0 END * p_muc_huong, 2),
           bhxh_cc_chi_tra = CASE WHEN trong_dmbh = 'Y' THEN so_luong * don_gia_bh * coalesce(ty_le_bh_tra, 1) ELSE 0 END
               - round(CASE WHEN trong_dmbh = 'Y' THEN so_luong * don_gia_bh * coalesce(ty_le_bh_tra, 1) ELSE 0 END * p_muc_huong, 2),
           muc_huong_rv = p_muc_huong, ngay_tt = p_ngay_tinh
     WHERE id_luot_kham = p_id_luot_kham;
    UPDATE hikb_kham_hs SET bhxh_tra = (SELECT coalesce(sum(bhxh_tra), 0) FROM hivp_bang_ke_vp WHERE id_luot_kham = p_id_luot_kham)
     WHERE id_luot_kham = p_id_luot_kham;
$$ LANGUAGE sql;

-- Form 01 (outpatient): the benefit level of the visit.
CREATE FUNCTION qlbh_util_pkg.pr_update_qlbh_truoc_in_01(p_id_luot_kham text, p_ngay_tinh text) RETURNS void AS $$
    SELECT qlbh_util_pkg.tinh_qlbh(p_id_luot_kham, p_ngay_tinh,
        (SELECT CASE WHEN co_bhyt = 'Y' THEN coalesce(muc_huong, 0) ELSE 0 END FROM hikb_kham_hs WHERE id_luot_kham = p_id_luot_kham));
$$ LANGUAGE sql;

-- Form 02 (inpatient): the benefit level at discharge, else that of the visit.
CREATE FUNCTION qlbh_util_pkg.pr_update_qlbh_truoc_in_02(p_id_luot_kham text, p_ngay_tinh text) RETURNS void AS $$
    SELECT qlbh_util_pkg.tinh_qlbh(p_id_luot_kham, p_ngay_tinh,
        (SELECT CASE WHEN co_bhyt = 'Y' THEN coalesce(muc_huong_ra_vien, muc_huong, 0) ELSE 0 END FROM hikb_kham_hs WHERE id_luot_kham = p_id_luot_kham));
$$ LANGUAGE sql;
