using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// CommShopBLL 接口
    /// </summary>
    public interface ICommShopBLL
    {
        /// <summary>
        /// 获取商品开设资料
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Comm_Shop> GetCommShop(string appKey, int pageIndex, int pageSize);

        /// <summary>
        /// 获取门店的商品开设资料
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="organ">门店编码</param>
        /// <param name="pageIndex">页</param>
        /// <param name="pageSize">记录数</param>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        List<Comm_Shop> GetCommShop(string appKey, string organ, int pageIndex, int pageSize, out int dataCount);

        /// <summary>
        /// 获取商品价格
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="code"></param>
        /// <param name="priceType"></param>
        /// <returns></returns>
        Comm_Shop GetPrice(string organ, string code, int priceType);
    }
}
