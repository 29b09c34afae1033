using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// WeChatTransDAL 接口
    /// </summary>
    public interface IWeChatTransDAL
    {
        /// <summary>
        /// 查询处理失败，尝试再次处理
        /// </summary>
        /// <returns></returns>
        List<WeChatTrans> QueryFaildChangeCrdInfo();

        /// <summary>
        /// 更新处理失败的WeChatTrans为处理成功
        /// </summary>
        /// <param name="weChatTrans"></param>
        /// <returns></returns>
        bool UpdateFaildChangeCrdInfo(List<WeChatTrans> weChatTrans);
    }
}
