/*
 * Business-layer wrapper for store (门店) data: each method passes its arguments unchanged to the
 * organ DAL and returns that DAL's result, with no checks or conversion here.
 */
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    public class OrganBLL : IOrganBLL
    {
        /// <summary>
        /// Fetched from Factory once per OrganBLL instance by the field initializer, and shared by
        /// all three methods.
        /// </summary>
        private IOrganDAL OrganDAL = Factory.CreateOrganDAL();

        /// <summary>
        /// 获取已被删除的门店信息
        /// </summary>
        /// <returns></returns>
        public List<ErpOrgan> GetDeletedOrgan()
        {
            return OrganDAL.GetDeletedOrgan();
        }

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        public List<Model.ErpOrgan> GetOrganList(string lastTime)
        {
            return OrganDAL.GetOrganList(lastTime);
        }
        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        public List<Model.ErpOrgan> GetOrganList()
        {
            return OrganDAL.GetOrganList();
        }
    }
}
