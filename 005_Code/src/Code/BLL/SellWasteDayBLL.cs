using System;
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 销售日清表
    /// </summary>
    public class SellWasteDayBLL : ISellWasteDayBLL
    {
        private ISellWasteDayDAL SellWasteDayDAL = Factory.CreateSellWasteDayDAL();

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
        public Dictionary<string, object> SpendBrefQuery(string organ, DateTime beginDate, DateTime endDate, string crdID, string receipt, string posID)
        {
            return SellWasteDayDAL.SpendBrefQuery(organ, beginDate, endDate, crdID, receipt, posID);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="receipt"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public List<Sell_Waste_Day> QuerySellWasteDay(DateTime beginDate,DateTime endDate ,string receipt, string posID)
        {
            return SellWasteDayDAL.QuerySellWasteDay(beginDate, endDate, receipt, posID);
        }
    }
}
