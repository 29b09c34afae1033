using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// ClientOrderDAL 接口
    /// </summary>
    public interface IClientOrderDAL
    {
        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="orderList">订单实体</param>
        /// <returns></returns>
        bool ImportOrders(List<Client_Order_Fath> orderList, ref string msg);

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        string QueryOrderStatus(string Id);

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        bool CancelOrder(string Id);

        /// <summary>
        /// 查询订单物流状态
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        int QueryOrderDelivery(string Id);

        /// <summary>
        /// 按客户订单号查单个订单
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        Client_Order_Fath GetClientOrder(string Id);
    }
}
