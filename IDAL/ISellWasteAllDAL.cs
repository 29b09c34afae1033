using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// SellWasteAllDAL 接口
    /// </summary>
    public interface ISellWasteAllDAL
    {
        List<Model.Sell_Waste_All> GetSellWasteAll(string organ, string BeginDate, string receipt, string posId);

        /// <summary>
        /// 查询消费流水
        /// </summary>
        /// <param name="cardID"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="Receipt"></param>
        /// <returns></returns>
        Dictionary<string, object> GetSpendList(string cardID, string BeginDate, string EndDate, int pageIndex, int pageSize, string Receipt);

        /// <summary>
        /// 查询小票，并组装成报表格式
        /// </summary>
        /// <param name="scanNo"></param>
        /// <returns></returns>
        List<T_Report> QueryReportInfo(string scanNo);

        /// <summary>
        /// 查询小票的md5码
        /// </summary>
        /// <param name="receipt">小票</param>
        /// <param name="posid">pos机号</param>
        /// <param name="selldate">销售日期</param>
        /// <param name="md5">md5码</param>
        /// <returns></returns>
        Sell_Waste_MD5 QueryReportMd5(string receipt, string posid, string selldate,string md5);

        /// <summary>
        /// 更新MD5
        /// </summary>
        /// <param name="MD5"></param>
        /// <returns></returns>
        bool UpdateMD5(string MD5);
    }
}
