/*
 * Reads a customer's deposit-account data from the CRM database through ODBC: transaction lists by
 * date range or by bill, paged transaction lists for back-office use, and summed balances. Every
 * method gets the CRM DSN from Common.ConfigManage, builds one parameterised SQL statement and
 * passes it to OdbcHelper, which maps the rows onto Account_deposit or VIP_MAIN objects. Each
 * query is limited to token_acc accounts of acc_type 4. The two coin-purse methods repeat the
 * balance and paging queries with one extra remark condition. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Odbc;
using IDAL;
using System.Data;
using Model;
using Model.CRM;
using System.Dynamic;

namespace DAL
{
    /// <summary>
    /// Holds no fields, so each call stands on its own.
    /// </summary>
    public class AccountdepositDAL : IAccountdepositDAL
    {
        /// <summary>
        /// 查询帐户流水
        /// </summary>
        /// <param name="guestid">客户ID</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">截至日期</param>
        /// <returns>List<Model.Account_deposit></returns>
        public List<Account_deposit> GetAccountdepositList(string guestid, string BeginDate, string EndDate)
        {
            string strDsn = Common.ConfigManage.GetCrmDsn();
            // Dates are bound as strings, and BETWEEN includes both ends, so rows on BeginDate and
            // on EndDate are both returned. The IN subquery keeps only transactions on acc_type 4
            // accounts, and rows come newest first by date, then by time.
            string strSql = "select busDate,bustime,billid,organ_ID,acc_Bala,sum_Cash,sum_Token,resume,state from Account_deposit where acc_id in (select acc_id from token_acc where acc_type=4 ) and  guest_id=:guestid and  busDate between :BeginDate and  :EndDate   order by busdate desc, bustime desc";
            OdbcParameter[] parms = { 
                   new OdbcParameter("guestid",guestid),
                  new OdbcParameter("BeginDate",BeginDate),
                  new OdbcParameter("EndDate",EndDate)
                 
                                   };
            return OdbcHelper.GetList<Model.Account_deposit>(strDsn, CommandType.Text, strSql, parms);
        }

        /// <summary>
        /// 按ID查询流水
        /// </summary>
        /// <param name="Billid">ID编号</param>
        /// <returns>List<Model.Account_deposit></returns>
        public List<Account_deposit> GetAccountdepositByID(string Billid)
        {
            string strDsn = Common.ConfigManage.GetCrmDsn();
            // Returns a list rather than a single row. The same acc_type 4 restriction applies, so
            // a bill on any other account type is not matched.
            string strSql = "select busDate,bustime,billid,organ_ID,acc_Bala,sum_Cash,sum_Token,resume,state from Account_deposit where acc_id in (select acc_id from token_acc where acc_type=4 ) and  Billid=:Billid";
            OdbcParameter[] parms = { 
                   new OdbcParameter("Billid",Billid)
                                   };
            return OdbcHelper.GetList<Model.Account_deposit>(strDsn, CommandType.Text, strSql, parms);
        }

        /// <summary>
        /// 查询帐户余额
        /// </summary>
        /// <param name="guestid">会员Id</param>
        /// <returns>余额</returns>
        public double GetAccountBala(string guestid)
        {
            string strDsn = Common.ConfigManage.GetCrmDsn();
            // Adds cash and token balances across the guest's accounts, where token_acc.company_id
            // is compared with the guest id. Only accounts that are acc_class 1, not deleted, with
            // stat other than 2 and a positive cash balance count. An account with zero cash but a
            // token balance contributes nothing. The Use_Max alias is read back through
            // VIP_MAIN.UseMax.
            string strSql = @"select sum(cash_bala+token_bala) as Use_Max from token_acc where acc_type = '4' and acc_class = 1 and company_id = :guestid and stat<> 2 and cash_bala>0 and deleted = 'N'";
            OdbcParameter[] parms = 
            { 
                    new OdbcParameter("guestid",guestid)
            };

            VIP_MAIN dInfo = OdbcHelper.GetSingle<VIP_MAIN>(strDsn, CommandType.Text, strSql, parms);
            // No mapped row gives a balance of 0 rather than an error.
            if (dInfo == null)
                return 0;
            return Convert.ToDouble(dInfo.UseMax);
        }

        /// <summary>
        /// 查询帐户流水（后台）
        /// </summary>
        /// <param name="guestid">客户ID</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <returns></returns>
        public List<Account_deposit> GetAccountDepositByGuestID(string guestId, int pageIndex, int pageSize)
        {
            // Clamping keeps both TOP and the start position at 1 or more. Without it, pageIndex 0
            // with pageSize 10 would give a start of (0-1)*10+1 = -9.
            if (pageIndex < 1) pageIndex = 1;
            if (pageSize < 1) pageSize = 1;

            string strDsn = Common.ConfigManage.GetCrmDsn();
            // TOP :rows START AT :filter takes :rows rows beginning at 1-based position :filter.
            // The EXISTS subquery ties each transaction to a non-deleted acc_type 4, acc_class 1
            // account owned by the same guest. Dates sort descending, but times within a day sort
            // ascending.
            string strSql = @"select  TOP :rows start at :filter  busdate, bustime, guest_id, organ_id, posid, receid, resume, acc_bala, state, sum_cash, sum_token, card_face, append_resume  from account_deposit where guest_id=:GuestId  
and exists(select 1 from token_acc where company_id = account_deposit.guest_id  and token_acc.acc_id = account_deposit.acc_id
and  acc_type = '4' and acc_class = 1 and deleted = 'N' )
order by busdate desc, bustime asc";

            OdbcParameter[] parms = {
                                        new OdbcParameter("rows",pageSize),
                                        new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                                        new OdbcParameter("GuestId",guestId)
                                    };
            return OdbcHelper.GetList<Account_deposit>(strDsn, CommandType.Text, strSql, parms);
        }


        /// <summary>
        /// 查询零钱余额
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        public double GetAccountCoinPurse(string guestid)
        {
            string strDsn = Common.ConfigManage.GetCrmDsn();
            // Uses the same account conditions as GetAccountBala, but sums only cash_bala and only
            // over accounts whose remark equals the given literal, so token balances are left out.
            string strSql = @"select sum(cash_bala) as Use_Max from token_acc where acc_type = '4' and remark = '零钱充值' and acc_class = 1 and company_id = :guestid and stat<> 2  and cash_bala>0 and deleted = 'N'";
            OdbcParameter[] parms = 
            { 
                    new OdbcParameter("guestid",guestid)
            };

            VIP_MAIN dInfo = OdbcHelper.GetSingle<VIP_MAIN>(strDsn, CommandType.Text, strSql, parms);
            if (dInfo == null)
                return 0;
            return Convert.ToDouble(dInfo.UseMax);
        }

        /// <summary>
        /// 查询零钱余额流水(后台使用)
        /// </summary>
        /// <param name="guestid">客户编号</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <returns></returns>
        public List<Model.Account_deposit> GetAccountCoinPurseDtl(string guestid, int pageIndex, int pageSize)
        {
            // Uses the same clamping and START AT arithmetic as GetAccountDepositByGuestID.
            if (pageIndex < 1) pageIndex = 1;
            if (pageSize < 1) pageSize = 1;

            string strDsn = Common.ConfigManage.GetCrmDsn();
            // Identical to the GetAccountDepositByGuestID query except for the remark condition
            // inside EXISTS, so only transactions on those accounts are paged.
            string strSql = @"select  TOP :rows start at :filter  busdate, bustime, guest_id, organ_id, posid, receid, resume, acc_bala, state, sum_cash, sum_token, card_face, append_resume  from account_deposit where guest_id=:GuestId  
and exists(select 1 from token_acc where company_id = account_deposit.guest_id  and token_acc.acc_id = account_deposit.acc_id
and  acc_type = '4' and acc_class = 1 and remark = '零钱充值' and deleted = 'N' )
order by busdate desc, bustime asc";

            OdbcParameter[] parms = {
                                        new OdbcParameter("rows",pageSize),
                                        new OdbcParameter("filter",(pageIndex-1)*pageSize+1),
                                        new OdbcParameter("GuestId",guestid)
                                    };
            return OdbcHelper.GetList<Account_deposit>(strDsn, CommandType.Text, strSql, parms);
        }

    }
}
