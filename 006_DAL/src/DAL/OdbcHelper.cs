/*
 * Runs SQL over ODBC while letting callers write named :name markers, which PrepareCommand
 * rewrites into the positional ? placeholders and binds in text order. The overloads that take a
 * connection string open and dispose their own connection. The transaction overload uses the
 * transaction's connection and leaves its lifetime to the caller. GetList and GetSingle are built
 * on ExecuteReader and create each entity by calling a constructor of T that takes the reader, so
 * any entity type used with them needs such a constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text.RegularExpressions;

namespace DAL
{
    /// <summary>
    /// ODBC数据访问帮助类（SQL中的 :name 参数按出现顺序转换为 ?）
    /// </summary>
    public static class OdbcHelper
    {
        /// <summary>
        /// 执行SQL，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                using (OdbcCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, parms))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 在事务中执行SQL，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(OdbcTransaction trans, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            // This runs on the transaction's connection, which must already be open; nothing here
            // opens, commits or closes it.
            using (OdbcCommand cmd = PrepareCommand(trans.Connection, trans, cmdType, cmdText, parms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行SQL，返回第一行第一列（无数据时返回null）
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            using (OdbcConnection conn = new OdbcConnection(connectionString))
            {
                conn.Open();
                using (OdbcCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, parms))
                {
                    object result = cmd.ExecuteScalar();
                    // An empty result and a database NULL in the first cell both come back as
                    // null.
                    return result == DBNull.Value ? null : result;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回DataReader（关闭DataReader时关闭连接）
        /// </summary>
        public static OdbcDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            // The connection is not in a using block because it must outlive this method; it
            // closes when the returned reader is closed or disposed.
            OdbcConnection conn = new OdbcConnection(connectionString);
            try
            {
                conn.Open();
                OdbcCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, parms);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is rethrown.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行查询，每行通过实体的 IDataReader 构造函数生成实体
        /// </summary>
        public static List<T> GetList<T>(string connectionString, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            List<T> list = new List<T>();
            using (OdbcDataReader reader = ExecuteReader(connectionString, cmdType, cmdText, parms))
            {
                while (reader.Read())
                {
                    // Activator passes the reader, positioned on the current row, to T's
                    // constructor; an empty result gives an empty list.
                    list.Add((T)Activator.CreateInstance(typeof(T), reader));
                }
            }
            return list;
        }

        /// <summary>
        /// 执行查询，返回第一行生成的实体（无数据时返回null）
        /// </summary>
        public static T GetSingle<T>(string connectionString, CommandType cmdType, string cmdText, params OdbcParameter[] parms)
        {
            using (OdbcDataReader reader = ExecuteReader(connectionString, cmdType, cmdText, parms))
            {
                // Only the first row is read; with no rows the result is default(T), which is null
                // for reference types.
                return reader.Read() ? (T)Activator.CreateInstance(typeof(T), reader) : default(T);
            }
        }

        /// <summary>
        /// 生成命令：:name 换成 ?，参数按标记顺序加入（按名称取参数，名称不存在时取同位置的参数）
        /// </summary>
        private static OdbcCommand PrepareCommand(OdbcConnection conn, OdbcTransaction trans, CommandType cmdType, string cmdText, OdbcParameter[] parms)
        {
            OdbcCommand cmd = new OdbcCommand { Connection = conn, Transaction = trans, CommandType = cmdType };
            // A null parameter array is treated as empty, so every marker is then left in the text
            // unchanged.
            List<OdbcParameter> source = new List<OdbcParameter>(parms ?? new OdbcParameter[0]);
            int position = 0;
            // The lookbehind skips a colon that follows a word character or another colon, so a::b
            // and x:y are not rewritten; a name must start with a letter or underscore, so 10:30
            // is also untouched.
            cmd.CommandText = Regex.Replace(cmdText, @"(?<![\w:]):([A-Za-z_]\w*)", m =>
            {
                // A name match ignores case; otherwise the entry at the marker's ordinal position
                // is used. For example, in ':a ... :zz' with parameters a and b, :zz binds to b
                // because it is the second marker.
                OdbcParameter p = source.Find(s => string.Equals(s.ParameterName, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    ?? (position < source.Count ? source[position] : null);
                // The counter advances for every marker, whether or not it was matched by name, so
                // the positional fallback counts all markers in the text.
                position++;
                if (p == null)
                {
                    // A marker with no parameter stays as written, and nothing is bound for it.
                    return m.Value;
                }
                // A new parameter is added for each marker, so one source entry can serve several
                // markers, and a null value is bound as DBNull.Value, which is SQL NULL.
                cmd.Parameters.Add(new OdbcParameter(p.ParameterName, p.Value ?? DBNull.Value));
                return "?";
            });
            return cmd;
        }
    }
}
