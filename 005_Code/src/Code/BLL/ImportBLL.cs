using System.Collections.Generic;

using IBLL;
using Model;
using Model.CRM;
using IDAL;
using DALFactory;

namespace BLL
{
    public class ImportBLL : IImportBLL
    {
        private IImportDAL ImportDAL = Factory.CreateImportDAL();

        /// <summary>
        /// 导入卡申请
        /// </summary>
        /// <param name="memberApplyLst">待导入的数据</param>
        /// <param name="errorLst">存入正确的数据</param>
        /// <param name="msg">提示信息</param>
        /// <returns></returns>
        public bool ImportApply(ref List<MemberApply> memberApplyLst,out List<MemberApply> errorLst,out string msg)
        {
            return ImportDAL.ImportApply(ref memberApplyLst,out errorLst,out msg);
        }

        /// <summary>
        /// 导入电子优惠券活动
        /// </summary>
        /// <param name="tknInfLst"></param>
        /// <param name="errorLst"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ImportTknInf(ref List<Token_Info> tknInfLst,out List<Token_Info> errorLst,out string msg)
        {
            return ImportDAL.ImportTknInf(ref tknInfLst,out errorLst,out msg);
        }

        /// <summary>
        /// 导入电子优惠券礼品费用卷
        /// </summary>
        /// <param name="accInfLst"></param>
        /// <param name="errorLst"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ImportAcc(ref List<AccInfo> accInfLst, out List<AccInfo> errorLst, out string msg)
        {
            return ImportDAL.ImportAcc(ref accInfLst, out errorLst, out msg);
        }
    }
}
