using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// CommodityBLL 接口
    /// </summary>
    public interface ICommodityBLL
    {
        /// <summary>
        /// 根据商品编码获取商品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Commodity GetCommodity(string code);

        /// <summary>
        /// 分页获取商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Commodity> GetCommodity(string appKey, int pageIndex, int pageSize);

        /// <summary>
        /// 获取商品捆绑关系
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Commodity_Chi> GetCommodityBinding(string appKey, int pageIndex, int pageSize);

        /// <summary>
        /// 查询已被删除的商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        List<Commodity> GetDeletedCommodity(string appKey);
    }
}
