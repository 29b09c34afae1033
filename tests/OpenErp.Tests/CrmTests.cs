/*
 * Tests the CRM business objects for stores, prices, token activities and accounts, sales, card
 * merges, deposits, member types, cards, levels and WeChat transactions, against the shared
 * CrmData rows. Some tests first write extra rows, or history tables, through Db.Exec.
 * Settings.With switches one config key for the length of a lambda, so a single test can check the
 * same call under two settings. xUnit builds one CrmData instance for the class, so later tests
 * can see changes made by earlier ones, such as the isstop update on ACT1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLLFactory;
using Model;
using Xunit;

namespace OpenErp.Tests
{
    public class CrmTests : IClassFixture<CrmData>
    {
        /// <summary>
        /// The yyyyMM suffix of this month's wuhis.sell_waste_all history table.
        /// </summary>
        static readonly string Month = DateTime.Now.ToString("yyyyMM");

        [Fact]
        public void GetNowDateReadsErpAndCrmTime()
        {
            // Both database selectors must return a time that parses and lies within five minutes
            // of the local clock.
            foreach (int db in new[] { 0, 1 })
            {
                DateTime now = DateTime.Parse(Factory.CreateBaseBLL().GetNowDate(db));
                Assert.InRange(now, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            }
        }

        [Fact]
        public void GetOrganListSinceLastTimeFromErpOrMisOrganTables()
        {
            // X1 is changed now and X2 thirty days ago, so only X1 falls after the three-day since
            // value.
            Db.Exec("DELETE FROM wumaster.organ WHERE organ IN ('X1','X2')",
                "INSERT INTO wumaster.organ (organ,name,moditime) VALUES ('X1','新店',now()),('X2','老店',now()-interval '30 day')");
            string since = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss");
            string[] changed = Factory.CreateOrganBLL().GetOrganList(since).Select(o => o.Organ).ToArray();
            Assert.Contains("X1", changed);
            Assert.DoesNotContain("X2", changed);
            // With TknBussTyp set to 1, the list holds only S101, changed one day ago. S102, ten
            // days old, is left out, and S101's text state gives State 0.
            Settings.With("TknBussTyp", "1", () =>
            {
                List<ErpOrgan> fromErp = Factory.CreateOrganBLL().GetOrganList(since);
                Assert.Equal(new[] { "S101" }, fromErp.Select(o => o.Organ).ToArray());
                Assert.Equal(0, fromErp[0].State);
                // Nested inside the first switch, TknInfFromCrm = 1 with a since value far in the
                // past returns both S101 and S102.
                Settings.With("TknInfFromCrm", "1", () =>
                    Assert.Equal(new[] { "S101", "S102" }, Factory.CreateOrganBLL().GetOrganList("2000-01-01").Select(o => o.Organ).OrderBy(o => o).ToArray()));
            });
        }

        [Fact]
        public void GetCommShopAndGetReportPageTheUploadedPrices()
        {
            Db.Exec("DELETE FROM wuerp.comm_shop WHERE organ='Z1'", "INSERT INTO wuerp.comm_shop (organ,code,price,memprice) VALUES ('Z1','G001',10,9),('Z1','G002',20,18),('Z1','G003',30,27)");
            // Called with the same CRMTEST key before GetCommShop reads pages for that key. Its
            // return value is not used.
            Factory.CreateBaseBLL().GetDataCount("CRMTEST", "comm_shop", 1);
            Assert.Equal(3, Factory.CreateCommShopBLL().GetCommShop("CRMTEST", 1, 100).Count(c => c.Organ == "Z1"));
            // A page size of 1 with page 3 still returns a row, because Z1 alone has three prices.
            Assert.Single(Factory.CreateCommShopBLL().GetCommShop("CRMTEST", 3, 1));
            List<Comm_Shop> report = (List<Comm_Shop>)Factory.CreateStatisticalBLL().GetReport("comm_shop", 1, 100);
            Assert.Equal(new[] { 10.0, 20.0, 30.0 }, report.Where(r => r.Organ == "Z1").Select(r => r.Price).ToArray());
            // Asking for a table other than comm_shop still yields an empty list of the Comm_Shop
            // type.
            Assert.Empty((List<Comm_Shop>)Factory.CreateStatisticalBLL().GetReport("commodity", 1, 100));
        }

        [Fact]
        public void TokenInfoAddGetAndDownload()
        {
            var bll = Factory.CreateTokenInfoBLL();
            bll.addTokenInfo(new Token_Info { Id = "ACT9", Dmno = "900", Startdate = DateTime.Now.AddDays(-1), Enddate = DateTime.Now.AddDays(1), Present_info = "新券", Statu = 50, Deleted = "N", use_startdate = new DateTime(2026, 1, 1) });
            Token_Info added = bll.GetTokenInfo("ACT9");
            Assert.Equal("新券", added.Present_info);
            Assert.Equal(new DateTime(2026, 1, 1), added.use_startdate);
            // use_enddate was never set, so it reads back as DateTime.MinValue (year 1).
            Assert.Equal(new DateTime(1, 1, 1), added.use_enddate);
            // With 0, both dmno 200 activities are returned; with 1, only ACT1 is, whose start and
            // end dates lie on either side of now.
            Assert.Equal(new[] { "ACT1", "ACT2" }, bll.GetTokenInfo("200", 0).Select(t => t.Id).OrderBy(i => i).ToArray());
            Assert.Equal(new[] { "ACT1" }, bll.GetTokenInfo("200", 1).Select(t => t.Id).ToArray());

            Db.Exec("UPDATE vellelix.token_info SET isstop=1 WHERE id='ACT1'");
            string since = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss");
            // ACT2 was also changed a day ago, but it is not in the downloaded list. ACT1's IsStop
            // of 1 comes from the update just above.
            List<Token_Info> verified = bll.DownLoadTokenInfo(since);
            Assert.Equal(new[] { "ACT1", "ACT9" }, verified.Select(t => t.Id).OrderBy(i => i).ToArray());
            Assert.Equal(1, verified.Single(t => t.Id == "ACT1").IsStop);
            // With HasIsStop set to 1, ACT1's IsStop reads 0 even though the column is 1.
            Settings.With("HasIsStop", "1", () => Assert.Equal(0, bll.DownLoadTokenInfo(since).Single(t => t.Id == "ACT1").IsStop));
            // With TknBussTyp set to 1, ACT9 drops out and only ACT1 remains.
            Settings.With("TknBussTyp", "1", () => Assert.Equal(new[] { "ACT1" }, bll.DownLoadTokenInfo(since).Select(t => t.Id).ToArray()));
        }

        [Fact]
        public void TokenAccountsDownloadWriteOffSelectAndMemberAccounts()
        {
            var bll = Factory.CreateTokenInfoBLL();
            string nowDate;
            // A since value with slashes is accepted. A001, also changed two hours ago but with
            // acc_type 4, is not returned. GU2 has no token accounts, so its result is empty.
            List<AccInfo> changed = bll.DownLoadTokenAcc("GU1", DateTime.Now.AddHours(-5).ToString("yyyy/MM/dd HH:mm:ss"), out nowDate);
            Assert.Equal(new[] { "A002", "A003" }, changed.Select(a => a.AccID).OrderBy(a => a).ToArray());
            Assert.Empty(bll.DownLoadTokenAcc("GU2", DateTime.Now.AddHours(-5).ToString("yyyy-MM-dd HH:mm:ss"), out nowDate));
            // Only A003, whose token balance is zero, is returned. It is found either by time with
            // an empty id list, or by the comma-separated id list with an empty time.
            Assert.Equal(new[] { "A003" }, bll.DownLoadTokenAccWriteOff("", DateTime.Now.AddHours(-5).ToString("yyyy-MM-dd HH:mm:ss")).Select(a => a.AccID).ToArray());
            Assert.Equal(new[] { "A003" }, bll.DownLoadTokenAccWriteOff("A002,A003", "").Select(a => a.AccID).ToArray());
            Assert.Equal(100m, bll.SelectTokenAcc("A001").CashBala);
            // For S101, A003 is dropped, and A002's PresentInfo comes from its activity ACT1. For
            // store S999 with an empty card, only A001 remains, since A002's use_organ lists S101
            // alone.
            List<AccInfo> usable = bll.GetAccInfo("GU1", "CID1", "S101");
            Assert.Equal(new[] { "A001", "A002" }, usable.Select(a => a.AccID).ToArray());
            Assert.Equal("满100减20", usable[1].PresentInfo);
            Assert.Equal(new[] { "A001" }, bll.GetAccInfo("GU1", "", "S999").Select(a => a.AccID).ToArray());
        }

        [Fact]
        public void SellWasteDaySpendBriefAndReceiptsOfAPeriod()
        {
            DateTime lastMonth = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1);
            // Each history table is fully emptied and then given one F001 line. This month's line
            // is 40 at S102 yesterday; last month's is 60 at S101 on its first day.
            Db.Exec("SELECT wuhis.create_month('" + Month + "')", "DELETE FROM wuhis.sell_waste_all" + Month,
                "INSERT INTO wuhis.sell_waste_all" + Month + " (organ,selldate,selltime,posid,receid,receipt,cardid,code,amount,sum_sell,type) VALUES ('S102',current_date-1,'08:00:00','P2','R9','0009','F001','G001',1,40,'单品销售')",
                "SELECT wuhis.create_month('" + lastMonth.ToString("yyyyMM") + "')", "DELETE FROM wuhis.sell_waste_all" + lastMonth.ToString("yyyyMM"),
                "INSERT INTO wuhis.sell_waste_all" + lastMonth.ToString("yyyyMM") + " (organ,selldate,selltime,posid,receid,receipt,cardid,code,amount,sum_sell,type) VALUES ('S101','" + lastMonth.ToString("yyyy-MM-dd") + "','08:00:00','P1','R8','0008','F001','G002',1,60,'单品销售')");
            var bll = Factory.CreateSellWasteDayBLL();
            // Yesterday through today for F001 gives receipt 0001 (200) and 0009 (40), so MoneySum
            // is 240, even though 0009 was sold at S102.
            Dictionary<string, object> brief = bll.SpendBrefQuery("S101", DateTime.Today.AddDays(-1), DateTime.Today, "F001", "", "");
            var receipts = (List<Sell_Waste_Day>)brief["data"];
            Assert.Equal(new[] { "0001", "0009" }, receipts.Select(r => r.receipt).OrderBy(r => r).ToArray());
            Assert.Equal(240m, (decimal)brief["MoneySum"]);
            Assert.Equal(new[] { "0008" }, ((List<Sell_Waste_Day>)bll.SpendBrefQuery("S101", lastMonth, lastMonth, "F001", "", "")["data"]).Select(r => r.receipt).ToArray());
            // Last month's first day through today adds all three receipts: 60 + 40 + 200 = 300.
            Assert.Equal(300m, (decimal)bll.SpendBrefQuery("S101", lastMonth, DateTime.Today, "F001", "", "")["MoneySum"]);
            Dictionary<string, object> none = bll.SpendBrefQuery("S101", DateTime.Today, DateTime.Today, "F999", "", "");
            Assert.Empty((List<Sell_Waste_Day>)none["data"]);
            Assert.Equal(0m, (decimal)none["MoneySum"]);
            // 09:00 to 09:30 covers both lines of receipt 0001, returned as one receipt with
            // sumsell 100 + 100 = 200. Receipt 0002, at 10:00, falls outside.
            List<Sell_Waste_Day> period = bll.QuerySellWasteDay(DateTime.Today.AddHours(9), DateTime.Today.AddHours(9).AddMinutes(30), "", "");
            Assert.Equal(new[] { "0001" }, period.Select(r => r.receipt).ToArray());
            Assert.Equal(200m, period[0].sumsell);
            // A receipt number and till narrow a day-long range to receipt 0002.
            Assert.Equal(new[] { "0002" }, bll.QuerySellWasteDay(DateTime.Today, DateTime.Today.AddDays(1), "0002", "P1").Select(r => r.receipt).ToArray());
        }

        [Fact]
        public void VipCombAddThenDelete()
        {
            var bll = Factory.CreateVipCombBLL();
            var bill = new VipCombFath { BusDate = DateTime.Today, Organ = "S101", Guest_In = "GU1", Guest_Out = "GU2", Cash_bala = 10, Statu = 1, Moditime = DateTime.Now,
                VCCList = new List<VipCombChi> { new VipCombChi { Card_Id = "CID3", Card_Face = "F003" } },
                VCC1List = new List<VipCombChi1> { new VipCombChi1 { Acc_id = "A009", Cash_bala = 10 } } };
            string id = "", msg = "";
            // On success the generated bill id is written back through the ref parameter, and it
            // starts with 0VB.
            Assert.True(bll.AddVipComb(bill, ref id, ref msg), msg);
            Assert.StartsWith("0VB", id);
            // One head row, one card row and one account row add up to 3.
            Assert.Equal(3, Db.Count("SELECT (SELECT count(*) FROM vellelix.vip_comb_fath WHERE id='" + id + "')+(SELECT count(*) FROM vellelix.vip_comb_chi WHERE comb_id='" + id + "')+(SELECT count(*) FROM vellelix.vip_comb_chi1 WHERE comb_id='" + id + "')"));
            // With CrmDsn pointed at port 1, the delete throws. Settings.With then restores the
            // DSN, so the next call deletes for real.
            Settings.With("CrmDsn", "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=1;Database=erp;Uid=crm;", () => Assert.ThrowsAny<Exception>(() => bll.DelVipComb(id)));
            bll.DelVipComb(id);
            Assert.Equal(0, Db.Count("SELECT count(*) FROM vellelix.vip_comb_chi WHERE comb_id='" + id + "'"));
        }

        [Fact]
        public void AccountDepositListByBillBalanceAndPages()
        {
            var bll = Factory.CreateAccountdepositBLL();
            // Both deposit bills fall in the month and come back with D2, the later one, first.
            Assert.Equal(new[] { "D2", "D1" }, bll.GetAccountdepositList("GU1", "2026-11-01", "2026-11-30").Select(d => d.billid).ToArray());
            Assert.Equal(-20m, bll.GetAccountdepositByID("D2").Single().sum_Cash);
            // 100 matches A001's cash_bala, not 80, the acc_bala of the later deposit. GU2 has no
            // account and gets 0.
            Assert.Equal(100.0, bll.GetAccountBala("GU1"));
            Assert.Equal(0.0, bll.GetAccountBala("GU2"));
            // With page size 1, page 2 holds D1, whose acc_bala is 100.
            Assert.Equal(new[] { 100m }, bll.GetAccountDepositByGuestID("GU1", 2, 1).Select(d => d.acc_Bala).ToArray());
        }

        [Fact]
        public void VipTypeDownloadsChangedTypes()
        {
            // Types 20 and 25 changed a day ago. Type 30 is thirty days old, so it is left out.
            Assert.Equal(new[] { "20", "25" }, Factory.CreateVipTypeBLL().DownLoad(DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd")).Select(t => t.Id).OrderBy(i => i).ToArray());
        }

        [Fact]
        public void VipMainFindsCardsByFaceIdMobileAndIdCard()
        {
            var bll = Factory.CreateVipMainBLL();
            Assert.Equal("CID1", bll.GetVipMainByCardFace("F001").CardID);
            // A blank card face finds no card and returns null.
            Assert.Null(bll.GetVipMainByCardFace(" "));
            Assert.Equal("F002", bll.GetVipMain("CID2").CardFace);
            // GU1 also owns CID2, but only CID1 is returned by mobile. CID2 differs in having
            // card_state 1.
            Assert.Equal(new[] { "CID1" }, bll.GetVipMainByMobiles("13900000001").Select(v => v.CardID).ToArray());
            Assert.Equal("CID1", bll.GetVipMainByMobile("13900000001").CardID);
            var cards = bll.GetVipMainsByMobile("13900000001");
            Assert.Equal("张三", cards.Item2.Name);
            // A lookup by ID card returns both of GU1's cards. Pairing that ID card with another
            // guest's mobile returns nothing.
            Assert.Equal(new[] { "CID1", "CID2" }, bll.GetVipMainByIdCard("330100199001010011").Select(v => v.CardID).ToArray());
            Assert.Equal(new[] { "CID1", "CID2" }, bll.GetVipMainByIdCardMobile("330100199001010011", "13900000001").Select(v => v.CardID).ToArray());
            Assert.Empty(bll.GetVipMainByIdCardMobile("330100199001010011", "13900000002"));
            Assert.Equal(new[] { "CID1", "CID2" }, bll.DownLoad(DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd")).Select(v => v.CardID).OrderBy(c => c).ToArray());
        }

        [Fact]
        public void VipMainYearlyConsumptionAndGrowthValue()
        {
            var bll = Factory.CreateVipMainBLL();
            // Adds a yearly row for GU2, reads it back, then updates it with a new sum_price.
            var year = new Consume_Guest_Year { guest_id = "GU2", vip_type = "25", old_vip_type = "20", startdate = new DateTime(2026, 1, 1), enddate = new DateTime(2026, 12, 31), updown = "升级", state = 1, billtype = 2 };
            Assert.True(bll.AddConsume_guest_year(year));
            Assert.Equal("升级", bll.GetConsume_guest_year("GU2", "").updown);
            year.sum_price = 88;
            Assert.True(bll.UpConsume_guest_year(year));
            // GU1's current-year row ends on 31 December of this year.
            Assert.Equal(new DateTime(DateTime.Now.Year, 12, 31), bll.GetConsume_guest_year("GU1", "").enddate);

            // NowValue 300 is this year's row, HisValue 200 is the older row, and NextValue 1000
            // is type 25's end_integral. RetainIntg 1500 and OverdueIntg 1000 add up to GU1's
            // single integral entry of 2500.
            Dictionary<string, object> growth = bll.GetMemGrowthValue_OverdueIntg("GU1");
            Assert.Equal(300m, Convert.ToDecimal(growth["NowValue"]));
            Assert.Equal(200m, Convert.ToDecimal(growth["HisValue"]));
            Assert.Equal(1000m, Convert.ToDecimal(growth["NextValue"]));
            Assert.Equal(1500m, Convert.ToDecimal(growth["RetainIntg"]));
            Assert.Equal(1000m, Convert.ToDecimal(growth["OverdueIntg"]));
        }

        [Fact]
        public void VipTypeLevelNowAndNextAndMonthConsumption()
        {
            var bll = Factory.CreateVipTypeLevelDHBLL();
            // GU1 is type 20 and the next type is 25. The shortfall is 1000 − 300 = 700, and
            // Frequency 2 comes from this month's consumption row. The two matter texts end with
            // type 20's matter, 10, and type 25's, 20.
            var level = bll.GetVipTypeLevel("GU1");
            Assert.Equal("20", level.vip_type);
            Assert.Equal("25", level.next_type);
            Assert.Equal(700m, Convert.ToDecimal(level.poorIntegral));
            Assert.Equal(2, level.Frequency);
            Assert.Equal("购物每满10元积5分送10分", level.nowMatter);
            Assert.Equal("购物每满10元积5分送20分", level.nextMatter);
            Assert.Equal(new[] { "20", "25", "30" }, bll.GetVipTypeLevelDH().Select(l => l.Code).OrderBy(c => c).ToArray());
            // 1299 = 300 + 999, the sum of both of GU1's consume_month rows, including the far
            // older one.
            Assert.Equal(1299m, Convert.ToDecimal(bll.GetConsumeMonth("GU1").sum_integral));
        }

        [Fact]
        public void WeChatTransFailedCardChangesAreMarkedDone()
        {
            var bll = Factory.CreateWeChatTransBLL();
            // The two state 0 change_card rows are returned. After they are updated, none are
            // left, and updating an empty list returns false.
            List<WeChatTrans> failed = bll.QueryFaildChangeCrdInfo();
            Assert.Equal(2, failed.Count);
            Assert.True(bll.UpdateFaildChangeCrdInfo(failed));
            Assert.Empty(bll.QueryFaildChangeCrdInfo());
            Assert.False(bll.UpdateFaildChangeCrdInfo(new List<WeChatTrans>()));
        }
    }
}
