/*
 * Reads commodity master data from the ERP database. GetCommodity and GetCommodityBinding page
 * through non-deleted commodities and bundle members that eb_upload links to an appKey.
 * GetCommodityInfo fetches one non-deleted commodity by code. GetDeletedCommodity lists
 * commodities flagged deleted after the time that eb_table records for the appKey. Each method
 * opens its own queries and no state is shared between them.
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
    /// 商品信息处理
    /// </summary>
    public class CommodityDAL : ICommodityDAL
    {
        /// <summary>
        /// 分页获取厂商上传的变更商品信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页上限条数</param>
        /// <returns></returns>
        public List<Commodity> GetCommodity(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            // Ordering by MODITIME keeps pages in modification order. filter follows
            // (pageIndex-1)*pageSize+1, so page 1 starts at row 1.
            string sql = @"SELECT  TOP :rows start at :filter c.CODE,c.NAME,c.SPEC,c.UNIT,c.CONVERSION,c.JJFS,c.SORT,c.MARK,c.PRODUCER,c.KEEPDAY FROM wuerp.commodity c,wuerp.eb_upload e WHERE e.CODE=c.CODE AND c.DELETED='N' AND  e.APPKEY=:appKey AND TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                new OdbcParameter("tabName","commodity")
            };

            return DAL.OdbcHelper.GetList<Commodity>(conn, CommandType.Text, sql, para);
        }
        /// <summary>
        /// 分页获取商品组合信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Commodity_Chi> GetCommodityBinding(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            // Bundles match on CODE_ASS, so the appKey's uploaded codes select bundle rows. Each
            // row gives one member CODE with its AMOUNT.
            string sql = @"SELECT  TOP :rows start at :filter c.CODE_ASS,c.CODE,c.AMOUNT FROM wuerp.commodity_chi c,wuerp.eb_upload e WHERE e.CODE=c.CODE_ASS AND c.DELETED='N' AND  e.APPKEY=:appKey AND e.TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            // The upload table name used here is commodityChi, which differs from the table name
            // commodity_chi.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                  new OdbcParameter("tabName","commodityChi")
            };

            return DAL.OdbcHelper.GetList<Commodity_Chi>(conn, CommandType.Text, sql, para);
        }
        /// <summary>
        /// 根据商品编码获取商品信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Commodity GetCommodityInfo(string code)
        {
            // Deleted commodities are excluded, so a code marked DELETED='Y' gives no row.
            string sql = @"SELECT c.CODE,c.NAME,c.SPEC,c.UNIT,c.CONVERSION,c.JJFS,c.SORT,c.MARK,c.PRODUCER,c.KEEPDAY FROM wuerp.commodity c WHERE c.CODE=:code AND c.DELETED='N'";
            string conn = ConfigManage.GetErpDsn();

            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("code",code)
            };

            return DAL.OdbcHelper.GetSingle<Commodity>(conn, CommandType.Text, sql, para);
        }

        /// <summary>
        /// 获取删除的商品信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        public List<Commodity> GetDeletedCommodity(string appKey)
        {
            string conn = ConfigManage.GetErpDsn();

            // LAST_TIME stored for this appKey and the commodity table becomes the lower bound of
            // the deletion query.
            string sqlTime = @"SELECT LAST_TIME FROM wuerp.eb_table WHERE APPKEY=:appKey AND TABLE_NAME=:tabName";

            OdbcParameter[] para = { new OdbcParameter("appKey", appKey), new OdbcParameter("tabName", "commodity") };
            object lastTime = DAL.OdbcHelper.ExecuteScalar(conn, CommandType.Text, sqlTime, para);

            // This query is neither paged nor tied to appKey: every commodity with DELETED='Y'
            // modified after the bound is returned.
            string sql = @"SELECT c.CODE,c.NAME,c.SPEC,c.UNIT,c.CONVERSION,c.JJFS,c.SORT,c.MARK,c.PRODUCER,c.KEEPDAY FROM wuerp.commodity c WHERE c.DELETED='Y' AND c.MODITIME > :lastTime";
            // With no eb_table row the scalar is null, and the bound falls back to the fixed
            // literal in the code, so all deleted commodities modified after it are returned.
            para = new OdbcParameter[]
            {
                new OdbcParameter("lastTime",lastTime==null?"1970-01-01 00:00:00":lastTime)
            };
            return DAL.OdbcHelper.GetList<Commodity>(conn, CommandType.Text, sql, para);
        }
    }
}
