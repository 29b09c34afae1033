/*
 * Imports card applications, coupon campaigns and coupon accounts one row at a time. Each public
 * method passes Import a save delegate, which checks one row and writes it, and a key selector
 * used to label errors. No transaction spans the rows, so a failure on one row leaves the rows
 * already written in place. Rows that fail a check or throw are collected into errorLst and summed
 * up in msg as key:error entries joined by semicolons.
 */
using Common;
using IDAL;
using Model;
using Model.CRM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    /// <summary>
    /// 数据导入（卡申请、电子优惠券活动、优惠券账户）：正确的行写入，错误的行放入errorLst
    /// </summary>
    public class ImportDAL : IImportDAL
    {
        /// <summary>
        /// Owned by this instance. ImportTknInf uses it both to find existing campaigns and to
        /// insert new ones.
        /// </summary>
        private TokenInfoDAL tokenInfoDAL = new TokenInfoDAL();

        /// <summary>
        /// 导入卡申请
        /// </summary>
        public bool ImportApply(ref List<MemberApply> memberApplyLst, out List<MemberApply> errorLst, out string msg)
        {
            // The ref list is only read and never replaced, so the caller's list still holds every
            // row, including the ones that failed.
            string sql = @"INSERT INTO member_apply (CARD_FACE,CARD_ID,GUEST_ID,NAME,SEX,BIRTHDAY,MOBILE,ID_CARD,VIP_TYPE,MAKE_ORGAN,ORGAN,STATE,MODITIME) VALUES (:cardFace,:cardId,:guestId,:name,:sex,:birthday,:mobile,:idCard,:vipType,:makeOrgan,:organ,:state,getdate())";
            return Import(memberApplyLst, out errorLst, out msg, a =>
            {
                // Only the name and mobile are required, and other fields are inserted as given.
                // The mobile number labels the row in msg.
                if (string.IsNullOrEmpty(a.Name) || string.IsNullOrEmpty(a.Mobile))
                {
                    return "姓名和手机号不能为空";
                }
                OdbcParameter[] parms = {
                    new OdbcParameter("cardFace", a.Card_face), new OdbcParameter("cardId", a.Card_id),
                    new OdbcParameter("guestId", a.Guest_id), new OdbcParameter("name", a.Name),
                    new OdbcParameter("sex", a.Sex), new OdbcParameter("birthday", a.Birthday),
                    new OdbcParameter("mobile", a.Mobile), new OdbcParameter("idCard", a.Id_Card),
                    new OdbcParameter("vipType", a.Vip_type), new OdbcParameter("makeOrgan", a.Make_organ),
                    new OdbcParameter("organ", a.Organ), new OdbcParameter("state", a.state)
                };
                // Import catches a database error raised here and records it as this row's error.
                OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
                return null;
            }, a => a.Mobile);
        }

        /// <summary>
        /// 导入电子优惠券活动
        /// </summary>
        public bool ImportTknInf(ref List<Token_Info> tknInfLst, out List<Token_Info> errorLst, out string msg)
        {
            return Import(tknInfLst, out errorLst, out msg, t =>
            {
                if (string.IsNullOrEmpty(t.Id) || string.IsNullOrEmpty(t.Dmno))
                {
                    return "活动编号和类型代码不能为空";
                }
                // The check and the insert are separate steps run in list order. If two rows share
                // an Id, the first is added and the second is reported as already existing.
                if (tokenInfoDAL.GetTokenInfo(t.Id) != null)
                {
                    return "活动已存在";
                }
                tokenInfoDAL.addTokenInfo(t);
                return null;
            }, t => t.Id);
        }

        /// <summary>
        /// 导入电子优惠券礼品费用券账户
        /// </summary>
        public bool ImportAcc(ref List<AccInfo> accInfLst, out List<AccInfo> errorLst, out string msg)
        {
            // DELETED is fixed to 'N', and BUILD_DATE and MODITIME take the server time. No
            // duplicate check is made, so a repeated ACC_ID fails only if the table rejects it,
            // and the row then goes to errorLst.
            string sql = @"INSERT INTO vellelix.token_acc (ACC_ID,ACT_ID,CARD_ID,CARD_FACE,COMPANY_ID,ACC_TYPE,ACC_CLASS,CASH_FACE,CASH_BALA,TOKEN_FACE,TOKEN_BALA,BEGIN_DATE,END_DATE,BUILD_DATE,STAT,ORGAN_ID,USE_ORGAN,REMARK,DELETED,MODITIME) VALUES (:accId,:actId,:cardId,:cardFace,:companyId,:accType,:accClass,:cashFace,:cashBala,:tokenFace,:tokenBala,:beginDate,:endDate,getdate(),:stat,:organId,:useOrgan,:remark,'N',getdate())";
            return Import(accInfLst, out errorLst, out msg, a =>
            {
                // AccID also labels the row in msg, so a row rejected for an empty AccID shows as
                // ":账户编号和会员编号不能为空".
                if (string.IsNullOrEmpty(a.AccID) || string.IsNullOrEmpty(a.CompanyID))
                {
                    return "账户编号和会员编号不能为空";
                }
                OdbcParameter[] parms = {
                    new OdbcParameter("accId", a.AccID), new OdbcParameter("actId", a.ActID),
                    new OdbcParameter("cardId", a.CardID), new OdbcParameter("cardFace", a.CardFace),
                    new OdbcParameter("companyId", a.CompanyID), new OdbcParameter("accType", a.AccType),
                    new OdbcParameter("accClass", a.AccClass), new OdbcParameter("cashFace", a.CashFace),
                    new OdbcParameter("cashBala", a.CashBala), new OdbcParameter("tokenFace", a.TokenFace),
                    new OdbcParameter("tokenBala", a.TokenBala), new OdbcParameter("beginDate", a.BeginDate),
                    new OdbcParameter("endDate", a.EndDate), new OdbcParameter("stat", a.AccState),
                    new OdbcParameter("organId", a.OrganID), new OdbcParameter("useOrgan", a.UseOrgan),
                    new OdbcParameter("remark", a.Remark)
                };
                OdbcHelper.ExecuteNonQuery(ConfigManage.GetCrmDsn(), CommandType.Text, sql, parms);
                return null;
            }, a => a.AccID);
        }

        /// <summary>
        /// 逐行导入：save返回错误信息（null为成功），出错的行放入errorLst，错误信息汇总到msg
        /// </summary>
        private static bool Import<T>(List<T> rows, out List<T> errorLst, out string msg, Func<T, string> save, Func<T, string> key)
        {
            errorLst = new List<T>();
            List<string> errors = new List<string>();
            // A null rows list throws before any work is done. An empty list returns true with
            // "导入成功".
            foreach (T row in rows)
            {
                string error;
                try
                {
                    error = save(row);
                }
                catch (Exception ex)
                {
                    // An exception from save, including a database error, becomes the row's error
                    // text instead of stopping the loop.
                    error = ex.Message;
                }
                if (error != null)
                {
                    errorLst.Add(row);
                    // For example, a campaign row with Id T01 that already exists adds
                    // "T01:活动已存在".
                    errors.Add(key(row) + ":" + error);
                }
            }
            msg = errors.Count == 0 ? "导入成功" : string.Join(";", errors);
            // The method returns true only when every row passes. One failed row makes it return
            // false, even though the other rows were written.
            return errors.Count == 0;
        }
    }
}
