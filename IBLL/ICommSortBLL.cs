using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// CommSortBLL 接口
    /// </summary>
    public interface ICommSortBLL
    {
        /// <summary>
        /// 根据appKey获取商品类型并分页
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">页数</param>
        /// <returns></returns>
        List<Comm_Sort> GetCommSort(string appKey, int pageIndex, int pageSize);
    }
}
