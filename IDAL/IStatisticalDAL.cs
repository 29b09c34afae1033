using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// StatisticalDAL 接口
    /// </summary>
    public interface IStatisticalDAL
    {
        /// <summary>
        /// 厂商获取统计信息
        /// </summary>
        /// <param name="reportType">报表类型</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        object GetReport(string reportType, Int32 pageIndex, Int32 pageSize);
    }
}
