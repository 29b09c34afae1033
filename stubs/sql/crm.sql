-- Stand-in for the CRM database (schema vellelix; the CRM DSN finds its tables without a schema)
-- and for the ERP's receipt tables (sell_waste_day, wuhis.sell_waste_allYYYYMM, wuerp.sell_waste_md5),
-- for PostgreSQL. Loaded by stubs/db.sh after erp.sql.
CREATE SCHEMA vellelix;
CREATE SCHEMA wuhis;

CREATE TABLE vellelix.organ (
    code varchar(4) PRIMARY KEY, name varchar(60), centerid varchar(4), tel varchar(30), tel1 varchar(30),
    address varchar(200), state varchar(10) DEFAULT '正常', deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE vellelix.guest (
    id varchar(32) PRIMARY KEY, company_id varchar(32), name varchar(60), name_py varchar(60), sex varchar(4),
    birthday timestamp, mobile varchar(30), telephone varchar(30), fax varchar(30), email varchar(100), address varchar(200),
    postcode varchar(10), id_card varchar(30), id_type varchar(10), organ varchar(4), make_organ varchar(4),
    vip_type varchar(10), vip_state int DEFAULT 0, reg_type int DEFAULT 0, state int DEFAULT 0,
    deleted char(1) DEFAULT 'N', recdate timestamp DEFAULT now(), moditime timestamp DEFAULT now());
CREATE TABLE vellelix.vip_main (
    card_id varchar(32) PRIMARY KEY, card_face varchar(32), guest_id varchar(32), vip_type varchar(10), make_organ varchar(4),
    organ varchar(4), card_state int DEFAULT 0, card_primal int DEFAULT 0, use_max numeric(12,2), startdate timestamp,
    use_organ varchar(200), deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE vellelix.vip_type (
    id varchar(10) PRIMARY KEY, name varchar(60), nature int DEFAULT 0, grade int DEFAULT 0, integral_line numeric(12,2),
    frequency numeric(12,2), matter varchar(60), isstop int DEFAULT 0, deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
-- member levels in ascending order of the integral line
CREATE VIEW vellelix.v_vip_type_level_dh AS
    SELECT id AS code, name, integral_line, frequency, matter FROM vellelix.vip_type WHERE deleted = 'N' AND isstop = 0;
CREATE TABLE vellelix.token_info (
    id varchar(32) PRIMARY KEY, dmno varchar(20), moreorgan varchar(200), startdate timestamp, enddate timestamp,
    present_type int, present_info varchar(200), present_price numeric(12,2), sale_price numeric(12,2),
    consume_money numeric(12,2), use_money numeric(12,2), integral_rate int, saledisc_type int, token_type int,
    deleted char(1) DEFAULT 'N', statu int, vip_type varchar(10), use_startdate timestamp, use_enddate timestamp,
    use_startday int, use_endday int, isstop int DEFAULT 0, verifier varchar(20), moditime timestamp DEFAULT now());
CREATE TABLE vellelix.token_acc (
    acc_id varchar(32) PRIMARY KEY, act_id varchar(32), card_id varchar(32), card_face varchar(32), company_id varchar(32),
    acc_type int, card_nature int DEFAULT 0, organ_id varchar(4), billid varchar(32), cash_face numeric(12,2) DEFAULT 0,
    cash_bala numeric(12,2) DEFAULT 0, token_face numeric(12,2) DEFAULT 0, token_bala numeric(12,2) DEFAULT 0,
    sell_sum numeric(12,2) DEFAULT 0, use_save numeric(12,2) DEFAULT 0, begin_date timestamp, end_date timestamp,
    lastdate timestamp, t_state int DEFAULT 0, build_date timestamp DEFAULT now(), stat int DEFAULT 0, remark varchar(200),
    if_invoice int DEFAULT 0, use_organ varchar(200), rel_organ varchar(200), shop_type int DEFAULT 0, acc_class int DEFAULT 1,
    deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE vellelix.account_deposit (
    billid varchar(32), busdate timestamp, bustime varchar(12), guest_id varchar(32), card_face varchar(32), acc_id varchar(32),
    organ_id varchar(4), posid varchar(10), receid varchar(20), acc_bala numeric(12,2), sum_cash numeric(12,2),
    sum_token numeric(12,2), resume varchar(200), append_resume varchar(200), state int DEFAULT 1);
CREATE TABLE vellelix.account_integral (
    nd varchar(40), busdate varchar(10), acc_time varchar(20), billid varchar(32), guest_id varchar(32), card_face varchar(32),
    organ_id varchar(4), posid varchar(10), receid varchar(20), code varchar(18), amount numeric(12,4),
    sum_price numeric(12,2), disc_price numeric(12,2), sum_integral numeric(12,2), resume varchar(200), state int DEFAULT 1);
CREATE TABLE vellelix.consume_guest_year (
    nd varchar(40) DEFAULT newid(), guest_id varchar(32), vip_type varchar(10), old_vip_type varchar(10), startdate timestamp,
    enddate timestamp, sum_integral numeric(12,2) DEFAULT 0, sum_price numeric(12,2) DEFAULT 0, lastdate timestamp,
    state int, updown varchar(20), moditime timestamp DEFAULT now(), billtype int);
CREATE TABLE vellelix.integral_updown (vip_type varchar(10), end_integral numeric(12,2), startdate timestamp, enddate timestamp);
CREATE TABLE vellelix.consume_month (
    guest_id varchar(32), con_year int, con_month int, sum_integral numeric(12,2), frequency numeric(12,2), reward_integral numeric(12,2));
CREATE TABLE vellelix.wechat_trans (syntax varchar(500), resume varchar(200), state int DEFAULT 0);
CREATE TABLE vellelix.vip_comb_fath (
    id varchar(32) PRIMARY KEY, busdate timestamp, organ varchar(4), guest_in varchar(32), guest_out varchar(32),
    available_integral numeric(12,2), cash_bala numeric(12,2), token_bala numeric(12,2), remark varchar(200),
    statu int, isstop int, moditime timestamp);
CREATE TABLE vellelix.vip_comb_chi (comb_id varchar(32), card_id varchar(32), card_face varchar(32));
CREATE TABLE vellelix.vip_comb_chi1 (comb_id varchar(32), acc_id varchar(32), cash_bala numeric(12,2), token_bala numeric(12,2));
CREATE TABLE vellelix.eb_guest_bind (
    appclient_id varchar(64), guest_id varchar(32), binddate timestamp, isunbind int DEFAULT 0, unbinddate timestamp, card_nature int DEFAULT 0);
CREATE TABLE vellelix.member_apply (
    card_face varchar(32), card_id varchar(32), guest_id varchar(32), name varchar(60), sex varchar(4), birthday timestamp,
    mobile varchar(30), id_card varchar(30), vip_type varchar(10), make_organ varchar(4), organ varchar(4), state int,
    moditime timestamp);

-- ERP receipts: today's lines, and the monthly history tables wuhis.sell_waste_allYYYYMM made from the same shape
CREATE TABLE public.sell_waste_day (
    organ varchar(4), selldate date, selltime time, posid varchar(10), receid varchar(20), receipt varchar(30), cardid varchar(32),
    code varchar(18), amount numeric(12,4), price numeric(12,2), sum_sell numeric(12,2), sum_disc numeric(12,2) DEFAULT 0,
    agio numeric(6,2) DEFAULT 100, type varchar(20), state int DEFAULT 0, payment varchar(20), integral numeric(12,2) DEFAULT 0);
CREATE FUNCTION wuhis.create_month(yyyymm varchar) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('CREATE TABLE IF NOT EXISTS wuhis.sell_waste_all%s (LIKE public.sell_waste_day)', yyyymm);
END $$;
DO $$ BEGIN PERFORM wuhis.create_month(to_char(localtimestamp, 'YYYYMM')); END $$;
CREATE TABLE wuerp.sell_waste_md5 (
    organ varchar(4), selldate date, selltime varchar(12), posid varchar(10), receid varchar(20), receipt varchar(30),
    md5 varchar(40), nd varchar(40) DEFAULT newid(), ifinvo char(1) DEFAULT 'N');

-- SQL Anywhere functions the CRM SQL calls
CREATE FUNCTION public.isnull(a anycompatible, b anycompatible) RETURNS anycompatible LANGUAGE sql AS $$ SELECT coalesce(a, b) $$;
CREATE FUNCTION public.isnumeric(v text) RETURNS int LANGUAGE sql AS $$ SELECT CASE WHEN v ~ '^\s*[-+]?[0-9]+(\.[0-9]+)?\s*$' THEN 1 ELSE 0 END $$;
CREATE FUNCTION public.dateadd(part text, n int, d timestamp) RETURNS timestamp LANGUAGE sql AS $$
    SELECT d + n * CASE lower(part) WHEN 'yy' THEN interval '1 year' WHEN 'mm' THEN interval '1 month' WHEN 'dd' THEN interval '1 day' ELSE interval '1 second' END $$;
-- '+' between strings concatenates, as in SQL Anywhere
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
