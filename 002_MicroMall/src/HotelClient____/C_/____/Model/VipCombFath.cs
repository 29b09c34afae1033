/*
 * Represents a combination card header with its dates, organisation, operator codes, integral and
 * balances, plus two lists for the member cards and sub-accounts tied to it. The reader
 * constructor fills only the scalar fields from the current row. VCCList and VCC1List are left
 * null, so the caller has to load VipCombChi and VipCombChi1 rows separately and assign them.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// 组合卡实体类--一个卡对应一个实体类
    /// </summary>
    public class VipCombFath
    {
        /// <summary>
        /// Read from the ID column; the child types VipCombChi and VipCombChi1 carry their own
        /// Comb_Id instead.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 系统时间
        /// </summary>
        public DateTime BusDate { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// 操作员代号
        /// </summary>
        public string Guest_In { get; set; }
        /// <summary>
        /// 操作员代号
        /// </summary>
        public string Guest_Out { get; set; }
        /// <summary>
        /// 组合卡的积分
        /// </summary>
        public decimal Available_Integral { get; set; }
        /// <summary>
        /// 现金账户余额
        /// </summary>
        public decimal Cash_bala { get; set; }
        /// <summary>
        /// 代金券账户余额
        /// </summary>
        public decimal Token_bala { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 制卡状态
        /// </summary>
        public int Statu { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public int isstop { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Moditime { get; set; }
        /// <summary>
        /// 所有的VIP_ID
        /// </summary>
        public List<VipCombChi> VCCList { set; get; }
        /// <summary>
        /// 所有的卡的账户
        /// </summary>
        public List<VipCombChi1> VCC1List { set; get; }

        /// <summary>
        /// Leaves both lists null rather than empty, so code that iterates them must assign or
        /// check them first.
        /// </summary>
        public VipCombFath()
        { 

        }

        /// <summary>
        /// Uses the reader's current row without advancing or closing it, and copies a column only
        /// when ModelHelper.HasColumn accepts it and its value is not DBNull. The Cash_bala and
        /// Token_bala totals are taken as read and are not summed from the sub-accounts in
        /// VCC1List.
        /// </summary>
        public VipCombFath(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
                this.Id = Convert.ToString(reader["ID"]);
            if (ModelHelper.HasColumn(reader, "BUSDATE") && reader["BUSDATE"] != DBNull.Value)
                this.BusDate = Convert.ToDateTime(reader["BUSDATE"]);
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
                this.Organ = Convert.ToString(reader["ORGAN"]);
            if (ModelHelper.HasColumn(reader, "GUEST_IN") && reader["GUEST_IN"] != DBNull.Value)
                this.Guest_In = Convert.ToString(reader["GUEST_IN"]);
            if (ModelHelper.HasColumn(reader, "GUEST_OUT") && reader["GUEST_OUT"] != DBNull.Value)
                this.Guest_Out = Convert.ToString(reader["GUEST_OUT"]);
            if (ModelHelper.HasColumn(reader, "AVAILABLE_INTEGRAL") && reader["AVAILABLE_INTEGRAL"] != DBNull.Value)
                this.Available_Integral = Convert.ToDecimal(reader["AVAILABLE_INTEGRAL"]);
            if (ModelHelper.HasColumn(reader, "CASH_BALA") && reader["CASH_BALA"] != DBNull.Value)
                this.Cash_bala = Convert.ToDecimal(reader["CASH_BALA"]);
            if (ModelHelper.HasColumn(reader, "TOKEN_BALA") && reader["TOKEN_BALA"] != DBNull.Value)
                this.Token_bala = Convert.ToDecimal(reader["TOKEN_BALA"]);
            if (ModelHelper.HasColumn(reader, "REMARK") && reader["REMARK"] != DBNull.Value)
                this.remark = Convert.ToString(reader["REMARK"]);
            if (ModelHelper.HasColumn(reader, "STATU") && reader["STATU"] != DBNull.Value)
                this.Statu = Convert.ToInt32(reader["STATU"]);
            // ISSTOP and STATU go through Convert.ToInt32, which rounds a fractional value to the
            // nearest even integer and throws on text that is not a number.
            if (ModelHelper.HasColumn(reader, "ISSTOP") && reader["ISSTOP"] != DBNull.Value)
                this.isstop = Convert.ToInt32(reader["ISSTOP"]);
            if (ModelHelper.HasColumn(reader, "MODITIME") && reader["MODITIME"] != DBNull.Value)
                this.Moditime = Convert.ToDateTime(reader["MODITIME"]);
        }
       
    }
}
