/*
 * Adds and deletes VipComb records through the VipComb DAL.
 */
using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 数码码
    /// </summary>
    public class VipCombBLL : IVipCombBLL
    {

        private IVipCombDAL VipCombDAL = Factory.CreateVipCombDAL();

        /// <summary>
        /// id and msg are ref, so the DAL can set them; read both after the call together with the
        /// bool result.
        /// </summary>
        public bool AddVipComb(VipCombFath vcf, ref string id, ref string msg)
        {
         return   VipCombDAL.AddVipComb(vcf,ref id,ref msg);
        }


        public void DelVipComb(string id)
        {
            VipCombDAL.DelVipComb(id);
        }
    }
}
