/*
 * Reports a guest's member level, the next level and the shortfall to reach it, using the
 * v_vip_type_level_dh view and monthly consumption totals. It also lists every level and sums a
 * guest's integrals across all months. Each method runs one independent query on the CRM DSN
 * through OdbcHelper.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using Model;
using IDAL;
using Common;
using Model.CRM;
namespace DAL
{
    public class VipTypeLevelDHDAL : IVipTypeLevelDHDAL
    {
        /// <summary>
        /// 取会员等级
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        public GuestVipTypeLevelDH GetVipTypeLevel(string guestid)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Subquery a sums integral and frequency over a twelve-month window of consume_month.
            // For a date in June, the window runs from 1 July of the previous year to 1 June,
            // comparing each row's first-of-month date. Only guests whose vip_state is not 2 and
            // who are not deleted are included. View b is the current level, c is any level with a
            // higher integral_line, and d is any level above c. poorIntegral and poorFrequency are
            // how far the sums fall short of c's thresholds, never below 0.
            var sql = @"select  top 1  a.vip_type , isnull( c.code,'') as next_type,a.sum_integral ,a.frequency1 as Frequency, isnull( if  c.integral_line  > a.sum_integral then  c.integral_line  - a.sum_integral else 0 end if ,0)  AS poorIntegral ,
                     isnull( if c.frequency > a.frequency1  then c.frequency - a.frequency1 else 0 end if ,0) as poorFrequency ,
                         ( if b.code is null then '' else  string( '购物每满10元积5分' ,  case when isnumeric(  b.matter) =1   then '送'+b.matter +'分' else '' end)  end if ) as nowMatter,
                         ( if c.code is null then '' else  string( '购物每满10元积5分' ,  case when isnumeric(  c.matter) =1  then '送'+c.matter +'分' else '' end) end if )  as nextMatter  
                        from(
                                select  guest.id as guest_id , guest.vip_type, sum(isnull( consume_month.sum_integral,0) ) as sum_integral , sum(isnull( consume_month.frequency ,0) ) as frequency1 
                                from guest left join consume_month on  consume_month.guest_id = guest.id 
                                                                        and date( string(con_year,'-',con_month,'-','1')) >= date( left(convert(varchar(100), dateadd(mm,-11, getdate())  ,120) ,7) +'-01')
                                                                        and date( string(con_year,'-',con_month,'-','1')) <= date( left(convert(varchar(100),  getdate()  ,120) ,7) +'-01')    
                                where guest.vip_state <> 2 and guest.deleted = 'N'                      
                                 and guest.id = :guestId 
                                group by guest.id , guest.vip_type 
                            ) as a  left join v_vip_type_level_dh as b on a.vip_type = b.code
                                    left join v_vip_type_level_dh  as c on   b.integral_line < c.integral_line   
                                    left join v_vip_type_level_dh  as d on   c.integral_line < d.integral_line  
                        order by a.guest_id, case when poorIntegral > 0 or poorFrequency > 0 then 2 when d.code is null then  1  else 0 end   desc , poorIntegral asc , poorFrequency asc ";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("guestId", guestid) };
            // top 1 with this ORDER BY chooses the row. Rows with any shortfall rank first, and
            // among them the smallest integral shortfall, then the smallest frequency shortfall,
            // so the nearest unmet level is chosen. When no shortfall remains, rows where c is the
            // highest level (no d) rank next.
            var item = OdbcHelper.GetSingle<GuestVipTypeLevelDH>(connDSN, CommandType.Text, sql, parms);
             
            if (item != null)
            {
                // Guests of type "01" get an empty current benefit text, while the next-level text
                // is kept.
                if (item.vip_type == "01")
                {
                    item.nowMatter = "";
                }
            }
            return item;
        }

        /// <summary>
        /// 查找所有会员等级
        /// </summary>
        /// <returns></returns>
        public List<v_vip_type_level_dh> GetVipTypeLevelDH()
        {
            var connDSN = ConfigManage.GetCrmDsn();
            var sql = @"select * from v_vip_type_level_dh";
            // Returns every level row of the view, unfiltered and unordered, with no parameters.
            return OdbcHelper.GetList<v_vip_type_level_dh>(connDSN, CommandType.Text, sql);
        }

        /// <summary>
        /// 取消费情况
        /// </summary>
        /// <param name="guestid"></param>
        /// <returns></returns>
        public consume_month GetConsumeMonth(string guestid)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Sums across all of the guest's consume_month rows, with none of the date window used
            // by GetVipTypeLevel.
            var sql = @"select sum(sum_integral) as sum_integral,  sum(reward_integral) as reward_integral  from consume_month where guest_id =:guestId";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("guestId", guestid) };
            return OdbcHelper.GetSingle<consume_month>(connDSN, CommandType.Text, sql, parms);
        }
        
    }
}
