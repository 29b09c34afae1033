/*
 * Pages through comm_shop price and stock-flag rows that have an eb_upload entry with the same
 * organ and code, under a table name the caller gives, ordered by organ and code.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    public class StatisticalDAL:IStatisticalDAL
    {
        /// <summary>
        /// 厂商获取统计信息
        /// </summary>
        /// <param name="reportType">报表类型</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        public object  GetReport(string reportType, Int32 pageIndex, Int32 pageSize)
        {
            // There is no appKey condition, so EXISTS matches uploads from any appKey. reportType
            // is used only as the TABLE_NAME value.
            string sql = @"SELECT TOP :rows start at :filter c.ORGAN,c.CODE,c.PRICE,c.MEMPRICE,c.IFSTOCK,c.Deleted FROM wuerp.comm_shop c WHERE EXISTS (SELECT 1 FROM wuerp.eb_upload e WHERE e.ORGAN=c.ORGAN AND e.CODE=c.CODE AND e.TABLE_NAME = :tabName) ORDER BY c.ORGAN,c.CODE";

            string conn = ConfigManage.GetErpDsn();

            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                 new OdbcParameter("tabName",reportType)
            };

            // Rows are always mapped to Comm_Shop, whatever reportType names.
            return DAL.OdbcHelper.GetList<Comm_Shop>(conn, CommandType.Text, sql, para);
        }
    }
}
