/*
 * Holds one row of a member type level with Code, Name, Integral_Line, Frequency and Matter
 * columns. The reader constructor copies a column only when ModelHelper.HasColumn accepts its name
 * and the cell is not DBNull; otherwise the property keeps its default.
 */
using System;
using System.Data.Common;
using System.Data;
namespace Model.CRM
{
	/// <summary>
	/// v_vip_type_level_dh:实体类(属性说明自动从数据库字段的描述中获取)
	/// </summary>
	public class v_vip_type_level_dh
	{
		/// <summary>
		/// 编码
		/// </summary>
        public string Code
		{get;set;}
		/// <summary>
		/// 名称
		/// </summary>
        public string Name
		{get;set;}
		/// <summary>
		/// 积分数范围省略时到候动态计算
		/// </summary>
        public double Integral_Line
		{get;set;}
		/// <summary>
		/// 1分1点
		/// </summary>
        public double Frequency
		{get;set;}
		/// <summary>
		/// 赠送东东
		/// </summary>
        public string Matter
		{get;set;}
		/// <summary>
		/// 构造函数
		/// </summary>
		public v_vip_type_level_dh()
		{}
		#region 模型
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="reader"></param>
		public v_vip_type_level_dh(IDataReader reader)
		{
			
			if (ModelHelper.HasColumn(reader,"Code") &&  reader["Code"]!=System.DBNull.Value)
			{
				this.Code = System.Convert.ToString(reader["Code"]);
			}

			if (ModelHelper.HasColumn(reader,"Name") &&  reader["Name"]!=System.DBNull.Value)
			{
				this.Name = System.Convert.ToString(reader["Name"]);
			}

			if (ModelHelper.HasColumn(reader,"Integral_Line") &&  reader["Integral_Line"]!=System.DBNull.Value)
			{
				this.Integral_Line = System.Convert.ToDouble(reader["Integral_Line"]);
			}

			if (ModelHelper.HasColumn(reader,"Frequency") &&  reader["Frequency"]!=System.DBNull.Value)
			{
				this.Frequency = System.Convert.ToDouble(reader["Frequency"]);
			}

			if (ModelHelper.HasColumn(reader,"Matter") &&  reader["Matter"]!=System.DBNull.Value)
			{
				// Matter stays null rather than empty when the column is absent or null, so
				// callers must test for null before using it.
				this.Matter = System.Convert.ToString(reader["Matter"]);
			}

		}
		#endregion

	}
}
