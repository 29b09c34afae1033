/*
 * Pairs a query for failed card-change records with a batch update of such records, both delegated
 * to the WeChat transaction DAL.
 */
using System.Collections.Generic;
using IBLL;
using IDAL;
using Model;
using DALFactory;

namespace BLL
{
    public class WeChatTransBLL : IWeChatTransBLL
    {
        private IWeChatTransDAL WeChatDAL = Factory.WeChatTransDAL();
        /// <summary>
        /// 查询差错会员信息
        /// </summary>
        /// <returns></returns>
        public List<WeChatTrans> QueryFaildChangeCrdInfo()
        {
            return WeChatDAL.QueryFaildChangeCrdInfo();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="weChatTrans"></param>
        /// <returns></returns>
        public bool UpdateFaildChangeCrdInfo(List<WeChatTrans> weChatTrans)
        {
            // The whole list goes to the DAL in one call, and the returned bool is the DAL's own
            // result.
            return WeChatDAL.UpdateFaildChangeCrdInfo(weChatTrans);
        }
    }
}
