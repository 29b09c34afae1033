using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// TokenInfoBLL 接口
    /// </summary>
    public interface ITokenInfoBLL
    {
        /// <summary>
        /// 添加电子优惠券批次
        /// </summary>
        /// <param name="ti"></param>
        void addTokenInfo(Token_Info ti);

        /// <summary>
        /// 查询电子优惠券信息
        /// </summary>
        /// <param name="dmno">门店编码</param>
        /// <param name="isNodate">1:无时间过滤,0:有时间过滤</param>
        /// <returns></returns>
        List<Token_Info> GetTokenInfo(string dmno, int isNodate);

        /// <summary>
        /// 查询电子优惠券信息
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        Token_Info GetTokenInfo(string id);

        /// <summary>
        /// 获取电子优惠券批次
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        List<Token_Info> DownLoadTokenInfo(string lastTime);

        /// <summary>
        /// 下载电子优惠券券身份
        /// </summary>
        /// <param name="guestIds">会员id</param>
        /// <param name="lastTime">最后更新时间</param>
        /// <param name="nowDate">服务器当前时间,当前时间减一秒返回</param>
        /// <returns></returns>
        List<AccInfo> DownLoadTokenAcc(string guestIds, string lastTime, out string nowDate);

        /// <summary>
        /// 获取已核销的电子优惠券列表
        /// </summary>
        /// <param name="guestIds">会员ID</param>
        /// <param name="lastTime">最后更新时间</param>
        /// <returns></returns>
        List<AccInfo> DownLoadTokenAccWriteOff(string guestIds, string lastTime);

        /// <summary>
        /// 查询电子优惠券券号对应的券 券身份证号、派发门店名称
        /// </summary>
        /// <param name="accIds"></param>
        /// <returns></returns>
        AccInfo SelectTokenAcc(string accIds);

        /// <summary>
        /// 根据guestId,cardId,useOrgan查询券身份
        /// </summary>
        /// <param name="guestId"></param>
        /// <param name="cardId"></param>
        /// <param name="useOrgan"></param>
        /// <returns></returns>
        List<AccInfo> GetAccInfo(string guestId, string cardId, string useOrgan);
    }
}
