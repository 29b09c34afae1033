using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// OrganDAL 接口
    /// </summary>
    public interface IOrganDAL
    {
        /// <summary>
        /// 获取已删除机构
        /// </summary>
        /// <returns></returns>
        List<ErpOrgan> GetDeletedOrgan();

        /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <returns></returns>
        List<ErpOrgan> GetOrganList();

        List<ErpOrgan> GetOrganList(string lastTime);
    }
}
