/*
 * Reads and writes card-type records in token_info and stored-value account records in
 * vellelix.token_acc over ODBC, and returns them as Token_Info and AccInfo lists for callers that
 * sync or display cards and balances. Each method picks its DSN from ConfigManage: ERP for inserts
 * and single-card lookups, CRM for account queries. For the bulk download it picks the CRM DSN or
 * every DSN in the comma-separated ERP setting. Website settings (HasIsStop, TknBussTyp,
 * TknInfFromCrm) decide which columns, filters and sources DownLoadTokenInfo uses.
 * DownLoadTokenAcc returns through nowDate the upper bound of the window it queried, so a caller
 * can pass it back as the next lastTime.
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
    public class TokenInfoDAL : ITokenInfoDAL
    {

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="ti"></param>
        /// <returns></returns>
        public void addTokenInfo(Token_Info ti)
        {
            string dsn = ConfigManage.GetErpDsn();
            string sql = @"INSERT INTO token_info(ID,DMNO,MOREORGAN,STARTDATE,ENDDATE,PRESENT_TYPE,PRESENT_INFO,PRESENT_PRICE,SALE_PRICE,CONSUME_MONEY,USE_MONEY,INTEGRAL_RATE,SALEDISC_TYPE,TOKEN_TYPE,DELETED,STATU,VIP_TYPE,USE_STARTDATE,USE_ENDDATE,USE_STARTDAY,USE_ENDDAY)VALUES (:ID,:DMNO,:MOREORGAN,:STARTDATE,:ENDDATE,:PRESENT_TYPE,:PRESENT_INFO,:PRESENT_PRICE,:SALE_PRICE,:CONSUME_MONEY,:USE_MONEY,:INTEGRAL_RATE,:SALEDISC_TYPE,:TOKEN_TYPE,:DELETED,:STATU,:VIP_TYPE,:USE_STARTDATE,:USE_ENDDATE,:USE_STARTDAY,:USE_ENDDAY)";

            List<OdbcParameter> odbcParamList = new List<OdbcParameter>();
            OdbcParameter op = new OdbcParameter();
            odbcParamList.Add(new OdbcParameter("ID", ti.Id));
            odbcParamList.Add(new OdbcParameter("DMNO", ti.Dmno));
            odbcParamList.Add(new OdbcParameter("MOREORGAN", ti.Moreorgan));
            odbcParamList.Add(new OdbcParameter("STARTDATE", ti.Startdate));
            odbcParamList.Add(new OdbcParameter("ENDDATE", ti.Enddate));
            odbcParamList.Add(new OdbcParameter("PRESENT_TYPE", ti.Present_Type));
            odbcParamList.Add(new OdbcParameter("PRESENT_INFO", ti.Present_info));
            odbcParamList.Add(new OdbcParameter("PRESENT_PRICE", ti.Present_price));
            odbcParamList.Add(new OdbcParameter("SALE_PRICE", ti.Sale_price));
            odbcParamList.Add(new OdbcParameter("CONSUME_MONEY", ti.Consume_Money));
            odbcParamList.Add(new OdbcParameter("USE_MONEY", ti.Use_Money));
            odbcParamList.Add(new OdbcParameter("INTEGRAL_RATE", ti.Integral_rate));
            odbcParamList.Add(new OdbcParameter("SALEDISC_TYPE", ti.Saledisc_type));
            odbcParamList.Add(new OdbcParameter("TOKEN_TYPE", ti.Token_type));
            odbcParamList.Add(new OdbcParameter("DELETED", ti.Deleted));
            odbcParamList.Add(new OdbcParameter("STATU", ti.Statu));
            odbcParamList.Add(new OdbcParameter("VIP_TYPE", ti.Vip_type));
            // An unset DateTime formats as 0001-01-01. In that case the column is written as NULL
            // instead of that year-one date. USE_ENDDATE below follows the same rule.
            if (ti.use_startdate.ToString("yyyy-MM-dd").Equals("0001-01-01"))
            {
                odbcParamList.Add(new OdbcParameter("USE_STARTDATE", null));
            }
            else
            {
                odbcParamList.Add(new OdbcParameter("USE_STARTDATE", ti.use_startdate));
            }
            if (ti.use_enddate.ToString("yyyy-MM-dd").Equals("0001-01-01"))
            {
                odbcParamList.Add(new OdbcParameter("USE_ENDDATE", null));
            }
            else
            {
                odbcParamList.Add(new OdbcParameter("USE_ENDDATE", ti.use_enddate));
            }
            odbcParamList.Add(new OdbcParameter("USE_STARTDAY", ti.use_startday));
            odbcParamList.Add(new OdbcParameter("USE_ENDDAY", ti.use_endday));

            OdbcHelper.ExecuteNonQuery(dsn, CommandType.Text, sql, odbcParamList.ToArray());
        }
        /// <summary>
        /// 根据卡类型状态和卡日期状态查询卡种类
        /// </summary>
        /// <param name="dmno">类型代码 200,100等</param>
        /// <param name="isNodate">日期状态 0无日期选择 1需要选择</param>
        /// <returns></returns>
        public List<Token_Info> GetTokenInfo(string dmno,int isNodate)
        {
            string dsn = ConfigManage.GetCrmDsn();
            // Zero skips the date check. Any other value keeps only card types whose
            // Startdate..Enddate range contains the current time.
            if (isNodate == 0)
            {
                string sql = "select * from token_info where (Id=:id OR dmno=:dmno)";
                OdbcParameter[] parms = { new OdbcParameter("id", dmno), new OdbcParameter("dmno", dmno) };
                return OdbcHelper.GetList<Token_Info>(dsn, CommandType.Text, sql, parms);
            }
            else
            {
                string sql = "select * from token_info where (Id=:id OR dmno=:dmno) and :date >= Startdate and :date1  <=Enddate";
                DateTime nowDateTime = DateTime.Now;
                // The same DateTime.Now value is bound twice so that both comparisons use one
                // instant.
                OdbcParameter[] parms = { new OdbcParameter("id", dmno), new OdbcParameter("dmno", dmno), new OdbcParameter("date", nowDateTime), new OdbcParameter("date1", nowDateTime) };
                return OdbcHelper.GetList<Token_Info>(dsn, CommandType.Text, sql, parms);
            }
        }


        /// <summary>
        /// 根据主键查询卡详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Token_Info GetTokenInfo(string id)
        {
            string dsn = ConfigManage.GetErpDsn();
            string sql = @"select ID,DMNO,MOREORGAN,STARTDATE,ENDDATE,PRESENT_TYPE,PRESENT_INFO,PRESENT_PRICE,SALE_PRICE,CONSUME_MONEY,USE_MONEY,INTEGRAL_RATE,SALEDISC_TYPE,TOKEN_TYPE,DELETED,STATU,VIP_TYPE,USE_STARTDATE,USE_ENDDATE,USE_STARTDAY,USE_ENDDAY,ISSTOP
                from token_info where ID = :id";
            OdbcParameter[] parms = { new OdbcParameter("id", id) };
            return OdbcHelper.GetSingle<Token_Info>(dsn, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据时间下载最新卡类型信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        public List<Token_Info> DownLoadTokenInfo(string lastTime)
        {
            string sql = "";
            // When HasIsStop is "1", IsStop becomes 0 and the ISSTOP column is left out of the
            // select. Any other value, including a missing key, selects ISSTOP.
            var IsStop = ConfigManage.GetWebSiteConfigByAppKey("HasIsStop")=="1"?0:1;
            // When TknBussTyp is "1", only rows with a verifier are returned. Otherwise only rows
            // with statu 50 are returned.
            var IsVerifier = ConfigManage.GetWebSiteConfigByAppKey("TknBussTyp") == "1" ? false : true;
            #region
            if (IsStop != 0)
            {
                sql = @"select ID,DMNO,MOREORGAN,STARTDATE,ENDDATE,PRESENT_TYPE,PRESENT_INFO,PRESENT_PRICE,SALE_PRICE,CONSUME_MONEY,USE_MONEY,INTEGRAL_RATE,SALEDISC_TYPE,TOKEN_TYPE,DELETED,STATU,VIP_TYPE,USE_STARTDATE,USE_ENDDATE,USE_STARTDAY,USE_ENDDAY,ISSTOP
                from token_info where moditime > :lastTime";
            }
            else
            {

                sql = @"select ID,DMNO,MOREORGAN,STARTDATE,ENDDATE,PRESENT_TYPE,PRESENT_INFO,PRESENT_PRICE,SALE_PRICE,CONSUME_MONEY,USE_MONEY,INTEGRAL_RATE,SALEDISC_TYPE,TOKEN_TYPE,DELETED,STATU,VIP_TYPE,USE_STARTDATE,USE_ENDDATE,USE_STARTDAY,USE_ENDDAY
                from token_info where  moditime > :lastTime";
            }
            if (IsVerifier)
            {
                sql += " and statu = 50";
            }
            else
            {
                sql += " and verifier is not null ";
            }
            #endregion
            OdbcParameter[] parms = { new OdbcParameter("lastTime", lastTime) };
           List<Token_Info> ls = new List<Token_Info>();
           var IsDownLoadFromCrm = ConfigManage.GetWebSiteConfigByAppKey("TknInfFromCrm");
            // TknInfFromCrm equal to "1" reads from the single CRM DSN. Otherwise the ERP setting
            // is treated as a comma-separated list of DSNs, and the results from each are
            // concatenated in that order without removing duplicates.
            if (IsDownLoadFromCrm != null && IsDownLoadFromCrm.Equals("1"))
            {
                ls = OdbcHelper.GetList<Token_Info>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
            }
            else
            {
                List<string> configList = ConfigManage.GetErpDsn().Split(',').ToList();
                foreach (var config in configList)
                {
                    ls.AddRange(OdbcHelper.GetList<Token_Info>(config, CommandType.Text, sql, parms));
                }
            }

            return ls;
        }

        /// <summary>
        /// 根据时间下载最新余额账户信息
        /// </summary>
        /// <param name="lastTime"></param>
        /// <returns></returns>
        public List<AccInfo> DownLoadTokenAcc(string guestIds, string lastTime, out string nowDate)
        {
            nowDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                // Converts slashes to dashes and drops a trailing ":0000" fraction so
                // Convert.ToDateTime can parse the text.
                while (lastTime.IndexOf('/') > -1)
                {
                    lastTime = lastTime.Replace("/", "-");
                }
                lastTime = lastTime.Replace(":0000", "");
                DateTime ttime = Convert.ToDateTime(lastTime);
                // If there are no guestIds and lastTime is more than a day old, the window is
                // capped to one day. For example, a lastTime three days back gives nowDate =
                // lastTime + 1 day, so repeated calls that feed nowDate back walk forward a day at
                // a time.
                if ((DateTime.Now - ttime).TotalDays > 1 && string.IsNullOrEmpty(guestIds))
                {
                    nowDate = (ttime.AddDays(1)).ToString("yyyy-MM-dd HH:mm:ss");
                }
                // Rebuilds lastTime with a four-digit fraction. In a custom format string, '/' and
                // ':' are the culture's separators.
                lastTime = ttime.ToString(string.Format("yyyy/MM/dd HH:mm:ss:ffff"));
            }
            catch (Exception ex)
            {
                // A parse failure is only logged. lastTime then keeps its dash-converted text,
                // nowDate stays at the current time, and the query still runs.
                ErrorLog.WriteLog("tokenInfoDAL-DownLoadTokenAcc-Exception", JSONSerializer.Serialize(ex));
            }
            finally
            {
                // Runs whether or not parsing succeeded, so lastTime always reaches the query with
                // slashes instead of dashes.
                while (lastTime.IndexOf('-') > -1)
                {
                    lastTime = lastTime.Replace("-", "/");
                }
            }
            string dsn = ConfigManage.GetCrmDsn();
            string sql = "";
            OdbcParameter[] parms;
            if (!string.IsNullOrEmpty(guestIds))
            {
                // Wraps the list in commas so each id can be matched as a whole entry. For
                // example, "A,B" becomes ",A,B,", and company_id A matches the pattern "%,A,%"
                // while "AB" would not.
                if (!guestIds.StartsWith(","))
                {
                    guestIds = "," + guestIds;
                }
                if (!guestIds.EndsWith(","))
                {
                    guestIds += ",";
                }
                sql = @"select * from vellelix.token_acc where company_id is not null 
                    and :companyIds like '%,'||company_id||',%' and (moditime between :lastTime and :nowDate) and Acc_Type<>4 order by moditime";
                parms = new OdbcParameter[] { new OdbcParameter("companyIds", guestIds), new OdbcParameter("lastTime", lastTime), new OdbcParameter("nowDate", nowDate) };
            }
            else
            {
                sql = @"select * from vellelix.token_acc where company_id is not null 
                    and (moditime between :lastTime and :nowDate) and Acc_Type<>4 order by moditime";
                parms = new OdbcParameter[] { new OdbcParameter("lastTime", lastTime), new OdbcParameter("nowDate", nowDate) };
            }
            return OdbcHelper.GetList<AccInfo>(dsn, CommandType.Text, sql, parms);
        }

        public List<AccInfo> DownLoadTokenAccWriteOff(string accIds, string lastTime)
        {
            string dsn = ConfigManage.GetCrmDsn();
            string sql;
            OdbcParameter[] parms;
            if (string.IsNullOrEmpty(accIds))
            {
                sql = @"select * from vellelix.token_acc where  moditime > :lastTime and Acc_Type<>4 and Token_bala=0";
                parms = new OdbcParameter[] { new OdbcParameter("lastTime", lastTime) };
                return OdbcHelper.GetList<AccInfo>(dsn, CommandType.Text, sql, parms);
            }
            else
            {
                string[] ids = accIds.Split(',');
                List<string> paramNames = new List<string>();
                List<OdbcParameter> idParams = new List<OdbcParameter>();
                // Builds one placeholder per id. For example, "x,y" gives "in (:accId0,:accId1)".
                // An empty segment, such as one from a trailing comma, becomes an empty-string
                // parameter.
                for (int i = 0; i < ids.Length; i++)
                {
                    paramNames.Add(":accId" + i);
                    idParams.Add(new OdbcParameter("accId" + i, ids[i]));
                }
                sql = string.Format("select * from vellelix.token_acc where acc_id in ({0}) and Acc_Type<>4 and Token_bala=0", string.Join(",", paramNames));
                // Only the SQL text with placeholder names is logged, not the id values.
                ErrorLog.WriteLog("sql", sql);
                return OdbcHelper.GetList<AccInfo>(dsn, CommandType.Text, sql, idParams.ToArray());
            }
        }




        /// <summary>
        /// 根据账户ID查询余额账户信息
        /// </summary>
        /// <param name="accIds"></param>
        /// <returns></returns>
        public AccInfo SelectTokenAcc(string accIds)
        {
            string dsn = ConfigManage.GetCrmDsn();
            AccInfo acc = new AccInfo();
            if (!string.IsNullOrEmpty(accIds))
            {
                string sql = @"select * from vellelix.token_acc where acc_id=:accId ";
                OdbcParameter[] parms = { new OdbcParameter("accId", accIds) };
                acc = OdbcHelper.GetSingle<AccInfo>(dsn, CommandType.Text, sql, parms);
            }
            return acc;
        }


        /// <summary>
        /// 根据Guest_Id查询账户信息
        /// </summary>
        /// <param name="guestId"></param>
        /// <param name="cardId"></param>
        /// <param name="useOrgan"></param>
        /// <returns></returns>
        public List<AccInfo> GetAccInfo(string guestId, string cardId, string useOrgan)
        {
            string dsn = ConfigManage.GetCrmDsn();
            // The three subselects pull present_info, consume_money and use_money from the card
            // type whose id equals act_id. The WHERE clause keeps accounts with acc_class 1 and
            // stat 0, a positive combined cash and token balance, and an end_date not yet passed;
            // a NULL end_date counts as 2099-12-31, so it never expires.
            string sql = @"select acc_id,act_id,(select present_info from vellelix.token_info where id=act_id) present_info ,
                    (select consume_money from vellelix.token_info where id=act_id),
                    (select use_money from vellelix.token_info where id=act_id),
                    card_id,company_id,acc_type,card_nature,organ_id,billid,cash_face,cash_bala,token_face,token_bala,
                    use_save,begin_date,end_date,lastdate,t_state,build_date,stat,remark,if_invoice,use_organ,rel_organ,
                    shop_type,acc_class,deleted,moditime
                    FROM vellelix.token_acc
                    WHERE company_id = :guestId AND acc_class = 1
                    AND stat = 0 AND ISNULL(end_date, '2099-12-31' ) >= CURRENT DATE
                    AND (cash_bala + token_bala) > 0";

            List<OdbcParameter> odbcParams = new List<OdbcParameter>();
            odbcParams.Add(new OdbcParameter("guestId", guestId));

            if (!string.IsNullOrEmpty(cardId))
            {
                sql += " AND card_id=:cardId ";
                odbcParams.Add(new OdbcParameter("cardId", cardId));
            }

            // An empty use_organ means the account can be used at any organisation. Otherwise
            // use_organ must contain the given organ as a comma-delimited entry, as in ",X,".
            if (!string.IsNullOrEmpty(useOrgan))
            {
                sql += " AND (ISNULL(use_organ, '') = '' OR(ISNULL(use_organ, '') LIKE '%,' || :useOrgan || ',%' )) ";
                odbcParams.Add(new OdbcParameter("useOrgan", useOrgan));
            }

            // Sorting puts higher acc_type first, then accounts expiring soonest, then the oldest,
            // so callers drawing balances in list order use these first.
            sql += " ORDER BY acc_type DESC, end_date ASC, build_date ASC";
            return OdbcHelper.GetList<AccInfo>(dsn, CommandType.Text, sql, odbcParams.ToArray());
        }
    }
}
