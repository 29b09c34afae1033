/*
 * Thin pass-through for general database helpers: the current date and table row counts both come
 * straight from the base DAL.
 */
using IBLL;
using IDAL;
using DALFactory;

namespace BLL
{
    /// <summary>
    /// 基本业务
    /// </summary>
    public class BaseBLL : IBaseBLL
    {
        private IBaseDAL BaseDAL = Factory.CreateBaseDAL();

        /// <summary>
        /// dbTyp defaults to 0 and is passed on untouched; the DAL decides what it selects.
        /// </summary>
        public string GetNowDate(int dbTyp= 0)
        {
            return BaseDAL.GetNowDate(dbTyp);
        }

        /// <summary>
        /// 查询数据表的数据量
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="tableName"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public int GetDataCount(string appKey, string tableName, int pageIndex = 1)
        {
            return BaseDAL.GetDataCount(appKey, tableName, pageIndex);
        }
    }
}
