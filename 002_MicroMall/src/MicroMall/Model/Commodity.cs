/*
 * Holds one catalogue item row: code, name, spec, unit, conversion factor, the Jjfs integer, sort
 * and mark codes, producer and keep days. The reader constructor copies every column that the
 * current row has and that is not NULL. All other properties keep null or 0.
 */
using System;
using System.Data;

namespace Model
{
    public class Commodity
    {
        /// <summary>
        /// CODE
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// NAME
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// SPEC
        /// </summary>
        public string Spec { get; set; }
        /// <summary>
        /// UNIT
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// CONVERSION
        /// </summary>
        public double Conversion { get; set; }
        /// <summary>
        /// JJFS
        /// </summary>
        public int Jjfs { get; set; }
        /// <summary>
        /// SORT
        /// </summary>
        public string Sort { get; set; }
        /// <summary>
        /// MARK
        /// </summary>
        public string Mark { get; set; }
        /// <summary>
        /// PRODUCER
        /// </summary>
        public string Producer { get; set; }
        /// <summary>
        /// KEEPDAY
        /// </summary>
        public int Keepday { get; set; }

        public Commodity()
        { }
        /// <summary>
        /// Runs ten HasColumn scans per object, one per property. Each scan walks the reader's
        /// field list until it finds a match or reaches the end.
        /// </summary>
        public Commodity(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
            {
                Code = Convert.ToString(reader["CODE"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
            {
                Name = Convert.ToString(reader["NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "SPEC") && reader["SPEC"] != DBNull.Value)
            {
                Spec = Convert.ToString(reader["SPEC"]);
            }
            if (ModelHelper.HasColumn(reader, "UNIT") && reader["UNIT"] != DBNull.Value)
            {
                Unit = Convert.ToString(reader["UNIT"]);
            }
            // CONVERSION is read as a double, so a factor such as 0.5 is kept. A NULL leaves 0,
            // and any later multiplication by that factor yields 0.
            if (ModelHelper.HasColumn(reader, "CONVERSION") && reader["CONVERSION"] != DBNull.Value)
            {
                Conversion = Convert.ToDouble(reader["CONVERSION"]);
            }
            // JJFS is converted with Convert.ToInt32, which rounds a fractional numeric value to
            // the nearest integer with ties to even; for example, 1.5 becomes 2 and 2.5 also
            // becomes 2.
            if (ModelHelper.HasColumn(reader, "JJFS") && reader["JJFS"] != DBNull.Value)
            {
                Jjfs = Convert.ToInt32(reader["JJFS"]);
            }
            if (ModelHelper.HasColumn(reader, "SORT") && reader["SORT"] != DBNull.Value)
            {
                Sort = Convert.ToString(reader["SORT"]);
            }
            if (ModelHelper.HasColumn(reader, "MARK") && reader["MARK"] != DBNull.Value)
            {
                Mark = Convert.ToString(reader["MARK"]);
            }
            if (ModelHelper.HasColumn(reader, "PRODUCER") && reader["PRODUCER"] != DBNull.Value)
            {
                Producer = Convert.ToString(reader["PRODUCER"]);
            }
            // KEEPDAY also uses Convert.ToInt32. A text value that is not a whole number throws
            // FormatException, and no object is produced.
            if (ModelHelper.HasColumn(reader, "KEEPDAY") && reader["KEEPDAY"] != DBNull.Value)
            {
                Keepday = Convert.ToInt32(reader["KEEPDAY"]);
            }
        }
    }
}
