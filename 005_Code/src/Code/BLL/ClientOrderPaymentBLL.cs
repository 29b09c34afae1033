/*
 * Exposes the payment method codes by returning the payment DAL's list as is, with no caching or
 * filtering in this class.
 */
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 客户订单支付方式BLL
    /// </summary>
    public class ClientOrderPaymentBLL : IClientOrderPaymentBLL
    {
        private IClientOrderPaymentDAL ClientOrderPaymentDAL = Factory.CreateClientOrderPaymentDAL();
        /// <summary>
        /// 获取支付方式编码
        /// </summary>
        /// <returns></returns>
        public List<Payment> GetPaymentCode()
        {
            return ClientOrderPaymentDAL.GetPaymentCode();
        }
    }
}
