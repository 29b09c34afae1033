/*
 * Carries four card account values: type, card face code, cash balance and class. The second
 * constructor fills them from the current row of an IDataReader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    /// <summary>
    /// 一卡通账户定义
    /// </summary>
    public class AccInfo_card_data
    {
        /// <summary>
        /// 账户类型
        /// </summary>
        public int accType { get; set; }

        /// <summary>
        /// 卡面码
        /// </summary>
        public string cardFace { get; set; }

        /// <summary>
        /// 现金余额
        /// </summary>
        public decimal cashBala { get; set; }

        /// <summary>
        /// 账户类别
        /// </summary>
        public int accClass { get; set; }

        public AccInfo_card_data()
        {
        }

        public AccInfo_card_data(IDataReader reader)
        {

            // Columns are matched by the upper-case names below, and accType reads the column
            // spelled ACCTYOE. Each property keeps its default of 0 or null when HasColumn fails
            // or the value is DBNull.
            if (ModelHelper.HasColumn(reader, "ACCTYOE") && reader["ACCTYOE"] != DBNull.Value) { accType = Convert.ToInt32(reader["ACCTYOE"]); }
            if (ModelHelper.HasColumn(reader, "CARDFACE") && reader["CARDFACE"] != DBNull.Value) { cardFace = Convert.ToString(reader["CARDFACE"]); }
            if (ModelHelper.HasColumn(reader, "CASHBALA") && reader["CASHBALA"] != DBNull.Value) { cashBala = Convert.ToDecimal(reader["CASHBALA"]); }
            if (ModelHelper.HasColumn(reader, "ACCCLASS") && reader["ACCCLASS"] != DBNull.Value) { accClass = Convert.ToInt32(reader["ACCCLASS"]); }            
        }
    }
}
