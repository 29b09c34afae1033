/*
 * Holds two point totals, sum_integral and reward_integral, copied from one data-reader row; each
 * stays 0 when its column is missing or null.
 */
using System;
using System.Data;

namespace Model.CRM
{
    public class consume_month
    {

        public double sum_integral { set; get; }//消费积分
        public double reward_integral { set; get; }//奖励积分

        public consume_month()
        {

        }
        /// <summary>
        /// Reads only the row the reader is already on, so the caller must have called Read first;
        /// this constructor never advances it.
        /// </summary>
        public consume_month(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "sum_integral") && reader["sum_integral"] != DBNull.Value)
            {
                this.sum_integral = Convert.ToDouble(reader["sum_integral"]);
            }
            if (ModelHelper.HasColumn(reader, "reward_integral") && reader["reward_integral"] != DBNull.Value)
            {
                this.reward_integral = Convert.ToDouble(reader["reward_integral"]);
            }
        }
    }
}
