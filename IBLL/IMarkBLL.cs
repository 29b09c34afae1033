using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// MarkBLL 接口
    /// </summary>
    public interface IMarkBLL
    {
        /// <summary>
        /// 获取促销信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        List<Mark> GetMark(string appKey, int pageIndex, int pageSize);
    }
}
