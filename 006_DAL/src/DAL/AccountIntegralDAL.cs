/*
 * Reads and writes rows of the member points ledger in vellelix.account_integral over ODBC, using
 * the CRM data source. Balances are computed as sums of sum_integral multiplied by state, so each
 * row adds its points times its state value. QueryOverdueIntg combines the balance with per-day
 * totals for one card over a date range. Listings left-join organ to add the organ name. The
 * insert path writes all rows of a batch in one transaction.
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
    /// 会员积分流水（vellelix.account_integral）
    /// </summary>
    public class AccountIntegralDAL : IAccountIntegralDAL
    {
        /// <summary>
        /// 获取会员积分余额及时间段内按日期汇总的积分
        /// </summary>
        public OverdueIntgInfo QueryOverdueIntg(string guestid, string cardFace, DateTime _startDate, DateTime _endDate)
        {
            string dsn = ConfigManage.GetCrmDsn();
            OverdueIntgInfo info = new OverdueIntgInfo();
            // The balance covers every card and every date of the guest. The daily list below is
            // filtered to one card face and the given date range.
            info.AllIntg = GetSumIntegral(guestid);
            // BETWEEN includes both end dates. The dates are passed as yyyy-MM-dd text, so any
            // time part of _startDate or _endDate is dropped.
            string sql = @"SELECT busdate DateInfo,sum(sum_integral*state) OverdueIntg FROM vellelix.account_integral WHERE guest_id=:guestid AND card_face=:cardFace AND busdate BETWEEN :startDate AND :endDate GROUP BY busdate ORDER BY busdate";
            OdbcParameter[] parms = {
                new OdbcParameter("guestid", guestid),
                new OdbcParameter("cardFace", cardFace),
                new OdbcParameter("startDate", _startDate.ToString("yyyy-MM-dd")),
                new OdbcParameter("endDate", _endDate.ToString("yyyy-MM-dd"))
            };
            info.Overdues = OdbcHelper.GetList<OverdueIntgItem>(dsn, CommandType.Text, sql, parms);
            // The busdate text of each row is parsed into Date with Convert.ToDateTime, which
            // follows the current culture and throws on text it cannot parse.
            info.Overdues.ForEach(o => o.Date = Convert.ToDateTime(o.DateInfo));
            return info;
        }

        /// <summary>
        /// 查询流水中的积分明细表中单据流水
        /// </summary>
        public List<Account_Integral> GetIntegralDetail(string organ, string busDate, string billid)
        {
            // Because of the LEFT JOIN, organName is null for rows whose organ_id has no matching
            // organ code.
            string sql = @"SELECT a.*,o.name organName FROM vellelix.account_integral a LEFT JOIN organ o ON o.code=a.organ_id WHERE a.organ_id=:organ AND a.busdate=:busDate AND a.billid=:billid";
            OdbcParameter[] parms = {
                new OdbcParameter("organ", organ),
                new OdbcParameter("busDate", busDate),
                new OdbcParameter("billid", billid)
            };
            return OdbcHelper.GetList<Account_Integral>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 分页查询会员积分流水，issum_integral为True时按单据汇总积分
        /// </summary>
        public List<Account_Integral> GetAccountIntegralList(string guestid, string cardFace, string BeginDate, string EndDate, int pageIndex, int pageSize, bool issum_integral)
        {
            // Both variants page with TOP rows START AT filter. In the summed form, rows sharing
            // busdate, billid, organ and state collapse into one row that takes the largest
            // acc_time and resume values. A bill with rows in two states therefore appears twice.
            string sql = issum_integral
                ? @"SELECT TOP :rows start at :filter a.busdate,max(a.acc_time) acc_time,a.billid,a.organ_id,o.name organName,sum(a.sum_price) sum_price,sum(a.disc_price) disc_price,sum(a.sum_integral) sum_integral,max(a.resume) resume,a.state FROM vellelix.account_integral a LEFT JOIN organ o ON o.code=a.organ_id WHERE a.guest_id=:guestid AND a.card_face=:cardFace AND a.busdate BETWEEN :beginDate AND :endDate GROUP BY a.busdate,a.billid,a.organ_id,o.name,a.state ORDER BY acc_time DESC"
                : @"SELECT TOP :rows start at :filter a.*,o.name organName FROM vellelix.account_integral a LEFT JOIN organ o ON o.code=a.organ_id WHERE a.guest_id=:guestid AND a.card_face=:cardFace AND a.busdate BETWEEN :beginDate AND :endDate ORDER BY a.acc_time DESC";
            // START AT counts from 1. Page 3 with a size of 20 gives filter (3-1)*20+1 = 41, which
            // returns rows 41 to 60, so pageIndex must be 1 or more.
            OdbcParameter[] parms = {
                new OdbcParameter("rows", pageSize),
                new OdbcParameter("filter", (pageIndex - 1) * pageSize + 1),
                new OdbcParameter("guestid", guestid),
                new OdbcParameter("cardFace", cardFace),
                new OdbcParameter("beginDate", BeginDate),
                new OdbcParameter("endDate", EndDate)
            };
            return OdbcHelper.GetList<Account_Integral>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 查询积分余额
        /// </summary>
        public decimal GetSumIntegral(string guestId)
        {
            // Sums all of the guest's rows, whatever the card face, with each row weighted by its
            // state.
            string sql = @"SELECT sum(sum_integral*state) FROM vellelix.account_integral WHERE guest_id=:guestid";
            OdbcParameter[] parms = { new OdbcParameter("guestid", guestId) };
            object sum = OdbcHelper.ExecuteScalar(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
            return sum == null ? 0 : Convert.ToDecimal(sum);
        }

        /// <summary>
        /// 查询积分流水，货票号有可能为零售单号
        /// </summary>
        public List<Account_Integral> QueryBllNoIntegral(string BllNo)
        {
            // The same number is matched against both billid and receid, so the result can mix
            // rows found through either column.
            string sql = @"SELECT a.*,o.name organName FROM vellelix.account_integral a LEFT JOIN organ o ON o.code=a.organ_id WHERE a.billid=:billid OR a.receid=:receid";
            OdbcParameter[] parms = { new OdbcParameter("billid", BllNo), new OdbcParameter("receid", BllNo) };
            return OdbcHelper.GetList<Account_Integral>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 积分入库（一个事务），明细无备注时取该机构积分信息的备注；返回写入条数
        /// </summary>
        public int InsertAccount_Integrals(List<Account_Integral_AllCode> list, List<IntegralInfo> intgInfos)
        {
            // The server generates ND with newid(), so each row gets a fresh key. Nothing here
            // checks whether the rows are already stored.
            string sql = @"INSERT INTO vellelix.account_integral (ND,BUSDATE,ACC_TIME,BILLID,GUEST_ID,CARD_FACE,ORGAN_ID,POSID,RECEID,CODE,AMOUNT,SUM_PRICE,DISC_PRICE,SUM_INTEGRAL,RESUME,STATE) VALUES (newid(),:busdate,:accTime,:billid,:guestId,:cardFace,:organId,:posid,:receid,:code,:amount,:sumPrice,:discPrice,:sumIntegral,:resume,:state)";
            using (OdbcConnection conn = new OdbcConnection(ConfigManage.GetCrmDsn()))
            {
                conn.Open();
                // Every insert runs on this transaction, so the whole list is stored or none of it
                // is.
                OdbcTransaction trans = conn.BeginTransaction();
                try
                {
                    foreach (Account_Integral_AllCode item in list)
                    {
                        // A null or empty item resume is replaced by the Resume of the first
                        // intgInfos entry with the same organ. With no match, or with intgInfos
                        // null, it is stored as "".
                        string resume = string.IsNullOrEmpty(item.Resume)
                            ? (intgInfos ?? new List<IntegralInfo>()).Where(i => i.Organ == item.Organ_id).Select(i => i.Resume).FirstOrDefault()
                            : item.Resume;
                        OdbcParameter[] parms = {
                            new OdbcParameter("busdate", item.Busdate), new OdbcParameter("accTime", item.Acc_time),
                            new OdbcParameter("billid", item.Billid), new OdbcParameter("guestId", item.Guest_Id),
                            new OdbcParameter("cardFace", item.Card_Face), new OdbcParameter("organId", item.Organ_id),
                            new OdbcParameter("posid", item.Posid), new OdbcParameter("receid", item.Receid),
                            new OdbcParameter("code", item.Code), new OdbcParameter("amount", item.Amount),
                            new OdbcParameter("sumPrice", item.Sum_Price), new OdbcParameter("discPrice", item.Disc_Price),
                            new OdbcParameter("sumIntegral", item.Sum_Integral), new OdbcParameter("resume", resume ?? ""),
                            new OdbcParameter("state", item.State)
                        };
                        OdbcHelper.ExecuteNonQuery(trans, CommandType.Text, sql, parms);
                    }
                    trans.Commit();
                    // Returns the size of the list rather than the affected-row counts. An empty
                    // list commits nothing and returns 0.
                    return list.Count;
                }
                catch
                {
                    // Any failure undoes the inserts already made in this call and rethrows the
                    // original exception. The connection closes when the using block exits.
                    trans.Rollback();
                    throw;
                }
            }
        }
    }
}
