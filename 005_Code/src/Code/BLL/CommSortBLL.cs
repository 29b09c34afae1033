using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 卡优惠分类BLL
    /// </summary>
    public class CommSortBLL : ICommSortBLL
    {
        private ICommSortDAL CommSortDAL = Factory.CreateCommSortDAL();

        /// <summary>
        /// 根据appKey获取商品类型并分页
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">页数</param>
        /// <returns></returns>
        public List<Comm_Sort> GetCommSort(string appKey, int pageIndex, int pageSize)
        {
            return CommSortDAL.GetCommSort(appKey, pageIndex, pageSize);
        }

    }
}
