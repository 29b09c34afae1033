/*
 * Holds one row of three values, resume, syntax and state, each copied from an IDataReader only
 * when its column is present and not DBNull; otherwise the strings stay null and state stays 0.
 */
using System;
using System.Data;

namespace Model
{
    public class WeChatTrans
    {
        public String resume { set; get; }
        public String syntax { set; get; }
        public int state { set; get; }

        public WeChatTrans()
        { }
        /// <summary>
        /// Reads only the current row, and throws if state holds text that cannot be converted to
        /// an int.
        /// </summary>
        public WeChatTrans(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "resume") && reader["resume"] != DBNull.Value)
            {
                this.resume = Convert.ToString(reader["resume"]);
            }
            if (ModelHelper.HasColumn(reader, "syntax") && reader["syntax"] != DBNull.Value)
            {
                this.syntax = Convert.ToString(reader["syntax"]);
            }
            if (ModelHelper.HasColumn(reader, "state") && reader["state"] != DBNull.Value)
            {
                this.state = Convert.ToInt32(reader["state"]);
            }
        }
    }
}
