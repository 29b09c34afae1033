using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// CommStockDAL 接口
    /// </summary>
    public interface ICommStockDAL
    {
        /// <summary>
        /// 查询厂商卡号下的商品库存情况
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Comm_Stock> QueryAccountStock(string appKey, Int32 pageIndex, Int32 pageSize);

        /// <summary>
        /// 查询门店库存情况
        /// </summary>
        /// <param name="organ">门店编号</param>
        /// <param name="code">商品编号</param>
        /// <returns></returns>
        Comm_Stock QueryStock(string organ, string code);
    }
}
