using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// VipMainBLL 接口
    /// </summary>
    public interface IVipMainBLL
    {
        /// <summary>
        /// 根据会员卡面号获取会员
        /// </summary>
        /// <param name="cardFace">会员卡面号</param>
        VIP_MAIN GetVipMainByCardFace(string cardFace);

        /// <summary>
        /// 根据会员卡面号或会员ID获取会员
        /// </summary>
        /// <param name="cardFaceOrCardID">会员卡面号或会员ID</param>
        /// <returns></returns>
        VIP_MAIN GetVipMain(string cardFaceOrCardID);

        /// <summary>
        /// 根据手机号集合查询会员信息 FGuestID,Fname,FTelPhone
        /// </summary>
        /// <param name="mobiles">手机号以英文逗号分开</param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByMobiles(string mobiles);

        /// <summary>
        /// 根据手机号查询会员信息
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <returns></returns>
        VIP_MAIN GetVipMainByMobile(string mobile);

        /// <summary>
        /// 根据手机号查询会员信息及单位，此方法名为了之前不改原方法，所以新创建此方法
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        Tuple<List<VIP_MAIN>, Guest> GetVipMainsByMobile(string mobile);

        /// <summary>
        /// 根据身份证号查询会员信息
        /// </summary>
        /// <param name="idCard">身份证号</param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByIdCard(string idCard);

        /// <summary>
        /// 根据身份证号和手机号查询会员信息
        /// </summary>
        /// <param name="idCard"></param>
        /// <param name="Mobile"></param>
        /// <returns></returns>
        List<VIP_MAIN> GetVipMainByIdCardMobile(string idCard, string Mobile);

        /// <summary>
        /// 获取会员下载列表
        /// </summary>
        /// <returns></returns>
        List<VIP_MAIN> DownLoad(string lastTime);

        /// <summary>
        /// 消费者年度情况
        /// </summary>
        /// <param name="Gid"></param>
        /// <param name="Tel"></param>
        /// <returns></returns>
        Model.Consume_Guest_Year GetConsume_guest_year(string Gid, string Tel);

        /// <summary>
        /// 写消费者年度情况初始数据
        /// </summary>
        /// <param name="cgy"></param>
        bool AddConsume_guest_year(Model.Consume_Guest_Year cgy);

        /// <summary>
        /// 更新消费者年度情况
        /// </summary>
        /// <param name="cgy"></param>
        bool UpConsume_guest_year(Model.Consume_Guest_Year cgy);

        /// <summary>
        /// 成长值、即将过期积分
        /// 该方法名称只是为了沿用之前的方法名，减少更改
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        Dictionary<string, object> GetMemGrowthValue_OverdueIntg(string guestid);
    }
}
