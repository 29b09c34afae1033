using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// SellWasteDayBLL 接口
    /// </summary>
    public interface ISellWasteDayBLL
    {
        /// <summary>
        /// 会及时查询小票记录表
        /// </summary>
        /// <param name="organ"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="crdID"></param>
        /// <param name="receipt"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        Dictionary<string, object> SpendBrefQuery(string organ, DateTime beginDate, DateTime endDate, string crdID, string receipt, string posID);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="receipt"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        List<Sell_Waste_Day> QuerySellWasteDay(DateTime beginDate,DateTime endDate ,string receipt, string posID);
    }
}
