using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// SaleServiceBLL 接口
    /// </summary>
    public interface ISaleServiceBLL
    {
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool CancelSaleService(string Id);

        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        Sale_Service_Fath GetSaleService(string Id);

        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="serviceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool ImportSaleService(List<Sale_Service_Fath> serviceList, ref string msg);

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        string QuerySaleServiceStatus(string Id);
    }
}
