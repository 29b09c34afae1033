using Model;
using System;
using System.Collections.Generic;

namespace IDAL
{
    /// <summary>
    /// BaseDAL 接口
    /// </summary>
    public interface IBaseDAL
    {
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <param name="dbTyp">数据源</param>
        string GetNowDate(int dbTyp = 0);

        /// <summary>
        /// 测试要拖取数据量
        /// </summary>
        /// <param name="appKey">Key</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        int GetDataCount(string appKey, string tableName, int pageIndex = 1);
    }
}
