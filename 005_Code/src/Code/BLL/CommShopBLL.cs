using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// os商品资料分店
    /// </summary>
    public class CommShopBLL : ICommShopBLL
    {
        private ICommShopDAL CommShopDAL = Factory.CreateCommShopDAL();

        /// <summary>
        /// 获取商品开设资料
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Comm_Shop> GetCommShop(string appKey, int pageIndex, int pageSize)
        {
            return CommShopDAL.GetCommShop(appKey, pageIndex, pageSize);
        }

        /// <summary>
        /// 获取门店的商品开设资料
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="organ">门店编码</param>
        /// <param name="pageIndex">页</param>
        /// <param name="pageSize">记录数</param>
        /// <param name="dataCount"></param>
        /// <returns></returns>
        public List<Comm_Shop> GetCommShop(string appKey, string organ, int pageIndex, int pageSize, out int dataCount)
        {
            return CommShopDAL.GetCommShop(appKey, organ, pageIndex, pageSize, out dataCount);
        }

        /// <summary>
        /// 获取商品价格
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="code"></param>
        /// <param name="priceType"></param>
        /// <returns></returns>
        public Comm_Shop GetPrice(string organ, string code, int priceType)
        {
            return CommShopDAL.GetPrice( organ, code, priceType);
        }



    }
}
