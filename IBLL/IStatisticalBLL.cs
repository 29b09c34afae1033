using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// StatisticalBLL 接口
    /// </summary>
    public interface IStatisticalBLL
    {
        /// <summary>
        /// 根据类型查询统计报表
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        object GetReport(string reportType,int pageIndex,int pageSize);
    }
}
