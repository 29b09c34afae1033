using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 客户订单BLL
    /// </summary>
    public class ClientOrderBLL : IClientOrderBLL
    {
        private IClientOrderDAL ClientOrderDAL = Factory.CreateClientOrderDAL();
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool CancelOrder(string Id)
        {
            return ClientOrderDAL.CancelOrder(Id);
        }

        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        public Client_Order_Fath GetClientOrder(string Id)
        {
            return ClientOrderDAL.GetClientOrder(Id);
        }

        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ImportOrders(List<Client_Order_Fath> orderList, ref string msg)
        {
            return ClientOrderDAL.ImportOrders(orderList, ref msg);
        }

        /// <summary>
        /// 查询订单物流
        /// </summary>
        /// <param name="Id">物流ID</param>
        /// <returns></returns>
        public int QueryOrderDelivery(string Id)
        {
            return ClientOrderDAL.QueryOrderDelivery(Id);
        }

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        public string QueryOrderStatus(string Id)
        {
            return ClientOrderDAL.QueryOrderStatus(Id);
        }
    }
}
