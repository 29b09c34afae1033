/*
 * Fetches promotion records page by page for an appKey, forwarding appKey, pageIndex and pageSize
 * unchanged to the mark DAL and returning its list.
 */
using System.Collections.Generic;

using IBLL;
using Model;
using IDAL;
using DALFactory;

namespace BLL
{
    public class MarkBLL : IMarkBLL
    {
        private IMarkDAL MarkDAL = Factory.CreateMarkDAL();

        /// <summary>
        /// 获取促销信息
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<Mark> GetMark(string appKey, int pageIndex, int pageSize)
        {
            return MarkDAL.GetMark(appKey, pageIndex, pageSize);
        }

    }
}
