/*
 * Holds one line item of a customer order as plain settable properties, filled by hand through the
 * empty constructor or from the current row of an IDataReader. The reader constructor copies each
 * column it finds into its property and leaves the rest at their defaults, so one class can serve
 * queries that select only some columns.
 */
using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// Each property stands alone: nothing here works out Sum_Price from Amount and Real_Price, so
    /// the totals are only as consistent as the values supplied.
    /// </summary>
    public class Client_Order_Chi
    {
        /// <summary>
        /// 客单据 ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string Prod_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Prod_Name { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public double Integral { get; set; }
        /// <summary>
        /// 0-普通 2006-取消
        /// </summary>
        public int IsCancel { get; set; }
        /// <summary>
        /// 促销信息
        /// </summary>
        public string Pop_info { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public double Present_amou { get; set; }
        /// <summary>
        /// 标准价格
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 实际价格
        /// </summary>
        public double Real_Price { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 合计
        /// </summary>
        public double Sum_Price { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Leaves strings null and every numeric property at zero, for callers that set values one
        /// by one.
        /// </summary>
        public Client_Order_Chi()
        { 

         }

        /// <summary>
        /// Reads only the row the reader is already on, so the caller must have called Read and
        /// keeps ownership of the reader; nothing here advances or closes it. A column is copied
        /// only when ModelHelper.HasColumn accepts its name and its value is not DBNull, so a
        /// missing or null AMOUNT leaves Amount at 0 instead of throwing.
        /// </summary>
        public Client_Order_Chi(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
                this.Id = Convert.ToString(reader["ID"]);
            // The product code and name come from the generic column names CODE and NAME, which do
            // not match the property names.
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
                this.Prod_id = Convert.ToString(reader["CODE"]);
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
                this.Prod_Name = Convert.ToString(reader["NAME"]);
            if (ModelHelper.HasColumn(reader, "AMOUNT") && reader["AMOUNT"] != DBNull.Value)
                this.Amount = Convert.ToDouble(reader["AMOUNT"]);
            if (ModelHelper.HasColumn(reader, "INTEGRAL") && reader["INTEGRAL"] != DBNull.Value)
                this.Integral = Convert.ToDouble(reader["INTEGRAL"]);
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4.
            if (ModelHelper.HasColumn(reader, "ISCANCEL") && reader["ISCANCEL"] != DBNull.Value)
                this.IsCancel = Convert.ToInt32(reader["ISCANCEL"]);
            if (ModelHelper.HasColumn(reader, "POP_INFO") && reader["POP_INFO"] != DBNull.Value)
                this.Pop_info = Convert.ToString(reader["POP_INFO"]);
            if (ModelHelper.HasColumn(reader, "PRESENT_AMOU") && reader["PRESENT_AMOU"] != DBNull.Value)
                this.Present_amou = Convert.ToDouble(reader["PRESENT_AMOU"]);
            if (ModelHelper.HasColumn(reader, "PRICE") && reader["PRICE"] != DBNull.Value)
                this.Price = Convert.ToDouble(reader["PRICE"]);
            if (ModelHelper.HasColumn(reader, "REAL_PRICE") && reader["REAL_PRICE"] != DBNull.Value)
                this.Real_Price = Convert.ToDouble(reader["REAL_PRICE"]);
            if (ModelHelper.HasColumn(reader, "REMARK") && reader["REMARK"] != DBNull.Value)
                this.Remark = Convert.ToString(reader["REMARK"]);
            if (ModelHelper.HasColumn(reader, "SPEC") && reader["SPEC"] != DBNull.Value)
                this.Spec = Convert.ToString(reader["SPEC"]);
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value)
                this.Sum_Price = Convert.ToDouble(reader["SUM_PRICE"]);
            if (ModelHelper.HasColumn(reader, "UNIT") && reader["UNIT"] != DBNull.Value)
                this.Unit = Convert.ToString(reader["UNIT"]);
        }
    }
    
}
