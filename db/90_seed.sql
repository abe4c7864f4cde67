-- Seed for the example: one unit and one user with a super role.
-- Log-in "admin", password "admin", stored as LoginController.GenPasswordEncript("1", "admin") makes it
-- with the SecurityKey "HIS_v2.BO key" of the example's and the tests' config.
INSERT INTO hist_units (unit_id, unit_code, unit_name, unit_level, domain_code, lang_code, enabled_flag, ma_khoa)
VALUES (1, 'BV01', 'Bệnh viện mẫu', 1, 'BV01', 'vi', 'Y', 'K01');

INSERT INTO hist_users (user_id, password, full_name, dept_id, login_name, unit_id, enabled_flag, updated_by, short_name)
VALUES (1, 'ElOKdPHrA04UGS1RPi1Haw==', 'Quản trị hệ thống', 0, 'admin', 1, 'Y', 1, 'admin');

INSERT INTO hist_roles (role_id, role_desc, role_type, enabled_flag, is_supper, unit_id)
VALUES (1, 'Quản trị', 'ADMIN', 'Y', 'Y', 1);

INSERT INTO hist_user_role (user_id, role_id) VALUES (1, 1);

-- Reference data: the cost groups of decision 9324, by kind (1 drugs and blood, 2 supplies, 3 services).
INSERT INTO tbyt_9324_dm_nhom_cp (ma, ten_nhom, loai) VALUES
    ('1', 'Xét nghiệm', 3), ('2', 'Chẩn đoán hình ảnh', 3), ('3', 'Thăm dò chức năng', 3), ('4', 'Thuốc trong danh mục', 1),
    ('5', 'Thuốc ngoài danh mục', 1), ('6', 'Thuốc thanh toán theo tỷ lệ', 1), ('7', 'Máu và chế phẩm máu', 1),
    ('8', 'Thủ thuật, phẫu thuật', 3), ('9', 'Dịch vụ kỹ thuật thanh toán theo tỷ lệ', 3), ('10', 'Vật tư y tế trong danh mục', 2),
    ('11', 'Vật tư y tế thanh toán theo tỷ lệ', 2), ('12', 'Vận chuyển', 3), ('13', 'Khám bệnh', 3),
    ('14', 'Giường bệnh ngoại trú', 3), ('15', 'Giường bệnh nội trú', 3);
