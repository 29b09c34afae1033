/*
 * Models one invoice report line for catering sales, with text fields for the goods and their tax
 * classification and decimal fields for quantity, price, amount, tax rate and discount. The reader
 * constructor copies camelCase columns straight into the matching properties and skips any that
 * are absent or null. A query's column aliases must therefore match these names exactly.
 */
using System;
using System.Data;
namespace Model
{
    /// <summary>
    /// 餐饮发票报表 Model 类。
    /// </summary>
    public class T_Report
    {
        /// <summary>
        /// 客单编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string goodsName { get; set; }

        /// <summary>
        /// 税收分类编码
        /// </summary>
        public string taxClassificationCode { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string specificationModel { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string meteringUnit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal quantity { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal unitPrice { get; set; }

        /// <summary>
        /// 金额(不含税)
        /// </summary>
        public decimal invoiceAmount { get; set; }

        /// <summary>
        /// 税率
        /// </summary>
        public decimal taxRateValue { get; set; }


        /// <summary>
        /// 折扣
        /// </summary>
        public decimal discountAmount { get; set; }

        /// <summary>
        /// 机构
        /// </summary>
        public string organ { get; set; }

        /// <summary>
        /// 消费枚举
        /// </summary>
        public string sortname { get; set; }
        

        /// <summary>
        /// 初始化一个空的实例
        /// </summary>
        public T_Report()
        { }

        /// <summary>
        /// Works on the reader's current row and leaves positioning and disposal to the caller.
        /// Nothing here works out invoiceAmount from quantity times unitPrice or applies
        /// taxRateValue; each number is taken as the row gives it. A row with quantity 2, unitPrice
        /// 10 and invoiceAmount 18 keeps all three unchanged.
        /// </summary>
        public T_Report(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "code") && reader["code"] != DBNull.Value)
                this.code = Convert.ToString(reader["code"]);
            if (ModelHelper.HasColumn(reader, "goodsName") && reader["goodsName"] != DBNull.Value)
                this.goodsName = Convert.ToString(reader["goodsName"]);
            if (ModelHelper.HasColumn(reader, "taxClassificationCode") && reader["taxClassificationCode"] != DBNull.Value)
                this.taxClassificationCode = Convert.ToString(reader["taxClassificationCode"]);
            if (ModelHelper.HasColumn(reader, "specificationModel") && reader["specificationModel"] != DBNull.Value)
                this.specificationModel = Convert.ToString(reader["specificationModel"]);
            if (ModelHelper.HasColumn(reader, "meteringUnit") && reader["meteringUnit"] != DBNull.Value)
                this.meteringUnit = Convert.ToString(reader["meteringUnit"]);
            // Convert.ToDecimal keeps exact decimal values from the database. A double column is
            // converted to decimal and throws OverflowException if it lies outside decimal's
            // range.
            if (ModelHelper.HasColumn(reader, "quantity") && reader["quantity"] != DBNull.Value)
                this.quantity = Convert.ToDecimal(reader["quantity"]);
            if (ModelHelper.HasColumn(reader, "unitPrice") && reader["unitPrice"] != DBNull.Value)
                this.unitPrice = Convert.ToDecimal(reader["unitPrice"]);
            if (ModelHelper.HasColumn(reader, "invoiceAmount") && reader["invoiceAmount"] != DBNull.Value)
                this.invoiceAmount = Convert.ToDecimal(reader["invoiceAmount"]);
            // The tax rate is stored as whatever number the column holds; no scale or range is
            // checked here.
            if (ModelHelper.HasColumn(reader, "taxRateValue") && reader["taxRateValue"] != DBNull.Value)
                this.taxRateValue = Convert.ToDecimal(reader["taxRateValue"]);
            if (ModelHelper.HasColumn(reader, "discountAmount") && reader["discountAmount"] != DBNull.Value)
                this.discountAmount = Convert.ToDecimal(reader["discountAmount"]);
            // organ and sortname are plain strings copied as read, and they stay null when the
            // column is absent or DBNull.
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
                this.organ = Convert.ToString(reader["organ"]);
            if (ModelHelper.HasColumn(reader, "sortname") && reader["sortname"] != DBNull.Value)
                this.sortname = Convert.ToString(reader["sortname"]);
        }

    }
}
