using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// CommShopDAL 接口
    /// </summary>
    public interface ICommShopDAL
    {
        /// <summary>
        /// 厂商获取本地所有上传价格信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        List<Comm_Shop> GetCommShop(string appKey, Int32 pageIndex, Int32 pageSize);

        /// <summary>
        /// 厂商获取本地所有上传价格信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="organ">机构</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <param name="dataCount">总条数</param>
        /// <returns></returns>
        List<Comm_Shop> GetCommShop(string appKey, string organ, Int32 pageIndex, Int32 pageSize, out int dataCount);

        /// <summary>
        /// 获取商品价格信息
        /// </summary>
        /// <param name="organ">机构</param>
        /// <param name="code">商品编码</param>
        /// <param name="priceType">价格类型</param>
        /// <returns></returns>
        Comm_Shop GetPrice(string organ, string code, int priceType);
    }
}
