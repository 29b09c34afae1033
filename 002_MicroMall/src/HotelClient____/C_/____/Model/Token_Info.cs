/*
 * Holds one token or voucher record: its identifiers, the organisations it applies to, absolute
 * and relative validity periods, present type and information, prices, money balances and status
 * flags. Instances are made empty or from the current row of an IDataReader, whose upper-case
 * column names are mapped one by one to these properties. Token_Info_data in this document carries
 * a subset of the same fields, with USEORGAN in place of MOREORGAN, and is filled the same way.
 */
using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// Property values are not checked against each other. For example, Startdate may end up later
    /// than Enddate if the row says so, and Present_info is kept as a single string whose meaning
    /// depends on Present_Type.
    /// </summary>
    public class Token_Info
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// dmno
        /// </summary>
        public string Dmno { get; set; }

        /// <summary>
        /// MOREORGAN
        /// </summary>
        public string Moreorgan { get; set; }

        /// <summary>
        /// STARTDATE
        /// </summary>
        public DateTime Startdate { get; set; }

        /// <summary>
        /// ENDDATE
        /// </summary>
        public DateTime Enddate { get; set; }

        /// <summary>
        /// PRESENT (TYPE)TYPE  0-7 门票免费吃赠送赠送抵现充值
        /// </summary>
        public int Present_Type { get; set; }

        /// <summary>
        /// PRESENT_INFO 门票赠送 就是商品编码 吃赠送 就是 赠送折扣率  赠送、抵现 就是 余额 充值 marketid
        /// </summary>
        public string Present_info { get; set; }

        /// <summary>
        /// 门票赠送价格
        /// </summary>
        public decimal Present_price { get; set; }

        /// <summary>
        /// 门票充值价格
        /// </summary>
        public decimal Sale_price { get; set; }

        /// <summary>
        /// 消费余额
        /// </summary>
        public decimal Consume_Money { get; set; }

        /// <summary>
        /// USE_MONEY
        /// </summary>
        public decimal Use_Money { get; set; }

        /// <summary>
        /// INTEGRAL_RATE
        /// </summary>
        public int Integral_rate { get; set; }

        /// <summary>
        /// SALEDISC_TYPE
        /// </summary>
        public int Saledisc_type { get; set; }

        /// <summary>
        /// MODITIME
        /// </summary>
        public DateTime Moditime { get; set; }

        /// <summary>
        /// token(TYPE)TYPE 0-医药码 1-真实卡 2-商品赠送 3-撤台码
        /// </summary>
        public int Token_type { get; set; }

        /// <summary>
        /// deleted（不使用）
        /// </summary>
        public string Deleted { get; set; }

        /// <summary>
        /// NPZT
        /// </summary>
        public int Statu { get; set; }

        /// <summary>
        /// VIP类型
        /// </summary>
        public string Vip_type { get; set; }

        /// <summary>
        ///                              ---有效期控制---
        /// </summary>
        public DateTime use_startdate { get; set; }

        /// <summary>
        /// Together with use_startdate this gives an absolute validity window, while use_startday
        /// and use_endday hold relative day counts. This class only stores both kinds and does not
        /// decide which one applies.
        /// </summary>
        public DateTime use_enddate { get; set; }
        /// <summary>
        /// 相对开始天数
        /// </summary>
        public int use_startday { get; set; }
        /// <summary>
        /// 相对结束天数
        /// </summary>
        public int use_endday { get; set; }
        /// <summary>
        /// Stored as the integer read from ISSTOP, and zero when the column is absent or null.
        /// </summary>
        public int IsStop { get; set; }

        /// <summary>
        /// Leaves strings null, numbers at zero and every DateTime at DateTime.MinValue.
        /// </summary>
        public Token_Info()
        {

        }

        /// <summary>
        /// Reads the current row only; the caller must have called Read and keeps ownership of the
        /// reader. Each column is copied only when ModelHelper.HasColumn accepts its name and the
        /// value is not DBNull, so missing columns keep their default values instead of throwing. A
        /// value that exists but cannot be converted, such as text in STARTDATE, throws from the
        /// Convert call and no instance is built.
        /// </summary>
        public Token_Info(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
                this.Id = Convert.ToString(reader["ID"]);
            if (ModelHelper.HasColumn(reader, "DMNO") && reader["DMNO"] != DBNull.Value)
                this.Dmno = Convert.ToString(reader["DMNO"]);
            if (ModelHelper.HasColumn(reader, "MOREORGAN") && reader["MOREORGAN"] != DBNull.Value)
                this.Moreorgan = Convert.ToString(reader["MOREORGAN"]);
            // ENDDATE is read before STARTDATE, and USE_ENDDAY before USE_STARTDAY further down.
            // The order has no effect, because each assignment depends only on its own column.
            if (ModelHelper.HasColumn(reader, "ENDDATE") && reader["ENDDATE"] != DBNull.Value)
                this.Enddate = Convert.ToDateTime(reader["ENDDATE"]);
            if (ModelHelper.HasColumn(reader, "STARTDATE") && reader["STARTDATE"] != DBNull.Value)
                this.Startdate = Convert.ToDateTime(reader["STARTDATE"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4; the same holds for the other integer columns.
            if (ModelHelper.HasColumn(reader, "PRESENT_TYPE") && reader["PRESENT_TYPE"] != DBNull.Value)
                this.Present_Type = Convert.ToInt32(reader["PRESENT_TYPE"]);
            if (ModelHelper.HasColumn(reader, "PRESENT_INFO") && reader["PRESENT_INFO"] != DBNull.Value)
                this.Present_info = Convert.ToString(reader["PRESENT_INFO"]);
            if (ModelHelper.HasColumn(reader, "PRESENT_PRICE") && reader["PRESENT_PRICE"] != DBNull.Value)
                this.Present_price = Convert.ToDecimal(reader["PRESENT_PRICE"]);
            if (ModelHelper.HasColumn(reader, "SALE_PRICE") && reader["SALE_PRICE"] != DBNull.Value)
                this.Sale_price = Convert.ToDecimal(reader["SALE_PRICE"]);
            if (ModelHelper.HasColumn(reader, "CONSUME_MONEY") && reader["CONSUME_MONEY"] != DBNull.Value)
                this.Consume_Money = Convert.ToDecimal(reader["CONSUME_MONEY"]);
            if (ModelHelper.HasColumn(reader, "USE_MONEY") && reader["USE_MONEY"] != DBNull.Value)
                this.Use_Money = Convert.ToDecimal(reader["USE_MONEY"]);
            if (ModelHelper.HasColumn(reader, "INTEGRAL_RATE") && reader["INTEGRAL_RATE"] != DBNull.Value)
                this.Integral_rate = Convert.ToInt32(reader["INTEGRAL_RATE"]);
            if (ModelHelper.HasColumn(reader, "SALEDISC_TYPE") && reader["SALEDISC_TYPE"] != DBNull.Value)
                this.Saledisc_type = Convert.ToInt32(reader["SALEDISC_TYPE"]);
            if (ModelHelper.HasColumn(reader, "MODITIME") && reader["MODITIME"] != DBNull.Value)
                this.Moditime = Convert.ToDateTime(reader["MODITIME"]);
            if (ModelHelper.HasColumn(reader, "TOKEN_TYPE") && reader["TOKEN_TYPE"] != DBNull.Value)
                this.Token_type = Convert.ToInt32(reader["TOKEN_TYPE"]);
            // DELETED is kept as raw text, not converted to a flag.
            if (ModelHelper.HasColumn(reader, "DELETED") && reader["DELETED"] != DBNull.Value)
                this.Deleted = Convert.ToString(reader["DELETED"]);
            if (ModelHelper.HasColumn(reader, "STATU") && reader["STATU"] != DBNull.Value)
                this.Statu = Convert.ToInt32(reader["STATU"]);
            if (ModelHelper.HasColumn(reader, "VIP_TYPE") && reader["VIP_TYPE"] != DBNull.Value)
                this.Vip_type = Convert.ToString(reader["VIP_TYPE"]);
            if (ModelHelper.HasColumn(reader, "USE_STARTDATE") && reader["USE_STARTDATE"] != DBNull.Value)
                this.use_startdate = Convert.ToDateTime(reader["USE_STARTDATE"]);
            if (ModelHelper.HasColumn(reader, "USE_ENDDATE") && reader["USE_ENDDATE"] != DBNull.Value)
                this.use_enddate = Convert.ToDateTime(reader["USE_ENDDATE"]);
            if (ModelHelper.HasColumn(reader, "USE_ENDDAY") && reader["USE_ENDDAY"] != DBNull.Value)
                this.use_endday = Convert.ToInt32(reader["USE_ENDDAY"]);
            if (ModelHelper.HasColumn(reader, "USE_STARTDAY") && reader["USE_STARTDAY"] != DBNull.Value)
                this.use_startday = Convert.ToInt32(reader["USE_STARTDAY"]);
            if (ModelHelper.HasColumn(reader, "ISSTOP") && reader["ISSTOP"] != DBNull.Value)
                this.IsStop = Convert.ToInt32(reader["ISSTOP"]);
            
        }
    }
}
