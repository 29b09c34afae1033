/*
 * Data-access contract with the same add and delete signatures as IVipCombBLL.
 */
using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// VipCombDAL 接口
    /// </summary>
    public interface IVipCombDAL
    {
        /// <summary>
        /// Returns a bool result, with id and msg passed by ref.
        /// </summary>
        bool AddVipComb(VipCombFath vcf, ref string id, ref string msg);

        void DelVipComb(string id);
    }
}
