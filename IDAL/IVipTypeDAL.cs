using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// VipTypeDAL 接口
    /// </summary>
    public interface IVipTypeDAL
    {
        /// <summary>
        /// 下载会员类型表
        /// </summary>
        /// <param name="lastTime">保存前一次数据请求的最大修改时间</param>
        /// <returns></returns>
        List<Vip_Type> DownLoad(string lastTime);
    }
}
