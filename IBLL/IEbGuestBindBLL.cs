using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// EbGuestBindBLL 接口
    /// </summary>
    public interface IEbGuestBindBLL
    {
        /// <summary>
        /// 增加扫码绑定表
        /// </summary>
        /// <param name="egb"></param>
        void AddEbGuestBind(EbGuestBind egb);

        /// <summary>
        /// 根据client_id获取绑定信息
        /// </summary>
        /// <param name="client_id"></param>
        List<EbGuestBind> GetEbGuestBind(string client_id);

        /// <summary>
        /// 根据guestid获取扫码绑定信息
        /// </summary>
        /// <param name="guestid"></param>
        List<EbGuestBind> GetEbGuestBindByguestid(string guestid);

        /// <summary>
        /// 清除绑定信息
        /// </summary>
        /// <param name="clientid"></param>
        void UnBind(string clientid);

        /// <summary>
        /// 更新扫码绑定信息
        /// </summary>
        /// <param name="egb"></param>
        void UpEbGuestBind(EbGuestBind egb);
    }
}
