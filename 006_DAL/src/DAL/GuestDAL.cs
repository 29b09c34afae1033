/*
 * Reads and updates member records in the guest table of the CRM data source. It downloads changed
 * records in pages, completes a member's details after finding the member through a card number in
 * vip_main, and looks members up by id.
 */
using Common;
using IDAL;
using Model.CRM;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    /// <summary>
    /// 会员资料（guest）
    /// </summary>
    public class GuestDAL : IGuestDAL
    {
        /// <summary>
        /// DownLoad uses this value for both the page length and the start offset, so changing it
        /// changes both.
        /// </summary>
        private const int pageSize = 500;

        /// <summary>
        /// 分页下载变更的会员资料
        /// </summary>
        /// <param name="lastTime">上次下载时间</param>
        /// <param name="pageIndex">页码，从1开始</param>
        public List<Guest> DownLoad(string lastTime, int pageIndex)
        {
            // Ordering by moditime and then id gives a fixed row order across pages. Page 2 starts
            // at row 501. lastTime is exclusive, so rows modified at exactly that instant are left
            // out.
            string sql = @"SELECT TOP :rows start at :filter * FROM guest WHERE moditime > :lastTime ORDER BY moditime,id";
            OdbcParameter[] parms = {
                new OdbcParameter("rows", pageSize),
                new OdbcParameter("filter", (pageIndex - 1) * pageSize + 1),
                new OdbcParameter("lastTime", lastTime)
            };
            return OdbcHelper.GetList<Guest>(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 按卡号完善会员资料
        /// </summary>
        public bool Update(Guest guest, string cardId, out string msg)
        {
            string dsn = ConfigManage.GetCrmDsn();
            OdbcParameter[] parms = { new OdbcParameter("cardId", cardId) };
            object guestId = OdbcHelper.ExecuteScalar(dsn, CommandType.Text, "SELECT guest_id FROM vip_main WHERE card_id=:cardId", parms);
            // A missing vip_main row and an empty guest_id both stop the update with the
            // card-not-found message.
            if (guestId == null || string.IsNullOrEmpty(guestId.ToString()))
            {
                msg = "卡号:" + cardId + "不存在";
                return false;
            }
            // All eight columns are overwritten from guest, so a caller must pass current values
            // for any field it does not mean to change. Refreshing moditime puts the row into the
            // next DownLoad after that time.
            string sql = @"UPDATE guest SET name=:name,sex=:sex,birthday=:birthday,mobile=:mobile,telephone=:telephone,id_card=:idCard,email=:email,address=:address,moditime=getdate() WHERE id=:id";
            OdbcParameter[] upParms = {
                new OdbcParameter("name", guest.Name), new OdbcParameter("sex", guest.Sex),
                new OdbcParameter("birthday", guest.Birthday), new OdbcParameter("mobile", guest.Mobile),
                new OdbcParameter("telephone", guest.Telephone), new OdbcParameter("idCard", guest.Id_Card),
                new OdbcParameter("email", guest.Email), new OdbcParameter("address", guest.Address),
                new OdbcParameter("id", guestId.ToString())
            };
            // Zero affected rows means the guest_id from vip_main matches no guest row.
            bool ok = OdbcHelper.ExecuteNonQuery(dsn, CommandType.Text, sql, upParms) > 0;
            msg = ok ? "会员资料更新成功" : "会员资料不存在";
            return ok;
        }

        /// <summary>
        /// 根据会员ID获取会员资料
        /// </summary>
        public Guest GetGuestByID(string id)
        {
            OdbcParameter[] parms = { new OdbcParameter("id", id) };
            return OdbcHelper.GetSingle<Guest>(ConfigManage.GetCrmDsn(), CommandType.Text, "SELECT * FROM guest WHERE id=:id", parms);
        }
    }
}
