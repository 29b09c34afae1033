/*
 * Returns member card types from the card-type DAL, passing lastTime through unchanged; any
 * filtering by it happens in the DAL.
 */
using System.Collections.Generic;
using CRM = Model.CRM;
using IBLL;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 会员卡类型BLL类
    /// </summary>
    public class VipTypeBLL : IVipTypeBLL
    {
        private IVipTypeDAL VipTypeDAL = Factory.CreateVipTypeDAL();

        /// <summary>
        /// 获取会员卡类型列表
        /// </summary>
        /// <returns></returns>
        public List<CRM.Vip_Type> DownLoad(string lastTime)
        {
            return VipTypeDAL.DownLoad(lastTime);
        }
    }
}
