using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// ClientOrderBLL 接口
    /// </summary>
    public interface IClientOrderBLL
    {
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool CancelOrder(string Id);

        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        Client_Order_Fath GetClientOrder(string Id);

        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool ImportOrders(List<Client_Order_Fath> orderList, ref string msg);

        /// <summary>
        /// 查询订单物流
        /// </summary>
        /// <param name="Id">物流ID</param>
        /// <returns></returns>
        int QueryOrderDelivery(string Id);

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        string QueryOrderStatus(string Id);
    }
}
