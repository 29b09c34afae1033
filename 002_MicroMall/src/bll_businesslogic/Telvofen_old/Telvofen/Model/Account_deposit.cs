/*
 * Holds one row of deposit settlement data. The reader constructor maps nine upper-case columns
 * onto the properties, setting each one only when ModelHelper.HasColumn passes and the value is
 * not DBNull.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    /// <summary>
    /// 初始押金POS结算传输表
    /// </summary>
    public class Account_deposit
    {
        public string busDate { get; set; }

        public string bustime { get; set; }

        public string billid { get; set; }

        public string organ_ID { get; set; }

        public decimal acc_Bala { get; set; }

        public decimal sum_Cash { get; set; }

        public decimal sum_Token { get; set; }

        public string resume { get; set; }

        public int state { get; set; }

        public Account_deposit()
        {
        }

        /// <summary>
        /// Properties without a usable column stay null for strings and 0 for the decimals and
        /// state.
        /// </summary>
        public Account_deposit(IDataReader reader)
        {

            // busDate becomes yyyy-MM-dd text with the time of day dropped, while BUSTIME below is
            // copied as Convert.ToString gives it, so date and time live in separate string
            // properties.
            if (ModelHelper.HasColumn(reader, "BUSDATE") && reader["BUSDATE"] != DBNull.Value) { busDate = Convert.ToDateTime(reader["BUSDATE"]).ToString("yyyy-MM-dd"); }
            if (ModelHelper.HasColumn(reader, "BUSTIME") && reader["BUSTIME"] != DBNull.Value) { bustime = Convert.ToString(reader["BUSTIME"]); }
            if (ModelHelper.HasColumn(reader, "BILLID") && reader["BILLID"] != DBNull.Value) { billid = Convert.ToString(reader["BILLID"]); }
            if (ModelHelper.HasColumn(reader, "ORGAN_ID") && reader["ORGAN_ID"] != DBNull.Value) { organ_ID = Convert.ToString(reader["ORGAN_ID"]); }
            // Balances and sums go through Convert.ToDecimal, which keeps the exact digits of a
            // decimal column and throws on text that is not a number.
            if (ModelHelper.HasColumn(reader, "ACC_BALA") && reader["ACC_BALA"] != DBNull.Value) { acc_Bala = Convert.ToDecimal(reader["ACC_BALA"]); }
            if (ModelHelper.HasColumn(reader, "SUM_CASH") && reader["SUM_CASH"] != DBNull.Value) { sum_Cash = Convert.ToDecimal(reader["SUM_CASH"]); }
            if (ModelHelper.HasColumn(reader, "SUM_TOKEN") && reader["SUM_TOKEN"] != DBNull.Value) { sum_Token = Convert.ToDecimal(reader["SUM_TOKEN"]); }
            if (ModelHelper.HasColumn(reader, "RESUME") && reader["RESUME"] != DBNull.Value) { resume = Convert.ToString(reader["RESUME"]); }
            if (ModelHelper.HasColumn(reader, "STATE") && reader["STATE"] != DBNull.Value) { state = Convert.ToInt32(reader["STATE"]); }
        }
    }
}
