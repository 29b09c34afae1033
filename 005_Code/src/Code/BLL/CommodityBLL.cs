using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 商品资料BLL
    /// </summary>
    public class CommodityBLL : ICommodityBLL
    {
        private ICommodityDAL CommodityDAL = Factory.CreateCommodityDAL();

        /// <summary>
        /// 根据商品编码获取商品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Commodity GetCommodity(string code)
        {
            return CommodityDAL.GetCommodityInfo(code);
        }

        /// <summary>
        /// 分页获取商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Commodity> GetCommodity(string appKey, int pageIndex, int pageSize)
        {
            return CommodityDAL.GetCommodity(appKey, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取商品捆绑关系
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Commodity_Chi> GetCommodityBinding(string appKey, int pageIndex, int pageSize)
        {
            return CommodityDAL.GetCommodityBinding(appKey, pageIndex, pageSize);
        }

        /// <summary>
        /// 查询已被删除的商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        public List<Commodity> GetDeletedCommodity(string appKey)
        {
            return CommodityDAL.GetDeletedCommodity(appKey);
        }
    }
}
