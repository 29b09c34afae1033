/*
 * Describes one sub-account of a combination card with its cash and voucher balances, made empty
 * or from the current row of an IDataReader.
 */
using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// 组合卡子账户信息
    /// </summary>
    public class VipCombChi1
    {
        /// <summary>
        /// 组合卡号
        /// </summary>
        public string Comb_Id { get; set; }
        /// <summary>
        /// 子账户账号
        /// </summary>
        public string Acc_id { get; set; }
        /// <summary>
        /// 现金账户余额
        /// </summary>
        public decimal Cash_bala { get; set; }
        /// <summary>
        /// 代金券账户余额
        /// </summary>
        public decimal Token_bala { get; set; }

        public VipCombChi1()
        { 

        }
        /// <summary>
        /// Identifiers are read as strings and balances through Convert.ToDecimal. An absent or
        /// DBNull balance stays 0, so a zero here does not show whether the column was present.
        /// </summary>
        public VipCombChi1(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "COMB_ID") && reader["COMB_ID"] != DBNull.Value)
                this.Comb_Id = Convert.ToString(reader["COMB_ID"]);
            if (ModelHelper.HasColumn(reader, "ACC_ID") && reader["ACC_ID"] != DBNull.Value)
                this.Acc_id = Convert.ToString(reader["ACC_ID"]);
            if (ModelHelper.HasColumn(reader, "CASH_BALA") && reader["CASH_BALA"] != DBNull.Value)
                this.Cash_bala = Convert.ToDecimal(reader["CASH_BALA"]);
            if (ModelHelper.HasColumn(reader, "TOKEN_BALA") && reader["TOKEN_BALA"] != DBNull.Value)
                this.Token_bala = Convert.ToDecimal(reader["TOKEN_BALA"]);
        }
    }
}
