-- Stand-in back-end server: the tables the program's SQL names.
CREATE TABLE GMember (关键码 TEXT PRIMARY KEY, 用户名称 TEXT, 用户密码 TEXT, 所属科室 TEXT);
CREATE TABLE GRule (关键码 TEXT PRIMARY KEY, 规则名称 TEXT, 所属科室 TEXT);
CREATE TABLE GReport (关键码 TEXT PRIMARY KEY, 模板名称 TEXT, 所属科室 TEXT);
CREATE TABLE GTask (关键码 TEXT PRIMARY KEY, 编号规则 TEXT, 证书类型 TEXT, 主检 TEXT, 检测参数 TEXT);
INSERT INTO GMember VALUES ('1', 'admin', 'admin', '全部');
INSERT INTO GRule VALUES ('1', '中卡号', '全部');
INSERT INTO GReport VALUES ('1', '中卡', '全部');
INSERT INTO GTask VALUES ('1', '中卡号', '中卡', 'admin', '');
