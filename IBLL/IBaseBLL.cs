using System;
using System.Collections.Generic;

namespace IBLL
{
    /// <summary>
    /// BaseBLL 接口
    /// </summary>
    public interface IBaseBLL
    {
        string GetNowDate(int dbTyp= 0);

        /// <summary>
        /// 查询数据表的数据量
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="tableName"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        int GetDataCount(string appKey, string tableName, int pageIndex = 1);
    }
}
