/*
 * Appends lines holding a timestamp and a title to one file per day, named yyyy-MM-dd.log, in a
 * Log folder under the application base directory. A static lock makes writers in the process take
 * turns. Any failure, such as missing permissions, is swallowed, so logging never throws to the
 * caller.
 */
using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// 日志记录，按日期写入程序目录下的Log文件夹
    /// </summary>
    public class ErrorLog
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 写日志（不抛出异常）
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        public static void WriteLog(string title, string content)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                lock (locker)
                {
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " [" + title + "] " + content + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
