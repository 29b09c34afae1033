using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// SellWasteDayDAL 接口
    /// </summary>
    public interface ISellWasteDayDAL
    {
        Dictionary<string, object> SpendBrefQuery(string organ, DateTime beginDate, DateTime endDate, string crdID, string receipt, string posID);

        /// <summary>
        /// 查询某一时间段的小票信息
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="receipt"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        List<Sell_Waste_Day> QuerySellWasteDay(DateTime beginDate, DateTime endDate, string receipt, string posID);
    }
}
