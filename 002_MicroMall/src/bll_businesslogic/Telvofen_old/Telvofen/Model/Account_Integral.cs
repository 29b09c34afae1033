/*
 * Defines two shapes for points data. Account_Integral_AllCode is a plain property bag with no
 * reader constructor, so callers fill it by hand. Account_Integral_Detail is filled by its second
 * constructor from the current row of an IDataReader. That constructor maps six columns by name
 * and skips any column that fails ModelHelper.HasColumn or holds DBNull, leaving null strings and
 * a zero sum behind.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
   /// <summary>
   /// Has only the implicit parameterless constructor, so every property starts null or zero until
   /// it is set; nothing here checks the value given to the State flag.
   /// </summary>
   public class Account_Integral_AllCode
   {
       /// <summary>
       /// 年度
       /// </summary>
       public string Nd { get; set; }
       /// <summary>
       /// 交易日期
       /// </summary>
       public string Busdate { get; set; }
       /// <summary>
       /// 交易时分秒
       /// </summary>
       public string Acc_time { get; set; }
       /// <summary>
       /// 单据号
       /// </summary>
       public string Billid { get; set; }
       /// <summary>
       /// 客户编号
       /// </summary>
       public string Guest_Id { get; set; }
       /// <summary>
       /// 卡号
       /// </summary>
       public string Card_Face { get; set; }
       /// <summary>
       /// 机构编号
       /// </summary>
       public string Organ_id { get; set; }
       /// <summary>
       /// 机器编号
       /// </summary>
       public string Posid { get; set; }
       /// <summary>
       /// 销售流水号
       /// </summary>
       public string Receid { get; set; }
       /// <summary>
       /// 编码
       /// </summary>
       public string Code { get; set; }
       /// <summary>
       /// 数量
       /// </summary>
       public decimal Amount { get; set; }
       /// <summary>
       /// 销售价，折前
       /// </summary>
       public decimal Sum_Price { get; set; }
       /// <summary>
       /// 折后
       /// </summary>
       public decimal Disc_Price { get; set; }
       /// <summary>
       /// 积分
       /// </summary>
       public decimal Sum_Integral { get; set; }
       /// <summary>
       /// 备注
       /// </summary>
       public string Resume { get; set; }
       /// <summary>
       /// 标识
       /// </summary>
       public int State { get; set; }
   }
   public class Account_Integral_Detail
   {
       public string organ { get; set; }

       public string receid { get; set; }

       public string posid { get; set; }

       public string code { get; set; }

       public decimal sumIntegral { get; set; }

       public string busdate { get; set; }

       public Account_Integral_Detail()
       {
       }

       /// <summary>
       /// Reads organ, posid, receid, code, sumIntegral and busdate from the current row. The
       /// assignments run in a different order from the declarations, but each property is set on
       /// its own, so the order has no effect.
       /// </summary>
       public Account_Integral_Detail(IDataReader reader)
       {

           if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value) { organ = Convert.ToString(reader["organ"]); }
           if (ModelHelper.HasColumn(reader, "posid") && reader["posid"] != DBNull.Value) { posid = Convert.ToString(reader["posid"]); }
           if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value) { receid = Convert.ToString(reader["receid"]); }
           if (ModelHelper.HasColumn(reader, "code") && reader["code"] != DBNull.Value) { code = Convert.ToString(reader["code"]); }
           // sumIntegral goes through Convert.ToDecimal, which keeps the exact digits of a decimal
           // column.
           if (ModelHelper.HasColumn(reader, "sumIntegral") && reader["sumIntegral"] != DBNull.Value) { sumIntegral = Convert.ToDecimal(reader["sumIntegral"]); }
           // busdate is stored as text: the column is converted to DateTime and formatted as
           // yyyy-MM-dd, which drops any time of day. A value that is not a date makes
           // Convert.ToDateTime throw.
           if (ModelHelper.HasColumn(reader, "busdate") && reader["busdate"] != DBNull.Value) { busdate = Convert.ToDateTime(reader["busdate"]).ToString("yyyy-MM-dd"); }
       }
   }
}
