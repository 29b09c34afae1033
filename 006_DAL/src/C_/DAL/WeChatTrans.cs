/*
 * Retries WeChat_Trans records still at state 0 and marks them done once handled.
 * QueryFaildChangeCrdInfo lists the pending rows; a caller then passes the ones it processed to
 * UpdateFaildChangeCrdInfo, which sets their state to 1 in one UPDATE keyed by syntax.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using Model;
using IDAL;
using Common;

namespace DAL
{
    public class WeChatTransDAL : IWeChatTransDAL
    {
        /// <summary>
        /// 查询处理失败，尝试再次处理
        /// </summary>
        /// <returns></returns>
        public List<WeChatTrans> QueryFaildChangeCrdInfo()
        {
            // State 0 marks a record still waiting for processing, and no parameters are bound.
            var sql = "select * from WeChat_Trans where state=0";
            return OdbcHelper.GetList<WeChatTrans>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, null);
        }

        /// <summary>
        /// 更新处理失败的WeChatTrans为处理成功
        /// </summary>
        /// <param name="weChatTrans"></param>
        /// <returns></returns>
        public bool UpdateFaildChangeCrdInfo(List<WeChatTrans> weChatTrans)
        {
            try
            {
                // A null or empty list returns false without a database call.
                if (weChatTrans == null || weChatTrans.Count <= 0)
                    return false;
                
                string sql = "update WeChat_Trans set state=1 where syntax in (";                
                List<OdbcParameter> prList = new List<OdbcParameter>();
                for (int i = 0; i < weChatTrans.Count; i++)
                {
                    // One placeholder is added per item, so three items give "in
                    // (:syntax0,:syntax1,:syntax2)", each bound to that item's syntax.
                    sql += ":syntax" + i;
                    if (i < weChatTrans.Count - 1)
                        sql += ",";
                    prList.Add(new OdbcParameter("syntax" + i, weChatTrans[i].syntax));
                }
                sql += ")";
                // True only when the affected row count equals the list size. Duplicate syntax
                // values in the list, or several rows sharing one syntax, make the counts differ
                // and return false.
                return weChatTrans.Count == OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, prList.ToArray());
            }
            catch (Exception ex)
            {
                // Any exception is serialized into the error log, and the method falls through to
                // return false.
                ErrorLog.WriteLog("WeChatTransDAL-UpdateFaildChangeCrdInfo-Exception", JSONSerializer.Serialize(ex));
            }
            return false;
        }
    }
}
