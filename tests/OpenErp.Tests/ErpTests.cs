/*
 * Calls the catalogue, price, stock and payment methods of Web.OpenErp in process against the rows
 * ErpData inserts, and checks the JSON answers. Each call passes the test AppKey and an Api.Sign
 * over the method's other arguments in the same order, so changing an argument means changing the
 * signed list too. Api.Read turns the answer into a JObject. Ok also requires Success, while
 * refusal checks read Message directly.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OpenErp.Tests
{
    /// <summary>
    /// All tests here share one ErpData, so rows a test changes, such as G009 or G001's new
    /// moditime and name, stay for the tests run after it.
    /// </summary>
    public class ErpTests : IClassFixture<ErpData>
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own service
        /// object.
        /// </summary>
        readonly Web.OpenErp erp = new Web.OpenErp();

        /// <summary>
        /// The Message goes into the assertion so that a failed call shows the service's own
        /// reason.
        /// </summary>
        static JObject Ok(string answer)
        {
            JObject json = Api.Read(answer);
            Assert.True((bool)json["Success"], (string)json["Message"]);
            return json;
        }

        /// <summary>
        /// Keeps list order, so comparing with an array also checks the order in which rows come
        /// back.
        /// </summary>
        static string[] Codes(JToken list, string field = "Code")
        {
            return list.Select(t => (string)t[field]).ToArray();
        }

        [Fact]
        public void GetShopAndGetDeletedShop()
        {
            // GetShop lists all five organs including S900, which is flagged deleted, while
            // GetDeletedShop lists only S900.
            Assert.Equal(new[] { "H000", "C100", "S101", "S102", "S900" }, Codes(Ok(erp.GetShop(Api.AppKey, Api.Sign()))["Data"]["organList"], "Organ"));
            Assert.Equal(new[] { "S900" }, Codes(Ok(erp.GetDeletedShop(Api.AppKey, Api.Sign()))["Data"]["organList"], "Organ"));
        }

        [Fact]
        public void GetCommodityPagesTheChangedGoods()
        {
            // Page 2 is read before page 1 and again after it, and both times gives G003: 3 goods
            // at 2 per page make totalPage 2. After these pulls only G001, whose moditime is
            // pushed a day ahead, comes back, and it carries its new name.
            JObject page2 = Ok(erp.GetCommodity(Api.AppKey, 2, 2, Api.Sign(2, 2)));
            JObject page1 = Ok(erp.GetCommodity(Api.AppKey, 1, 2, Api.Sign(1, 2)));
            Assert.Equal(new[] { "G001", "G002" }, Codes(page1["Data"]["commodityList"]));
            Assert.Equal(3, (int)page1["Data"]["totalCount"]);
            Assert.Equal(2, (int)page1["Data"]["totalPage"]);
            Assert.Equal(new[] { "G003" }, Codes(Ok(erp.GetCommodity(Api.AppKey, 2, 2, Api.Sign(2, 2)))["Data"]["commodityList"]));
            Db.Exec("UPDATE wuerp.commodity SET name='西湖龙井', moditime=now()+interval '1 day' WHERE code='G001'");
            JObject next = Ok(erp.GetCommodity(Api.AppKey, 1, 10, Api.Sign(1, 10)));
            Assert.Equal(new[] { "G001" }, Codes(next["Data"]["commodityList"]));
            Assert.Equal("西湖龙井", (string)next["Data"]["commodityList"][0]["Name"]);
        }

        [Fact]
        public void GetCommodityInfoGetsOneGood()
        {
            JObject good = Ok(erp.GetCommodityInfo(Api.AppKey, "G002", Api.Sign("G002")));
            Assert.Equal("碧螺春", (string)good["Data"]["commodity"]["Name"]);
            // An empty code is refused with a message rather than answered with an empty result.
            Assert.Equal("商品编码不能为空", (string)Api.Read(erp.GetCommodityInfo(Api.AppKey, "", Api.Sign("")))["Message"]);
        }

        [Fact]
        public void GetCommodityBindingPagesBundles()
        {
            // This is the single commodity_chi row: bundle G003 holds 2 of G001.
            JObject page = Ok(erp.GetCommodityBinding(Api.AppKey, 1, 10, Api.Sign(1, 10)));
            Assert.Equal(1, (int)page["Data"]["totalCount"]);
            JToken bundle = page["Data"]["commodityList"][0];
            Assert.Equal("G003", (string)bundle["Code_Ass"]);
            Assert.Equal("G001", (string)bundle["Code"]);
            Assert.Equal(2.0, (double)bundle["Amount"]);
        }

        [Fact]
        public void GetDeletedCommodityListsGoodsDeletedSinceTheLastPull()
        {
            // G009 is the only good flagged deleted and its moditime lies two days ahead, so it is
            // the one row expected back.
            Db.Exec("INSERT INTO wuerp.commodity (code,name,deleted,moditime) VALUES ('G009','下架茶','Y',now()+interval '2 day')");
            JObject deleted = Ok(erp.GetDeletedCommodity(Api.AppKey, Api.Sign()));
            Assert.Equal(new[] { "G009" }, Codes(deleted["Data"]["commodityList"]));
        }

        [Fact]
        public void GetSortAndGetBrandsPageTheirRows()
        {
            // Two sorts at one per page give totalCount 2 and totalPage 2 with a single row. Brand
            // M3 is deleted, so the brands count only M1 and M2.
            JObject sorts = Ok(erp.GetSort(Api.AppKey, 1, 1, Api.Sign(1, 1)));
            Assert.Equal(2, (int)sorts["Data"]["totalCount"]);
            Assert.Equal(2, (int)sorts["Data"]["totalPage"]);
            Assert.Single(sorts["Data"]["sortList"]);
            JObject brands = Ok(erp.GetBrands(Api.AppKey, 1, 10, Api.Sign(1, 10)));
            Assert.Equal(new[] { "M1", "M2" }, Codes(brands["Data"]["brandList"]));
            Assert.Equal(2, (int)brands["Data"]["totalCount"]);
        }

        [Fact]
        public void GetCommdityShopPagesOneShopsPrices()
        {
            // Only S101's two price rows count, not S102's G001 row. At one row per page, page 2
            // reports totalPage 2.
            JObject page = Ok(erp.GetCommdityShop(Api.AppKey, 1, 10, "S101", Api.Sign(1, 10, "S101")));
            Assert.Equal(2, (int)page["Data"]["totalCount"]);
            Assert.Equal(new[] { "G001", "G002" }, Codes(page["Data"]["CommShopList"]));
            Assert.Equal(100.0, (double)page["Data"]["CommShopList"][0]["Price"]);
            Assert.Equal(2, (int)Ok(erp.GetCommdityShop(Api.AppKey, 2, 1, "S101", Api.Sign(2, 1, "S101")))["Data"]["totalPage"]);
        }

        [Fact]
        public void QueryPriceGivesSaleOrMemberPrice()
        {
            // Type 1 gives the price column (100) and type 2 the memprice column (90). G003 has no
            // S101 price row and is refused.
            Assert.Equal(100.0, (double)Ok(erp.QueryPrice(Api.AppKey, "S101", "G001", 1, Api.Sign("S101", "G001", 1)))["Data"]["Price"]);
            Assert.Equal(90.0, (double)Ok(erp.QueryPrice(Api.AppKey, "S101", "G001", 2, Api.Sign("S101", "G001", 2)))["Data"]["Price"]);
            Assert.Equal("商品信息错误", (string)Api.Read(erp.QueryPrice(Api.AppKey, "S101", "G003", 1, Api.Sign("S101", "G003", 1)))["Message"]);
        }

        [Fact]
        public void QueryStockAndPriceForOneCodeOrAList()
        {
            // Stock 8 is the sum of S101's two G001 rows (5 + 3). A comma list returns one row per
            // code in list order, and G002's −2 is passed through as it is.
            JObject one = Ok(erp.QueryStockAndPrice(Api.AppKey, "S101", "G001", 2, Api.Sign("S101", "G001", 2)));
            Assert.Equal(90.0, (double)one["Data"]["Price"]);
            Assert.Equal(8.0, (double)one["Data"]["Stock"]);
            JObject list = Ok(erp.QueryStockAndPrice(Api.AppKey, "S101", "G001,G002", 1, Api.Sign("S101", "G001,G002", 1)));
            Assert.Equal(new[] { "G001", "G002" }, Codes(list["Data"]["StockList"]));
            Assert.Equal(-2.0, (double)list["Data"]["StockList"][1]["Stock"]);
        }

        [Fact]
        public void QueryStockAndPriceByCodesRefusesAnUnknownGood()
        {
            // Rows follow the order of the codes given, G002 before G001. A single code without a
            // price row, here G003, fails the whole call, and the message names that code.
            JObject list = Ok(erp.QueryStockAndPriceByCodes(Api.AppKey, "S101", "G002,G001", 1, Api.Sign("S101", "G002,G001", 1)));
            Assert.Equal(new[] { "G002", "G001" }, Codes(list["Data"]["StockList"]));
            Assert.Equal(50.0, (double)list["Data"]["StockList"][0]["Price"]);
            JObject bad = Api.Read(erp.QueryStockAndPriceByCodes(Api.AppKey, "S101", "G001,G003", 1, Api.Sign("S101", "G001,G003", 1)));
            Assert.Equal("商品:G003 信息错误", (string)bad["Message"]);
        }

        [Fact]
        public void QueryStockOfAShopACentreAndEverywhere()
        {
            // S101 sees its own rows (8). C100 sums its shops S101 and S102 (8 + 4 = 12). H000
            // adds its own 10 to that (22).
            Assert.Equal(8.0, (double)Ok(erp.QueryStock(Api.AppKey, "S101", "G001", Api.Sign("S101", "G001")))["Data"]["Stock"]);
            Assert.Equal(12.0, (double)Ok(erp.QueryStock(Api.AppKey, "C100", "G001", Api.Sign("C100", "G001")))["Data"]["Stock"]);
            Assert.Equal(22.0, (double)Ok(erp.QueryStock(Api.AppKey, "H000", "G001", Api.Sign("H000", "G001")))["Data"]["Stock"]);
        }

        [Fact]
        public void QueryAccountStockSumsStockPerGood()
        {
            // G003, which has no stock rows, is not counted. G001 sums every organ (5 + 3 + 4 + 10
            // = 22). G002's only row is −2, yet it reports 0 here, unlike in QueryStockAndPrice.
            JObject page = Ok(erp.QueryAccountStock(Api.AppKey, 1, 10, Api.Sign(1, 10)));
            Assert.Equal(2, (int)page["Data"]["totalCount"]);
            Assert.Equal(new[] { "G001", "G002" }, Codes(page["Data"]["StockList"]));
            Assert.Equal(22.0, (double)page["Data"]["StockList"][0]["Stock"]);
            Assert.Equal(0.0, (double)page["Data"]["StockList"][1]["Stock"]);
        }

        [Fact]
        public void QueryPaymentTypeListsPaymentCodes()
        {
            // Code 03, the one payment row with option2 0, is left out.
            Assert.Equal(new[] { "01", "02" }, Codes(Ok(erp.QueryPaymentType(Api.AppKey, Api.Sign()))["Data"]["PaymentList"]));
        }

        [Fact]
        public void InputChecksRefuseBadPagesOrgansAndCodes()
        {
            // Page size must lie in 1–100, so 101 and 0 are both refused. A five-character organ,
            // an empty organ and an empty good code each get their own message.
            Assert.Equal("每页获取数据条数只能是：1-100", (string)Api.Read(erp.GetSort(Api.AppKey, 1, 101, Api.Sign(1, 101)))["Message"]);
            Assert.Equal("每页获取数据条数只能是：1-100", (string)Api.Read(erp.QueryAccountStock(Api.AppKey, 1, 0, Api.Sign(1, 0)))["Message"]);
            Assert.Equal("机构代码信息有误", (string)Api.Read(erp.GetCommdityShop(Api.AppKey, 1, 10, "S1010", Api.Sign(1, 10, "S1010")))["Message"]);
            Assert.Equal("机构代码信息有误", (string)Api.Read(erp.QueryPrice(Api.AppKey, "", "G001", 1, Api.Sign("", "G001", 1)))["Message"]);
            Assert.Equal("商品编码信息有误", (string)Api.Read(erp.QueryStock(Api.AppKey, "S101", "", Api.Sign("S101", "")))["Message"]);
            Assert.Equal("商品编码信息有误", (string)Api.Read(erp.QueryStockAndPrice(Api.AppKey, "S101", "", 1, Api.Sign("S101", "", 1)))["Message"]);
        }
    }
}
