/*
 * Holds one row of token account data from a database query: an account type and ID, a face value
 * and remaining balance, a validity window and a state code. The reader constructor copies each
 * column that the result set contains and that is not NULL into the matching property. Every other
 * property keeps its default, so a query may select any subset of these columns.
 */
using System;
using System.Data;

namespace Model
{
    public class AccInfo_token_data
    {
        /// <summary>
        /// ACCTYOE
        /// </summary>
        public int accType { get; set; }
        /// <summary>
        /// ACTID
        /// </summary>
        public string actID { get; set; }
        /// <summary>
        /// TOKENFACE
        /// </summary>
        public decimal tokenFace { get; set; }
        /// <summary>
        /// TOKENBALA
        /// </summary>
        public decimal tokenBala { get; set; }
        /// <summary>
        /// BEGINDATE
        /// </summary>
        public DateTime beginDate { get; set; }
        /// <summary>
        /// ENDDATE
        /// </summary>
        public DateTime endDate { get; set; }
        /// <summary>
        /// TSTATE
        /// </summary>
        public int tstate { get; set; }

        public AccInfo_token_data()
        { }
        /// <summary>
        /// Reads only the current row, so the caller must already have advanced the reader with
        /// Read. Column names are matched case-insensitively through ModelHelper.HasColumn.
        /// </summary>
        public AccInfo_token_data(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ACCTYOE") && reader["ACCTYOE"] != DBNull.Value)
            {
                accType = Convert.ToInt32(reader["ACCTYOE"]);
            }
            if (ModelHelper.HasColumn(reader, "ACTID") && reader["ACTID"] != DBNull.Value)
            {
                actID = Convert.ToString(reader["ACTID"]);
            }
            if (ModelHelper.HasColumn(reader, "TOKENFACE") && reader["TOKENFACE"] != DBNull.Value)
            {
                tokenFace = Convert.ToDecimal(reader["TOKENFACE"]);
            }
            if (ModelHelper.HasColumn(reader, "TOKENBALA") && reader["TOKENBALA"] != DBNull.Value)
            {
                tokenBala = Convert.ToDecimal(reader["TOKENBALA"]);
            }
            // A NULL or absent BEGINDATE or ENDDATE leaves the property at DateTime.MinValue, not
            // null, because DateTime is non-nullable.
            if (ModelHelper.HasColumn(reader, "BEGINDATE") && reader["BEGINDATE"] != DBNull.Value)
            {
                beginDate = Convert.ToDateTime(reader["BEGINDATE"]);
            }
            if (ModelHelper.HasColumn(reader, "ENDDATE") && reader["ENDDATE"] != DBNull.Value)
            {
                endDate = Convert.ToDateTime(reader["ENDDATE"]);
            }
            if (ModelHelper.HasColumn(reader, "TSTATE") && reader["TSTATE"] != DBNull.Value)
            {
                tstate = Convert.ToInt32(reader["TSTATE"]);
            }
        }
    }
}
