/*
 * Pages through the category codes and names that eb_upload links to an appKey under the comm_sort
 * table name. Deleted categories are skipped and rows are ordered by modification time, using one
 * query against the ERP data source.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    /// <summary>
    /// 厂商商品类别业务类
    /// </summary>
    public class CommSortDAL : ICommSortDAL
    {
        /// <summary>
        /// 厂商获取上传商品类别信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        public List<Comm_Sort> GetCommSort(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            // TOP :rows START AT :filter returns at most :rows rows, starting at the 1-based row
            // :filter of the ordered result.
            string sql = @"SELECT  TOP :rows start at :filter c.CODE,c.NAME FROM wuerp.comm_sort c,wuerp.eb_upload e WHERE e.CODE=c.CODE AND c.DELETED='N' AND  e.APPKEY=:appKey AND TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            // filter is the first row of the page: pageIndex 3 with pageSize 20 gives (3-1)*20+1 =
            // 41, so the page holds rows 41 to 60.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                 new OdbcParameter("tabName","comm_sort")
            };

            return DAL.OdbcHelper.GetList<Comm_Sort>(conn, CommandType.Text, sql, para);
        }
    }
}
