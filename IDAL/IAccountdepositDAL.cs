using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// AccountdepositDAL 接口
    /// </summary>
    public interface IAccountdepositDAL
    {
        /// <summary>
        /// 查询帐户流水
        /// </summary>
        /// <param name="guestid">客户ID</param>
        /// <param name="BeginDate">开始日期</param>
        /// <param name="EndDate">截至日期</param>
        /// <returns>List<Model.Account_deposit></returns>
        List<Account_deposit> GetAccountdepositList(string guestid, string BeginDate, string EndDate);

        /// <summary>
        /// 按ID查询流水
        /// </summary>
        /// <param name="Billid">ID编号</param>
        /// <returns>List<Model.Account_deposit></returns>
        List<Account_deposit> GetAccountdepositByID(string Billid);

        /// <summary>
        /// 查询帐户余额
        /// </summary>
        /// <param name="guestid">会员Id</param>
        /// <returns>余额</returns>
        double GetAccountBala(string guestid);

        /// <summary>
        /// 查询帐户流水（后台）
        /// </summary>
        /// <param name="guestid">客户ID</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页数</param>
        /// <returns></returns>
        List<Account_deposit> GetAccountDepositByGuestID(string guestId, int pageIndex, int pageSize);
    }
}
