using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// GuestDAL 接口
    /// </summary>
    public interface IGuestDAL
    {
        /// <summary>
        /// 分页获取会员信息
        /// </summary>
        /// <param name="lastTime">上次查询日期</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        List<Model.CRM.Guest> DownLoad(string lastTime, int pageIndex);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="guest"></param>
        /// <param name="cardId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool Update(Model.CRM.Guest guest, string cardId, out string msg);

        /// <summary>
        /// 根据会员guestid获取会员信息
        /// </summary>
        /// <param name="id">会员guestid</param>
        /// <returns></returns>
        Model.CRM.Guest GetGuestByID(string id);
    }
}
