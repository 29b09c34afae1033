-- Stand-in for the ERP database (Sybase SQL Anywhere), part 1 of 2: the tables, views and
-- routines that the ERP-side DAL code names, for PostgreSQL. Loaded by stubs/db.sh.
CREATE SCHEMA wuerp;
CREATE SCHEMA wumaster;
CREATE SCHEMA wueb;

CREATE TABLE wumaster.organ (
    organ varchar(4) PRIMARY KEY, name varchar(60), centerid varchar(4), nature int DEFAULT 2,
    tel varchar(30), tel1 varchar(30), address varchar(200), state varchar(10) DEFAULT '正常',
    deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE wumaster.code_list (class varchar(10), code varchar(20), name varchar(60), option2 int);
CREATE TABLE wumaster.tasklist_sub (id varchar(10), sn1 int, name varchar(60));

CREATE TABLE wuerp.commodity (
    code varchar(18) PRIMARY KEY, name varchar(100), spec varchar(60), unit varchar(20), conversion numeric(12,4),
    jjfs int, sort varchar(20), mark varchar(20), producer varchar(100), keepday int,
    tax_code varchar(30), tax_rate numeric(6,4), deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE wuerp.commodity_chi (code_ass varchar(18), code varchar(18), amount numeric(12,4), deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE wuerp.comm_sort (code varchar(20) PRIMARY KEY, name varchar(60), deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE wuerp.mark (code varchar(20) PRIMARY KEY, name varchar(60), deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now());
CREATE TABLE wuerp.comm_shop (
    organ varchar(4), code varchar(18), price numeric(12,2), memprice numeric(12,2), ifstock int DEFAULT 1,
    deleted char(1) DEFAULT 'N', moditime timestamp DEFAULT now(), PRIMARY KEY (organ, code));
CREATE TABLE wuerp.cur_stock (organ varchar(4), code varchar(18), amount numeric(12,4), moditime timestamp DEFAULT now());
CREATE TABLE wuerp.eb_upload (appkey varchar(40), organ varchar(4), code varchar(18), table_name varchar(40));
CREATE TABLE wuerp.eb_table (appkey varchar(40), table_name varchar(40), last_time timestamp);

CREATE TABLE wueb.client_order_fath (
    id varchar(32) PRIMARY KEY, busdate timestamp, gid varchar(32), client_id varchar(32), client_name varchar(60),
    card_id varchar(32), organ varchar(4), payment_statu int, distr_id varchar(32), distr_name varchar(60), pay_type int,
    send_statu int DEFAULT 0, payable_money numeric(12,2), real_money numeric(12,2), add_id varchar(60), area_id varchar(32),
    accept_name varchar(60), zip varchar(10), telphone varchar(30), mobile varchar(30), address varchar(200), msg varchar(500),
    payable_freight numeric(12,2), real_freight numeric(12,2), sum_integral numeric(12,2), order_source int,
    confirm_date timestamp, pay_date timestamp, send_date timestamp, complete_date timestamp, remark varchar(500),
    statu int, isstop int DEFAULT 0, c_deleted char(1) DEFAULT 'N', moditime timestamp, identify varchar(60),
    deli_organ varchar(4), ifinvo int);
CREATE TABLE wueb.client_order_chi (
    id varchar(32), code varchar(18), name varchar(100), amount numeric(12,4), integral numeric(12,2), iscancel int,
    pop_info varchar(200), present_amou numeric(12,4), price numeric(12,2), real_price numeric(12,2), remark varchar(500),
    spec varchar(60), sum_price numeric(12,2), unit varchar(20));
CREATE TABLE wueb.client_order_payment (
    id varchar(32), payment varchar(20), cardid varchar(40), qu_type varchar(20), sum_sell numeric(12,2), remark varchar(200),
    nd varchar(40), card_type varchar(20), issuerid varchar(40), payorderid varchar(60));
CREATE TABLE wueb.sale_service_fath (
    id varchar(32) PRIMARY KEY, busdate timestamp, srv_type int, client_id varchar(32), card_id varchar(32), organ varchar(4),
    order_id varchar(32), buyer_state int, seller_state int DEFAULT 0, reason varchar(500), ispass int, complete_date timestamp,
    statu int, isstop int DEFAULT 0, deleted char(1) DEFAULT 'N', moditime timestamp);
CREATE TABLE wueb.sale_service_chi (
    id varchar(32), code varchar(18), name varchar(100), spec varchar(60), code_new varchar(18), name_new varchar(100),
    spec_new varchar(60), amount numeric(12,4), price numeric(12,2), price_new numeric(12,2), rece_price numeric(12,2),
    sum_price numeric(12,2), integral numeric(12,2), iscancel int, remark varchar(500));

CREATE SEQUENCE public.idgen_seq;

-- getdate(): the server's current date and time
CREATE FUNCTION public.getdate() RETURNS timestamp LANGUAGE sql AS $$ SELECT localtimestamp(3) $$;

-- idgen(sn, ''): a new bill number for the bill type sn on each call
CREATE FUNCTION public.idgen(sn varchar, opt varchar) RETURNS varchar LANGUAGE plpgsql AS $$
BEGIN
    RETURN sn || to_char(localtimestamp, 'YYMMDD') || lpad(nextval('public.idgen_seq')::text, 8, '0');
END $$;

-- newid(): a new unique identifier
CREATE FUNCTION public.newid() RETURNS varchar LANGUAGE sql AS $$ SELECT gen_random_uuid()::varchar $$;

-- fn_comm_stock(code, organ, 0, 0): stock of a good in an organ ('%' means every organ)
CREATE FUNCTION wuerp.fn_comm_stock(as_code varchar, as_organ varchar, a int, b int) RETURNS numeric LANGUAGE plpgsql AS $$
BEGIN
    RETURN coalesce((SELECT sum(amount) FROM wuerp.cur_stock WHERE code = as_code AND organ LIKE as_organ), 0);
END $$;

-- fn_comm_price(organ, code, type): 1 the sale price, 2 the member price of a good in a shop
CREATE FUNCTION public.fn_comm_price(as_organ varchar, as_code varchar, ai_type int) RETURNS numeric LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT CASE WHEN ai_type = 2 THEN memprice ELSE price END FROM wuerp.comm_shop WHERE organ = as_organ AND code = as_code);
END $$;

-- up_wueb_client_order_taskplan: moves an order (bill_type 1, task 0N5) or a return order
-- (bill_type 2, task 0N9) to its next status in wumaster.tasklist_sub
CREATE PROCEDURE public.up_wueb_client_order_taskplan(as_billid varchar, as_verifier varchar, bill_type int, as_app_name varchar)
LANGUAGE plpgsql AS $$
BEGIN
    IF bill_type = 1 THEN
        UPDATE wueb.client_order_fath f SET statu = coalesce((SELECT min(sn1) FROM wumaster.tasklist_sub WHERE id = '0N5' AND sn1 > f.statu), f.statu), moditime = localtimestamp
        WHERE id = as_billid;
    ELSE
        UPDATE wueb.sale_service_fath f SET statu = coalesce((SELECT min(sn1) FROM wumaster.tasklist_sub WHERE id = '0N9' AND sn1 > f.statu), f.statu), moditime = localtimestamp
        WHERE id = as_billid;
    END IF;
END $$;
