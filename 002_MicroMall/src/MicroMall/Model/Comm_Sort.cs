/*
 * Holds one item category as a code and a name, filled from the current row of a data reader when
 * those columns are present and not NULL.
 */
using System;
using System.Data;

namespace Model
{
    public class Comm_Sort
    {
        /// <summary>
        /// 商品类型编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public string Name { get; set; }

        public Comm_Sort()
        { }
        /// <summary>
        /// Either property stays null when its column is missing or NULL.
        /// </summary>
        public Comm_Sort(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader,"CODE") && reader["CODE"] != DBNull.Value)
            {
                Code = Convert.ToString(reader["CODE"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
            {
                Name = Convert.ToString(reader["NAME"]);
            }
        }
    }
}
