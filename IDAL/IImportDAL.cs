using Model;
using Model.CRM;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// ImportDAL 接口
    /// </summary>
    public interface IImportDAL
    {
        /// <summary>
        /// 导入卡申请
        /// </summary>
        /// <param name="memberApplyLst">待导入的数据</param>
        /// <param name="errorLst">存入正确的数据</param>
        /// <param name="msg">提示信息</param>
        /// <returns></returns>
        bool ImportApply(ref List<MemberApply> memberApplyLst,out List<MemberApply> errorLst,out string msg);

        /// <summary>
        /// 导入电子优惠券活动
        /// </summary>
        /// <param name="tknInfLst"></param>
        /// <param name="errorLst"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool ImportTknInf(ref List<Token_Info> tknInfLst,out List<Token_Info> errorLst,out string msg);

        /// <summary>
        /// 导入电子优惠券礼品费用卷
        /// </summary>
        /// <param name="accInfLst"></param>
        /// <param name="errorLst"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool ImportAcc(ref List<AccInfo> accInfLst, out List<AccInfo> errorLst, out string msg);
    }
}
