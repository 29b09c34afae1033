/*
 * Reads shop-level price rows from comm_shop in the ERP database. Both GetCommShop overloads page
 * through rows that eb_upload links to an appKey under the comm_shop table name. The second also
 * restricts to one organ and reports the total match count through an out parameter. GetPrice
 * returns one non-deleted row whose PRICE column is computed by fn_comm_price for the requested
 * price type.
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
    /// 商品价格、盘点信息业务
    /// </summary>
    public class CommShopDAL : ICommShopDAL
    {
        /// <summary>
        /// 厂商获取本地所有上传价格信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <returns></returns>
        public List<Comm_Shop> GetCommShop(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            // Rows join eb_upload on both organ and code, so an upload entry for one organ does
            // not bring in the same code at other organs. Deleted rows are not filtered out, and
            // the Deleted column is returned with each row.
            string sql = @"SELECT  TOP :rows start at :filter c.ORGAN,c.CODE,c.PRICE,c.MEMPRICE,c.IFSTOCK,c.Deleted FROM wuerp.comm_shop c,wuerp.eb_upload e WHERE c.ORGAN=e.ORGAN AND c.CODE=e.CODE AND  e.APPKEY=:appKey AND TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            // With pageIndex 2 and pageSize 50, filter is (2-1)*50+1 = 51.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                 new OdbcParameter("tabName","comm_shop")
            };

            return DAL.OdbcHelper.GetList<Comm_Shop>(conn, CommandType.Text, sql, para);
        }

        /// <summary>
        /// 厂商获取本地所有上传价格信息
        /// </summary>
        /// <param name="appKey">厂商编码</param>
        /// <param name="organ">机构</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">当前页数量上限</param>
        /// <param name="dataCount">总条数</param>
        /// <returns></returns>
        public List<Comm_Shop> GetCommShop(string appKey, string organ, Int32 pageIndex, Int32 pageSize, out int dataCount)
        {
            // The count uses the same joins and conditions as the page query but no TOP or
            // ordering, so dataCount covers all pages. For example, 230 matches with pageSize 50
            // means five pages.
            string sqlCount = @"SELECT Count(1) FROM wuerp.comm_shop c,wuerp.eb_upload e WHERE c.ORGAN=e.ORGAN AND c.CODE=e.CODE " +
                 " AND  e.APPKEY=:appKey AND c.ORGAN=:organ AND TABLE_NAME = :tabName ";
            string sql = @"SELECT  TOP :rows start at :filter c.ORGAN,c.CODE,c.PRICE,c.MEMPRICE,c.IFSTOCK,c.Deleted FROM wuerp.comm_shop c,wuerp.eb_upload e WHERE c.ORGAN=e.ORGAN AND c.CODE=e.CODE " +
                " AND  e.APPKEY=:appKey AND c.ORGAN=:organ AND TABLE_NAME = :tabName ORDER BY c.MODITIME";

            string conn = ConfigManage.GetErpDsn();

            // One parameter array serves both queries, though the count query has no :rows or
            // :filter placeholders.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                new OdbcParameter("organ",organ),
                 new OdbcParameter("tabName","comm_shop")
            };

            // The count runs first, so dataCount is set before the page is read. Convert.ToInt32
            // of a null result gives 0.
            dataCount = Convert.ToInt32(DAL.OdbcHelper.ExecuteScalar(conn, CommandType.Text, sqlCount, para));
            return DAL.OdbcHelper.GetList<Comm_Shop>(conn, CommandType.Text, sql, para);
        }

        /// <summary>
        /// 获取商品价格信息
        /// </summary>
        /// <param name="organ">机构</param>
        /// <param name="code">商品编码</param>
        /// <param name="priceType">价格类型</param>
        /// <returns></returns>
        public Comm_Shop GetPrice(string organ, string code, int priceType)
        {
            // fn_comm_price receives the row's organ and code plus the price type, and its result
            // is returned as PRICE. MEMPRICE and IFSTOCK come straight from the row.
            string sql = @"SELECT c.ORGAN,c.CODE,(fn_comm_price(c.ORGAN,c.CODE,:type)) PRICE,c.MEMPRICE,c.IFSTOCK FROM wuerp.comm_shop c WHERE c.ORGAN=:organ AND c.CODE=:code AND c.DELETED='N'";
            string conn = ConfigManage.GetErpDsn();

            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("type",priceType),
                new OdbcParameter("organ",organ),
                new OdbcParameter("code",code)
            };

            // GetSingle maps the row matched by organ and code; deleted rows are excluded by the
            // DELETED='N' condition.
            return DAL.OdbcHelper.GetSingle<Comm_Shop>(conn, CommandType.Text, sql, para);
        }
    }
}
