/*
 * Builds the database rows that ErpTests, OrderTests and SiteTests read. xUnit builds this fixture
 * once for each test class that asks for it. The constructor hands Db.Exec SQL that first
 * truncates the tables those tests touch. It then inserts fixed organs, goods, a bundle, sorts,
 * brands, shop prices, stock, payment codes and task steps. The assembly attribute below turns off
 * parallel runs, so one class's reset cannot cut into another class's tests.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenErp.Tests
{
    /// <summary>The ERP rows the web method tests read: organs, goods, prices, stock, codes.</summary>
    public class ErpData
    {
        public ErpData()
        {
            // The tests assert on these numbers. S101 holds two G001 stock rows (5 + 3 = 8), its
            // centre C100 adds S102's 4, and H000 above C100 adds its own 10, giving 8, 12 and 22.
            // G002 at S101 is −2, and G003 has no shop price at all. S900 and brand M3 are flagged
            // deleted, M3 through the UPDATE that follows its insert.
            Db.Exec("TRUNCATE wumaster.organ, wumaster.code_list, wumaster.tasklist_sub, wuerp.commodity, wuerp.commodity_chi, wuerp.comm_sort, wuerp.mark, wuerp.comm_shop, wuerp.cur_stock, wuerp.eb_upload, wuerp.eb_table, wueb.client_order_fath, wueb.client_order_chi, wueb.client_order_payment, wueb.sale_service_fath, wueb.sale_service_chi",
                "INSERT INTO wumaster.organ (organ,name,centerid,nature,deleted) VALUES ('H000','总部',NULL,0,'N'),('C100','华东中心','H000',1,'N'),('S101','一号店','C100',2,'N'),('S102','二号店','C100',2,'N'),('S900','旧店','C100',2,'Y')",
                "INSERT INTO wuerp.commodity (code,name,spec,unit,conversion,jjfs,sort,mark,producer,keepday,moditime) VALUES ('G001','龙井','250g','盒',1,0,'T1','M1','西湖茶厂',365,now()-interval '3 day'),('G002','碧螺春','100g','袋',1,0,'T1','M2','洞庭茶厂',180,now()-interval '2 day'),('G003','普洱','357g','饼',1,0,'T2','M1','勐海茶厂',0,now()-interval '1 day')",
                "INSERT INTO wuerp.commodity_chi (code_ass,code,amount) VALUES ('G003','G001',2)",
                "INSERT INTO wuerp.comm_sort (code,name) VALUES ('T1','绿茶'),('T2','黑茶')",
                "INSERT INTO wuerp.mark (code,name) VALUES ('M1','西湖'),('M2','洞庭'),('M3','停用')",
                "UPDATE wuerp.mark SET deleted='Y' WHERE code='M3'",
                "INSERT INTO wuerp.comm_shop (organ,code,price,memprice) VALUES ('S101','G001',100,90),('S101','G002',50,45),('S102','G001',110,99)",
                "INSERT INTO wuerp.cur_stock (organ,code,amount) VALUES ('S101','G001',5),('S101','G001',3),('S102','G001',4),('H000','G001',10),('S101','G002',-2)",
                "INSERT INTO wumaster.code_list (class,code,name,option2) VALUES ('V9','01','现金',9999),('V9','02','支付宝',9999),('V9','03','内部',0)",
                "INSERT INTO wumaster.tasklist_sub (id,sn1,name) VALUES ('0N5',10,'待审核'),('0N5',20,'已审核'),('0N5',50,'已完成'),('0N9',10,'退货申请'),('0N9',20,'退货审核'),('0N9',50,'退货完成')");
        }
    }
}
