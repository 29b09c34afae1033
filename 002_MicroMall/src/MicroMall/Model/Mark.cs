/*
 * Holds a brand as a code and a name, read from the current row of a data reader when the CODE and
 * NAME columns exist and are not NULL; otherwise both stay null.
 */
using System;
using System.Data;

namespace Model
{
    public class Mark
    {
        /// <summary>
        /// 茶叶品牌 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 茶叶品牌 描述
        /// </summary>
        public string Name { get; set; }
        public Mark()
        { }
        public Mark(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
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
