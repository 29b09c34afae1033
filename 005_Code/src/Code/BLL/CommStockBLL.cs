/*
 * Stock lookups for goods: a paged account-wide query and a single store-plus-code query, both
 * delegated as-is to the stock DAL obtained at construction.
 */
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 商品库存信息BLL
    /// </summary>
    public class CommStockBLL : ICommStockBLL
    {
        private ICommStockDAL CommStockDAL = Factory.CreateCommStockDAL();

        /// <summary>
        /// 查询账户商品库存信息
        /// </summary>
        /// <param name="appKey">账户编码</param>
        /// <returns></returns>
        public List<Comm_Stock> QueryAccountStock(string appKey, int pageIndex, int pageSize)
        {
            return CommStockDAL.QueryAccountStock(appKey, pageIndex, pageSize);
        }

        /// <summary>
        /// 查询商品库存
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public Comm_Stock QueryStock(string organ, string code)
        {
            // Returns one Comm_Stock for the store and code; the DAL decides what comes back when
            // no row matches.
            return CommStockDAL.QueryStock(organ, code);
        }
    }
}
