using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// ClientOrderPaymentBLL 接口
    /// </summary>
    public interface IClientOrderPaymentBLL
    {
        /// <summary>
        /// 获取支付方式编码
        /// </summary>
        /// <returns></returns>
        List<Payment> GetPaymentCode();
    }
}
