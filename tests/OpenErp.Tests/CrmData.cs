/*
 * Builds the shared database state for the CRM test classes. Its constructor first empties every
 * CRM table the tests touch, plus the daily sales table, with one TRUNCATE, and then inserts a
 * fixed set of rows. xUnit creates one instance for each test class that declares
 * IClassFixture<CrmData>, so the tests in that class share these rows and see each other's
 * changes. Many rows are stamped relative to now(), so each download-since query in the tests
 * finds some rows and misses others.
 */
namespace OpenErp.Tests
{
    /// <summary>The CRM rows the library tests read: a member with cards, accounts, integrals, levels and receipts.</summary>
    public class CrmData
    {
        /// <summary>
        /// Db.Exec runs the statements in the order given on one connection. The TRUNCATE must come
        /// first, so that every class that builds this fixture starts from the same rows instead of
        /// piling up copies.
        /// </summary>
        public CrmData()
        {
            // The time offsets are chosen on purpose. Rows changed one day or two hours ago fall
            // inside the three-day and five-hour windows the tests use, while rows ten or thirty
            // days old fall outside. GU1 owns CID1 and CID2, and CID2 has card_state 1. GU1 has a
            // current-year consumption row of 300 and an older one of 200. Token account A002
            // holds token_bala 20 limited to use_organ ',S101,', and A003 holds zero. Two of the
            // three wechat_trans rows have state 0.
            Db.Exec("TRUNCATE vellelix.organ, vellelix.guest, vellelix.vip_main, vellelix.vip_type, vellelix.token_info, vellelix.token_acc, vellelix.account_deposit, vellelix.account_integral, vellelix.consume_guest_year, vellelix.integral_updown, vellelix.consume_month, vellelix.wechat_trans, vellelix.vip_comb_fath, vellelix.vip_comb_chi, vellelix.vip_comb_chi1, public.sell_waste_day",
                "INSERT INTO vellelix.organ (code,name,centerid,state,moditime) VALUES ('S101','一号店','C100','正常',now()-interval '1 day'),('S102','二号店','C100','停业',now()-interval '10 day')",
                "INSERT INTO vellelix.guest (id,name,mobile,id_card,vip_type,vip_state,recdate,moditime) VALUES ('GU1','张三','13900000001','330100199001010011','20',0,now()-interval '2 year',now()-interval '1 day'),('GU2','李四','13900000002','330100199202020022','25',0,now(),now()-interval '30 day')",
                "INSERT INTO vellelix.vip_main (card_id,card_face,guest_id,vip_type,organ,card_state,card_primal,use_max,startdate,moditime) VALUES ('CID1','F001','GU1','20','S101',0,0,500,'2025-01-01',now()-interval '1 day'),('CID2','F002','GU1','20','S101',1,0,0,'2024-01-01',now()-interval '1 day'),('CID3','F003','GU2','25','S102',0,0,0,'2025-06-01',now()-interval '30 day')",
                "INSERT INTO vellelix.vip_type (id,name,grade,integral_line,frequency,matter,moditime) VALUES ('20','银卡',1,0,0,'10',now()-interval '1 day'),('25','金卡',2,1000,5,'20',now()-interval '1 day'),('30','钻石卡',3,5000,10,'无',now()-interval '30 day')",
                "INSERT INTO vellelix.integral_updown (vip_type,end_integral,startdate,enddate) VALUES ('25',1000,date_trunc('year',now()),date_trunc('year',now())+interval '1 year'-interval '1 day')",
                "INSERT INTO vellelix.consume_guest_year (guest_id,vip_type,old_vip_type,startdate,enddate,sum_integral,sum_price,state,updown,billtype) VALUES ('GU1','20','01',date_trunc('year',now()),date_trunc('year',now())+interval '1 year'-interval '1 day',300,3000,1,'消费积分',1),('GU1','20','01','2020-01-01','2020-12-31',200,2000,1,'消费积分',1)",
                "INSERT INTO vellelix.consume_month (guest_id,con_year,con_month,sum_integral,frequency,reward_integral) VALUES ('GU1',extract(year from now()),extract(month from now()),300,2,10),('GU1',2001,1,999,9,9)",
                "INSERT INTO vellelix.account_integral (busdate,acc_time,billid,guest_id,card_face,organ_id,sum_integral,state) VALUES ('2026-01-05','2026-01-05 10:00:00','B1','GU1','F001','S101',2500,1)",
                "INSERT INTO vellelix.token_info (id,dmno,startdate,enddate,present_info,consume_money,use_money,statu,verifier,moditime) VALUES ('ACT1','200',now()-interval '10 day',now()+interval '10 day','满100减20',100,20,50,'admin',now()-interval '1 day'),('ACT2','200','2020-01-01','2020-12-31','旧券',50,5,10,null,now()-interval '1 day')",
                "INSERT INTO vellelix.token_acc (acc_id,act_id,card_id,card_face,company_id,acc_type,cash_bala,token_bala,end_date,use_organ,remark,moditime) VALUES ('A001',null,'CID1','F001','GU1',4,100,0,null,'',null,now()-interval '2 hour'),('A002','ACT1','CID1','F001','GU1',1,0,20,now()+interval '10 day',',S101,',null,now()-interval '2 hour'),('A003','ACT1','CID1','F001','GU1',1,0,0,now()+interval '10 day','',null,now()-interval '2 hour')",
                "INSERT INTO vellelix.account_deposit (billid,busdate,bustime,guest_id,card_face,acc_id,organ_id,acc_bala,sum_cash,sum_token,resume,state) VALUES ('D1','2026-11-01','10:00:00','GU1','F001','A001','S101',100,100,0,'充值',1),('D2','2026-11-02','11:00:00','GU1','F001','A001','S101',80,-20,0,'消费',1)",
                "INSERT INTO vellelix.wechat_trans (syntax,resume,state) VALUES ('call change_card(1)','换卡失败',0),('call change_card(2)','换卡失败',0),('call change_card(0)','已处理',1)",
                "INSERT INTO public.sell_waste_day (organ,selldate,selltime,posid,receid,receipt,cardid,code,amount,price,sum_sell,type) VALUES ('S101',current_date,'09:00:00','P1','R1','0001','F001','G001',1,100,100,'单品销售'),('S101',current_date,'09:00:05','P1','R1','0001','F001','G002',2,50,100,'单品销售'),('S101',current_date,'10:00:00','P1','R2','0002','F009','G001',1,100,100,'单品销售')");
        }
    }
}
