/*
 * Pages through the brand codes and names that have an upload record for the given appKey. It
 * builds a query with :name markers and hands it to OdbcHelper.GetList, which maps each row to a
 * Mark.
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
    /// 品牌信息
    /// </summary>
    public class MarkDAL : IMarkDAL
    {
        /// <summary>
        /// 厂商获取上传品牌信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        public List<Mark> GetMark(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            // Only undeleted marks are returned, ordered by modification time; TOP sets the page
            // size and START AT sets the 1-based first row.
            string sql = @"SELECT  TOP :rows start at :filter c.CODE,c.NAME FROM wuerp.mark c,wuerp.eb_upload e WHERE e.CODE=c.CODE AND c.DELETED='N' AND  e.APPKEY=:appKey AND e.TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            // With pageIndex 3 and pageSize 20, START AT is (3-1)*20+1 = 41, so rows 41 to 60 are
            // read; pageIndex counts from 1.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                new OdbcParameter("tabName","mark")
            };

            return DAL.OdbcHelper.GetList<Mark>(conn, CommandType.Text, sql, para);
        }
    }
}
