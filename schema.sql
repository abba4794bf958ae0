-- 学校管理系统数据库：每个窗口读写的表和字段
create table T_Dept (dept_id integer primary key autoincrement, dept_name text);
create table zy (zyid integer primary key autoincrement, zyname text, depid integer);
create table TB_bj (id integer primary key autoincrement, bh text, name text, graduate text, bjcount integer, zyid integer, sdate text, yearnum text);
create table TB_students (id integer primary key autoincrement, stu_no text, stu_name text, stu_sex text, stu_class text, stu_addr text, stu_nation text, stu_vizage text, stu_addtime text, stu_remark text, Stu_state text);
create table T_Nation_Code (NATION_CODE text primary key, NATION text);
create table T_Moveitem (bh text primary key, name text);
create table TB_Move (id integer primary key autoincrement, stu_no text, stu_name text, stu_sex text, stu_class text, Move_item text, Move_Time text, Move_go text, Move_cause text, Move_remark text);
create table TB_score (id integer primary key autoincrement, stu_no text, stu_name text, bjname text, xn text, xqi text, kstime text, kc text, Cj numeric);
create table T_kstime (kstimeid integer primary key autoincrement, kstimename text);
create table T_kc (kcid integer primary key autoincrement, Kcname text);

insert into T_Nation_Code (NATION_CODE, NATION) values
('01','汉族'),
('02','蒙古族'),
('03','回族'),
('04','藏族'),
('05','维吾尔族'),
('06','苗族'),
('07','彝族'),
('08','壮族'),
('09','布依族'),
('10','朝鲜族'),
('11','满族'),
('12','侗族'),
('13','瑶族'),
('14','白族'),
('15','土家族'),
('16','哈尼族'),
('17','哈萨克族'),
('18','傣族'),
('19','黎族'),
('20','傈僳族'),
('21','佤族'),
('22','畲族'),
('23','高山族'),
('24','拉祜族'),
('25','水族'),
('26','东乡族'),
('27','纳西族'),
('28','景颇族'),
('29','柯尔克孜族'),
('30','土族'),
('31','达斡尔族'),
('32','仫佬族'),
('33','羌族'),
('34','布朗族'),
('35','撒拉族'),
('36','毛南族'),
('37','仡佬族'),
('38','锡伯族'),
('39','阿昌族'),
('40','普米族'),
('41','塔吉克族'),
('42','怒族'),
('43','乌孜别克族'),
('44','俄罗斯族'),
('45','鄂温克族'),
('46','德昂族'),
('47','保安族'),
('48','裕固族'),
('49','京族'),
('50','塔塔尔族'),
('51','独龙族'),
('52','鄂伦春族'),
('53','赫哲族'),
('54','门巴族'),
('55','珞巴族'),
('56','基诺族');

insert into T_Moveitem (bh, name) values
('01','转入'),
('02','转出'),
('03','休学'),
('04','复学'),
('05','退学');
