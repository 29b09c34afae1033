/*
 * Answers whether a data reader's result set has a column with the given name, comparing the names
 * case-insensitively.
 */
using System;
using System.Data;

namespace Model
{
    class ModelHelper
    {
        public static bool HasColumn(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i).ToUpper() == columnName.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }
    }
}
