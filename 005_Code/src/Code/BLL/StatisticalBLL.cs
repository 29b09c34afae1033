using IBLL;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 统计报表BLL
    /// </summary>
    public class StatisticalBLL : IStatisticalBLL
    {
        private IStatisticalDAL StatisticalDAL = Factory.CreateStatisticalDAL();
        /// <summary>
        /// 根据类型查询统计报表
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public object GetReport(string reportType,int pageIndex,int pageSize)
        {
            return StatisticalDAL.GetReport(reportType, pageIndex, pageSize);
        }
    }
}
