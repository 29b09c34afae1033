using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// AccountdepositBLL 接口
    /// </summary>
    public interface IAccountdepositBLL
    {
        /// <summary>
        /// 根据会员编号、查询日期，查询充值记录
        /// </summary>
        /// <param name="guestid"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        List<Account_deposit> GetAccountdepositList(string guestid, string BeginDate, string EndDate);

        /// <summary>
        /// 根据Billid查询充值信息
        /// </summary>
        /// <param name="Billid"></param>
        /// <returns></returns>
        List<Account_deposit> GetAccountdepositByID(string Billid);

        double GetAccountBala(string guestid);

        /// <summary>
        /// 查询会员的充值记录
        /// </summary>
        /// <param name="guestId">会员ID</param>
        /// <param name="pageIndex">分页的页码，从1起</param>
        /// <param name="pageSize">分页时每页的数据项数</param>
        /// <returns></returns>
        List<Model.Account_deposit> GetAccountDepositByGuestID(string guestId, int pageIndex, int pageSize);
    }
}
