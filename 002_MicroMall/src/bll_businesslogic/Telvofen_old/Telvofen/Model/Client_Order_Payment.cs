/*
 * Defines two classes: Client_Order_Payment, one payment line of a client order, and Payment, a
 * code and name pair for a payment method. Each has a parameterless constructor and a second one
 * that copies named columns from the current IDataReader row. The second constructor assigns a
 * property only when ModelHelper.HasColumn passes and the value is not DBNull. Missing or null
 * columns therefore leave strings null and Sum_sell at 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    /// <summary>
    /// 客户单付款表
    /// </summary>
    public class Client_Order_Payment
    {

        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 付款方式编码--参照对方付款方式标准目录
        /// </summary>
        public string Payment { get; set; }

        /// <summary>
        /// 明细卡 卡面码
        /// </summary>
        public string Cardid { get; set; }

        /// <summary>
        /// 账户类型
        /// </summary>
        public string Qu_type { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public double Sum_sell { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 年份
        /// </summary>
        public string Nd { get; set; }

        /// <summary>
        /// 一卡通卡类型
        /// </summary>
        public string card_type { get; set; }

        /// <summary>
        /// 发卡机构编码
        /// </summary>
        public string Issuerid { get; set; }

        /// <summary>
        /// 客户单号
        /// </summary>
        public string Payorderid { get; set; }

        public Client_Order_Payment()
        {
        }

        /// <summary>
        /// Every column except Sum_sell is converted to string, so numeric codes such as Nd or
        /// Qu_type arrive in their text form.
        /// </summary>
        public Client_Order_Payment(IDataReader reader)
        {

            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value) { Id = Convert.ToString(reader["ID"]); }
            // this. makes plain that the assignment targets the Payment property, not the Payment
            // class declared in the same namespace.
            if (ModelHelper.HasColumn(reader, "Payment") && reader["Payment"] != DBNull.Value) { this.Payment = Convert.ToString(reader["Payment"]); }
            if (ModelHelper.HasColumn(reader, "Cardid") && reader["Cardid"] != DBNull.Value) { Cardid = Convert.ToString(reader["Cardid"]); }
            if (ModelHelper.HasColumn(reader, "Qu_type") && reader["Qu_type"] != DBNull.Value) { Qu_type = Convert.ToString(reader["Qu_type"]); }
            // Sum_sell is double, so a decimal amount is stored as the nearest binary value. Sums
            // over many lines can then differ from the exact decimal total in the last digits.
            if (ModelHelper.HasColumn(reader, "Sum_sell") && reader["Sum_sell"] != DBNull.Value) { Sum_sell = Convert.ToDouble(reader["Sum_sell"]); }
            if (ModelHelper.HasColumn(reader, "Remark") && reader["Remark"] != DBNull.Value) { Remark = Convert.ToString(reader["Remark"]); }
            if (ModelHelper.HasColumn(reader, "Nd") && reader["Nd"] != DBNull.Value) { Nd = Convert.ToString(reader["Nd"]); }
            if (ModelHelper.HasColumn(reader, "card_type") && reader["card_type"] != DBNull.Value) { card_type = Convert.ToString(reader["card_type"]); }
            if (ModelHelper.HasColumn(reader, "Issuerid") && reader["Issuerid"] != DBNull.Value) { Issuerid = Convert.ToString(reader["Issuerid"]); }
            if (ModelHelper.HasColumn(reader, "Payorderid") && reader["Payorderid"] != DBNull.Value) { Payorderid = Convert.ToString(reader["Payorderid"]); }
        }
    }

    /// <summary>
    /// 付款方式
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// 付款方式编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 付款方式名称
        /// </summary>
        public string Name { get; set; }

        public Payment()
        {
        }

        /// <summary>
        /// Reads only Code and Name; a row with neither column gives an object whose two properties
        /// are both null.
        /// </summary>
        public Payment(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "Code") && reader["Code"] != DBNull.Value) { Code = Convert.ToString(reader["Code"]); }
            if (ModelHelper.HasColumn(reader, "Name") && reader["Name"] != DBNull.Value) { Name = Convert.ToString(reader["Name"]); }
        }
    }

}
