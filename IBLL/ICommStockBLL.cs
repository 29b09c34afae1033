using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// CommStockBLL 接口
    /// </summary>
    public interface ICommStockBLL
    {
        /// <summary>
        /// 查询账户商品库存信息
        /// </summary>
        /// <param name="appKey">账户编码</param>
        /// <returns></returns>
        List<Comm_Stock> QueryAccountStock(string appKey, int pageIndex, int pageSize);

        /// <summary>
        /// 查询商品库存
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        Comm_Stock QueryStock(string organ, string code);
    }
}
