/*
 * Maps one data-reader row onto a flat object of 45 public properties, each converted to the
 * property's type. The parameterless constructor leaves everything at C# defaults for callers that
 * fill the object themselves. The reader constructor copies a column only when
 * ModelHelper.HasColumn accepts its name and the value is not DBNull; any other column is skipped
 * and its property keeps the default, so a query may select any subset of columns. A value that
 * cannot be converted throws out of the constructor. The object keeps no reference to the reader
 * afterwards.
 */
using System;
using System.Data;
namespace Model.CRM
{
    public class Guest
    {
        /// <summary>
        /// Leaves strings null, numbers 0, Birthday, Recdate and moditime at DateTime.MinValue, and
        /// BabyBirthday null.
        /// </summary>
        public Guest()
        { }

        /// <summary>
        /// Reads only the current row and never calls Read, so the caller must position the reader
        /// first; each check touches its own property, so the order of the checks below has no
        /// effect.
        /// </summary>
        public Guest(IDataReader reader)
        {
            // Convert.ToString turns a numeric or other non-text Id column into its ToString text
            // instead of failing.
            if (ModelHelper.HasColumn(reader, "Id") && reader["Id"] != DBNull.Value)
            {
                this.Id = Convert.ToString(reader["Id"]);
            }
            // Convert.ToInt32 accepts integer or numeric-text columns and rounds a fractional
            // value to the nearest even integer (2.5 becomes 2, 3.5 becomes 4); text that is not a
            // number throws, and no Guest is returned.
            if (ModelHelper.HasColumn(reader, "If_Actual") && reader["If_Actual"] != DBNull.Value)
            {
                this.If_Actual = Convert.ToInt32(reader["If_Actual"]);
            }
            // String columns such as Name are neither trimmed nor validated; an empty string in
            // the row stays empty while DBNull leaves null, so callers may meet either.
            if (ModelHelper.HasColumn(reader, "Name") && reader["Name"] != DBNull.Value)
            {
                this.Name = Convert.ToString(reader["Name"]);
            }
            if (ModelHelper.HasColumn(reader, "Name_Py") && reader["Name_Py"] != DBNull.Value)
            {
                this.Name_Py = Convert.ToString(reader["Name_Py"]);
            }
            if (ModelHelper.HasColumn(reader, "Vip_Type") && reader["Vip_Type"] != DBNull.Value)
            {
                this.Vip_Type = Convert.ToString(reader["Vip_Type"]);
            }
            if (ModelHelper.HasColumn(reader, "Id_Type") && reader["Id_Type"] != DBNull.Value)
            {
                this.Id_Type = Convert.ToString(reader["Id_Type"]);
            }
            if (ModelHelper.HasColumn(reader, "Id_Card") && reader["Id_Card"] != DBNull.Value)
            {
                this.Id_Card = Convert.ToString(reader["Id_Card"]);
            }
            // Phone-like fields such as Telephone, Mobile and Crash_Tel are strings, so leading
            // zeros and separators survive exactly as stored.
            if (ModelHelper.HasColumn(reader, "Telephone") && reader["Telephone"] != DBNull.Value)
            {
                this.Telephone = Convert.ToString(reader["Telephone"]);
            }
            if (ModelHelper.HasColumn(reader, "Mobile") && reader["Mobile"] != DBNull.Value)
            {
                this.Mobile = Convert.ToString(reader["Mobile"]);
            }
            if (ModelHelper.HasColumn(reader, "Crash_Name") && reader["Crash_Name"] != DBNull.Value)
            {
                this.Crash_Name = Convert.ToString(reader["Crash_Name"]);
            }
            if (ModelHelper.HasColumn(reader, "Crash_Tel") && reader["Crash_Tel"] != DBNull.Value)
            {
                this.Crash_Tel = Convert.ToString(reader["Crash_Tel"]);
            }
            if (ModelHelper.HasColumn(reader, "Fax") && reader["Fax"] != DBNull.Value)
            {
                this.Fax = Convert.ToString(reader["Fax"]);
            }
            if (ModelHelper.HasColumn(reader, "Email") && reader["Email"] != DBNull.Value)
            {
                this.Email = Convert.ToString(reader["Email"]);
            }
            if (ModelHelper.HasColumn(reader, "Postcode") && reader["Postcode"] != DBNull.Value)
            {
                this.Postcode = Convert.ToString(reader["Postcode"]);
            }
            // A null or missing Monthly_Income leaves 0m, which cannot be told apart from a stored
            // zero.
            if (ModelHelper.HasColumn(reader, "Monthly_Income") && reader["Monthly_Income"] != DBNull.Value)
            {
                this.Monthly_Income = Convert.ToDecimal(reader["Monthly_Income"]);
            }
            if (ModelHelper.HasColumn(reader, "Profession") && reader["Profession"] != DBNull.Value)
            {
                this.Profession = Convert.ToString(reader["Profession"]);
            }
            if (ModelHelper.HasColumn(reader, "Job_Nature") && reader["Job_Nature"] != DBNull.Value)
            {
                this.Job_Nature = Convert.ToString(reader["Job_Nature"]);
            }
            if (ModelHelper.HasColumn(reader, "Sex") && reader["Sex"] != DBNull.Value)
            {
                this.Sex = Convert.ToString(reader["Sex"]);
            }
            if (ModelHelper.HasColumn(reader, "Married") && reader["Married"] != DBNull.Value)
            {
                this.Married = Convert.ToString(reader["Married"]);
            }
            if (ModelHelper.HasColumn(reader, "BabyName") && reader["BabyName"] != DBNull.Value)
            {
                this.BabyName = Convert.ToString(reader["BabyName"]);
            }
            if (ModelHelper.HasColumn(reader, "BabySex") && reader["BabySex"] != DBNull.Value)
            {
                this.BabySex = Convert.ToString(reader["BabySex"]);
            }
            // BabyBirthday is the only nullable date, so a null column leaves null here, whereas
            // Birthday, Recdate and moditime fall back to DateTime.MinValue.
            if (ModelHelper.HasColumn(reader, "BabyBirthday") && reader["BabyBirthday"] != DBNull.Value)
            {
                // Convert.ToDateTime passes a DateTime value straight through; a text value is
                // parsed with the current culture, so the same string can convert differently on
                // differently configured machines.
                this.BabyBirthday = Convert.ToDateTime(reader["BabyBirthday"]);
            }
            if (ModelHelper.HasColumn(reader, "moditime") && reader["moditime"] != DBNull.Value)
            {
                this.moditime = Convert.ToDateTime(reader["moditime"]);
            }

            if (ModelHelper.HasColumn(reader, "Educate_Degree") && reader["Educate_Degree"] != DBNull.Value)
            {
                this.Educate_Degree = Convert.ToString(reader["Educate_Degree"]);
            }

            if (ModelHelper.HasColumn(reader, "Job") && reader["Job"] != DBNull.Value)
            {
                this.Job = Convert.ToString(reader["Job"]);
            }
            if (ModelHelper.HasColumn(reader, "Prefix") && reader["Prefix"] != DBNull.Value)
            {
                this.Prefix = Convert.ToString(reader["Prefix"]);
            }
            // Birthday is non-nullable, so a missing value leaves DateTime.MinValue (year 1)
            // rather than the database default its summary describes.
            if (ModelHelper.HasColumn(reader, "Birthday") && reader["Birthday"] != DBNull.Value)
            {
                this.Birthday = Convert.ToDateTime(reader["Birthday"]);
            }
           
            if (ModelHelper.HasColumn(reader, "Area") && reader["Area"] != DBNull.Value)
            {
                this.Area = Convert.ToString(reader["Area"]);
            }
            if (ModelHelper.HasColumn(reader, "Id_address") && reader["Id_address"] != DBNull.Value)
            {
                this.Id_address = Convert.ToString(reader["Id_address"]);
            }
            if (ModelHelper.HasColumn(reader, "Address") && reader["Address"] != DBNull.Value)
            {
                this.Address = Convert.ToString(reader["Address"]);
            }
            // Habit_day, like the other int fields, ends up 0 both when the column is absent and
            // when it stores 0, so the two cases look the same after construction.
            if (ModelHelper.HasColumn(reader, "Habit_day") && reader["Habit_day"] != DBNull.Value)
            {
                this.Habit_day =Convert.ToInt32(reader["Habit_day"]);
            }
            if (ModelHelper.HasColumn(reader, "Company_Id") && reader["Company_Id"] != DBNull.Value)
            {
                this.Company_Id = Convert.ToString(reader["Company_Id"]);
            }
            // Recdate's summary names a server-side default, but nothing here applies it; the
            // value comes only from the row, or stays DateTime.MinValue.
            if (ModelHelper.HasColumn(reader, "Recdate") && reader["Recdate"] != DBNull.Value)
            {
                this.Recdate = Convert.ToDateTime(reader["Recdate"]);
            }
            if (ModelHelper.HasColumn(reader, "Manager") && reader["Manager"] != DBNull.Value)
            {
                this.Manager = Convert.ToString(reader["Manager"]);
            }
            if (ModelHelper.HasColumn(reader, "Make_organ") && reader["Make_organ"] != DBNull.Value)
            {
                this.Make_organ = Convert.ToString(reader["Make_organ"]);
            }
            if (ModelHelper.HasColumn(reader, "Organ") && reader["Organ"] != DBNull.Value)
            {
                this.Organ = Convert.ToString(reader["Organ"]);
            }
            // Vip_state, Reg_type, Check_phone and Rel_shop_type are integer codes that this class
            // copies unchanged without giving them any meaning.
            if (ModelHelper.HasColumn(reader, "Vip_state") && reader["Vip_state"] != DBNull.Value)
            {
                this.Vip_state = Convert.ToInt32(reader["Vip_state"]);
            }
            // Deleted is kept as text, not a number or bool, so any test on it must compare
            // strings exactly as stored.
            if (ModelHelper.HasColumn(reader, "Deleted") && reader["Deleted"] != DBNull.Value)
            {
                this.Deleted = Convert.ToString(reader["Deleted"]);
            }
            if (ModelHelper.HasColumn(reader, "Reg_type") && reader["Reg_type"] != DBNull.Value)
            {
                this.Reg_type = Convert.ToInt32(reader["Reg_type"]);
            }
            if (ModelHelper.HasColumn(reader, "Check_phone") && reader["Check_phone"] != DBNull.Value)
            {
                this.Check_phone = Convert.ToInt32(reader["Check_phone"]);
            }
            if (ModelHelper.HasColumn(reader, "Rel_shop_type") && reader["Rel_shop_type"] != DBNull.Value)
            {
                this.Rel_shop_type = Convert.ToInt32(reader["Rel_shop_type"]);
            }
            // Lowercase names such as state are looked up exactly as written; whether a
            // differently cased column matches depends on HasColumn and on the reader's own name
            // lookup.
            if (ModelHelper.HasColumn(reader, "state") && reader["state"] != DBNull.Value)
            {
                this.state =Convert.ToInt32(reader["state"]);
            }
            if (ModelHelper.HasColumn(reader, "operators") && reader["operators"] != DBNull.Value)
            {
                this.operators = Convert.ToInt32(reader["operators"]);
            }
            // isTrans is an int, so a bit column arrives through Convert.ToInt32 as 1 for true and
            // 0 for false.
            if (ModelHelper.HasColumn(reader, "isTrans") && reader["isTrans"] != DBNull.Value)
            {
                this.isTrans = Convert.ToInt32(reader["isTrans"]);
            }
            // Adding a column means adding a property and a check like these; the name string must
            // match the query's column alias, because a name that HasColumn does not find is
            // skipped without any error.
            if (ModelHelper.HasColumn(reader, "operator_real") && reader["operator_real"] != DBNull.Value)
            {
                this.operator_real = Convert.ToInt32(reader["operator_real"]);
            }
        }
        /// <summary>
        /// 字符
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int If_Actual { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Name_Py { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Vip_Type { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Id_Type { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Id_Card { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Crash_Name { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Crash_Tel { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Fax { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Postcode { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Married { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Educate_Degree { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Job { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Prefix { get; set; }
        /// <summary>
        /// 默认值: (CONVERT([datetime],CONVERT([varchar](10),getdate(),(120))+' 00:00:00',(120)))
        /// </summary>
        public DateTime Birthday { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Id_address { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int Habit_day { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Company_Id { get; set; }
        /// <summary>
        /// 默认值: (getdate())
        /// </summary>
        public DateTime Recdate { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Manager { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Make_organ { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int Vip_state { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Deleted { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int Reg_type { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int Check_phone { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int Rel_shop_type { get; set; }
        /// <summary>
        /// 十进制
        /// </summary>
        public decimal Monthly_Income { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Profession { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Job_Nature { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string BabyName { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string BabySex { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? BabyBirthday { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int operators { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int isTrans { get; set; }
        /// <summary>
        /// 默认值: ((0))
        /// </summary>
        public int operator_real { get; set; }
        /// <summary>
        /// 默认值: (getdate())
        /// </summary>
        public DateTime moditime { get; set; }
    }
}
