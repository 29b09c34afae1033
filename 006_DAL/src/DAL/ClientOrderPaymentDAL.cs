/*
 * Reads payment method codes and names from wumaster.code_list rows of class 'V9' with option2
 * 9999 on the ERP DSN, returning them as Payment objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Odbc;
using IDAL;
using System.Data;
using Model;
using Model.CRM;
using System.Dynamic;

namespace DAL
{
    /// <summary>
    /// 订单支付
    /// </summary>
    public class ClientOrderPaymentDAL : IClientOrderPaymentDAL
    {
        /// <summary>
        /// 获取由代码获取支付方式
        /// </summary>
        /// <returns></returns>
        public List<Model.Payment> GetPaymentCode()
        {
            string strDsn = Common.ConfigManage.GetErpDsn();
            string strSql = @"select code,name from wumaster.code_list where class='V9' and option2=9999";
            // Passes an empty parameter array because the query has no placeholders.
            return OdbcHelper.GetList<Model.Payment>(strDsn, CommandType.Text, strSql, new OdbcParameter[0]);
        }

    }
}
