/*
 * Reads member cards from the CRM database, each joined to its guest row so a card carries the
 * guest's mobile and sometimes the ID card number, and reads and writes the yearly consumption
 * records in consume_guest_year. Every method gets the connection from ConfigManage.GetCrmDsn,
 * builds one SQL text with named placeholders, and passes it with a matching OdbcParameter array
 * to OdbcHelper.GetSingle, GetList or ExecuteNonQuery. No state is kept between calls, so the
 * methods can be called in any order. Every vip_main query skips cards whose deleted flag is 'Y'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;
using System.Data.Odbc;
using IDAL;
using Common;
using Model.CRM;

namespace DAL
{
    public class VipMainDAL : IVipMainDAL
    {
        /// <summary>
        /// 通过卡面号或虚拟卡号查找会员卡信息
        /// 包含手机号关联
        /// </summary>
        /// <param name="cardFace"></param>
        /// <returns></returns>
        public VIP_MAIN GetVipMainByCardFace(string cardFace)
        {
            // Blank or whitespace input returns null without touching the database, so callers
            // must handle a null card.
            if (string.IsNullOrWhiteSpace(cardFace))
                return null;
            var connDSN = ConfigManage.GetCrmDsn();
            // Matches Card_Face only. The comma join on v.guest_id=g.id drops cards whose guest
            // row is missing, and g.mobile is aliased TelePhone so that it fills that property of
            // VIP_MAIN.
            var sql = @"select g.mobile TelePhone,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and v.Card_Face=:cardFace and v.deleted<>'Y'";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("cardFace", cardFace) };
            return OdbcHelper.GetSingle<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过卡面号或虚拟卡号查找会员卡信息
        /// </summary>
        /// <param name="cardFaceOrCardID"></param>
        /// <returns></returns>
        public VIP_MAIN GetVipMain(string cardFaceOrCardID)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // A card matches if either its Card_ID or its Card_Face equals the input. Unlike
            // GetVipMainByCardFace, g.id_card is also selected and blank input is not rejected.
            var sql = @"select g.mobile TelePhone,g.id_card,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and (v.Card_ID=:cardID or v.Card_Face=:cardFace )  and v.deleted<>'Y'";
            // The same input is bound twice because the SQL has two placeholders, in the order
            // cardID then cardFace.
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("cardID", cardFaceOrCardID), new OdbcParameter("cardFace", cardFaceOrCardID) };
            return OdbcHelper.GetSingle<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过手机号码查找会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="mobiles"></param>
        /// <returns></returns>
        public List<VIP_MAIN> GetVipMainByMobiles(string mobiles)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Only card_state 0 rows qualify and there is no ORDER BY, so the list comes in
            // whatever order the database returns.
            var sql = @"select g.mobile TelePhone,g.id_card,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and g.mobile in(:mobiles) and v.card_state=0 and v.deleted<>'Y'";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("mobiles", mobiles)};
            return OdbcHelper.GetList<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过手机号码查找1张支持可用的会员卡信息
        /// card_state=0 为正常状态
        /// card_state=1 为挂失状态
        /// card_primal=1 为物理卡
        /// card_primal=0 为虚拟卡
        /// 会员卡会有多种状态，优先从0-正常状态，其次是1-挂失状态
        /// 优先从（card_primal=1）物理卡里找；
        /// 最新办卡的排在前面（很多数据里只写了年份和月份，没写天数，在sqlserver挺难处理的，就没按照倒序处理）
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public VIP_MAIN GetVipMainByMobile(string mobile)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Accepts states 0 and 1 and ranks them to choose one card. Example: a lost physical
            // card (state 1, primal 1) and a normal virtual card (state 0, primal 0) share a
            // mobile; card_state ASC is applied first, so the normal virtual card ranks ahead.
            // Cards with equal state are then ordered physical first, then by newest startdate,
            // then by card_face descending.
            var sql = @"select g.mobile TelePhone,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and g.mobile=:mobile and (v.card_state=0 or v.card_state=1) and v.deleted<>'Y' ORDER BY v.card_state ASC,  v.card_primal DESC, v.startdate DESC,v.card_face DESC";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("mobile", mobile) };
            return OdbcHelper.GetSingle<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过手机号码查找所有会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public Tuple<List<VIP_MAIN>, Guest> GetVipMainsByMobile(string mobile)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Returns all normal cards (card_state 0) for the mobile, without ordering.
            var sql = @"select g.mobile TelePhone,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and g.mobile=:mobile and v.card_state=0 and v.deleted<>'Y'";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("mobile", mobile) };
            List<VIP_MAIN> vip = OdbcHelper.GetList<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
            // A separate query reads the guest record by mobile alone, newest recdate first. The
            // guest is therefore found even when the card list is empty.
            sql = @"select * from guest where mobile=:mobile order by recdate desc ";
            Guest guest = OdbcHelper.GetSingle<Guest>(connDSN, CommandType.Text, sql, parms);
            // Item1 is the card list and Item2 is the guest, which is null when no guest row
            // matched.
            return new Tuple<List<VIP_MAIN>, Guest>(vip, guest);
        }

        /// <summary>
        /// 通过身份证号码查找会员卡信息
        /// 要求卡状态为正常，且是有效期卡
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        public List<VIP_MAIN> GetVipMainByIdCard(string idCard)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Uses the same state filter and ordering as GetVipMainByMobile, so the preferred card
            // comes first in the list.
            var sql = @"select g.mobile TelePhone,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ 
from vip_main v,guest g 
where v.guest_id=g.id and g.Id_Card=:idCard and (v.card_state=0 or v.card_state=1) and v.deleted<>'Y' 
ORDER BY v.card_state ASC,  v.card_primal DESC, v.startdate DESC,v.card_face DESC";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("idCard", idCard) };
            return OdbcHelper.GetList<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 通过身份证+手机号码查找会员卡信息
        /// </summary>
        /// <param name="idCard"></param>
        /// <param name="Mobile"></param>
        /// <returns></returns>
        public List<VIP_MAIN> GetVipMainByIdCardMobile(string idCard, string Mobile)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            var sql = "";
            var parms = new OdbcParameter[] { };
            // The branch is chosen by which inputs are non-blank. With idCard "X" and Mobile "Y",
            // the first query is used; with "X" and blank, the second; with a blank idCard, the
            // third, whatever Mobile holds.
            if (!string.IsNullOrWhiteSpace(idCard) && !string.IsNullOrWhiteSpace(Mobile))
            {
                // Requires both the ID card and the mobile to match on the same guest row,
                // accepting states 0 and 1 with the usual preference ordering.
                sql = @"select g.mobile TelePhone,g.id_card,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ 
from vip_main v,guest g 
where v.guest_id=g.id and g.Id_Card=:idCard and g.mobile in(:mobiles) and (v.card_state=0 or v.card_state=1) and v.deleted<>'Y' 
ORDER BY v.card_state ASC,  v.card_primal DESC, v.startdate DESC,v.card_face DESC";

               parms = new OdbcParameter[] { new OdbcParameter("idCard", idCard), new OdbcParameter("mobiles", Mobile) };
            }
            else if (!string.IsNullOrWhiteSpace(idCard) && string.IsNullOrWhiteSpace(Mobile))
            {
                // Filters on the ID card only. Apart from also selecting g.id_card, this is the
                // same filter as GetVipMainByIdCard.
                sql = @"select g.mobile TelePhone,g.id_card,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ 
from vip_main v,guest g 
where v.guest_id=g.id and g.Id_Card=:idCard and (v.card_state=0 or v.card_state=1) and v.deleted<>'Y' 
ORDER BY v.card_state ASC,  v.card_primal DESC, v.startdate DESC,v.card_face DESC";

                  parms = new OdbcParameter[] { new OdbcParameter("idCard", idCard)};               
            }
            else {
                // Filters on the mobile only, accepts only state 0, and has no ordering. This is
                // narrower than the two ID-card branches.
                sql = @"select g.mobile TelePhone,g.id_card,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and g.mobile in(:mobiles) and v.card_state=0 and v.deleted<>'Y'";
                             
                parms = new OdbcParameter[] {new OdbcParameter("mobiles", Mobile) };
            }
            return OdbcHelper.GetList<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }



        /// <summary>
        /// 下载会员信息
        /// </summary>
        /// <param name="lastTime">保存前一次数据请求的最大修改时间</param>
        /// <returns></returns>
        public List<VIP_MAIN> DownLoad(string lastTime)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            // Incremental download: returns the cards whose moditime is strictly later than
            // lastTime. A row stamped exactly at lastTime is not sent again, and lastTime is bound
            // as a string.
            var sql = @"select g.mobile TelePhone,v.Card_ID,v.Card_Face,v.Guest_ID,v.vip_type ,v.Make_Organ,v.Organ,v.Card_State,v.Card_Primal,v.Use_Max,v.StartDate,v.Use_Organ from vip_main v,guest g where v.guest_id=g.id and v.moditime > :lastTime and v.deleted<>'Y'";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("lastTime", lastTime) };
            return OdbcHelper.GetList<VIP_MAIN>(connDSN, CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 更新会员信息
        /// </summary>
        /// <param name="vipMainList"></param>
        /// <returns></returns>
        public bool UpdateVipMain(List<VIP_MAIN> vipMainList)
        {
            return false;
        }

        /// <summary>
        /// Picks one yearly consumption record for a guest in up to three steps, stopping at the
        /// first that finds a row.
        /// </summary>
        public Model.Consume_Guest_Year GetConsume_guest_year(string gid, string Tel)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            var connDSN = ConfigManage.GetCrmDsn();
            List<Model.Consume_Guest_Year> gyList = new List<Consume_Guest_Year>();
            // Step one: active records (state 1) that are not billtype 2 and whose updown is not
            // '持平', newest enddate first. Only the first element of the list is kept.
            string sql = @"select nd,guest_id,vip_type,old_vip_type,startdate,enddate,sum_integral,sum_price,lastdate,state,updown,moditime,billtype from consume_guest_year where guest_id =:gid and state = 1 and billtype != 2 and updown !='持平' order by enddate desc";
            OdbcParameter[] parms = new OdbcParameter[] { new OdbcParameter("gid", gid) };
            gyList = OdbcHelper.GetList<Consume_Guest_Year>(connDSN, CommandType.Text, sql, parms);
            Consume_Guest_Year gy = null;
            if (gyList.Count > 0)
            {
                gy = gyList[0];
            }
            if (gy == null)
            {
                // Step two, used only when step one found nothing: an active billtype 2 record for
                // the guest id.
                sql = @"select nd,guest_id,vip_type,old_vip_type,startdate,enddate,sum_integral,sum_price,lastdate,state,updown,moditime,billtype from consume_guest_year where billtype = 2  and guest_id =:gid and state = 1";
                parms = new OdbcParameter[] { new OdbcParameter("gid", gid) };
                gy = OdbcHelper.GetSingle<Consume_Guest_Year>(connDSN, CommandType.Text, sql, parms);
                if (gy == null)
                {
                    // Step three reruns the billtype 2 query with Tel bound to the guest_id
                    // placeholder. It matches only rows whose guest_id equals that string.
                    parms = new OdbcParameter[] { new OdbcParameter("gid", Tel) };
                    gy = OdbcHelper.GetSingle<Consume_Guest_Year>(connDSN, CommandType.Text, sql, parms);
                }
            }
            // Null when none of the three steps found a row.
            return gy;
        }

        public bool AddConsume_guest_year(Model.Consume_Guest_Year cgy)
        {

            Dictionary<string, object> dict = new Dictionary<string, object>();
            var connDSN = ConfigManage.GetCrmDsn();
            // sum_integral, sum_price, lastdate, moditime and nd are not supplied, so they take
            // whatever the table gives them.
            var sql = @"insert into consume_guest_year( guest_id,vip_type,old_vip_type,startdate,enddate,updown,state,billtype)
            values(:guest_id,:vip_type,:old_vip_type,:startdate,:enddate,:updown,:state,:billtype)";
            OdbcParameter[] parms = new OdbcParameter[] { 
                new OdbcParameter("guest_id", cgy.guest_id),
                new OdbcParameter("vip_type", cgy.vip_type),
                new OdbcParameter("old_vip_type", cgy.old_vip_type),
                new OdbcParameter("startdate", cgy.startdate),
                new OdbcParameter("enddate", cgy.enddate),
                new OdbcParameter("updown", cgy.updown),
                new OdbcParameter("state", cgy.state),
                new OdbcParameter("billtype", cgy.billtype)
            };
            int rs = OdbcHelper.ExecuteNonQuery(connDSN, CommandType.Text, sql, parms);
            // Reports success only when at least one row was inserted.
            if (rs <= 0)
            {
                return false;
            }
            return true;
        }

        public bool UpConsume_guest_year(Model.Consume_Guest_Year cgy)
        {

            Dictionary<string, object> dict = new Dictionary<string, object>();
            var connDSN = ConfigManage.GetCrmDsn();
            // Inserts a new row rather than updating one. Only guest_id, the two dates and
            // sum_price come from cgy; vip_type '01', old_vip_type '02', an empty updown, state 1
            // and billtype 4 are fixed.
            var sql = @"insert into consume_guest_year( guest_id,vip_type,old_vip_type,startdate,enddate,sum_price,updown,state,billtype)
            values(:guest_id,:vip_type,:old_vip_type,:startdate,:enddate,:sum_price,:updown,:state,:billtype)";
            OdbcParameter[] parms = new OdbcParameter[] { 
                new OdbcParameter("guest_id", cgy.guest_id),
                new OdbcParameter("vip_type", "01"),
                new OdbcParameter("old_vip_type", "02"),
                new OdbcParameter("startdate", cgy.startdate),
                new OdbcParameter("enddate", cgy.enddate),
                new OdbcParameter("sum_price", cgy.sum_price),
                new OdbcParameter("updown", ""),
                new OdbcParameter("state", 1),
                new OdbcParameter("billtype", 4)
            };
            int rs = OdbcHelper.ExecuteNonQuery(connDSN, CommandType.Text, sql, parms);
            if (rs <= 0)
            {
                return false;
            }
            return true;
        }

        public Dictionary<string, object> GetMemGrowthValue_OverdueIntg(string guestid)
        {
            var connDSN = ConfigManage.GetCrmDsn();
            Dictionary<string, object> dict = new Dictionary<string, object>();
            // The inner union splits the guest's '积分调整' and '消费积分' integrals into two sums. One
            // sum is for records whose start and end dates equal an integral_updown period that
            // contains today; the other is for all remaining records. The outer query adds both
            // halves per guest and vip_type. NextValue is the current end_integral of the next
            // tier (20 to 25, 25 to 30, 30 to 35); any other type gets 0.
            string sql = @"select a.guest_id ,b.vip_type,sum(sum_cur) NowValue,sum(sum_his) HisValue,
case when b.vip_type = '20' then (select end_integral from  integral_updown where vip_type = '25' and  current date  between integral_updown.startdate and integral_updown.enddate)
      when b.vip_type = '25' then (select end_integral from  integral_updown where vip_type = '30' and  current date  between integral_updown.startdate and integral_updown.enddate)
      when b.vip_type = '30' then (select end_integral from  integral_updown where vip_type = '35' and  current date  between integral_updown.startdate and integral_updown.enddate)  else 0 end NextValue
from (
select guest_id,sum(sum_integral) sum_cur,0 as sum_his
from consume_guest_year
where guest_id=:guestid1 and exists(select 1 from  integral_updown where current date  between integral_updown.startdate and integral_updown.enddate and startdate = consume_guest_year.startdate and enddate = consume_guest_year.enddate)
and updown in ('积分调整','消费积分')
group by guest_id
union all
select guest_id,0 as sum_cur,sum(sum_integral) sum_his
from consume_guest_year
where guest_id=:guestid2 and not exists(select 1 from  integral_updown where current date   between integral_updown.startdate and integral_updown.enddate and startdate = consume_guest_year.startdate and enddate = consume_guest_year.enddate)
and updown in ('积分调整','消费积分')
group by guest_id) a ,guest b
where a.guest_id = b.id
group by guest_id,vip_type ";
            // Two parameter names are needed because the guest id placeholder appears in both
            // halves of the union.
            OdbcParameter[] parms = new OdbcParameter[] { 
                new OdbcParameter("guestid1", guestid),
                new OdbcParameter("guestid2", guestid)                
            };
            var item = OdbcHelper.GetSingle<MemGrowthValue>(connDSN, CommandType.Text, sql, parms);
            // Growth keys are added only when a row came back, so the dictionary can end up with
            // 0, 3, 4 or 7 entries.
            if (item != null)
            {
                dict.Add("vip_type", item.vip_type);
                dict.Add("NowValue", item.NowValue);
                dict.Add("HisValue", item.HisValue);
                dict.Add("NextValue", item.NextValue);
            }
            // 本年度过期积分
             sql = @"select guest_id, sum(sum_integral*state) ResidualIntg, 
 case when sum(sum_integral*state)/1000.00 < 2 then  sum(sum_integral*state) else  mod(sum(sum_integral*state),1000)+1000 end RetainIntg ,
ResidualIntg - RetainIntg  OverdueIntg  from vellelix.account_integral where guest_id=:guestid group by guest_id ";
             parms = new OdbcParameter[] { 
                new OdbcParameter("guestid", guestid)
            };
             // Reads each guest's row from account_integral, where every sum_integral is weighted
             // by its state. Residual of 1800 gives 1.8 < 2, so the guest retains all 1800 and 0
             // is overdue. Residual of 2500 gives 2.5, so the guest retains mod(2500,1000)+1000 =
             // 1500 and 1000 is overdue.
             var item1 = OdbcHelper.GetSingle<OverdueIntgModel>(connDSN, CommandType.Text, sql, parms);
             if (item1 != null)
             {
                 dict.Add("RetainIntg", item1.RetainIntg);
                 dict.Add("OverdueIntg", item1.OverdueIntg);
                 dict.Add("ResidualIntg", item1.ResidualIntg); 
             }
             return dict;
         }



    }
}
