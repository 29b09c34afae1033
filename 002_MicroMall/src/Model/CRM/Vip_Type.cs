/*
 * Maps one row of a member-type record from an IDataReader into settable properties, one per
 * column. The reader constructor copies each column only when ModelHelper.HasColumn reports it and
 * its value is not DBNull. A partial select or a null cell therefore leaves that property at its
 * default: null for the string properties, 0 for the int and double ones. Callers must have moved
 * the reader onto a row before construction, and the object keeps no reference to the reader
 * afterwards.
 */
using System;
using System.Data.Common;
using System.Data;

namespace Model.CRM
{
	/// <summary>
	/// 会员类型表
	/// </summary>
	public class Vip_Type
	{
		/// <summary>
		/// Leaves every property at its default, for callers that fill the object by hand rather
		/// than from a query.
		/// </summary>
		public Vip_Type()
		{

		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="reader"></param>
		public Vip_Type(IDataReader reader)
		{
			
			// The DBNull test must come before the conversion. Without it, System.Convert.ToString
			// would turn DBNull into an empty string instead of leaving Id as null.
			if (ModelHelper.HasColumn(reader,"Id") &&  reader["Id"]!=System.DBNull.Value)
			{
				this.Id = System.Convert.ToString(reader["Id"]);
			}

			if (ModelHelper.HasColumn(reader,"Nature") &&  reader["Nature"]!=System.DBNull.Value)
			{
				// Convert.ToInt32 accepts any IConvertible column type. Fractional decimal or
				// double values round to the nearest integer, with halves going to even (2.5 gives
				// 2, 3.5 gives 4). Non-numeric text or a value outside the int range throws, which
				// aborts the whole constructor. A DBNull cell would also throw here, which the
				// guard above prevents.
				this.Nature = System.Convert.ToInt32(reader["Nature"]);
			}

			if (ModelHelper.HasColumn(reader,"Name") &&  reader["Name"]!=System.DBNull.Value)
			{
				this.Name = System.Convert.ToString(reader["Name"]);
			}

			if (ModelHelper.HasColumn(reader,"Grade") &&  reader["Grade"]!=System.DBNull.Value)
			{
				this.Grade = System.Convert.ToInt32(reader["Grade"]);
			}

			if (ModelHelper.HasColumn(reader,"Card_Integral") &&  reader["Card_Integral"]!=System.DBNull.Value)
			{
				this.Card_Integral = System.Convert.ToInt32(reader["Card_Integral"]);
			}

			if (ModelHelper.HasColumn(reader,"Card_Money") &&  reader["Card_Money"]!=System.DBNull.Value)
			{
				this.Card_Money = System.Convert.ToInt32(reader["Card_Money"]);
			}

			if (ModelHelper.HasColumn(reader,"draw_Money") &&  reader["draw_Money"]!=System.DBNull.Value)
			{
				this.draw_Money = System.Convert.ToInt32(reader["draw_Money"]);
			}

			if (ModelHelper.HasColumn(reader,"Card_Up") &&  reader["Card_Up"]!=System.DBNull.Value)
			{
				this.Card_Up = System.Convert.ToInt32(reader["Card_Up"]);
			}

			if (ModelHelper.HasColumn(reader,"Sub_Card") &&  reader["Sub_Card"]!=System.DBNull.Value)
			{
				this.Sub_Card = System.Convert.ToInt32(reader["Sub_Card"]);
			}

			if (ModelHelper.HasColumn(reader,"MemPrice") &&  reader["MemPrice"]!=System.DBNull.Value)
			{
				this.MemPrice = System.Convert.ToInt32(reader["MemPrice"]);
			}

			if (ModelHelper.HasColumn(reader,"I_Except") &&  reader["I_Except"]!=System.DBNull.Value)
			{
				this.I_Except = System.Convert.ToInt32(reader["I_Except"]);
			}

			if (ModelHelper.HasColumn(reader,"T_Except") &&  reader["T_Except"]!=System.DBNull.Value)
			{
				this.T_Except = System.Convert.ToInt32(reader["T_Except"]);
			}

			if (ModelHelper.HasColumn(reader,"P_Except") &&  reader["P_Except"]!=System.DBNull.Value)
			{
				this.P_Except = System.Convert.ToInt32(reader["P_Except"]);
			}

			if (ModelHelper.HasColumn(reader,"Year_Min") &&  reader["Year_Min"]!=System.DBNull.Value)
			{
				this.Year_Min = System.Convert.ToDouble(reader["Year_Min"]);
			}

			if (ModelHelper.HasColumn(reader,"Save_min") &&  reader["Save_min"]!=System.DBNull.Value)
			{
				this.Save_min = System.Convert.ToDouble(reader["Save_min"]);
			}

			if (ModelHelper.HasColumn(reader,"Release_min") &&  reader["Release_min"]!=System.DBNull.Value)
			{
				this.Release_min = System.Convert.ToDouble(reader["Release_min"]);
			}

			if (ModelHelper.HasColumn(reader,"Card_Pwd") &&  reader["Card_Pwd"]!=System.DBNull.Value)
			{
				// Card_Pwd and IsStop are kept as plain ints with no range check, so any stored
				// integer passes through unchanged rather than being limited to 0 or 1.
				this.Card_Pwd = System.Convert.ToInt32(reader["Card_Pwd"]);
			}

			if (ModelHelper.HasColumn(reader,"IsStop") &&  reader["IsStop"]!=System.DBNull.Value)
			{
				this.IsStop = System.Convert.ToInt32(reader["IsStop"]);
			}

			if (ModelHelper.HasColumn(reader,"Deleted") &&  reader["Deleted"]!=System.DBNull.Value)
			{
				// Deleted is read as text whatever the column type. A bit column comes back as
				// "True" or "False", and a numeric column as its digits.
				this.Deleted = System.Convert.ToString(reader["Deleted"]);
			}

		}
		

		/// <summary>
		/// 编码
		/// </summary>
		public string Id
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 性质
		/// </summary>
		public int Nature
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 级别
		/// </summary>
		public int Grade
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 累计点数
		/// </summary>
		public int Card_Integral
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 会员储值
		/// </summary>
		public int Card_Money
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 提款服务费(分)
		/// </summary>
		public int draw_Money
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 会员卡可以升级(分)
		/// </summary>
		public int Card_Up
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 售卡给积分
		/// </summary>
		public int Sub_Card
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 会员价格为0.9,90%会员价
		/// </summary>
		public int MemPrice
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 1不积分
		/// </summary>
		public int I_Except
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 1不积分
		/// </summary>
		public int T_Except
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 1不积分
		/// </summary>
		public int P_Except
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 有效一年提醒值
		/// </summary>
		public double Year_Min
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 储值提醒
		/// </summary>
		public double Save_min
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 点数提醒
		/// </summary>
		public double Release_min
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 会员卡消费强制密码
		/// </summary>
		public int Card_Pwd
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 停用
		/// </summary>
		public int IsStop
		{ 
			get; 
			set;
		}

		/// <summary>
		/// 标志
		/// </summary>
		public string Deleted
		{ 
			get; 
			set;
		}

	}
}
