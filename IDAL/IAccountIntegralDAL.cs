using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// AccountIntegralDAL 接口
    /// </summary>
    public interface IAccountIntegralDAL
    {
        /// <summary>
        /// 获取会员即将过期积分
        /// </summary>
        /// <param name="guestid"></param>
        /// <param name="cardFace"></param>
        /// <param name="_startDate"></param>
        /// <param name="_endDate"></param>
        /// <returns></returns>
        OverdueIntgInfo QueryOverdueIntg(string guestid, string cardFace, DateTime _startDate, DateTime _endDate);

        /// <summary>
        /// 询流水中的积分明细表中单据流水
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="busDate"></param>
        /// <param name="billid"></param>
        /// <returns></returns>
        List<Account_Integral> GetIntegralDetail(string organ, string busDate, string billid);

        /// <summary>
        /// 查询会员积分流水，如果查询是否汇总则汇总积分
        /// </summary>
        /// <param name="guestid"></param>
        /// <param name="cardFace"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="issum_integral">是否汇总，True:汇总积分</param>
        /// <returns></returns>
        List<Account_Integral> GetAccountIntegralList(string guestid, string cardFace, string BeginDate, string EndDate, int pageIndex, int pageSize, bool issum_integral = false);

        /// <summary>
        /// 查询积分余额
        /// </summary>
        /// <param name="guestId"></param>
        /// <returns></returns>
        decimal GetSumIntegral(string guestId);

        /// <summary>
        /// 查询积分流水，货票号有可能为零售单号
        /// </summary>
        /// <param name="BllNo"></param>
        /// <returns></returns>
        List<Account_Integral> QueryBllNoIntegral(string BllNo);

        /// <summary>
        /// 积分入库操作
        /// </summary>
        /// <param name="list"></param>
        /// <param name="intgInfos"></param>
        /// <returns></returns>
        int InsertAccount_Integrals(List<Account_Integral_AllCode> list, List<IntegralInfo> intgInfos);
    }
}
