using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// OrganBLL 接口
    /// </summary>
    public interface IOrganBLL
    {
        /// <summary>
        /// 获取已被删除的门店信息
        /// </summary>
        /// <returns></returns>
        List<ErpOrgan> GetDeletedOrgan();

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        List<Model.ErpOrgan> GetOrganList(string lastTime);

        /// <summary>
        /// 获取门店信息
        /// </summary>
        /// <returns></returns>
        List<Model.ErpOrgan> GetOrganList();
    }
}
