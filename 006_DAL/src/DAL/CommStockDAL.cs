/*
 * Reads stock levels from the ERP database in two ways. QueryAccountStock pages through the codes
 * an appKey has in eb_upload under cur_stock, summing cur_stock amounts per code and showing
 * negative totals as 0. QueryStock first reads the organ's NATURE to choose which organs to ask
 * about. It then calls wuerp.fn_comm_stock once per organ and adds the results into a single
 * Comm_Stock.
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
    /// 厂商商品库存业务
    /// </summary>
    public class CommStockDAL : ICommStockDAL
    {
        /// <summary>
        /// 查询厂商卡号下的商品库存情况
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Comm_Stock> QueryAccountStock(string appKey, Int32 pageIndex, Int32 pageSize)
        {
            string conn = ConfigManage.GetErpDsn();

            // The CASE clamps a code's summed AMOUNT at 0, so a total of -5 is returned as 0.
            // After grouping each code appears once, and ordering by code gives each page a fixed
            // place in the result.
            string sql = @"SELECT TOP :rows start at :filter e.CODE,CASE WHEN SUM(c.AMOUNT) < 0 THEN 0 ELSE SUM(c.AMOUNT) END STOCK FROM wuerp.cur_stock c,wuerp.eb_upload e WHERE e.CODE=c.CODE AND  e.APPKEY=:appKey AND TABLE_NAME = :tabName GROUP BY e.CODE ORDER BY e.CODE "; ;
            // The page start follows (pageIndex-1)*pageSize+1, so pageIndex 1 starts at row 1.
            OdbcParameter[] para = new OdbcParameter[]
            {
                new OdbcParameter("rows",pageSize),
                new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                new OdbcParameter("appKey",appKey),
                 new OdbcParameter("tabName","cur_stock")
            };
            return DAL.OdbcHelper.GetList<Comm_Stock>(conn, CommandType.Text, sql, para);
        }
        /// <summary>
        /// 查询门店库存情况
        /// </summary>
        /// <param name="organ">门店编号</param>
        /// <param name="code">商品编号</param>
        /// <returns></returns>
        public Comm_Stock QueryStock(string organ, string code)
        {
            string conn = ConfigManage.GetErpDsn();
            // Each entry is one organ to query, and an empty entry stands for the all-organs case.
            // If the list stays empty, no stock query runs and Stock ends as 0.
            List<string> list = new List<string>();
            string sqlCheck = @"SELECT NATURE FROM wumaster.organ WHERE ORGAN=:organ";
            string sqlChecks = @"SELECT ORGAN,NAME FROM wumaster.organ WHERE CenterId=:organ";
            string sql = @"SELECT wuerp.fn_comm_stock(:code,:organ,0,0)";
            if (string.IsNullOrEmpty(organ))
            { list.Add(""); }
            else
            {
                // NATURE sets the scope: 0 adds one empty entry, 1 adds the organs whose CenterId
                // equals this organ, and any other value adds this organ alone. A null result
                // leaves the list empty.
                object nature = DAL.OdbcHelper.ExecuteScalar(conn, CommandType.Text, sqlCheck, new OdbcParameter("organ", organ));
                if (nature != null)
                {
                    if (Convert.ToInt32(nature) == 0)
                    {  //机构
                        list.Add("");
                    }
                    else if (Convert.ToInt32(nature) == 1)
                    {  //门店
                        // For example, three organs under this CenterId lead to three
                        // fn_comm_stock calls whose results are added together.
                        List<ErpOrgan> organList = OdbcHelper.GetList<ErpOrgan>(conn, CommandType.Text, sqlChecks, new OdbcParameter("organ", organ));
                        foreach (ErpOrgan organM in organList)
                        {
                            list.Add(organM.Organ);
                        }
                    }
                    else
                    {
                        list.Add(organ);
                    }
                }
            }

            double stock = 0;
            foreach (string str in list)
            {
                // An empty entry is passed to fn_comm_stock as "%" in place of an organ code.
                OdbcParameter[] para ={ new OdbcParameter("code", code),new OdbcParameter("organ", string.IsNullOrEmpty(str) ? "%" : str) };
                object result = DAL.OdbcHelper.ExecuteScalar(conn, CommandType.Text, sql, para);
                stock = stock + Convert.ToDouble(result);
            }

            Comm_Stock cs = new Comm_Stock()
            {
                Code = code,
                Stock = stock
            };

            return cs;
        }
    }
}
