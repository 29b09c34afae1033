/*
 * Downloads the changed rows of vellelix.Vip_Type for incremental sync: every row whose moditime
 * is later than the lastTime string, fetched through OdbcHelper.GetList on the CRM DSN.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using Model;
using IDAL;
using Common;
using Model.CRM;

namespace DAL
{
    public class VipTypeDAL : IVipTypeDAL
    {
        /// <summary>
        /// 下载会员类型表
        /// </summary>
        /// <param name="lastTime">保存前一次数据请求的最大修改时间</param>
        /// <returns></returns>
        public List<Vip_Type> DownLoad(string lastTime)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            var sql = @"select * from vellelix.Vip_Type where moditime > :lastTime";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("lastTime", lastTime) };
            return OdbcHelper.GetList<Vip_Type>(connDSN, CommandType.Text, sql, parms);
        }
    }
}
