/*
 * Business-layer contract for adding a VipCombFath and deleting one by string id.
 */
using Model;
using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// VipCombBLL 接口
    /// </summary>
    public interface IVipCombBLL
    {
        /// <summary>
        /// Both id and msg pass by ref, so values flow in and back out.
        /// </summary>
        bool AddVipComb(VipCombFath vcf, ref string id, ref string msg);

        void DelVipComb(string id);
    }
}
