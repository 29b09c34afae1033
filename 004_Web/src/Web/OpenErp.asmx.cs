/*
 * Exposes an ASMX SOAP service through which an external client holding an appKey registers for
 * authorization, reads shop, commodity, category, brand, price and stock data, and imports,
 * queries or cancels orders and return slips. Every web method except RegisterAuth first passes
 * the appKey, the supplied signature, a method name string and its parameters to
 * AppKeyHelper.PostCheckSign. It then validates the inputs, calls a business-layer object built by
 * BLLFactory, and packs the result into a Dictionary that HttpJsonResult turns into the returned
 * JSON string. Failures also come back as strings: ErrorMsg100 after a failed signature check,
 * ErrorMsg200 in most places for bad input or missing records, and ErrorMsg500 with the exception
 * message after logging through ErrorLog. Paged methods share GetDataCount for total rows and page
 * count, and the two import methods decrypt their payload with AppKeyHelper.DecryptParamStr only
 * after the signature over the encrypted text has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using Web.Helper;
using Common;
using Model;
using System.Globalization;

namespace Web
{
    /// <summary>
    /// OpenErp 的摘要说明
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class OpenErp : System.Web.Services.WebService
    {
        /// <summary>
        /// Business-layer objects are obtained from BLLFactory when the service instance is
        /// constructed, and the methods below only call through these interfaces and never replace
        /// them. BaseBLL serves the row counts behind the shared paging helper GetDataCount.
        /// </summary>
        IBLL.IBaseBLL BaseBLL = BLLFactory.Factory.CreateBaseBLL();
        IBLL.IOrganBLL OrganBLL = BLLFactory.Factory.CreateOrganBLL();
        IBLL.ICommodityBLL CommodityBLL = BLLFactory.Factory.CreateCommodityBLL();
        IBLL.ICommSortBLL CommSortBLL = BLLFactory.Factory.CreateCommSortBLL();
        IBLL.ICommShopBLL CommShopBLL = BLLFactory.Factory.CreateCommShopBLL();
        IBLL.ICommStockBLL CommStockBLL = BLLFactory.Factory.CreateCommStockBLL();
        IBLL.IMarkBLL MarkBLL = BLLFactory.Factory.CreateMarkBLL();

        /// <summary>
        /// These are the order, payment-type and return-slip business objects used by the order
        /// region. ClientOrderBLL and SaleServiceBLL are both read (lookups and status) and written
        /// (import and cancel).
        /// </summary>
        IBLL.IClientOrderBLL ClientOrderBLL = BLLFactory.Factory.CreateClientOrderBLL();
        IBLL.IClientOrderPaymentBLL ClientOrderPaymentBLL = BLLFactory.Factory.CreateClientOrderPaymentBLL();
        IBLL.ISaleServiceBLL SaleServiceBLL = BLLFactory.Factory.CreateSaleServiceBLL();
        #region APPKEY注册接口

        /// <summary>
        /// APPKEY注册接口(参数正确时返回授权码，由客户端保存用于调用其它函数)
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="registerKey">密钥</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "注册并取得授权")]
        public string RegisterAuth(string appKey, string registerKey, string Sign)
        {
            // Unlike the other web methods, no PostCheckSign call comes first here.
            // AppKeyHelper.RegisterAuth receives the raw appKey, registerKey and Sign and decides
            // by itself whether registration succeeds.
            try
            {
                string authenKey;
                // The helper fills authenKey through the out parameter. The returned flag selects
                // the response code, 0 on success and -1 on refusal, and authenKey is passed as
                // the message text in both cases.
                bool flag = Helper.AppKeyHelper.RegisterAuth(appKey, registerKey, Sign, out authenKey);
                return Helper.HttpJsonResult.JsonMessage(appKey, flag, flag ? 0 : -1, authenKey);
            }
            catch (Exception ex)
            {
                // Exceptions are logged under the method name with only their message text, and
                // the same message goes back to the caller inside a 500-style JSON error.
                Common.ErrorLog.WriteLog("RegisterAuth", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        #endregion

        #region 获取店铺信息

        /// <summary>
        /// 获取店铺信息(获取ERP中所有机构和门店的列表数据)
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取门店信息")]
        public string GetShop(string appKey, string sign)
        {
            try
            {
                string errorMsg = "";
                // The sign check runs before any data access, and GetShop signs only the appKey
                // and method name because it takes no other parameters. A failed check returns
                // ErrorMsg100 with whatever text PostCheckSign wrote into errorMsg.
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetShop", ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                // The whole organ list comes back in one response, with no paging, under the key
                // organList.
                List<ErpOrgan> organList = OrganBLL.GetOrganList();
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("organList", organList);

                // Success replies use code 0 and a fixed message, and the Data dictionary keys
                // become the field names the client reads.
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取门店信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetShop", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取已删除店铺信息
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取已删除门店信息")]
        public string GetDeletedShop(string appKey, string sign)
        {
            try
            {
                string errorMsg = "";
                // This follows the same shape as GetShop but reads deleted organs, and it keeps
                // the organList key so one client model can parse both replies.
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetDeletedShop", ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                List<ErpOrgan> organList = OrganBLL.GetDeletedOrgan();
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("organList", organList);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取已删除门店信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetDeletedShop", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        #endregion

        #region 商品接口
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品信息")]
        public string GetCommodity(string appKey, int pageIndex, int pageSize, string sign)
        {
            try
            {
                string errorMsg = "";
                // pageIndex and pageSize are signed and checked as the client sent them, before
                // the clamping below can change pageIndex.
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetCommodity", ref errorMsg, pageIndex, pageSize))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                // A page index below 1 is treated as the first page rather than rejected. For
                // example, a request for page 0 or -3 returns page 1 and reports pageIndex 1.
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                // pageSize is limited to 1-100. Besides capping the response size, this keeps
                // GetDataCount from dividing by zero when it computes the page count.
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                int PageCount = 1;
                // This counts the rows of the commodity table and sets PageCount by ceiling
                // division. The initial value of 1 only satisfies the ref argument and is always
                // overwritten.
                int totalCount = GetCommodityCount(appKey, pageIndex, pageSize, ref PageCount);
                // The page itself is fetched separately from the count, so totalCount and the list
                // come from two different calls.
                List<Commodity> commoditylist = CommodityBLL.GetCommodity(appKey, pageIndex, pageSize);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                // dataCount is the number of items actually on this page, which can be less than
                // pageSize on the last page. For example, 205 rows at pageSize 100 give 5 items on
                // page 3.
                Data.Add("dataCount", commoditylist.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("commodityList", commoditylist);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetCommodity", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取单个商品详细信息
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="code">商品编码</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取单个商品详细信息")]
        public string GetCommodityInfo(string appKey, string code, string sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetCommodity", ref errorMsg, code))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                // An empty code is rejected only after the signature check, so a bad signature
                // takes precedence over a missing code in the reply.
                if (string.IsNullOrEmpty(code))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码不能为空");
                }
                // The single-code overload of GetCommodity is used, and its result is placed under
                // the commodity key as returned.
                Commodity commodity = CommodityBLL.GetCommodity(code);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("commodity", commodity);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品信息成功", Data);

            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetCommodityInfo", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取商品捆绑销售信息
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品捆绑销售信息")]
        public string GetCommodityBinding(string appKey, int pageIndex, int pageSize, string sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetCommodityBinding", ref errorMsg, pageIndex, pageSize))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                int PageCount = 1;
                // The page count comes from the commodityChi table count, while the list comes
                // from CommodityBLL.GetCommodityBinding. The list is sent under commodityList, the
                // same key GetCommodity uses.
                int totalCount = GetDataCount(appKey, pageIndex, pageSize, "commodityChi", ref PageCount);
                List<Commodity_Chi> commoditylist = CommodityBLL.GetCommodityBinding(appKey, pageIndex, pageSize);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                Data.Add("dataCount", commoditylist.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("commodityList", commoditylist);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品捆绑信息成功", Data);

            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetCommodityBinding", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取已删除的商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取已删除的商品信息")]
        public string GetDeletedCommodity(string appKey, string sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetDeletedCommodity", ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                // Deleted commodities are fetched for the appKey in one unpaged call. dataCount is
                // therefore the full list length, and no totalCount or totalPage keys are sent.
                List<Commodity> commodityList = CommodityBLL.GetDeletedCommodity(appKey);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("dataCount", commodityList.Count);
                Data.Add("commodityList", commodityList);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取已删除商品信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetDeletedCommodity", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取商品类别资料
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品类别资料")]
        public string GetSort(string appKey, int pageIndex, int pageSize, string sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetSort", ref errorMsg, pageIndex, pageSize))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                int PageCount = 1;
                // The category page count is based on the comm_sort table count, and the page is
                // returned under sortList.
                int totalCount = GetDataCount(appKey, pageIndex, pageSize, "comm_sort", ref PageCount);
                List<Comm_Sort> sortlist = CommSortBLL.GetCommSort(appKey, pageIndex, pageSize);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                Data.Add("dataCount", sortlist.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("sortList", sortlist);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品类别信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetSort", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取品牌信息
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取品牌信息")]
        public string GetBrands(string appKey, int pageIndex, int pageSize, string sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetBrands", ref errorMsg, pageIndex, pageSize))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                int PageCount = 1;
                // Brands are counted from the mark table and returned under brandList.
                int totalCount = GetDataCount(appKey, pageIndex, pageSize, "mark", ref PageCount);
                List<Mark> list = MarkBLL.GetMark(appKey, pageIndex, pageSize);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                Data.Add("dataCount", list.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("brandList", list);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取品牌信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetBrands", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取门店商品资料
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="organ">机构代码</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取门店商品资料")]
        public string GetCommdityShop(string appKey, int pageIndex, int pageSize, string organ, string sign)
        {
            try
            {
                string errorMsg = "";
                // organ is passed to the sign check after pageIndex and pageSize, so it is part of
                // the signed values for this method.
                if (!AppKeyHelper.PostCheckSign(appKey, sign, "GetCommdityShop", ref errorMsg, pageIndex, pageSize, organ))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                // Organ codes must be 1-4 characters long. The same bound is applied in
                // QueryPrice, both stock-and-price queries, and order and return validation.
                if (string.IsNullOrEmpty(organ) || organ.Length > 4)
                {
                    return HttpJsonResult.ErrorMsg100(appKey, "机构代码信息有误");
                }
                int PageCount = 1;
                int totalCount = GetDataCount(appKey, pageIndex, pageSize, "comm_shop", ref PageCount);
                // GetCommShop filters by organ and reports the matching row count through its out
                // parameter, which overwrites the value GetDataCount produced on the line above.
                List<Comm_Shop> list = CommShopBLL.GetCommShop(appKey, organ, pageIndex, pageSize, out totalCount);
                // PageCount is recomputed by ceiling division from the organ-specific total. For
                // example, 250 rows at pageSize 100 give (250 + 99) / 100 = 3, and 0 rows give 0.
                PageCount = (totalCount + pageSize - 1) / pageSize;
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                Data.Add("dataCount", list.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("CommShopList", list);

                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取门店商品资料信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("GetCommdityShop", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }


        #endregion

        #region 实时特价接口
        /// <summary>
        /// 商品价格查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="organ">机构代码</param>
        /// <param name="Code">商品编码</param>
        /// <param name="PriceType">查询类型，1：售价，2：会员价</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "商品价格查询")]
        public string QueryPrice(string appKey, string organ, string Code, int PriceType, string Sign)
        {
            try
            {
                // Begin and end timestamps with fractional seconds are written through ErrorLog,
                // giving a timing trace for successful calls. Early returns and exceptions skip
                // the end entry.
                Common.ErrorLog.WriteLog("QueryPrice_Begin", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffff"));
                string errorMsg = "";
                // organ, Code and PriceType are all signed, and PriceType is passed straight to
                // CommShopBLL.GetPrice.
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryPrice", ref errorMsg, organ, Code, PriceType))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(organ) || organ.Length > 4)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "机构代码信息有误");
                }
                // Commodity codes must be 1-18 characters long, the same bound as Prod_id in order
                // and return lines.
                if (string.IsNullOrEmpty(Code) || Code.Length > 18)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }
                Comm_Shop comm_Shop = CommShopBLL.GetPrice(organ, Code, PriceType);
                // A null result from GetPrice is reported as a 200-style error rather than as an
                // empty price.
                if (comm_Shop == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品信息错误");
                }
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Organ", organ);
                Data.Add("Code", Code);
                // Negative prices are sent as their absolute value, so a stored -12.50 is returned
                // as 12.50. OrigPrice is filled from the same expression, so both keys always
                // carry equal values.
                Data.Add("Price", comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price);
                Data.Add("OrigPrice", comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price);

                Common.ErrorLog.WriteLog("QueryPrice_End", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:ffff"));
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品价格信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryPrice", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取商品库存以及价格查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="organ">机构代码</param>
        /// <param name="Code">商品编码</param>
        /// <param name="PriceType">查询类型，1：售价，2：会员价</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品库存以及价格查询")]
        public string QueryStockAndPrice(string appKey, string organ, string Code, int PriceType, string Sign)
        {
            try
            {
                // The begin and end markers bracket the whole call in the log, and a call that
                // returns early writes only the begin marker.
                Common.ErrorLog.WriteLog("Begin", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryStockAndPrice", ref errorMsg, organ, Code, PriceType))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(organ) || organ.Length > 4)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "机构代码信息有误");
                }
                if (string.IsNullOrEmpty(Code))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }

                // Code may hold one code or a comma-separated list. A string without commas yields
                // a one-element array and takes the single-code branch below.
                string[] CodeArray = Code.Split(',');
                if (CodeArray.Length == 0)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }

                Dictionary<string, object> Data = new Dictionary<string, object>();

                Data.Add("Organ", organ);

                // With exactly one element, the response carries flat Code, Price, OrigPrice and
                // Stock keys beside Organ. With more elements, it carries a StockList array
                // instead, so clients must handle both shapes.
                if (CodeArray.Length == 1)
                {
                    // Code is used as-is here because, having no comma, it equals CodeArray[0].
                    // Both a price row and a stock row must exist, or the call fails.
                    Comm_Shop comm_Shop = CommShopBLL.GetPrice(organ, Code, PriceType);
                    Comm_Stock comm_Stock = CommStockBLL.QueryStock(organ, Code);
                    if (comm_Shop == null || comm_Stock == null)
                    {
                        return HttpJsonResult.ErrorMsg200(appKey, "商品信息错误");
                    }

                    Data.Add("Code", Code);
                    Data.Add("Price", comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price);
                    Data.Add("OrigPrice", comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price);
                    Data.Add("Stock", comm_Stock.Stock);

                }
                else
                {
                    List<object> obj = new List<object>();

                    // Empty segments are skipped, so "A,,B" queries A and B. A trailing comma, as
                    // in "A,", still takes this branch and returns a StockList holding only A.
                    for (int i = 0; i < CodeArray.Length; i++)
                    {
                        string newCode = CodeArray[i];
                        if (!string.IsNullOrEmpty(newCode))
                        {
                            Comm_Shop comm_Shop = CommShopBLL.GetPrice(organ, newCode, PriceType);
                            Comm_Stock comm_Stock = CommStockBLL.QueryStock(organ, newCode);
                            // The first code without a price or stock row ends the loop and
                            // returns an error naming that code, and results collected for earlier
                            // codes are discarded.
                            if (comm_Shop == null || comm_Stock == null)
                            {
                                return HttpJsonResult.ErrorMsg200(appKey, "商品:" + newCode + " 信息错误");
                            }
                            // Each entry is an anonymous object with the same field names as the
                            // single-code reply, and its prices are made non-negative the same
                            // way.
                            obj.Add(new
                            {
                                Code = newCode,
                                Price = comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price,
                                OrigPrice = comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price,
                                Stock = comm_Stock.Stock
                            });
                        }
                    }

                    Data.Add("StockList", obj);
                }


                Common.ErrorLog.WriteLog("End", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryStockAndPrice", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取同一机构下多个商品库存以及价格查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="organ">机构代码</param>
        /// <param name="Codes">商品编码集合,逗号隔开【示例：商品编码,商品编码,……】</param>
        /// <param name="PriceType">查询类型，1：售价，2：会员价</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取同一机构下多个商品库存以及价格查询")]
        public string QueryStockAndPriceByCodes(string appKey, string organ, string Codes, int PriceType, string Sign)
        {
            try
            {
                Common.ErrorLog.WriteLog("Begin", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryStockAndPrice", ref errorMsg, organ, Codes, PriceType))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(organ) || organ.Length > 4)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "机构代码信息有误");
                }
                if (string.IsNullOrEmpty(Codes))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }

                // Unlike QueryStockAndPrice, this method always returns the StockList array, even
                // for one code. For example, Codes "A" gives a StockList with one entry.
                string[] CodeArray = Codes.Split(',');
                if (CodeArray.Length == 0)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }

                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Organ", organ);
                List<object> obj = new List<object>();
                for (int i = 0; i < CodeArray.Length; i++)
                {
                    string Code = CodeArray[i];
                    // Blank segments from doubled or trailing commas are skipped. The first code
                    // lacking a price or stock row ends the call with an error naming it.
                    if (!string.IsNullOrEmpty(Code))
                    {
                        Comm_Shop comm_Shop = CommShopBLL.GetPrice(organ, Code, PriceType);
                        Comm_Stock comm_Stock = CommStockBLL.QueryStock(organ, Code);
                        if (comm_Shop == null || comm_Stock == null)
                        {
                            return HttpJsonResult.ErrorMsg200(appKey, "商品:" + Code + " 信息错误");
                        }
                        obj.Add(new
                        {
                            Code = Code,
                            Price = comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price,
                            OrigPrice = comm_Shop.Price < 0 ? -comm_Shop.Price : comm_Shop.Price,
                            Stock = comm_Stock.Stock
                        });
                    }
                }
                Data.Add("StockList", obj);


                Common.ErrorLog.WriteLog("End", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryStockAndPriceByCodes", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }


        #endregion

        #region 实时库存

        /// <summary>
        /// 商品即时库存查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="organ">机构代码</param>
        /// <param name="Code">商品编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "商品即时库存查询")]
        public string QueryStock(string appKey, string organ, string Code, string Sign)
        {
            try
            {
                string errorMsg = "";
                // Code is checked with the same 1-18 character bound as the price queries, and
                // organ is passed straight to CommStockBLL.QueryStock.
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryStock", ref errorMsg, organ, Code))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Code) || Code.Length > 18)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品编码信息有误");
                }

                // A null stock record becomes a 200-style error. Otherwise the stock value is
                // echoed back with the organ and code the client sent.
                Comm_Stock comm_Stock = CommStockBLL.QueryStock(organ, Code);
                if (comm_Stock == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "商品信息错误");
                }
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Organ", organ);
                Data.Add("Code", Code);
                Data.Add("Stock", comm_Stock.Stock);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品即时库存信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryStock", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 商品账库存查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="pageIndex">第几页，1页开始</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "商品账库存查询")]
        public string QueryAccountStock(string appKey, int pageIndex, int pageSize, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryAccountStock", ref errorMsg, pageIndex, pageSize))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                if (pageSize < 1 || pageSize > 100)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "每页获取数据条数只能是：1-100");
                }
                int PageCount = 1;
                // Book-stock paging is based on the cur_stock table count, while the rows come
                // from CommStockBLL.QueryAccountStock for the same appKey and page.
                int totalCount = GetDataCount(appKey, pageIndex, pageSize, "cur_stock", ref PageCount);

                List<Comm_Stock> comm_Stocklist = CommStockBLL.QueryAccountStock(appKey, pageIndex, pageSize);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("totalCount", totalCount);
                Data.Add("dataCount", comm_Stocklist.Count);
                Data.Add("pageIndex", pageIndex);
                Data.Add("totalPage", PageCount);
                Data.Add("StockList", comm_Stocklist);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取商品账库存信息成功", Data);


            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryAccountStock", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }
        #endregion

        #region 订单接口

        /// <summary>
        /// 订单导入
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Orders">订单信息json格式加密的</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "订单导入")]
        public string ImportOrders(string appKey, string Orders, string Sign)
        {
            try
            {
                string errorMsg = "";
                // The signature covers the still-encrypted Orders text, and decryption with the
                // appKey happens only after the check passes.
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "ImportOrders", ref errorMsg, Orders))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                Orders = AppKeyHelper.DecryptParamStr(appKey, Orders);
                // The decrypted text is deserialized as a list of Client_Order_Fath, and a null
                // result is handled below as bad data.
                List<Client_Order_Fath> clientOrder = JSONSerializer.Deserialize<List<Client_Order_Fath>>(Orders);
                // hasError starts true and is set to false on any validation failure. Only a true
                // value lets the import go ahead.
                bool hasError = true;
                // A batch must hold 1 to 20 orders, and a null, empty or oversized list is
                // rejected before any single order is examined.
                if (clientOrder == null || clientOrder.Count > 20 || clientOrder.Count == 0)
                {
                    hasError = false;
                    errorMsg = "订单数据有误";
                }
                else
                {
                    // Orders are validated in list order, and the loop stops at the first failing
                    // one. errorMsg then carries only that order's message, and nothing is
                    // imported.
                    foreach (Client_Order_Fath OrderFath in clientOrder)
                    {
                        if (!IsOrderOk(OrderFath, ref errorMsg))
                        {
                            hasError = false;
                            break;
                        }
                    }
                }

                if (!hasError)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, errorMsg);
                }
                // The order ids are logged before import, joined with "','", so ids A and B are
                // written as A','B.
                Common.ErrorLog.WriteLog("ImportOrders", "导入订单号：" + string.Join("','", clientOrder.ConvertAll<string>(delegate(Client_Order_Fath g) { return g.Id; }).ToArray()));
                // The whole batch is validated before ClientOrderBLL.ImportOrders is called once
                // with every order. Its failure text comes back through errorMsg and is appended
                // to the reply.
                if (!ClientOrderBLL.ImportOrders(clientOrder, ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "导入订单失败,原因：" + errorMsg);
                }

                return HttpJsonResult.JsonMessage(appKey, true, 0, "导入订单信息成功");
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("ImportOrders", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 获取系统付款方式信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="Sign"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取系统付款方式信息")]
        public string QueryPaymentType(string appKey, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryPaymentType", ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }

                // Payment types are returned in full, with no paging, under PaymentList.
                List<Payment> list = ClientOrderPaymentBLL.GetPaymentCode();
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("PaymentList", list);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取系统付款方式信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryPaymentType", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// Checks one decoded order and its lines against field rules. It writes the message for
        /// the first rule broken and returns false, and it only reads the order.
        /// </summary>
        private bool IsOrderOk(Client_Order_Fath order, ref string message)
        {
            // Order ids must be 1-32 characters long, the same bound CancelOrder, QueryOrderStatus
            // and QueryOrderDelivery apply to the Id they receive.
            if (string.IsNullOrEmpty(order.Id) || order.Id.Length > 32)
            {
                message = "订单编码信息错误";
                return false;
            }
            DateTime result = DateTime.MinValue;

            // Busdate is already a DateTime. It is formatted with the "yyyy-MM-dd hh:mm:ss"
            // pattern and parsed back with that pattern, and the null provider means the current
            // culture is used.
            if (!DateTime.TryParseExact(order.Busdate.ToString("yyyy-MM-dd hh:mm:ss"), "yyyy-MM-dd hh:mm:ss", null, DateTimeStyles.None, out result))
            {
                message = "订单日期格式错误";
                return false;
            }
            if (string.IsNullOrEmpty(order.Organ) || order.Organ.Length > 4)
            {
                message = "订单机构信息错误";
                return false;
            }
            // Payment_Statu and Pay_Type each accept only 0 or 1, and any other value rejects the
            // order.
            if (order.Payment_Statu != 0 && order.Payment_Statu != 1)
            {
                message = "订单付款状态信息错误";
                return false;
            }

            if (order.Pay_Type != 0 && order.Pay_Type != 1)
            {
                message = "订单付款类型信息错误";
                return false;
            }

            // Goods totals, freight and points may be zero but not negative, and nothing here
            // compares them with each other or with the line sums.
            if (order.Payable_money < 0 || order.Real_money < 0
                || order.Payable_freight < 0 || order.Real_freight < 0
                || order.Sum_integral < 0)
            {
                message = "订单货款信或运费信息错误";
                return false;
            }
            // An order needs at least one line, and each line then needs a Prod_id of 1-18
            // characters.
            if (order.OrderChis == null || order.OrderChis.Count == 0)
            {
                message = "订单商品信息为空";
                return false;
            }
            foreach (Client_Order_Chi OrderChi in order.OrderChis)
            {
                if (string.IsNullOrEmpty(OrderChi.Prod_id) || OrderChi.Prod_id.Length > 18)
                {
                    message = "订单商品编码信息错误";
                    return false;
                }
                // Each line's amount, prices, line sum and points must be non-negative, and the
                // first bad line rejects the whole order.
                if (OrderChi.Amount < 0 || OrderChi.Price < 0 || OrderChi.Real_Price < 0 || OrderChi.Sum_Price < 0 || OrderChi.Integral < 0)
                {
                    message = "订单商品规格、数量、价格、积分信息错误";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Id">订单编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "取消订单")]
        public string CancelOrder(string appKey, string Id, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "CancelOrder", ref errorMsg, Id))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Id) || Id.Length > 32)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "订单编码信息有误");
                }
                // The order is looked up first, so an unknown Id gets its own message, and its
                // Send_statu decides whether cancellation may go ahead.
                Client_Order_Fath fath = ClientOrderBLL.GetClientOrder(Id);
                if (fath == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "没有该订单");
                }
                // An order whose Send_statu is 1 is refused. Any other value goes on to
                // ClientOrderBLL.CancelOrder, and a false result from it is reported as a failure.
                if (fath.Send_statu == 1)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "订单已发货，取消订单失败");
                }
                if (!ClientOrderBLL.CancelOrder(Id))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "取消订单失败");
                }
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Id", Id);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "取消成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("CancelOrder", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 订单状态查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Id">订单编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "订单状态查询")]
        public string QueryOrderStatus(string appKey, string Id, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryOrderStatus", ref errorMsg, Id))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Id) || Id.Length > 32)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "订单编码信息有误");
                }
                Client_Order_Fath fath = ClientOrderBLL.GetClientOrder(Id);
                if (fath == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "没有该订单");
                }
                // The status is read as "code|text", so "3|abc" gives Code "3" and Status "abc".
                // An empty or null result leaves Code at "0" and passes msg through unchanged as
                // Status.
                string msg = ClientOrderBLL.QueryOrderStatus(Id);
                string Code = "0";
                if (!string.IsNullOrEmpty(msg))
                {
                    if (msg.Split('|') != null && msg.Split('|').Length != 0)
                    {
                        Code = msg.Split('|')[0];
                        msg = msg.Split('|')[1];
                    }
                }

                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Id", Id);
                Data.Add("Code", Code);
                Data.Add("Status", msg);
                // Logistics is filled from the order's Add_id, as read by the earlier
                // GetClientOrder lookup.
                Data.Add("Logistics", fath.Add_id);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取订单状态信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryOrderStatus", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }
        /// <summary>
        /// 退换货单状态查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Id">退换货单编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "退换货单状态查询")]
        public string QuerySaleServiceStatus(string appKey, string Id, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QuerySaleServiceStatus", ref errorMsg, Id))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Id) || Id.Length > 32)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "退货单编码信息有误");
                }
                // The return slip is loaded first, so an unknown Id is reported separately from a
                // slip that exists but has no workflow status.
                Sale_Service_Fath fath = SaleServiceBLL.GetSaleService(Id);
                if (fath == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "没有该退换货单");
                }
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Id", Id);
                // A negative Ispass marks a rejected slip. The reply uses the slip's own Statu as
                // Code with a fixed rejection text, and QuerySaleServiceStatus is not consulted.
                if (fath.Ispass < 0)
                {
                    
                    Data.Add("Code", fath.Statu); 
                    Data.Add("Status", "退货单申请已被拒绝");
                    return HttpJsonResult.JsonMessage(appKey, true, 0, "退货单申请已被拒绝",Data);
                }
                // Otherwise the status string is split as "code|text", as in QueryOrderStatus. An
                // empty status returns a 200-style error saying the slip has no workflow
                // information.
                string msg = SaleServiceBLL.QuerySaleServiceStatus(Id);
                string Code = "0";
                if (!string.IsNullOrEmpty(msg) && msg.Split('|') != null && msg.Split('|').Length != 0)
                {
                    Code = msg.Split('|')[0];
                    msg = msg.Split('|')[1];

                    Data.Add("Code", Code);
                    Data.Add("Status", msg);
                    return HttpJsonResult.JsonMessage(appKey, true, 0, "获取退换货单状态信息成功", Data);
                }
                return HttpJsonResult.ErrorMsg200(appKey, "该退换货单无流程信息");
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QuerySaleServiceStatus", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }

        /// <summary>
        /// 订单发货查询
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Id">订单编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "订单发货查询")]
        public string QueryOrderDelivery(string appKey, string Id, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "QueryOrderDelivery", ref errorMsg, Id))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Id) || Id.Length > 32)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "订单编码信息有误");
                }
                Client_Order_Fath fath = ClientOrderBLL.GetClientOrder(Id);
                if (fath == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "没有该订单");
                }
                // The delivery status is returned as the integer ClientOrderBLL.QueryOrderDelivery
                // reports, and the lookup above only guards against unknown ids.
                int Status = ClientOrderBLL.QueryOrderDelivery(Id);
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Id", Id);
                Data.Add("Status", Status);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "获取订单发货信息成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("QueryOrderDelivery", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }


        /// <summary>
        /// 退货单导入
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="ReturnInfos">退货单信息json格式加密,最多20条</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "退货单导入")]
        public string ImportReturnInfo(string appKey, string ReturnInfos, string Sign)
        {
            try
            {
                string errorMsg = "";
                // As in ImportOrders, the signature is checked over the encrypted ReturnInfos
                // string, which is decrypted only afterwards.
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "ImportReturnInfo", ref errorMsg, ReturnInfos))
                {
                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                ReturnInfos = AppKeyHelper.DecryptParamStr(appKey, ReturnInfos);
                List<Sale_Service_Fath> info = JSONSerializer.Deserialize<List<Sale_Service_Fath>>(ReturnInfos);
                bool hasError = true;
                // A batch of 1 to 20 return slips is required. Each slip is then checked by
                // IsReturnOk, and the first failure stops the import.
                if (info == null || info.Count == 0 || info.Count > 20)
                {
                    hasError = false;
                    errorMsg = "退货单数据有误";

                }
                else
                {
                    foreach (Sale_Service_Fath Fath in info)
                    {
                        if (!IsReturnOk(Fath, ref errorMsg))
                        {
                            hasError = false;
                            break;
                        }
                    }
                }

                if (!hasError)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, errorMsg);
                }
                // Slip ids are logged under the ImportOrders tag, joined with "','" the same way
                // as order ids.
                Common.ErrorLog.WriteLog("ImportOrders", "导入退货单号：" + string.Join("','", info.ConvertAll<string>(delegate(Sale_Service_Fath g) { return g.Id; }).ToArray()));
                // ImportSaleService receives the whole validated batch in one call and reports its
                // failure text through errorMsg.
                if (!SaleServiceBLL.ImportSaleService(info, ref errorMsg))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "退货单导入失败,原因：" + errorMsg);
                }

                return HttpJsonResult.JsonMessage(appKey, true, 0, "退货单导入成功");
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("ImportReturnInfo", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }
        /// <summary>
        /// Validates one return slip for ImportReturnInfo. It stops at the first broken rule,
        /// writes that rule's message and returns false.
        /// </summary>
        public bool IsReturnOk(Sale_Service_Fath data, ref string message)
        {
            // The slip Id and OrderId only need to be non-empty here.
            if (string.IsNullOrEmpty(data.Id))
            {
                message = "退货单编码信息错误";
                return false;
            }
            DateTime result = DateTime.MinValue;

            // Busdate gets the same format-and-parse round trip as in IsOrderOk.
            if (!DateTime.TryParseExact(data.Busdate.ToString("yyyy-MM-dd hh:mm:ss"), "yyyy-MM-dd hh:mm:ss", null, DateTimeStyles.None, out result))
            {
                message = "退货单日期格式错误";
                return false;
            }
            if (string.IsNullOrEmpty(data.OrderId))
            {
                message = "订单编码格式错误";
                return false;
            }
            // Srv_type and Buyer_state each accept 0 or 1, while Ispass accepts -1, 0 or 1.
            // QuerySaleServiceStatus treats a negative Ispass as a rejected slip.
            if (data.Srv_type != 0 && data.Srv_type != 1)
            {
                message = "单据类型信息错误";
                return false;
            }
            if (data.Buyer_state != 0 && data.Buyer_state != 1)
            {
                message = "收货状态信息错误";
                return false;
            }
            if (string.IsNullOrEmpty(data.Organ) || data.Organ.Length > 4)
            {
                message = "销售门店编码信息错误";
                return false;
            }

            // The reason text must be 1-500 characters long.
            if (string.IsNullOrEmpty(data.Reason) || data.Reason.Length > 500)
            {
                message = "买家退换货原因信息错误";
                return false;
            }
            if (data.Ispass != 0 && data.Ispass != 1 && data.Ispass != -1)
            {
                message = "退换货是否同意信息错误";
                return false;
            }
            if (data.ReturnChis == null || data.ReturnChis.Count == 0)
            {
                message = "退货单商品信息错误";
                return false;
            }
            // Each line needs a Prod_id of 1-18 characters and a non-negative amount, prices, sum
            // and points. These are the same bounds as order lines, with Rece_Price in place of
            // Real_Price.
            foreach (Sale_Service_Chi chi in data.ReturnChis)
            {
                if (string.IsNullOrEmpty(chi.Prod_id) || chi.Prod_id.Length > 18)
                {
                    message = "退货单商品编码信息错误";
                    return false;
                }
                if (chi.Amount < 0 || chi.Price < 0 || chi.Rece_Price < 0 || chi.Sum_Price < 0 || chi.Integral < 0)
                {
                    message = "退货单商品退货数量、售价、退货价、商品总价、所得积分信息错误";
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 退货单取消
        /// </summary>
        /// <param name="appKey">客户唯一的appKey值</param>
        /// <param name="Id">第三方订单编码</param>
        /// <param name="Sign">参数签名值</param>
        /// <returns></returns>
        [WebMethod(Description = "退货单取消")]
        public string CancelReturnInfo(string appKey, string Id, string Sign)
        {
            try
            {
                string errorMsg = "";
                if (!AppKeyHelper.PostCheckSign(appKey, Sign, "CancelReturnInfo", ref errorMsg, Id))
                {

                    return HttpJsonResult.ErrorMsg100(appKey, errorMsg);
                }
                if (string.IsNullOrEmpty(Id) || Id.Length > 32)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "第三方订单编码信息有误");
                }
                // The slip must exist before cancellation, and its Seller_state is read to decide
                // whether cancellation may proceed.
                Sale_Service_Fath fath = SaleServiceBLL.GetSaleService(Id);
                if (fath == null)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "该退货单不存在");
                }
                // A slip with Seller_state 1 is refused. Any other value goes on to
                // SaleServiceBLL.CancelSaleService, and a false result from it is reported as a
                // failure.
                if (fath.Seller_state == 1)
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "该退货单已完成，取消失败");
                }
                if (!SaleServiceBLL.CancelSaleService(Id))
                {
                    return HttpJsonResult.ErrorMsg200(appKey, "退货单取消失败");
                }
                Dictionary<string, object> Data = new Dictionary<string, object>();
                Data.Add("Id", Id);
                return HttpJsonResult.JsonMessage(appKey, true, 0, "退货单取消成功", Data);
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("CancelReturnInfo", ex.Message);
                return HttpJsonResult.ErrorMsg500(appKey, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 获取商品数量
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页多少条数据</param>
        /// <param name="PageCount"></param>
        /// <returns></returns>
        private int GetCommodityCount(string appKey, int pageIndex, int pageSize, ref int PageCount)
        {
            // Commodity counting is GetDataCount bound to the commodity table.
            return GetDataCount(appKey, pageIndex, pageSize, "commodity", ref PageCount);
        }
        /// <summary>
        /// Shared paging helper that asks BaseBLL for the row count of tableName for the appKey,
        /// passing pageIndex through as well. It sets PageCount from that count and returns the
        /// count itself.
        /// </summary>
        private int GetDataCount(string appKey, int pageIndex, int pageSize, string tableName, ref int PageCount)
        {
            int totalCount = BaseBLL.GetDataCount(appKey, tableName, pageIndex);
            // This is ceiling division: 205 rows at pageSize 100 give (205 + 99) / 100 = 3 pages,
            // exactly 200 give 2, and 0 rows give 0. pageSize is always 1-100 here because every
            // caller rejects other sizes first.
            PageCount = (totalCount + pageSize - 1) / pageSize;
            return totalCount;
        }
    }
}
