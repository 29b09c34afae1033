using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// VipMainDAL 接口
    /// </summary>
    public interface IVipMainDAL
    {
        /// <summary>
        /// 通过卡面号或虚拟卡号查找会员卡信息
        /// 包含手机号关联
        /// </summary>
        /// <param name="cardFace"></param>
        /// <returns></returns>
        VIP_MAIN GetVipMainByCardFace(string cardFace);

        /// <summary>
        /// 通过卡面号或虚拟卡号查找会员卡信息
        /// </summary>
        /// <param name="cardFaceOrCardID"></param>
        /// <returns></returns>
        VIP_MAIN GetVipMain(string cardFaceOrCardID);

        /// <summary>
        /// 通过手机号码查找会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="mobiles"></param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByMobiles(string mobiles);

        /// <summary>
        /// 通过手机号码查找1张支持可用的会员卡信息
        /// card_state=0 为正常状态
        /// card_state=1 为挂失状态
        /// card_primal=1 为物理卡
        /// card_primal=0 为虚拟卡
        /// 会员卡会有多种状态，优先从0-正常状态，其次是1-挂失状态
        /// 优先从（card_primal=1）物理卡里找；
        /// 最新办卡的排在前面（很多数据里只写了年份和月份，没写天数，在sqlserver挺难处理的，就没按照倒序处理）
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        VIP_MAIN GetVipMainByMobile(string mobile);

        /// <summary>
        /// 通过手机号码查找所有会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        Tuple<List<VIP_MAIN>, Guest> GetVipMainsByMobile(string mobile);

        /// <summary>
        /// 通过身份证号码查找会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByIdCard(string idCard);

        /// <summary>
        /// 通过身份证+手机号码查找会员卡信息
        /// </summary>
        /// <param name="idCard"></param>
        /// <param name="Mobile"></param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByIdCardMobile(string idCard, string Mobile);

        /// <summary>
        /// 下载会员信息
        /// </summary>
        /// <param name="lastTime">保存前一次数据请求的最大修改时间</param>
        /// <returns></returns>
        List<VIP_MAIN> DownLoad(string lastTime);

        Model.Consume_Guest_Year GetConsume_guest_year(string gid, string Tel);

        bool AddConsume_guest_year(Model.Consume_Guest_Year cgy);

        bool UpConsume_guest_year(Model.Consume_Guest_Year cgy);

        Dictionary<string, object> GetMemGrowthValue_OverdueIntg(string guestid);
    }
}
