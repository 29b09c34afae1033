/*
 * Maps one row linking Code_Ass to a component Code and its Amount. The second constructor fills
 * the row from the current record of an IDataReader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    /// <summary>
    /// 成份品属性对应表
    /// </summary>
    public class Commodity_Chi
    {
        public string Code_Ass { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public double Amount { get; set; }

        public Commodity_Chi()
        {
        }

        public Commodity_Chi(IDataReader reader)
        {

            if (ModelHelper.HasColumn(reader, "CODE_ASS") && reader["CODE_ASS"] != DBNull.Value) { Code_Ass = Convert.ToString(reader["CODE_ASS"]); }
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value) { Code = Convert.ToString(reader["CODE"]); }
            // Amount is double and stays 0 when AMOUNT is absent or DBNull, so a missing amount
            // reads the same as zero.
            if (ModelHelper.HasColumn(reader, "AMOUNT") && reader["AMOUNT"] != DBNull.Value) { Amount = Convert.ToDouble(reader["AMOUNT"]); }
        }
    }

}
