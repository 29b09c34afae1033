/*
 * Carries one shop-level price record for an item: the organ it belongs to, the item code, the
 * normal and member prices, a stock flag and a deletion marker. The reader constructor copies each
 * present, non-NULL column from the current row and leaves the rest at their defaults.
 */
using System;
using System.Data;

namespace Model
{
    public class Comm_Shop
    {
        /// <summary>
        /// 机构编码
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public double Memprice { get; set; }
        /// <summary>
        /// 是否库存always never
        /// </summary>
        public int IfStock { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string Deleted { get; set; }

        public Comm_Shop()
        { }
        public Comm_Shop(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
            {
                Organ = Convert.ToString(reader["ORGAN"]);
            }
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
            {
                Code = Convert.ToString(reader["CODE"]);
            }
            // PRICE and MEMPRICE are read as doubles. If MEMPRICE is NULL, Memprice stays 0
            // instead of falling back to Price, so a caller choosing a price has to handle the 0
            // case.
            if (ModelHelper.HasColumn(reader, "PRICE") && reader["PRICE"] != DBNull.Value)
            {
                Price = Convert.ToDouble(reader["PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "MEMPRICE") && reader["MEMPRICE"] != DBNull.Value)
            {
                Memprice = Convert.ToDouble(reader["MEMPRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "IFSTOCK") && reader["IFSTOCK"] != DBNull.Value)
            {
                IfStock = Convert.ToInt32(reader["IFSTOCK"]);
            }
            // Deleted is looked up with a mixed-case name, which still matches because HasColumn
            // ignores case.
            if (ModelHelper.HasColumn(reader, "Deleted") && reader["Deleted"] != DBNull.Value)
            {
                Deleted = Convert.ToString(reader["Deleted"]);
            }
        }
    }
}
