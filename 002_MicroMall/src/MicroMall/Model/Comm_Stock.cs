/*
 * Holds an item code and its stock quantity, read from the current row of a data reader; absent or
 * NULL columns keep their defaults.
 */
using System;
using System.Data;

namespace Model
{
    public class Comm_Stock
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public double Stock { get; set; }

        public Comm_Stock()
        { }
        public Comm_Stock(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader,"CODE") && reader["CODE"] != DBNull.Value)
            {
                Code = Convert.ToString(reader["CODE"]);
            }
            // A NULL STOCK reads as 0, the same as a real zero quantity.
            if (ModelHelper.HasColumn(reader, "STOCK") && reader["STOCK"] != DBNull.Value)
            {
                Stock = Convert.ToDouble(reader["STOCK"]);
            }
        }
    }
}
