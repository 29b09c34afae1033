using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// WeChatTransBLL 接口
    /// </summary>
    public interface IWeChatTransBLL
    {
        /// <summary>
        /// 查询差错会员信息
        /// </summary>
        /// <returns></returns>
        List<WeChatTrans> QueryFaildChangeCrdInfo();

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="weChatTrans"></param>
        /// <returns></returns>
        bool UpdateFaildChangeCrdInfo(List<WeChatTrans> weChatTrans);
    }
}
