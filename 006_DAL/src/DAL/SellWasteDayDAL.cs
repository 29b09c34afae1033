/*
 * Queries sales receipts from every data source listed in the comma-separated ERP DSN and merges
 * the rows. SpendBrefQuery finds one card's receipts in a date range, reading both the day table
 * and the monthly history tables that SellWasteAllOf joins into one subquery. It also sums their
 * amounts per source into a grand total. QuerySellWasteDay lists receipts from the day table only,
 * optionally narrowed by receipt and POS number, within a date-time range.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;

namespace DAL
{
    public class SellWasteDayDAL : ISellWasteDayDAL
    {
        public Dictionary<string, object> SpendBrefQuery(string organ, DateTime beginDate, DateTime endDate, string crdID, string receipt, string posID)
        {
            string conn = ConfigManage.GetErpDsn();
            List<Sell_Waste_Day> list = new List<Sell_Waste_Day>();

            // The DSN setting may hold several data sources separated by commas, and each one is
            // queried in turn with the same SQL.
            string[] str = conn.Split(',');

            // This is built once before the loop because the date range, and so the set of monthly
            // tables, is the same for every source.
            string history = SellWasteAllOf(beginDate, endDate);

            decimal totalMoney = 0;
            //依次查询每个数据源并汇总结果
            foreach (string s in str)
            {
                // Both halves group lines into receipts and give each receipt the sum of sum_sell
                // over its 单品销售, 退货 and 更正 lines. UNION drops rows that appear identically in both
                // the day table and the history tables.
                string sql = @"select e.cardid,e.organ,e.selldate,max(e.selltime) selltime,e.PosID, e.receipt,(select  sum(sum_sell) 
from sell_waste_day x where x.organ = e.organ and x.posid = e.posid and x.selldate = e.selldate and x.receipt = e.receipt and x.type in ('单品销售', '退货', '更正')) as sum_sell 
from sell_waste_day  e where  e.selldate between :beginDate and :endDate and cardid = :cardId  group by e.organ,e.cardid,e.posid,e.selldate,e.receipt,e.receid  
union
select e.cardid,e.organ,e.selldate,max(e.selltime) selltime,e.PosID, e.receipt,(select  sum(sum_sell) from " + history + @" x 
where x.organ = e.organ and x.posid = e.posid and x.selldate = e.selldate and x.receipt = e.receipt and x.type in ('单品销售', '退货', '更正')) as sum_sell from " + history + @" e 
where e.selldate between :beginDate1 and :endDate1 and e.cardid =:cardId1  group by e.organ,e.cardid,e.posid,e.selldate,e.receipt,e.receid";

                // Dates are sent as yyyy-MM-dd, so the time of day is dropped and both end days
                // count in full. The second half repeats the values under names ending in 1, so
                // each placeholder has its own parameter.
                OdbcParameter[] para ={ 
                                      new OdbcParameter("beginDate",beginDate.ToString("yyyy-MM-dd")),
                                      new OdbcParameter("endDate",endDate.ToString("yyyy-MM-dd")),
                                      new OdbcParameter("cardId",crdID),
                                      new OdbcParameter("beginDate1",beginDate.ToString("yyyy-MM-dd")),
                                      new OdbcParameter("endDate1",endDate.ToString("yyyy-MM-dd")),
                                      new OdbcParameter("cardId1",crdID)
                                   };


                list.AddRange(DAL.OdbcHelper.GetList<Sell_Waste_Day>(s, CommandType.Text, sql, para));

                // Wrapping the same query as a derived table sums sum_sell over exactly the
                // receipts returned from this source, with the same parameters.
                string sqlSum = "select Sum(sum_sell) from(" + sql + ") t";
                object obj = DAL.OdbcHelper.ExecuteScalar(s, CommandType.Text, sqlSum, para);
                //先判断是否为数字
                decimal temp = 0;
                // A null or DBNull result becomes an empty string, so TryParse fails and temp
                // stays 0. A source with no receipts therefore adds nothing.
                decimal.TryParse(Convert.ToString(obj), out temp);
                totalMoney = totalMoney + temp;
            }


            // Callers read the combined rows under "data" and the total across all sources under
            // "MoneySum".
            return new Dictionary<string, object>() { { "data", list }, { "MoneySum", totalMoney } };
        }

        /// <summary>
        /// 期间所跨各月的历史流水表（wuhis.sell_waste_allYYYYMM）合为一个子查询
        /// </summary>
        internal static string SellWasteAllOf(DateTime beginDate, DateTime endDate)
        {
            string sql = "";
            // Starting on the first of beginDate's month means any endDate inside a month includes
            // that month. The sql == "" test makes the loop run at least once, giving one table
            // even when endDate is earlier. Example: a mid-November beginDate and an early-January
            // endDate yield the November, December and January tables.
            for (DateTime month = new DateTime(beginDate.Year, beginDate.Month, 1); sql == "" || month <= endDate; month = month.AddMonths(1))
            {
                sql += (sql == "" ? "" : " union all ") + "select * from wuhis.sell_waste_all" + month.ToString("yyyyMM");
            }
            // The parentheses let the union follow FROM with an alias, as SpendBrefQuery uses it.
            return "(" + sql + ")";
        }



        /// <summary>
        /// 查询某一时间段的小票信息
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="receipt"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public List<Sell_Waste_Day> QuerySellWasteDay(DateTime beginDate, DateTime endDate, string receipt, string posID)
        {
            string conn = ConfigManage.GetErpDsn();
            List<Sell_Waste_Day> list = new List<Sell_Waste_Day>();

            string[] str = conn.Split(',');

            // Only the day table is read here, on each data source in turn.
            foreach (string s in str)
            {
                // An empty receipt or posId turns that filter off. HAVING joins selldate and
                // selltime into one datetime and compares it with the range to the second.
                string sql = @"select cardid,organ,selldate,max(selltime) selltime,posid,receid,receipt,sum(sum_sell) sum_sell from sell_waste_day where type in ('单品销售','退货','更正') and (:receipt = '' or receipt = :receipt1) and (:posId = '' or posid = :posId1) group by organ,selldate,cardid,posid,receid,receipt having convert(datetime,(convert(char,selldate,23)+' '+convert(char,selltime,14))) between :beginDate and :endDate;";

                // Null inputs become "", which turns off the matching filter. Each placeholder has
                // its own parameter, so receipt and posId each appear twice.
                OdbcParameter[] para ={
                                      new OdbcParameter("receipt",receipt ?? ""),
                                      new OdbcParameter("receipt1",receipt ?? ""),
                                      new OdbcParameter("posId",posID ?? ""),
                                      new OdbcParameter("posId1",posID ?? ""),
                                      new OdbcParameter("beginDate",beginDate.ToString("yyyy-MM-dd HH:mm:ss")),
                                      new OdbcParameter("endDate",endDate.ToString("yyyy-MM-dd HH:mm:ss"))
                                   };

                list.AddRange(DAL.OdbcHelper.GetList<Sell_Waste_Day>(s, CommandType.Text, sql, para));
            }

            return list;

        }
    }
}
