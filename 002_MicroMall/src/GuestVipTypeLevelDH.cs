/*
 * Carries one row holding two type codes, a points total and a frequency, the gap of each to a
 * further level, and two text fields. The reader constructor copies each column that
 * ModelHelper.HasColumn accepts and that is not DBNull; all others stay null or 0.
 */
using System;
using System.Data;
namespace Model.CRM
{
    public class GuestVipTypeLevelDH
    {
        public string vip_type { set; get; }
        public string next_type { set; get; }

        public double sum_integral { set; get; }//消费积分
        public double poorIntegral { set; get; }//与下一级消费积分差值
        public double Frequency { set; get; }
        public double poorFrequency { set; get; }
        public string nowMatter { set; get; }
        public string nextMatter { set; get; }
        public GuestVipTypeLevelDH()
        {

        }
        /// <summary>
        /// Nothing is computed here: poorIntegral and poorFrequency are taken exactly as the query
        /// returns them, so a null gap stays 0, the same as a gap that really is zero.
        /// </summary>
        public GuestVipTypeLevelDH(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "vip_type") && reader["vip_type"] != DBNull.Value)
            {
                this.vip_type = Convert.ToString(reader["vip_type"]);
            }
            if (ModelHelper.HasColumn(reader, "next_type") && reader["next_type"] != DBNull.Value)
            {
                this.next_type = Convert.ToString(reader["next_type"]);
            }
            if (ModelHelper.HasColumn(reader, "sum_integral") && reader["sum_integral"] != DBNull.Value)
            {
                this.sum_integral = Convert.ToDouble(reader["sum_integral"]);
            }
            if (ModelHelper.HasColumn(reader, "poorIntegral") && reader["poorIntegral"] != DBNull.Value)
            {
                this.poorIntegral = Convert.ToDouble(reader["poorIntegral"]);
            }
            if (ModelHelper.HasColumn(reader, "Frequency") && reader["Frequency"] != DBNull.Value)
            {
                this.Frequency = Convert.ToDouble(reader["Frequency"]);
            }
            if (ModelHelper.HasColumn(reader, "poorFrequency") && reader["poorFrequency"] != DBNull.Value)
            {
                this.poorFrequency = Convert.ToDouble(reader["poorFrequency"]);
            }
            if (ModelHelper.HasColumn(reader, "nowMatter") && reader["nowMatter"] != DBNull.Value)
            {
                this.nowMatter = Convert.ToString(reader["nowMatter"]);
            }
            if (ModelHelper.HasColumn(reader, "nextMatter") && reader["nextMatter"] != DBNull.Value)
            {
                this.nextMatter = Convert.ToString(reader["nextMatter"]);
            }
        }
    }
}
