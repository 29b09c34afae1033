// Stand-in for the ERP/CRM database server (Sybase SQL Anywhere), part 2 of 2:
// a relay between psqlODBC and PostgreSQL. It passes the PostgreSQL protocol through
// untouched and rewrites only the SQL text of Query ('Q') and Parse ('P') messages,
// one rule per SQL Anywhere construct that the project sends and PostgreSQL cannot parse.
// Usage: mono SqlRelay.exe <listenPort> <postgresPort>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlRelay
{
    public static class Rules
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        // an expression in balanced parentheses, and an argument that may hold some
        const string Paren = @"\((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)";
        const string Arg = @"(?:[^(),]|" + Paren + @")+?";

        static readonly string[] Styles = { "111", "YYYY/MM/DD", "108", "HH24:MI:SS", "23", "YYYY-MM-DD", "14", "HH24:MI:SS:MS", "120", "YYYY-MM-DD HH24:MI:SS" };

        public static string Rewrite(string sql)
        {
            // TOP n [START AT m]  ->  LIMIT n [OFFSET m-1] at the end of the statement
            Match top = Regex.Match(sql, @"\bTOP\s+'?(\d+)'?(?:\s+START\s+AT\s+'?(\d+)'?)?", I);
            if (top.Success)
            {
                sql = sql.Remove(top.Index, top.Length).TrimEnd(' ', '\r', '\n', '\t', ';') + " LIMIT " + top.Groups[1].Value
                    + (top.Groups[2].Success ? " OFFSET " + (int.Parse(top.Groups[2].Value) - 1) : "");
            }
            // dateadd(mm, n, d)  ->  dateadd('mm', n, d): the date part is a keyword, not a column
            sql = Regex.Replace(sql, @"\bdateadd\s*\(\s*([a-z]+)\s*,", "dateadd('$1',", I);
            // convert(varchar[(n)]|char, expr, style)  ->  to_char(expr, format)
            sql = Regex.Replace(sql, @"\bconvert\s*\(\s*(?:varchar|char)\s*(?:\(\s*\d+\s*\))?\s*,\s*(" + Arg + @")\s*,\s*(\d+)\s*\)", m =>
            {
                int i = Array.IndexOf(Styles, m.Groups[2].Value);
                return i < 0 ? m.Value : "to_char(" + m.Groups[1].Value + ", '" + Styles[i + 1] + "')";
            }, I);
            // convert(datetime, expr)  ->  cast(expr as timestamp), reading SQL Anywhere's 'hh:nn:ss:sss' as well
            sql = Regex.Replace(sql, @"\bconvert\s*\(\s*datetime\s*,\s*(" + Arg + @")\s*\)", @"cast(regexp_replace(($1)::text, '(\d:\d\d):(\d+)$$', '\1.\2') as timestamp)", I);
            // if c then a else b end if  ->  case when c then a else b end
            sql = Regex.Replace(sql, @"\bif\b(.+?)\bthen\b(.+?)\belse\b(.+?)\bend\s+if\b", "case when$1then$2else$3end", I);
            // string(a, b, ...)  ->  concat(a, b, ...)
            sql = Regex.Replace(sql, @"\bstring\s*\(", "concat(", I);
            // a time literal with the fraction after a colon ('yyyy/MM/dd HH:mm:ss:ffff')  ->  after a point
            sql = Regex.Replace(sql, @"'(\d{4}[-/]\d{1,2}[-/]\d{1,2} \d{1,2}:\d{2}:\d{2}):(\d+)'", "'$1.$2'");
            // CURRENT DATE  ->  current_date
            sql = Regex.Replace(sql, @"\bcurrent\s+date\b", "current_date", I);
            // DELETE table WHERE ...  ->  DELETE FROM table WHERE ...  (psqlODBC may put "BEGIN;" in front)
            sql = Regex.Replace(sql, @"(^|;)(\s*)DELETE\s+(?!FROM\b)", "$1$2DELETE FROM ", I);
            // procedure call without CALL: name arg, arg  ->  CALL name(arg, arg)
            sql = Regex.Replace(sql, @"^\s*(up_\w+)\s+(.*?)\s*;?\s*$", "CALL $1($2)", I);
            return SelectAliases(sql);
        }

        // A select-list alias used in a later select item, in HAVING or in ORDER BY  ->  the aliased expression
        static string SelectAliases(string sql)
        {
            Match select = Regex.Match(sql, @"^\s*select\s", I);
            if (!select.Success) return sql;
            int from = TopLevel(sql, @"\bfrom\b", select.Length);
            if (from < 0) return sql;
            string list = sql.Substring(select.Length, from - select.Length);
            string rest = sql.Substring(from);
            string[] items = Split(list);
            for (int i = 0; i < items.Length; i++)
            {
                Match alias = Regex.Match(items[i], @"^(.*?\S)\s+(?:as\s+)?([a-z_]\w*)\s*$", I);
                if (!alias.Success || Regex.IsMatch(alias.Groups[1].Value, @"^(\w+\.)?" + alias.Groups[2].Value + "$", I)) continue;
                string name = @"(?<![\w.'])" + alias.Groups[2].Value + @"\b(?!\s*\()";
                string expr = "(" + alias.Groups[1].Value + ")";
                for (int j = i + 1; j < items.Length; j++)
                {
                    Match other = Regex.Match(items[j], @"^(.*?\S)(\s+(?:as\s+)?[a-z_]\w*\s*)$", I);
                    items[j] = other.Success && !other.Groups[1].Value.EndsWith(".")
                        ? Regex.Replace(other.Groups[1].Value, name, expr, I) + other.Groups[2].Value
                        : Regex.Replace(items[j], name, expr, I);
                }
                int tail = TopLevel(rest, @"\b(having|order\s+by)\b", 0);
                if (tail >= 0) rest = rest.Substring(0, tail) + Regex.Replace(rest.Substring(tail), name, expr, I);
            }
            return sql.Substring(0, select.Length) + string.Join(",", items) + rest;
        }

        // position of the first match outside parentheses and quotes, or -1
        static int TopLevel(string sql, string pattern, int start)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = start; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && Regex.Match(sql.Substring(i), "^" + pattern, I).Success && (i == 0 || !char.IsLetterOrDigit(sql[i - 1]))) return i;
            }
            return -1;
        }

        static string[] Split(string list)
        {
            var items = new System.Collections.Generic.List<string>();
            int depth = 0, begin = 0;
            bool quoted = false;
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (c == '\'') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == ',') { items.Add(list.Substring(begin, i - begin)); begin = i + 1; }
            }
            items.Add(list.Substring(begin));
            return items.ToArray();
        }
    }

    class Program
    {
        static int pgPort;

        static void Main(string[] args)
        {
            int listenPort = int.Parse(args[0]);
            pgPort = int.Parse(args[1]);
            TcpListener listener = new TcpListener(IPAddress.Loopback, listenPort);
            listener.Start();
            Console.WriteLine("relay 127.0.0.1:" + listenPort + " -> 127.0.0.1:" + pgPort);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (TcpClient server = new TcpClient("127.0.0.1", pgPort))
            {
                client.NoDelay = server.NoDelay = true;
                Stream fromClient = client.GetStream(), toServer = server.GetStream();
                new Thread(() => { try { server.GetStream().CopyTo(client.GetStream()); } catch { } client.Close(); }) { IsBackground = true }.Start();
                try
                {
                    // startup phase: untyped messages (SSLRequest/GSSENCRequest come before the StartupMessage)
                    while (true)
                    {
                        byte[] len = ReadExactly(fromClient, 4);
                        byte[] body = ReadExactly(fromClient, Int32(len, 0) - 4);
                        toServer.Write(len, 0, 4);
                        toServer.Write(body, 0, body.Length);
                        int code = Int32(body, 0);
                        if (code != 80877103 && code != 80877104) break;
                    }
                    while (true)
                    {
                        byte[] type = ReadExactly(fromClient, 1);
                        byte[] len = ReadExactly(fromClient, 4);
                        byte[] body = ReadExactly(fromClient, Int32(len, 0) - 4);
                        if (type[0] == 'Q') body = RewriteAt(body, 0);
                        if (type[0] == 'P') body = RewriteAt(body, Array.IndexOf(body, (byte)0) + 1);
                        toServer.WriteByte(type[0]);
                        toServer.Write(BigEndian(body.Length + 4), 0, 4);
                        toServer.Write(body, 0, body.Length);
                    }
                }
                catch (Exception) { } // either side closed the connection
            }
        }

        static byte[] RewriteAt(byte[] body, int start)
        {
            int end = Array.IndexOf(body, (byte)0, start);
            string sql = Encoding.UTF8.GetString(body, start, end - start);
            string rewritten = Rules.Rewrite(sql);
            if (rewritten == sql) return body;
            Console.WriteLine("rewrote: " + sql.Replace('\n', ' ') + "\n     as: " + rewritten.Replace('\n', ' '));
            byte[] text = Encoding.UTF8.GetBytes(rewritten);
            byte[] result = new byte[start + text.Length + body.Length - end];
            Array.Copy(body, 0, result, 0, start);
            Array.Copy(text, 0, result, start, text.Length);
            Array.Copy(body, end, result, start + text.Length, body.Length - end);
            return result;
        }

        static byte[] ReadExactly(Stream s, int n)
        {
            byte[] buffer = new byte[n];
            for (int read = 0; read < n;)
            {
                int r = s.Read(buffer, read, n - read);
                if (r <= 0) throw new EndOfStreamException();
                read += r;
            }
            return buffer;
        }

        static int Int32(byte[] b, int i)
        {
            return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
        }

        static byte[] BigEndian(int v)
        {
            return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }
    }
}
