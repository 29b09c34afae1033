using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 售后服务BLL
    /// </summary>
    public class SaleServiceBLL : ISaleServiceBLL
    {
        private ISaleServiceDAL SaleServiceDAL = Factory.CreateSaleServiceDAL();
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool CancelSaleService(string Id)
        {
            return SaleServiceDAL.CancelSaleService(Id);
        }
        /// <summary>
        /// 查询订单信息
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        public Sale_Service_Fath GetSaleService(string Id)
        {
            return SaleServiceDAL.GetSaleService(Id);
        }
        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="serviceList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ImportSaleService(List<Sale_Service_Fath> serviceList, ref string msg)
        {
            return SaleServiceDAL.ImportSaleService(serviceList, ref msg);
        }
        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">订单ID</param>
        /// <returns></returns>
        public string QuerySaleServiceStatus(string Id)
        {
            return SaleServiceDAL.QuerySaleServiceStatus(Id);
        }
    }
}
