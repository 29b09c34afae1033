/*
 * Holds a narrower view of a token record than Token_Info: code, using organisation, validity
 * dates and day counts, present type and information, balances, integral rate and discount type.
 * It is made empty or from the current row of an IDataReader. Each upper-case column that exists
 * and is not null is copied into its property.
 */
using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// There is no Id, price, status, token type or stop field here, so a query that feeds this
    /// class needs only the columns read in its constructor.
    /// </summary>
    public class Token_Info_data
    {
       /// <summary>
        /// dmno
        /// </summary>
        public string Dmno { get; set; }

        /// <summary>
        /// USEORGAN
        /// </summary>
        public string Useorgan { get; set; }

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
        ///                              ---有效期控制---
        /// </summary>
        public DateTime use_startdate { get; set; }

        /// <summary>
        /// The absolute end of the validity window, paired with use_startdate. The relative
        /// use_startday and use_endday are stored next to it with no check that the two kinds
        /// agree.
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

        public Token_Info_data()
        {

        }

        /// <summary>
        /// Expects the caller to have put the reader on a row, and neither advances nor closes it.
        /// Absent or DBNull columns leave strings null, numbers zero and dates at
        /// DateTime.MinValue. A value that is present but cannot be converted throws from Convert.
        /// </summary>
        public Token_Info_data(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "DMNO") && reader["DMNO"] != DBNull.Value)
                this.Dmno = Convert.ToString(reader["DMNO"]);
            // USEORGAN fills Useorgan, which takes the place of Token_Info's Moreorgan in this
            // shape.
            if (ModelHelper.HasColumn(reader, "USEORGAN") && reader["USEORGAN"] != DBNull.Value)
                this.Useorgan = Convert.ToString(reader["USEORGAN"]);
            if (ModelHelper.HasColumn(reader, "ENDDATE") && reader["ENDDATE"] != DBNull.Value)
                this.Enddate = Convert.ToDateTime(reader["ENDDATE"]);
            if (ModelHelper.HasColumn(reader, "STARTDATE") && reader["STARTDATE"] != DBNull.Value)
                this.Startdate = Convert.ToDateTime(reader["STARTDATE"]);
            if (ModelHelper.HasColumn(reader, "PRESENT_TYPE") && reader["PRESENT_TYPE"] != DBNull.Value)
                this.Present_Type = Convert.ToInt32(reader["PRESENT_TYPE"]);
            if (ModelHelper.HasColumn(reader, "PRESENT_INFO") && reader["PRESENT_INFO"] != DBNull.Value)
                this.Present_info = Convert.ToString(reader["PRESENT_INFO"]);
            // Money columns go through Convert.ToDecimal, so database decimals keep their exact
            // value.
            if (ModelHelper.HasColumn(reader, "CONSUME_MONEY") && reader["CONSUME_MONEY"] != DBNull.Value)
                this.Consume_Money = Convert.ToDecimal(reader["CONSUME_MONEY"]);
            if (ModelHelper.HasColumn(reader, "USE_MONEY") && reader["USE_MONEY"] != DBNull.Value)
                this.Use_Money = Convert.ToDecimal(reader["USE_MONEY"]);
            if (ModelHelper.HasColumn(reader, "INTEGRAL_RATE") && reader["INTEGRAL_RATE"] != DBNull.Value)
                this.Integral_rate = Convert.ToInt32(reader["INTEGRAL_RATE"]);
            if (ModelHelper.HasColumn(reader, "SALEDISC_TYPE") && reader["SALEDISC_TYPE"] != DBNull.Value)
                this.Saledisc_type = Convert.ToInt32(reader["SALEDISC_TYPE"]);
            if (ModelHelper.HasColumn(reader, "USE_STARTDATE") && reader["USE_STARTDATE"] != DBNull.Value)
                this.use_startdate = Convert.ToDateTime(reader["USE_STARTDATE"]);
            if (ModelHelper.HasColumn(reader, "USE_ENDDATE") && reader["USE_ENDDATE"] != DBNull.Value)
                this.use_enddate = Convert.ToDateTime(reader["USE_ENDDATE"]);
            // The end day is read before the start day. The order does no harm, because no
            // assignment reads another property.
            if (ModelHelper.HasColumn(reader, "USE_ENDDAY") && reader["USE_ENDDAY"] != DBNull.Value)
                this.use_endday = Convert.ToInt32(reader["USE_ENDDAY"]);
            if (ModelHelper.HasColumn(reader, "USE_STARTDAY") && reader["USE_STARTDAY"] != DBNull.Value)
                this.use_startday = Convert.ToInt32(reader["USE_STARTDAY"]);

            
        }
    }
}
