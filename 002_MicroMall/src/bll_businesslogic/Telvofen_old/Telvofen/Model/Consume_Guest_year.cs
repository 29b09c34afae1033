/*
 * Holds a customer's yearly consumption record: year, member type, validity window, accumulated
 * points and sales, and state flags. The reader constructor copies thirteen upper-case columns
 * from the current IDataReader row. It assigns each one only when ModelHelper.HasColumn passes and
 * the value is not DBNull. Properties it does not assign keep their defaults of null, 0 or
 * DateTime.MinValue.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    public class Consume_Guest_Year
    {
        /// <summary>
        /// 年度
        /// </summary>
        public string nd { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string guest_id { get; set; }

        /// <summary>
        /// 会员类别
        /// </summary>
        public string vip_type { get; set; }

        /// <summary>
        /// 原会员类别
        /// </summary>
        public string old_vip_type { get; set; }

        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime startdate { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime enddate { get; set; }

        /// <summary>
        /// 累计积分
        /// </summary>
        public double sum_integral { get; set; }

        /// <summary>
        /// 累计销售金额
        /// </summary>
        public double sum_price { get; set; }

        /// <summary>
        /// 最后一次消费日期
        /// </summary>
        public DateTime lastdate { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 升降标志
        /// </summary>
        public string updown { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime moditime { get; set; }

        /// <summary>
        /// 卡类型
        /// </summary>
        public int biltype { get; set; }

        /// <summary>
        /// 付款方式编码
        /// </summary>
        public int billtype { get; set; }

        /// <summary>
        /// Leaves every date at DateTime.MinValue, every number at 0 and every string null.
        /// </summary>
        public Consume_Guest_Year()
        {
        }

        /// <summary>
        /// old_vip_type has no column in this constructor, so it stays null unless a caller sets
        /// it.
        /// </summary>
        public Consume_Guest_Year(IDataReader reader)
        {

            if (ModelHelper.HasColumn(reader, "ND") && reader["ND"] != DBNull.Value) { nd = Convert.ToString(reader["ND"]); }
            if (ModelHelper.HasColumn(reader, "GUEST_ID") && reader["GUEST_ID"] != DBNull.Value) { guest_id = Convert.ToString(reader["GUEST_ID"]); }
            if (ModelHelper.HasColumn(reader, "VIP_TYPE") && reader["VIP_TYPE"] != DBNull.Value) { vip_type = Convert.ToString(reader["VIP_TYPE"]); }
            if (ModelHelper.HasColumn(reader, "STARTDATE") && reader["STARTDATE"] != DBNull.Value) { startdate = Convert.ToDateTime(reader["STARTDATE"]); }
            if (ModelHelper.HasColumn(reader, "ENDDATE") && reader["ENDDATE"] != DBNull.Value) { enddate = Convert.ToDateTime(reader["ENDDATE"]); }
            // sum_integral and sum_price are doubles, so accumulated totals read from decimal
            // columns are held as the nearest binary value.
            if (ModelHelper.HasColumn(reader, "SUM_INTEGRAL") && reader["SUM_INTEGRAL"] != DBNull.Value) { sum_integral = Convert.ToDouble(reader["SUM_INTEGRAL"]); }
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value) { sum_price = Convert.ToDouble(reader["SUM_PRICE"]); }
            if (ModelHelper.HasColumn(reader, "LASTDATE") && reader["LASTDATE"] != DBNull.Value) { lastdate = Convert.ToDateTime(reader["LASTDATE"]); }
            // Convert.ToInt32 rounds a fractional state to the nearest even integer, for example
            // 1.5 becomes 2 and 0.5 becomes 0.
            if (ModelHelper.HasColumn(reader, "STATE") && reader["STATE"] != DBNull.Value) { state = Convert.ToInt32(reader["STATE"]); }
            if (ModelHelper.HasColumn(reader, "UPDOWN") && reader["UPDOWN"] != DBNull.Value) { updown = Convert.ToString(reader["UPDOWN"]); }
            if (ModelHelper.HasColumn(reader, "MODITIME") && reader["MODITIME"] != DBNull.Value) { moditime = Convert.ToDateTime(reader["MODITIME"]); }
            // BILTYPE feeds biltype and BILLTYPE feeds billtype. The names differ by one letter,
            // so swapping the column names would swap the values without any error.
            if (ModelHelper.HasColumn(reader, "BILTYPE") && reader["BILTYPE"] != DBNull.Value) { biltype = Convert.ToInt32(reader["BILTYPE"]); }
            if (ModelHelper.HasColumn(reader, "BILLTYPE") && reader["BILLTYPE"] != DBNull.Value) { billtype = Convert.ToInt32(reader["BILLTYPE"]); }
        }
    }
}
