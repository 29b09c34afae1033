/*
 * Reads organisation records over ODBC and returns them as ErpOrgan lists. It can return all
 * records, only deleted ones, or those modified after a given time. The TknBussTyp setting decides
 * the shape: when it is "1", rows come from the unqualified organ table as MisOrgan and are copied
 * field by field into ErpOrgan; otherwise wumaster.organ is read directly as ErpOrgan.
 * TknInfFromCrm chooses the source. When it is "1" the query runs against the CRM DSN; otherwise
 * it runs against every DSN in the comma-separated ERP setting, and the results are concatenated.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;

namespace DAL
{
    public class OrganDAL : IOrganDAL
    {
        /// <summary>
        /// 获取已删除机构
        /// </summary>
        /// <returns></returns>
        public List<ErpOrgan> GetDeletedOrgan()
        {
            // Uses the ERP setting as a single DSN here, unlike the list handling in GetOrganList.
            string dsn = ConfigManage.GetErpDsn();
            string sql = @"SELECT * FROM wumaster.organ WHERE DELETED='Y'";
            
            return OdbcHelper.GetList<ErpOrgan>(dsn, CommandType.Text, sql);
        }

        /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <returns></returns>
        public List<ErpOrgan> GetOrganList()
        {
            string sql = @"SELECT * FROM wumaster.organ; ";
            // TknBussTyp "1" switches to the unqualified organ table, which is resolved against
            // the connection's default schema.
            if (ConfigManage.GetWebSiteConfigByAppKey("TknBussTyp") == "1")
            {
                sql = @"SELECT * FROM organ; ";
            }
            List<ErpOrgan> list = new List<ErpOrgan>();;
            try
            {
                // This check repeats the one above, so the table choice and the MisOrgan mapping
                // stay consistent.
                if (ConfigManage.GetWebSiteConfigByAppKey("TknBussTyp") == "1")
                {
                    var IsDownLoadFromCrm = ConfigManage.GetWebSiteConfigByAppKey("TknInfFromCrm");
                    List<MisOrgan> misList=new List<MisOrgan>();
                    if (IsDownLoadFromCrm != null && IsDownLoadFromCrm.Equals("1"))
                    {
                        misList = OdbcHelper.GetList<MisOrgan>(ConfigManage.GetCrmDsn(), CommandType.Text, sql);
                    }
                    else
                    {
                        // Each DSN is queried in turn. A failure on any of them aborts the whole
                        // call through the catch below.
                        List<string> configList = ConfigManage.GetErpDsn().Split(',').ToList();
                        foreach (var config in configList)
                        {
                            misList.AddRange(OdbcHelper.GetList<MisOrgan>(config, CommandType.Text, sql));
                        }
                    }
                  
                    if (misList != null && misList.Count > 0)
                    {
                        // Only the eight listed fields are copied. Any other ErpOrgan properties
                        // keep their defaults for these rows.
                        list.AddRange(misList.Select(c => new ErpOrgan()
                        {
                            Address = c.Address,
                            Centerid = c.Centerid,
                            Deleted = c.Deleted,
                            Name = c.Name,
                            Organ = c.Organ,
                            State = c.State,
                            Tel = c.Tel,
                            Tel1 = c.Tel1

                        }));
                    }
                }
                else
                {
                    var IsDownLoadFromCrm = ConfigManage.GetWebSiteConfigByAppKey("TknInfFromCrm");
                    if (IsDownLoadFromCrm != null && IsDownLoadFromCrm.Equals("1"))
                    {
                        list = OdbcHelper.GetList<ErpOrgan>(ConfigManage.GetCrmDsn(), CommandType.Text, sql);
                    }
                    else
                    {
                        List<string> configList = ConfigManage.GetErpDsn().Split(',').ToList();
                        foreach (var config in configList)
                        {
                            list.AddRange(OdbcHelper.GetList<ErpOrgan>(config, CommandType.Text, sql));
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Logs the exception, then rethrows it unchanged so the caller still sees the
                // failure.
                ErrorLog.WriteLog("GetOrganList-Exception", JSONSerializer.Serialize(ex));
                throw;
            }
           
            return list;
        }

        //根据时间获取机构信息
        public List<ErpOrgan> GetOrganList(string lastTime)
        {
            string sql = @"SELECT * FROM wumaster.organ where moditime > :lastTime ";
            if (ConfigManage.GetWebSiteConfigByAppKey("TknBussTyp") == "1")
            {
                sql = @"SELECT * FROM organ where moditime > :lastTime ";
            }
            OdbcParameter[] parms = { new OdbcParameter("lastTime", lastTime) };
            List<ErpOrgan> list = new List<ErpOrgan>();
            var IsDownLoadFromCrm = ConfigManage.GetWebSiteConfigByAppKey("TknInfFromCrm");
            if (ConfigManage.GetWebSiteConfigByAppKey("TknBussTyp") == "1")
            {
                
                List<MisOrgan> misList=new List<MisOrgan>();
                if (IsDownLoadFromCrm != null && IsDownLoadFromCrm.Equals("1"))
                {
                    misList=OdbcHelper.GetList<MisOrgan>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
                }
                else
                {
                    List<string> configList = ConfigManage.GetErpDsn().Split(',').ToList();
                    foreach (var config in configList)
                    {
                        misList.AddRange(OdbcHelper.GetList<MisOrgan>(config, CommandType.Text, sql, parms));
                    }
                }
                
                if (misList != null && misList.Count > 0)
                {
                    list.AddRange(misList.Select(c => new ErpOrgan()
                    {
                        Address = c.Address,
                        Centerid = c.Centerid,
                        Deleted = c.Deleted,
                        Name = c.Name,
                        Organ = c.Organ,
                        State = c.State,
                        Tel = c.Tel,
                        Tel1 = c.Tel1

                    }));
                }
            }
            else
            {
                if (IsDownLoadFromCrm != null && IsDownLoadFromCrm.Equals("1"))
                {
                    list=OdbcHelper.GetList<ErpOrgan>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
                }
                else
                {
                    List<string> configList = ConfigManage.GetErpDsn().Split(',').ToList();
                    foreach (var config in configList)
                    {
                        list.AddRange(OdbcHelper.GetList<ErpOrgan>(config, CommandType.Text, sql, parms));
                    }
                }
            }
            return list;
        }
    }
}
