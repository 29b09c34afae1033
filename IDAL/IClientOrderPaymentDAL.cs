using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// ClientOrderPaymentDAL 接口
    /// </summary>
    public interface IClientOrderPaymentDAL
    {
        /// <summary>
        /// 获取由代码获取支付方式
        /// </summary>
        /// <returns></returns>
        List<Model.Payment> GetPaymentCode();
    }
}
