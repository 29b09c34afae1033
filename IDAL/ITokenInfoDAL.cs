using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// TokenInfoDAL 接口
    /// </summary>
    public interface ITokenInfoDAL
    {
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="ti"></param>
        /// <returns></returns>
        void addTokenInfo(Token_Info ti);

        /// <summary>
        /// 根据卡类型状态和卡日期状态查询卡种类
        /// </summary>
        /// <param name="dmno">类型代码 200,100等</param>
        /// <param name="isNodate">日期状态 0无日期选择 1需要选择</param>
        /// <returns></returns>
        List<Token_Info> GetTokenInfo(string dmno,int isNodate);

        /// <summary>
        /// 根据主键查询卡详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Token_Info GetTokenInfo(string id);

        /// <summary>
        /// 根据时间下载最新卡类型信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        List<Token_Info> DownLoadTokenInfo(string lastTime);

        /// <summary>
        /// 根据时间下载最新余额账户信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        List<AccInfo> DownLoadTokenAcc(string guestIds, string lastTime, out string nowDate);

        List<AccInfo> DownLoadTokenAccWriteOff(string accIds, string lastTime);

        /// <summary>
        /// 根据账户ID查询余额账户信息
        /// </summary>
        /// <param name="accIds"></param>
        /// <returns></returns>
        AccInfo SelectTokenAcc(string accIds);

        /// <summary>
        /// 根据Guest_Id查询账户信息
        /// </summary>
        /// <param name="guestId"></param>
        /// <param name="cardId"></param>
        /// <param name="useOrgan"></param>
        /// <returns></returns>
        List<AccInfo> GetAccInfo(string guestId, string cardId, string useOrgan);
    }
}
