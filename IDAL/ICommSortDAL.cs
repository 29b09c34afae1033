using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// CommSortDAL 接口
    /// </summary>
    public interface ICommSortDAL
    {
        /// <summary>
        /// 厂商获取上传商品类别信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        List<Comm_Sort> GetCommSort(string appKey, Int32 pageIndex, Int32 pageSize);
    }
}
