/*
 * Provides shared database helpers: the database server time, a staged list of codes to pull for a
 * table, new bill numbers and the steps of a task list. GetNowDate can query several DSNs named in
 * one comma-separated setting; the other methods use the ERP DSN. GetDataCount keeps two tables in
 * step. wuerp.eb_upload holds the staged codes per app key and table. wuerp.eb_table holds the
 * time of the last staging run, which limits the next run to rows modified after it.
 * ClientOrderDAL calls GetBillId and GetTaskList for each order it imports.
 */
using System;
using IDAL;
using System.Data.Odbc;
using Model;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 基础数据管理
    /// </summary>
    public class BaseDAL : IBaseDAL
    {
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <param name="dbTyp">数据源</param>
        public string GetNowDate(int dbTyp = 0)
        {
            // dbTyp 0 selects the ERP setting, and any other value selects CRM. The chosen setting
            // may hold several DSNs separated by commas.
            string dbString = dbTyp == 0 ? Common.ConfigManage.GetErpDsn() : Common.ConfigManage.GetCrmDsn();

            // Style 111 gives yyyy/mm/dd and style 108 gives hh:mm:ss, so the scalar is one
            // 'yyyy/mm/dd hh:mm:ss' string that DateTime.TryParse can read.
            string strSql = "SELECT convert( varchar,getdate(), 111) + ' ' + convert( varchar,getdate(), 108)";
            string[] strDbs = dbString.Split(',');
            object timeResult = new object();
            DateTime minTime = DateTime.MinValue;
            // Queries every DSN and keeps the raw text of the earliest time seen. With two servers
            // a few seconds apart, the value from the one whose clock reads earlier is returned.
            foreach (string strDsn in strDbs)
            {
                object objResult = OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql);

                DateTime resultTime = DateTime.MinValue;
                // A value that fails to parse leaves resultTime at DateTime.MinValue.
                DateTime.TryParse(objResult.ToString(), out resultTime);

                if (minTime == DateTime.MinValue || minTime > resultTime)
                {
                    minTime = resultTime;
                    timeResult = objResult;
                }
            }
            // Returns the server's own text, not a reformatted DateTime.
            return timeResult.ToString();
        }
        /// <summary>
        /// 测试要拖取数据量
        /// </summary>
        /// <param name="appKey">Key</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public int GetDataCount(string appKey, string tableName, int pageIndex = 1)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();
            string strSql;
            OdbcParameter[] parms;

            // Only the first page rebuilds the staged rows; later pages just count what page 1
            // staged. Later pages must therefore pass the same appKey and tableName, with the same
            // casing, because TABLE_NAME is stored exactly as passed.
            if (pageIndex == 1)
            {
                //先清空数据，重新过滤数据后插入
                strSql = "delete wuerp.eb_upload WHERE APPKEY=:appKey AND TABLE_NAME = :tabName";
                parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName)
                  };
                OdbcHelper.ExecuteNonQuery(strDsn, CommandType.Text, strSql, parms);

                //查该表最后插入时间
                strSql = @"SELECT LAST_TIME FROM wuerp.eb_table WHERE APPKEY=:appKey AND TABLE_NAME=:tabName";
                parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName)
                  };
                // This is LAST_TIME from the previous run. A null or empty value means this app
                // key has never staged this table.
                object timeResult = OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql, parms);
                // ToLower makes the match case-insensitive, and an unknown table name falls back
                // to the commodity query. Each statement ends in a space so the MODITIME condition
                // below can be appended.
                switch(tableName.ToLower())
                {
                    case "commodity"://商品档案
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE,:tabName FROM wuerp.commodity WHERE DELETED='N' ";
                        break;
                    case "commoditychi"://商品条码
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE_ASS,:tabName FROM wuerp.commodity_chi WHERE DELETED='N' ";
                        break;
                    case "comm_sort"://类别档案
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE,:tabName FROM wuerp.comm_sort WHERE DELETED='N' ";
                        break;
                    case "mark"://品牌
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE,:tabName FROM wuerp.mark WHERE DELETED='N' ";
                        break;
                    case "comm_shop"://商品定价
                        // This is the only case that fills ORGAN: comm_shop rows are staged by
                        // organ and code together.
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,ORGAN,CODE,TABLE_NAME) SELECT :appKey,ORGAN,CODE,:tabName FROM wuerp.comm_shop WHERE ORGAN IS NOT NULL ";
                        break;
                    case "cur_stock"://实时库存
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE,:tabName FROM wuerp.cur_stock WHERE CODE IS NOT NULL ";
                        break;
                    default:
                        strSql = @"INSERT INTO wuerp.eb_upload (APPKEY,CODE,TABLE_NAME) SELECT :appKey,CODE,:tabName FROM wuerp.commodity WHERE DELETED='N' ";
                        break;
                }
                // On an incremental run, only rows modified after the stored LAST_TIME are staged.
                // The parameter array gains lastTIME to match the extra placeholder.
                if (timeResult!=null&&!string.IsNullOrEmpty(timeResult.ToString()))
                {
                    strSql += "AND MODITIME > :lastTIME";
                    parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName),
                   new OdbcParameter("lastTIME",timeResult.ToString())
                  };
                }
                else
                {
                    parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName)
                  };
                }
                //库存需要先分组,数量汇总，倒着逻辑删除，则只取第一行
                if (tableName.ToLower() == "cur_stock")
                {
                    // GROUP BY must follow any MODITIME condition, so it is appended last. It
                    // collapses cur_stock to one staged row per CODE.
                    strSql += " GROUP BY CODE ";
                }
                OdbcHelper.ExecuteNonQuery(strDsn, CommandType.Text, strSql, parms);

                //处理最后时间切点
                if (timeResult!=null&&!string.IsNullOrEmpty(timeResult.ToString()))
                {
                    strSql = @"UPDATE wuerp.eb_table SET LAST_TIME=getdate()  WHERE APPKEY=:appKey AND TABLE_NAME=:tabName";
                }
                else
                {
                    strSql = @"INSERT INTO wuerp.eb_table (APPKEY,TABLE_NAME,LAST_TIME) values (:appKey,:tabName,getdate())";
                }
                parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName)
                  };
                OdbcHelper.ExecuteNonQuery(strDsn, CommandType.Text, strSql, parms);
            }
            //取满足条件的记录数
            strSql = @"SELECT COUNT(1) FROM wuerp.eb_upload WHERE APPKEY=:appKey AND TABLE_NAME=:tabName";
            parms = new OdbcParameter[] { 
                   new OdbcParameter("appKey",appKey), 
                   new OdbcParameter("tabName",tableName)
                  };
            object countResult = OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql, parms);
            if (countResult != null)
                return Convert.ToInt32(countResult);
            return 0;
        }
        /// <summary>
        /// 获取凭证号
        /// </summary>
        /// <param name="sn">参数</param>
        /// <returns></returns>
        public string GetBillId(string sn)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();

            // idgen is a database function called with sn and an empty second argument. Its result
            // is returned as text, or an empty string when it is null.
            string strSql = "SELECT idgen(:sn,'')";
            OdbcParameter[] parms = 
            { 
                    new OdbcParameter("sn",sn)
            };

            object billId = OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql, parms);
            if (billId != null)
                return billId.ToString();
            return "";
        }

        /// <summary>
        /// 获取任务
        /// </summary>
        /// <returns></returns>
        public string GetTaskList(string taskId)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();
            // Each matching row's sn1 is read. There is no ORDER BY, so values come in whatever
            // order the database returns them.
            string strSql = @"SELECT sn1 FROM wumaster.tasklist_sub where ID=:id";
            OdbcParameter[] parms = { 
                                            new OdbcParameter("id",taskId)
                                      };
            string taskStr = "";
            using (OdbcDataReader odrData = OdbcHelper.ExecuteReader(strDsn, CommandType.Text, strSql, parms))
            {
                while (odrData.Read())
                {
                    taskStr += odrData[0].ToString() + ",";
                }
            }
            // Strips the trailing comma: rows 10 and 20 give '10,20,' and then '10,20'. No rows,
            // or a single empty value, give an empty string.
            taskStr = taskStr.Length > 1 ? taskStr.Substring(0, taskStr.Length - 1) : "";
            return taskStr;
        }
    }
}
