using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// CommodityDAL 接口
    /// </summary>
    public interface ICommodityDAL
    {
        /// <summary>
        /// 分页获取厂商上传的变更商品信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页上限条数</param>
        /// <returns></returns>
        List<Commodity> GetCommodity(string appKey, Int32 pageIndex, Int32 pageSize);

        /// <summary>
        /// 分页获取商品组合信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Commodity_Chi> GetCommodityBinding(string appKey, Int32 pageIndex, Int32 pageSize);

        /// <summary>
        /// 根据商品编码获取商品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Commodity GetCommodityInfo(string code);

        /// <summary>
        /// 获取删除的商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        List<Commodity> GetDeletedCommodity(string appKey);
    }
}
