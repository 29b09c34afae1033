using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// SaleServiceDAL 接口
    /// </summary>
    public interface ISaleServiceDAL
    {
        /// <summary>
        /// 根据ID取消退单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        bool CancelSaleService(string Id);

        /// <summary>
        /// 根据Id查询退单信息
        /// </summary>
        /// <returns></returns>
        Sale_Service_Fath GetSaleService(string Id);

        /// <summary>
        /// 导入退单单据
        /// </summary>
        /// <returns></returns>
        bool ImportSaleService(List<Sale_Service_Fath> serviceList, ref string msg);

        /// <summary>
        /// 根据Id查询退单状态
        /// </summary>
        /// <returns></returns>
        string QuerySaleServiceStatus(string Id);
    }
}
