/*
 * Manages bindings between clients and members in eb_guest_bind on the CRM data source. A binding
 * is active while ISUNBIND is 0. The lookups return only active rows, UnBind sets them to 1 with
 * an unbind time, and UpEbGuestBind changes the member on a client's active rows. The server
 * clock, getdate(), stamps the bind and unbind times.
 */
using Common;
using IDAL;
using Model;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    /// <summary>
    /// 电商会员绑定（扫码绑定表 eb_guest_bind）
    /// </summary>
    public class EbGuestBindDAL : IEbGuestBindDAL
    {
        /// <summary>
        /// 增加扫码绑定
        /// </summary>
        public void AddEbGuestBind(EbGuestBind egb)
        {
            // Nothing here checks for an existing active row for the client. Two calls for one
            // client leave two active rows, and later lookups return both.
            string sql = @"INSERT INTO eb_guest_bind (APPCLIENT_ID,GUEST_ID,BINDDATE,ISUNBIND,CARD_NATURE) VALUES (:appClientId,:guestId,getdate(),0,:cardNature)";
            OdbcParameter[] parms = {
                new OdbcParameter("appClientId", egb.appClient_ID),
                new OdbcParameter("guestId", egb.guest_ID),
                new OdbcParameter("cardNature", egb.Card_Nature)
            };
            OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据client_id获取有效的绑定信息
        /// </summary>
        public List<EbGuestBind> GetEbGuestBind(string client_id)
        {
            // Returns a list because a client can have more than one active row. An empty list
            // means the client has no active binding.
            string sql = @"SELECT * FROM eb_guest_bind WHERE APPCLIENT_ID=:appClientId AND ISUNBIND=0";
            OdbcParameter[] parms = { new OdbcParameter("appClientId", client_id) };
            return OdbcHelper.GetList<EbGuestBind>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 根据guestid获取有效的绑定信息
        /// </summary>
        public List<EbGuestBind> GetEbGuestBindByguestid(string guestid)
        {
            string sql = @"SELECT * FROM eb_guest_bind WHERE GUEST_ID=:guestId AND ISUNBIND=0";
            OdbcParameter[] parms = { new OdbcParameter("guestId", guestid) };
            return OdbcHelper.GetList<EbGuestBind>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 解除绑定
        /// </summary>
        public void UnBind(string clientid)
        {
            // Marks every active row of the client. Rows already unbound keep their earlier unbind
            // date, and an unknown client changes nothing without raising an error.
            string sql = @"UPDATE eb_guest_bind SET ISUNBIND=1,UNBINDDATE=getdate() WHERE APPCLIENT_ID=:appClientId AND ISUNBIND=0";
            OdbcParameter[] parms = { new OdbcParameter("appClientId", clientid) };
            OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 更新扫码绑定的会员
        /// </summary>
        public void UpEbGuestBind(EbGuestBind egb)
        {
            // Updates only active rows and resets BINDDATE. If the client has no active binding,
            // no row is updated and none is inserted.
            string sql = @"UPDATE eb_guest_bind SET GUEST_ID=:guestId,CARD_NATURE=:cardNature,BINDDATE=getdate() WHERE APPCLIENT_ID=:appClientId AND ISUNBIND=0";
            OdbcParameter[] parms = {
                new OdbcParameter("guestId", egb.guest_ID),
                new OdbcParameter("cardNature", egb.Card_Nature),
                new OdbcParameter("appClientId", egb.appClient_ID)
            };
            OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }
    }
}
