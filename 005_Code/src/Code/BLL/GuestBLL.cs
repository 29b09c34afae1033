using System.Collections.Generic;

using IBLL;
using Model.CRM;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 会员信息BLL
    /// </summary>
    public class GuestBLL : IGuestBLL
    {
        private IGuestDAL GuestDAL = Factory.CreateGuestDAL();

        /// <summary>
        /// 分页获取会员信息
        /// </summary>
        /// <param name="lastTime">上次查询日期</param>
        /// <param name="pageIndex">页码</param>
        /// <returns></returns>
        public List<Model.CRM.Guest> DownLoad(string lastTime, int pageIndex)
        {
            return GuestDAL.DownLoad(lastTime, pageIndex);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="guest"></param>
        /// <param name="cardId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool Update(Model.CRM.Guest guest, string cardId, out string msg)
        {
            return GuestDAL.Update(guest, cardId, out msg);
        }

        /// <summary>
        /// 根据会员guestid获取会员信息
        /// </summary>
        /// <param name="id">会员guestid</param>
        /// <returns></returns>
        public Model.CRM.Guest GetGuestByID(string id)
        {
            return GuestDAL.GetGuestByID(id);
        }
    }
}
