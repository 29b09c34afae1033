using Model.CRM;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// VipTypeLevelDHBLL 接口
    /// </summary>
    public interface IVipTypeLevelDHBLL
    {
        /// <summary>
        /// 根据会员ID获取当前会员的境界及其它相关信息
        /// </summary>
        /// <param name="guestid">会员ID</param>
        /// <returns></returns>
        GuestVipTypeLevelDH GetVipTypeLevel(string guestid);

        /// <summary>
        /// 获取所有境界及其相关信息
        /// </summary>
        /// <returns></returns>
        List<v_vip_type_level_dh> GetVipTypeLevelDH();

        /// <summary>
        /// 获取会员月消费信息
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        consume_month GetConsumeMonth(string guestid);
    }
}
