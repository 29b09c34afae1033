using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// VipTypeLevelDHDAL 接口
    /// </summary>
    public interface IVipTypeLevelDHDAL
    {
        /// <summary>
        /// 取会员等级
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        GuestVipTypeLevelDH GetVipTypeLevel(string guestid);

        /// <summary>
        /// 查找所有会员等级
        /// </summary>
        /// <returns></returns>
        List<v_vip_type_level_dh> GetVipTypeLevelDH();

        /// <summary>
        /// 取消费情况
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        consume_month GetConsumeMonth(string guestid);
    }
}
