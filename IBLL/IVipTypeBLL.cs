using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// VipTypeBLL 接口
    /// </summary>
    public interface IVipTypeBLL
    {
        /// <summary>
        /// 获取会员卡类型列表
        /// </summary>
        /// <returns></returns>
        List<Model.CRM.Vip_Type> DownLoad(string lastTime);
    }
}
