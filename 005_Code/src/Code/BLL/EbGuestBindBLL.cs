using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 扫码绑定表BLL
    /// </summary>
    public class EbGuestBindBLL : IEbGuestBindBLL
    {
        private IEbGuestBindDAL EbGuestBindDAL = Factory.CreateEbGuestBindDAL();
        /// <summary>
        /// 增加扫码绑定表
        /// </summary>
        /// <param name="egb"></param>
        public void AddEbGuestBind(EbGuestBind egb)
        {
            EbGuestBindDAL.AddEbGuestBind(egb);
        }

        /// <summary>
        /// 根据client_id获取绑定信息
        /// </summary>
        /// <param name="client_id"></param>
        public List<EbGuestBind> GetEbGuestBind(string client_id)
        {
            return EbGuestBindDAL.GetEbGuestBind(client_id);
        }

        /// <summary>
        /// 根据guestid获取扫码绑定信息
        /// </summary>
        /// <param name="guestid"></param>
        public List<EbGuestBind> GetEbGuestBindByguestid(string guestid)
        {
            return EbGuestBindDAL.GetEbGuestBindByguestid(guestid);
        }

        /// <summary>
        /// 清除绑定信息
        /// </summary>
        /// <param name="clientid"></param>
        public void UnBind(string clientid)
        {
            EbGuestBindDAL.UnBind(clientid);
        }

        /// <summary>
        /// 更新扫码绑定信息
        /// </summary>
        /// <param name="egb"></param>
        public void UpEbGuestBind(EbGuestBind egb)
        {
            EbGuestBindDAL.UpEbGuestBind(egb);
        }
    }
}
