/*
 * Reads member level (境界) data: one member's level, the full level list and one member's monthly
 * consumption, each forwarded to the level DAL and returned unchanged.
 */
using System.Collections.Generic;
using IBLL;
using IDAL;
using DALFactory;
using Model.CRM;

namespace BLL
{
    public class VipTypeLevelDHBLL : IVipTypeLevelDHBLL
    {
        /// <summary>
        /// Taken from Factory when the BLL is constructed and shared by all three reads.
        /// </summary>
        private IVipTypeLevelDHDAL VipTypeLevelDHDAL = Factory.CreateVipTypeLevelDHDAL();

        /// <summary>
        /// 根据会员ID获取当前会员的境界及其它相关信息
        /// </summary>
        /// <param name="guestid">会员ID</param>
        /// <returns></returns>
        public GuestVipTypeLevelDH GetVipTypeLevel(string guestid)
        {
            return VipTypeLevelDHDAL.GetVipTypeLevel(guestid);
        }
        /// <summary>
        /// 获取所有境界及其相关信息
        /// </summary>
        /// <returns></returns>
        public List<v_vip_type_level_dh> GetVipTypeLevelDH()
        {
            // Takes no filter, so the DAL alone decides which levels are returned.
            return VipTypeLevelDHDAL.GetVipTypeLevelDH();
        }

        /// <summary>
        /// 获取会员月消费信息
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        public consume_month GetConsumeMonth(string guestid)
        {
           return VipTypeLevelDHDAL.GetConsumeMonth(guestid);
        }
    }
}
