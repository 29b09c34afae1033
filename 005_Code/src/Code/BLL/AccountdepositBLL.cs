/*
 * Business-layer facade over deposit records: each method passes its arguments straight to the
 * deposit DAL and returns its result, so filtering, paging and balance work all happen in that
 * DAL.
 */
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 账户充值BLL
    /// </summary>
    public class AccountdepositBLL : IAccountdepositBLL
    {
        /// <summary>
        /// Resolved from Factory once, as each AccountdepositBLL is constructed; every method below
        /// calls through this one reference.
        /// </summary>
        private IAccountdepositDAL AccountdepositDAL = Factory.CreateAccountdepositDAL();
        /// <summary>
        /// 根据会员编号、查询日期，查询充值记录
        /// </summary>
        /// <param name="guestid"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public List<Account_deposit> GetAccountdepositList(string guestid, string BeginDate, string EndDate)
        {
            // The dates stay strings here with no parsing or range check, so format handling rests
            // with the DAL.
            return AccountdepositDAL.GetAccountdepositList(guestid, BeginDate, EndDate);
        }

        /// <summary>
        /// 根据Billid查询充值信息
        /// </summary>
        /// <param name="Billid"></param>
        /// <returns></returns>
        public List<Account_deposit> GetAccountdepositByID(string Billid)
        {
            return AccountdepositDAL.GetAccountdepositByID(Billid);
        }

        public double GetAccountBala(string guestid)
        {
            return AccountdepositDAL.GetAccountBala(guestid);
        }
        /// <summary>
        /// 查询会员的充值记录
        /// </summary>
        /// <param name="guestId">会员ID</param>
        /// <param name="pageIndex">分页的页码，从1起</param>
        /// <param name="pageSize">分页时每页的数据项数</param>
        /// <returns></returns>
        public List<Model.Account_deposit> GetAccountDepositByGuestID(string guestId, int pageIndex, int pageSize)
        {
            // Paging values are not validated here, so a page of 0 or a negative size reaches the
            // DAL as given.
            return AccountdepositDAL.GetAccountDepositByGuestID(guestId, pageIndex, pageSize);
        }
    }
}
