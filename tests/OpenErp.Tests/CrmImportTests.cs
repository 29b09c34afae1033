/*
 * Tests the sales-receipt, integral, guest-binding, import and guest business objects that Factory
 * creates. They run against the CrmData rows plus extra rows each test writes through Db.Exec
 * before calling the business methods. Assertions check the returned objects and, where a write
 * has no read method, a row count taken through Db.Count. All tests in the class share one CrmData
 * instance, so rows a test adds or edits stay in place for the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLLFactory;
using Model;
using Model.CRM;
using Xunit;

namespace OpenErp.Tests
{
    public class CrmImportTests : IClassFixture<CrmData>
    {
        /// <summary>
        /// Computed once for the class in the yyyy-MM-dd form the business methods take. It matches
        /// the current_date that CrmData gives the three sale lines.
        /// </summary>
        static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

        [Fact]
        public void SellWasteAllReceiptLinesSpendListAndInvoiceLines()
        {
            // Puts in the store name, the two goods and their sort, which the receipt and invoice
            // queries join to the sale lines. Each insert is preceded by a delete, so re-running
            // the test does not duplicate these rows.
            Db.Exec("DELETE FROM wumaster.organ WHERE organ='S101'", "INSERT INTO wumaster.organ (organ,name) VALUES ('S101','一号店')",
                "DELETE FROM wuerp.commodity WHERE code IN ('G001','G002')", "DELETE FROM wuerp.comm_sort WHERE code='T1'",
                "INSERT INTO wuerp.commodity (code,name,spec,unit,sort,tax_code,tax_rate) VALUES ('G001','龙井','250g','盒','T1','1030201',0.13),('G002','碧螺春','100g','袋','T1','1030201',0.13)",
                "INSERT INTO wuerp.comm_sort (code,name) VALUES ('T1','绿茶')");
            var bll = Factory.CreateSellWasteAllBLL();
            // Receipt 0001 at till P1 has two lines, G001 and G002. Receipt 0002 has a different
            // receipt number, so it is not included.
            List<Sell_Waste_All> lines = bll.GetSellWasteAll("S101", Today, "0001", "P1");
            Assert.Equal(new[] { "G001", "G002" }, lines.Select(l => l.code).OrderBy(c => c).ToArray());
            Assert.Equal("一号店", lines[0].organName);

            // Only receipt 0001 was paid today with card F001, and its lines sum to 100 + 100 =
            // 200. Passing 0404 as the last argument gives empty data.
            Dictionary<string, object> spend = bll.GetSpendList("F001", Today, Today, 1, 10, "");
            Assert.Equal(new[] { "0001" }, ((List<Sell_Waste_Day>)spend["data"]).Select(s => s.receipt).ToArray());
            Assert.Equal(200m, (decimal)spend["MoneySum"]);
            Assert.Empty((List<Sell_Waste_Day>)bll.GetSpendList("F001", Today, Today, 1, 10, "0404")["data"]);
            // Gives the first day of this month by subtracting Day − 1 days; on the 17th, for
            // example, it adds −16. lastMonth is the first day of the month before.
            DateTime month = DateTime.Today.AddDays(1 - DateTime.Today.Day), lastMonth = month.AddMonths(-1);
            foreach (DateTime m in new[] { lastMonth, month })
            {
                // wuhis.create_month is called with the yyyyMM suffix before the matching
                // sell_waste_all<yyyyMM> table is used. Each month then gets one F007 line worth
                // 10 on its first day, with the MMdd text as the receipt number.
                Db.Exec("SELECT wuhis.create_month('" + m.ToString("yyyyMM") + "')", "DELETE FROM wuhis.sell_waste_all" + m.ToString("yyyyMM") + " WHERE cardid='F007'",
                    "INSERT INTO wuhis.sell_waste_all" + m.ToString("yyyyMM") + " (organ,selldate,selltime,posid,receid,receipt,cardid,code,amount,sum_sell,type) VALUES ('S101','" + m.ToString("yyyy-MM-dd") + "','08:00:00','P1','R7','" + m.ToString("MMdd") + "','F007','G001',1,10,'单品销售')");
            }
            // The date range crosses both monthly history tables. That gives two receipts and 10 +
            // 10 = 20.
            Dictionary<string, object> months = bll.GetSpendList("F007", lastMonth.ToString("yyyy-MM-dd"), Today, 1, 10, "");
            Assert.Equal(2, months["totalCount"]);
            Assert.Equal(20m, (decimal)months["MoneySum"]);

            // The invoice lines take their goods name, tax code and sort name from the commodity
            // and comm_sort rows written above. G001's invoiceAmount of 100 equals its sum_sell.
            List<T_Report> invoice = bll.QueryReportInfo("0001");
            T_Report longjing = invoice.Single(r => r.code == "G001");
            Assert.Equal("龙井", longjing.goodsName);
            Assert.Equal("1030201", longjing.taxClassificationCode);
            Assert.Equal("绿茶", longjing.sortname);
            Assert.Equal(100m, longjing.invoiceAmount);
        }

        [Fact]
        public void SellWasteMd5QueryAndUpdate()
        {
            // Leaves exactly one md5 row: receipt 0001 at till P1, today, with value ABCDEF.
            Db.Exec("DELETE FROM wuerp.sell_waste_md5", "INSERT INTO wuerp.sell_waste_md5 (organ,selldate,posid,receipt,md5) VALUES ('S101','" + Today + "','P1','0001','ABCDEF')");
            var bll = Factory.CreateSellWasteAllBLL();
            // A matching md5 returns an object whose ifInvo is N, and a non-matching one returns
            // null. After UpdateMD5 the same row reads Y. UpdateMD5 on an md5 with no row returns
            // false.
            Assert.Equal("N", bll.QueryReportMd5("0001", "P1", Today, "ABCDEF").ifInvo);
            Assert.Null(bll.QueryReportMd5("0001", "P1", Today, "OTHER"));
            Assert.True(bll.UpdateMD5("ABCDEF"));
            Assert.Equal("Y", bll.QueryReportMd5("0001", "P1", Today, "ABCDEF").ifInvo);
            Assert.False(bll.UpdateMD5("OTHER"));
        }

        [Fact]
        public void EbGuestBindAddGetUpdateUnbind()
        {
            // A binding is keyed by appClient_ID. After UpEbGuestBind, that id belongs to GU2 and
            // no longer to GU1. UnBind then removes it, so the lookup returns an empty list.
            var bll = Factory.CreateEbGuestBindBLL();
            bll.AddEbGuestBind(new EbGuestBind { appClient_ID = "wx-openid-1", guest_ID = "GU1", Card_Nature = 1 });
            Assert.Equal("GU1", bll.GetEbGuestBind("wx-openid-1").Single().guest_ID);
            bll.UpEbGuestBind(new EbGuestBind { appClient_ID = "wx-openid-1", guest_ID = "GU2", Card_Nature = 2 });
            Assert.Equal("wx-openid-1", bll.GetEbGuestBindByguestid("GU2").Single().appClient_ID);
            Assert.Empty(bll.GetEbGuestBindByguestid("GU1"));
            bll.UnBind("wx-openid-1");
            Assert.Empty(bll.GetEbGuestBind("wx-openid-1"));
        }

        [Fact]
        public void AccountIntegralInsertThenReadBack()
        {
            var bll = Factory.CreateAccountIntegralBLL();
            // Bill IB1 has two lines on receipt R77 with integrals 50 and 30. Bill IB2 is one
            // return line with state −1 and integral 20.
            var rows = new List<Account_Integral_AllCode>
            {
                new Account_Integral_AllCode { Busdate = "2026-12-01", Acc_time = "2026-12-01 10:00:00", Billid = "IB1", Guest_Id = "GU2", Card_Face = "F003", Organ_id = "S101", Receid = "R77", Code = "G001", Amount = 1, Sum_Price = 100, Sum_Integral = 50, State = 1 },
                new Account_Integral_AllCode { Busdate = "2026-12-01", Acc_time = "2026-12-01 10:00:00", Billid = "IB1", Guest_Id = "GU2", Card_Face = "F003", Organ_id = "S101", Receid = "R77", Code = "G002", Amount = 2, Sum_Price = 60, Sum_Integral = 30, State = 1 },
                new Account_Integral_AllCode { Busdate = "2026-12-03", Acc_time = "2026-12-03 09:00:00", Billid = "IB2", Guest_Id = "GU2", Card_Face = "F003", Organ_id = "S101", Code = "G001", Amount = 1, Sum_Price = 100, Sum_Integral = 20, State = -1, Resume = "退货" }
            };
            // The IB1 rows carry no Resume of their own. The one Resume set here is what the
            // detail read-back shows for them.
            var infos = new List<IntegralInfo> { new IntegralInfo(true) { Organ = "S101", Resume = "消费积分" } };
            // Returns 3, one for each row inserted.
            Assert.Equal(3, bll.InsertAccount_Integrals(rows, infos));

            List<Account_Integral> detail = bll.GetIntegralDetail("S101", "2026-12-01", "IB1");
            Assert.Equal(new[] { "消费积分", "消费积分" }, detail.Select(d => d.resume).ToArray());
            Assert.Equal("一号店", detail[0].organName);
            // The expected total is 50 + 30 − 20 = 60, with the state −1 line counted as a
            // deduction.
            Assert.Equal(60m, bll.GetSumIntegral("GU2"));
            // With page size 1, the first page holds only IB2, the later bill. With the extra true
            // argument the list gives one total per bill: 20 for IB2 and 50 + 30 = 80 for IB1.
            Assert.Equal(new[] { "IB2" }, bll.GetAccountIntegralList("GU2", "F003", "2026-12-01", "2026-12-31", 1, 1).Select(a => a.billid).ToArray());
            Assert.Equal(new[] { 20m, 80m }, bll.GetAccountIntegralList("GU2", "F003", "2026-12-01", "2026-12-31", 1, 10, true).Select(a => a.sum_Integral).ToArray());
            Assert.Equal(2, bll.QueryBllNoIntegral("R77").Count);

            // Over the two-day window, only IB1's date has an overdue entry, and its 80 is the sum
            // of both IB1 lines. AllIntg stays at the net 60.
            OverdueIntgInfo overdue = bll.QueryOverdueIntg("GU2", "F003", new DateTime(2026, 12, 1), new DateTime(2026, 12, 2));
            Assert.Equal(60m, overdue.AllIntg);
            Assert.Equal(new DateTime(2026, 12, 1), overdue.Overdues.Single().Date);
            Assert.Equal(80m, overdue.Overdues.Single().OverdueIntg);
        }

        [Fact]
        public void ImportWritesGoodRowsAndReturnsBadOnes()
        {
            var bll = Factory.CreateImportBLL();
            // The second apply has no mobile, so it is returned in badApplies. The call returns
            // false with a message about empty name or mobile, yet the first apply is still
            // written, as the count at the end of the test shows.
            var applies = new List<MemberApply> { new MemberApply { Name = "王五", Mobile = "13900000005", Card_face = "F005" }, new MemberApply { Name = "无手机" } };
            List<MemberApply> badApplies;
            string msg;
            Assert.False(bll.ImportApply(ref applies, out badApplies, out msg));
            Assert.Equal("无手机", badApplies.Single().Name);
            Assert.Contains("姓名和手机号不能为空", msg);

            // ACT1 already exists from CrmData, so it is returned as bad. ACT5 is stored and can
            // be read back.
            var tokens = new List<Token_Info> { new Token_Info { Id = "ACT5", Dmno = "500", Deleted = "N", Startdate = DateTime.Today, Enddate = DateTime.Today }, new Token_Info { Id = "ACT1", Dmno = "200" } };
            List<Token_Info> badTokens;
            Assert.False(bll.ImportTknInf(ref tokens, out badTokens, out msg));
            Assert.Equal("ACT1", badTokens.Single().Id);
            Assert.Equal("500", Factory.CreateTokenInfoBLL().GetTokenInfo("ACT5").Dmno);

            // A050 refers to ACT5, which the token import above just wrote, so this import must
            // run after it.
            var accounts = new List<AccInfo> { new AccInfo { AccID = "A050", ActID = "ACT5", CompanyID = "GU2", CardID = "CID3", AccType = 1, AccClass = 1, TokenBala = 5, EndDate = DateTime.Today.AddDays(5) } };
            List<AccInfo> badAccounts;
            Assert.True(bll.ImportAcc(ref accounts, out badAccounts, out msg), msg);
            Assert.Empty(badAccounts);
            Assert.Equal(5m, Factory.CreateTokenInfoBLL().SelectTokenAcc("A050").TokenBala);
            Assert.Equal(1, Db.Count("SELECT count(*) FROM vellelix.member_apply WHERE mobile='13900000005'"));
        }

        [Fact]
        public void GuestDownloadUpdateAndGetById()
        {
            // Since three days ago, only GU1 has changed (one day ago); GU2 changed thirty days
            // ago. With 2 as the second argument the result is empty.
            var bll = Factory.CreateGuestBLL();
            Assert.Equal(new[] { "GU1" }, bll.DownLoad(DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"), 1).Select(g => g.Id).ToArray());
            Assert.Empty(bll.DownLoad(DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss"), 2));
            string msg;
            // The guest is found through card CID1, which belongs to GU1, so GU1's name and mobile
            // change in the shared fixture rows.
            Assert.True(bll.Update(new Guest { Name = "张三丰", Mobile = "13900000009", Birthday = new DateTime(1990, 1, 1) }, "CID1", out msg), msg);
            Guest guest = bll.GetGuestByID("GU1");
            Assert.Equal("张三丰", guest.Name);
            Assert.Equal("13900000009", guest.Mobile);
            // An unknown card number returns false, and the message names that card.
            Assert.False(bll.Update(new Guest { Name = "x" }, "CID404", out msg));
            Assert.Equal("卡号:CID404不存在", msg);
            Assert.Null(bll.GetGuestByID("GU404"));
        }
    }
}
