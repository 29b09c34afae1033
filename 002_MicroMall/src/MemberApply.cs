using System;

namespace Model.CRM
{
    public class MemberApply
    {
        public MemberApply() { }
        /// <summary>
        /// 字符
        /// </summary>
        public string Card_id { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Card_face { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Card_media { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Make_organ { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Startdate { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Guest_id { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Vip_type { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int Card_state { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int Card_primal { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int Use_pwd { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int Use_max { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int Use_day { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Use_organ { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Name_py { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Sex { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Birthday { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Relation { get; set; }
        /// <summary>
        /// 字符
        /// </summary>
        public string Rel_shop_type { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int If_Actual { get; set; }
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
        public string Postcode { get; set; }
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
        /// 数字
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int operators { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int isTrans { get; set; }
        /// <summary>
        /// 数字
        /// </summary>
        public int operator_real { get; set; }

    }
}
