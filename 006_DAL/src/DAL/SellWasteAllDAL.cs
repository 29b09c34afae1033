/*
 * Reads sales lines from the current-day table and from monthly history tables. Each read runs
 * against every comma-separated connection string from ConfigManage.GetErpDsn, and the results are
 * appended in that order. Queries use :name markers that OdbcHelper turns into positional
 * parameters, and rows become entities through their reader constructors. Paging and totals for
 * the spend list are computed in memory after all connections are read, while the MD5 lookup and
 * update use only the first connection string.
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
    /// <summary>
    /// 销售明细（当日流水 sell_waste_day 与历史流水 wuhis.sell_waste_allYYYYMM）
    /// </summary>
    public class SellWasteAllDAL : ISellWasteAllDAL
    {
        /// <summary>
        /// 查询某张小票的销售明细
        /// </summary>
        /// <param name="organ">门店</param>
        /// <param name="BeginDate">销售日期</param>
        /// <param name="receipt">小票号</param>
        /// <param name="posId">POS机号</param>
        public List<Sell_Waste_All> GetSellWasteAll(string organ, string BeginDate, string receipt, string posId)
        {
            // The sale date's month picks the history table: the yyyyMM format turns a date in the
            // fifth month into a suffix ending in 05, so only that month's table is searched. A
            // BeginDate that cannot be parsed throws here.
            string month = Convert.ToDateTime(BeginDate).ToString("yyyyMM");
            List<Sell_Waste_All> list = new List<Sell_Waste_All>();
            // The same query runs on each connection string, so a receipt found in several
            // databases appears once per database.
            foreach (string dsn in ConfigManage.GetErpDsn().Split(','))
            {
                // UNION ALL keeps the day rows and the history rows side by side. The left joins
                // keep sales lines whose store or commodity has no match, leaving their names
                // null.
                string sql = @"select s.organ,o.name organName,s.selldate,s.selltime,s.posid,s.receid,s.receipt,s.code,c.name,s.amount,s.sum_sell,s.sum_disc,s.agio,s.price,s.type,s.state,s.payment,s.integral 
from sell_waste_day s left join wumaster.organ o on o.organ = s.organ left join wuerp.commodity c on c.code = s.code 
where s.organ = :organ and s.selldate = :sellDate and s.receipt = :receipt and s.posid = :posId 
union all 
select s.organ,o.name organName,s.selldate,s.selltime,s.posid,s.receid,s.receipt,s.code,c.name,s.amount,s.sum_sell,s.sum_disc,s.agio,s.price,s.type,s.state,s.payment,s.integral 
from wuhis.sell_waste_all" + month + @" s left join wumaster.organ o on o.organ = s.organ left join wuerp.commodity c on c.code = s.code 
where s.organ = :organ1 and s.selldate = :sellDate1 and s.receipt = :receipt1 and s.posid = :posId1";
                // Each marker has its own entry; the copies ending in 1 feed the history half of
                // the union.
                OdbcParameter[] para = {
                    new OdbcParameter("organ", organ), new OdbcParameter("sellDate", BeginDate),
                    new OdbcParameter("receipt", receipt), new OdbcParameter("posId", posId),
                    new OdbcParameter("organ1", organ), new OdbcParameter("sellDate1", BeginDate),
                    new OdbcParameter("receipt1", receipt), new OdbcParameter("posId1", posId)
                };
                list.AddRange(OdbcHelper.GetList<Sell_Waste_All>(dsn, CommandType.Text, sql, para));
            }
            return list;
        }

        /// <summary>
        /// 分页查询会员消费流水（小票汇总），返回 data、MoneySum、totalCount
        /// </summary>
        public Dictionary<string, object> GetSpendList(string cardID, string BeginDate, string EndDate, int pageIndex, int pageSize, string Receipt)
        {
            // SellWasteDayDAL.SellWasteAllOf builds the history source for the date range, and its
            // result is spliced into the FROM clause of the second half.
            string history = SellWasteDayDAL.SellWasteAllOf(Convert.ToDateTime(BeginDate), Convert.ToDateTime(EndDate));
            List<Sell_Waste_Day> list = new List<Sell_Waste_Day>();
            foreach (string dsn in ConfigManage.GetErpDsn().Split(','))
            {
                // An empty receipt makes the :receipt = '' test true and removes the receipt
                // filter. Rows are grouped per receipt, so each result is one ticket total, and
                // UNION drops identical totals that appear in both halves.
                string sql = @"select e.cardid,e.organ,e.selldate,max(e.selltime) selltime,e.posid,e.receid,e.receipt,sum(e.sum_sell) sum_sell 
from sell_waste_day e where e.selldate between :beginDate and :endDate and e.cardid = :cardId and (:receipt = '' or e.receipt = :receipt1) and e.type in ('单品销售','退货','更正') 
group by e.organ,e.cardid,e.posid,e.selldate,e.receipt,e.receid 
union 
select e.cardid,e.organ,e.selldate,max(e.selltime) selltime,e.posid,e.receid,e.receipt,sum(e.sum_sell) sum_sell 
from " + history + @" e where e.selldate between :beginDate1 and :endDate1 and e.cardid = :cardId1 and (:receipt2 = '' or e.receipt = :receipt3) and e.type in ('单品销售','退货','更正') 
group by e.organ,e.cardid,e.posid,e.selldate,e.receipt,e.receid";
                // A null Receipt is sent as an empty string so it selects all receipts; bound as
                // NULL, both tests would be unknown and no row would match.
                OdbcParameter[] para = {
                    new OdbcParameter("beginDate", BeginDate), new OdbcParameter("endDate", EndDate), new OdbcParameter("cardId", cardID),
                    new OdbcParameter("receipt", Receipt ?? ""), new OdbcParameter("receipt1", Receipt ?? ""),
                    new OdbcParameter("beginDate1", BeginDate), new OdbcParameter("endDate1", EndDate), new OdbcParameter("cardId1", cardID),
                    new OdbcParameter("receipt2", Receipt ?? ""), new OdbcParameter("receipt3", Receipt ?? "")
                };
                list.AddRange(OdbcHelper.GetList<Sell_Waste_Day>(dsn, CommandType.Text, sql, para));
            }
            // Sorting and paging happen after all databases are merged. With pageIndex 2 and
            // pageSize 10, the first 10 tickets are skipped and the next 10 are taken, newest sale
            // date and time first.
            List<Sell_Waste_Day> page = list.OrderByDescending(s => s.selldate).ThenByDescending(s => s.selltime)
                .Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            // MoneySum and totalCount cover every matching ticket, not only the returned page, so
            // they stay the same whichever page is requested.
            return new Dictionary<string, object>() { { "data", page }, { "MoneySum", list.Sum(s => s.sumsell) }, { "totalCount", list.Count } };
        }

        /// <summary>
        /// 查询小票，并组装成报表格式（开票明细）
        /// </summary>
        /// <param name="scanNo">小票号</param>
        public List<T_Report> QueryReportInfo(string scanNo)
        {
            List<T_Report> list = new List<T_Report>();
            foreach (string dsn in ConfigManage.GetErpDsn().Split(','))
            {
                // Only the current-day table is read. Lines for one commodity on the receipt are
                // summed into a single report row that takes the highest unit price, and grouping
                // by store keeps each store's lines apart.
                string sql = @"select s.code,c.name goodsName,c.tax_code taxClassificationCode,c.spec specificationModel,c.unit meteringUnit,sum(s.amount) quantity,max(s.price) unitPrice,sum(s.sum_sell) invoiceAmount,c.tax_rate taxRateValue,sum(s.sum_disc) discountAmount,s.organ,t.name sortname 
from sell_waste_day s,wuerp.commodity c left join wuerp.comm_sort t on t.code = c.sort 
where s.code = c.code and s.receipt = :scanNo and s.type in ('单品销售','退货','更正') 
group by s.code,c.name,c.tax_code,c.spec,c.unit,c.tax_rate,s.organ,t.name";
                OdbcParameter[] para = { new OdbcParameter("scanNo", scanNo) };
                // Rows from each database are appended, so the same commodity can appear once per
                // database.
                list.AddRange(OdbcHelper.GetList<T_Report>(dsn, CommandType.Text, sql, para));
            }
            return list;
        }

        /// <summary>
        /// 查询小票的md5码
        /// </summary>
        public Sell_Waste_MD5 QueryReportMd5(string receipt, string posid, string selldate, string md5)
        {
            string sql = @"SELECT * FROM wuerp.sell_waste_md5 WHERE receipt=:receipt AND posid=:posid AND selldate=:selldate AND md5=:md5";
            OdbcParameter[] para = {
                new OdbcParameter("receipt", receipt), new OdbcParameter("posid", posid),
                new OdbcParameter("selldate", selldate), new OdbcParameter("md5", md5)
            };
            // Only the first connection string is queried; GetSingle returns null when no row
            // matches all four values.
            return OdbcHelper.GetSingle<Sell_Waste_MD5>(ConfigManage.GetErpDsn().Split(',')[0], CommandType.Text, sql, para);
        }

        /// <summary>
        /// 更新MD5对应小票为已开票
        /// </summary>
        public bool UpdateMD5(string MD5)
        {
            string sql = @"UPDATE wuerp.sell_waste_md5 SET ifinvo='Y' WHERE md5=:md5";
            OdbcParameter[] para = { new OdbcParameter("md5", MD5) };
            // The result is true when at least one row on the first connection was marked as
            // invoiced; an unknown md5 gives false.
            return OdbcHelper.ExecuteNonQuery(ConfigManage.GetErpDsn().Split(',')[0], CommandType.Text, sql, para) > 0;
        }
    }
}
