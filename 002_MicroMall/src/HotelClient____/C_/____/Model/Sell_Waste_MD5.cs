/*
 * Carries one receipt-summary record, made empty or from the current row of an IDataReader:
 * organisation, sale date and time, point of sale, receipt identifiers and an md5 string. The md5
 * value is only stored as read; nothing here computes or checks it.
 */
using System;
using System.Data;
namespace Model
{
    /// <summary>
    /// 摘要编码实体类
    /// </summary>
    public class Sell_Waste_MD5
    {
        /// <summary>
        /// 组织机构
        /// </summary>
        public string organ { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime selldate { get; set; }

        /// <summary>
        /// 开始时间 时分秒格式
        /// </summary>
        public string selltime { get; set; }

        /// <summary>
        /// 收费点
        /// </summary>
        public string posid { get; set; }

        /// <summary>
        /// 客单编号
        /// </summary>
        public string receid { get; set; }

        /// <summary>
        /// 小票号
        /// </summary>
        public string receipt { get; set; }

        /// <summary>
        /// MD5
        /// </summary>
        public string md5 { get; set; }

        /// <summary>
        /// 年度
        /// </summary>
        public string nd { get; set; }

        /// <summary>
        /// 员工买单
        /// </summary>
        public string ifInvo { get; set; }

        /// <summary>
        /// 初始化一个空的实例
        /// </summary>
        public Sell_Waste_MD5()
        {
            
        }

        /// <summary>
        /// Column names are matched in lower case, spelled as the properties are. Each value is
        /// copied only when ModelHelper.HasColumn accepts the name and the value is not DBNull.
        /// Otherwise the property stays null, or DateTime.MinValue for selldate.
        /// </summary>
        public Sell_Waste_MD5(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
                this.organ = Convert.ToString(reader["organ"]);
            // The date and the time of day come from separate columns. selldate is converted to
            // DateTime and throws if the value cannot be converted, while selltime is kept as
            // text, so joining the two is left to the caller.
            if (ModelHelper.HasColumn(reader, "selldate") && reader["selldate"] != DBNull.Value)
                this.selldate = Convert.ToDateTime(reader["selldate"]);
            if (ModelHelper.HasColumn(reader, "selltime") && reader["selltime"] != DBNull.Value)
                this.selltime = Convert.ToString(reader["selltime"]);
            if (ModelHelper.HasColumn(reader, "posid") && reader["posid"] != DBNull.Value)
                this.posid = Convert.ToString(reader["posid"]);
            if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value)
                this.receid = Convert.ToString(reader["receid"]);
            if (ModelHelper.HasColumn(reader, "receipt") && reader["receipt"] != DBNull.Value)
                this.receipt = Convert.ToString(reader["receipt"]);
            if (ModelHelper.HasColumn(reader, "md5") && reader["md5"] != DBNull.Value)
                this.md5 = Convert.ToString(reader["md5"]);
            if (ModelHelper.HasColumn(reader, "nd") && reader["nd"] != DBNull.Value)
                this.nd = Convert.ToString(reader["nd"]);
            if (ModelHelper.HasColumn(reader, "ifInvo") && reader["ifInvo"] != DBNull.Value)
                this.ifInvo = Convert.ToString(reader["ifInvo"]);
        }
    }
}
