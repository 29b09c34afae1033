/*
 * Holds one line of an after-sale service record for both exchanges and returns: the original
 * item, the replacement item, quantity, old and new unit prices, refund amounts, points and a
 * cancel flag. The reader constructor fills each property from the current row when its column
 * exists and is not NULL, and leaves the rest at null or 0. The original item's fields come from
 * the plain CODE, NAME and SPEC columns, while the replacement's fields come from the _NEW
 * columns.
 */
using System;
using System.Data;

namespace Model
{
    public class Sale_Service_Chi
    {
        /// <summary>
        /// 换货--原订单号,退货--退货单号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 原商品编码
        /// </summary>
        public string Prod_id { get; set; }
        /// <summary>
        /// 原商品名称
        /// </summary>
        public string Prod_Name { get; set; }
        /// <summary>
        /// 原商品规格
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// 新商品编码
        /// </summary>
        public string Code_New { get; set; }
        /// <summary>
        /// 新商品名称
        /// </summary>
        public string Name_New { get; set; }
        /// <summary>
        /// 新商品规格
        /// </summary>
        public string Spec_New { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public double Amount { get; set; }
        /// <summary>
        /// 原单价
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 新单价
        /// </summary>
        public double Price_New { get; set; }
        /// <summary>
        /// 应退金额
        /// </summary>
        public double Rece_Price { get; set; }
        /// <summary>
        /// 退货金额
        /// </summary>
        public double Sum_Price { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public double Integral { get; set; }
        /// <summary>
        /// 退货标识
        /// </summary>
        public int Iscancel { get; set; }
        /// <summary>
        /// 备注 0为退货,1为换货
        /// </summary>
        public string Remark { get; set; }
        public Sale_Service_Chi()
        { }
        /// <summary>
        /// Expects the reader to be positioned on a row already, and reads only that row.
        /// </summary>
        public Sale_Service_Chi(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
            {
                Id = Convert.ToString(reader["ID"]);
            }
            // Prod_id and Prod_Name are filled from CODE and NAME rather than from columns
            // matching their own names. A query must therefore name the original item's columns
            // CODE and NAME for these properties to be set.
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
            {
                Prod_id = Convert.ToString(reader["CODE"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
            {
                Prod_Name = Convert.ToString(reader["NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "SPEC") && reader["SPEC"] != DBNull.Value)
            {
                Spec = Convert.ToString(reader["SPEC"]);
            }
            // When a _NEW column is NULL or absent, its property stays null, or 0 in the case of
            // Price_New.
            if (ModelHelper.HasColumn(reader, "CODE_NEW") && reader["CODE_NEW"] != DBNull.Value)
            {
                Code_New = Convert.ToString(reader["CODE_NEW"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME_NEW") && reader["NAME_NEW"] != DBNull.Value)
            {
                Name_New = Convert.ToString(reader["NAME_NEW"]);
            }
            if (ModelHelper.HasColumn(reader, "SPEC_NEW") && reader["SPEC_NEW"] != DBNull.Value)
            {
                Spec_New = Convert.ToString(reader["SPEC_NEW"]);
            }
            if (ModelHelper.HasColumn(reader, "AMOUNT") && reader["AMOUNT"] != DBNull.Value)
            {
                Amount = Convert.ToDouble(reader["AMOUNT"]);
            }
            if (ModelHelper.HasColumn(reader, "PRICE") && reader["PRICE"] != DBNull.Value)
            {
                Price = Convert.ToDouble(reader["PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "PRICE_NEW") && reader["PRICE_NEW"] != DBNull.Value)
            {
                Price_New = Convert.ToDouble(reader["PRICE_NEW"]);
            }
            // Rece_Price and Sum_Price are copied as stored; neither is derived from Amount times
            // Price. A row with Amount 2 and Price 10 still shows whatever RECE_PRICE holds.
            if (ModelHelper.HasColumn(reader, "RECE_PRICE") && reader["RECE_PRICE"] != DBNull.Value)
            {
                Rece_Price = Convert.ToDouble(reader["RECE_PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value)
            {
                Sum_Price = Convert.ToDouble(reader["SUM_PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "INTEGRAL") && reader["INTEGRAL"] != DBNull.Value)
            {
                Integral = Convert.ToDouble(reader["INTEGRAL"]);
            }
            // ISCANCEL is converted with Convert.ToInt32, so a fractional or non-numeric value is
            // rounded or throws, just as with the other integer columns.
            if (ModelHelper.HasColumn(reader, "ISCANCEL") && reader["ISCANCEL"] != DBNull.Value)
            {
                Iscancel = Convert.ToInt32(reader["ISCANCEL"]);
            }
            // Remark is kept as a string, so a check on it compares text such as "0" or "1", not
            // numbers. A NULL REMARK leaves it null.
            if (ModelHelper.HasColumn(reader, "REMARK") && reader["REMARK"] != DBNull.Value)
            {
                Remark = Convert.ToString(reader["REMARK"]);
            }
        }
    }
}
