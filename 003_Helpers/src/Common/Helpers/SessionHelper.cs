/*
 * Wraps ASP.NET session state for the current request, storing and reading values by name. Every
 * writer except Del also sets the session's Timeout, which applies to the whole session rather
 * than to the written key. The last write therefore decides when all entries expire: after 120
 * minutes by default, or after the given number of minutes. Readers return null or default(T) for
 * missing entries, while Gets and Get<T> cast the stored value and throw if it has another type.
 */
using System.Web;

namespace Common
{
    public class SessionHelper
    {
        /// <summary>
        /// 获取Session
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>Session值</returns>
        public static object GetSession(string name)
        {
            // A null or empty name returns null before HttpContext is touched, so a blank name
            // never reaches the session lookup.
            if (string.IsNullOrEmpty(name))
                return null;
            else
                return System.Web.HttpContext.Current.Session[name];
        }


        /// <summary>
        /// 创建Session
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="val">Session值</param>
        public static void Add(string name, object val)
        {
            // Session.Add overwrites an existing item with the same name, so it stores the same
            // way as the indexer writes in the other overloads.
            System.Web.HttpContext.Current.Session.Add(name, val);
            // Resetting Timeout here replaces any expiry set earlier through an overload taking
            // iExpires.
            System.Web.HttpContext.Current.Session.Timeout = 120; //过期时间120分钟
        }

        /// <summary>
        /// 写入Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <param name="strValue">Session值</param>
        public static void Add(string strSessionName, string strValue)
        {
            // A compile-time string argument binds to this overload rather than the object one;
            // both end with the same stored entry.
            System.Web.HttpContext.Current.Session[strSessionName] = strValue;
            System.Web.HttpContext.Current.Session.Timeout = 120; //过期时间120分钟
        }

        /// <summary>
        /// 写入Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <param name="strValues">Session值</param>
        public static void Adds(string strSessionName, string[] strValues)
        {
            System.Web.HttpContext.Current.Session[strSessionName] = strValues;
            System.Web.HttpContext.Current.Session.Timeout = 120; //过期时间120分钟
        }

        /// <summary>
        /// 写入Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <param name="strValue">Session值</param>
        /// <param name="iExpires">Session的过期时间,以分钟为单位</param>
        public static void Add(string strSessionName, string strValue, int iExpires)
        {
            System.Web.HttpContext.Current.Session[strSessionName] = strValue;
            // The minutes apply to the whole session. For example, passing 5 makes every stored
            // entry expire after 5 idle minutes.
            System.Web.HttpContext.Current.Session.Timeout = iExpires;
        }

        /// <summary>
        /// 写入Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <param name="strValues">Session值</param>
        /// <param name="iExpires">Session的过期时间,以分钟为单位</param>
        public static void Adds(string strSessionName, string[] strValues, int iExpires)
        {
            System.Web.HttpContext.Current.Session[strSessionName] = strValues;
            System.Web.HttpContext.Current.Session.Timeout = iExpires;
        }

        /// <summary>
        /// 读取Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <returns>Session值</returns>
        public static string Get(string strSessionName)
        {
            // Any stored object is returned through ToString, so a string[] saved by Adds comes
            // back as its type name, not its contents.
            if (System.Web.HttpContext.Current.Session[strSessionName] == null)
                return null;
            else
                return System.Web.HttpContext.Current.Session[strSessionName].ToString();
        }

        /// <summary>
        /// 读取Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        /// <returns>Session值</returns>
        public static string[] Gets(string strSessionName)
        {
            // The direct cast throws InvalidCastException when the entry holds anything other than
            // a string array.
            if (System.Web.HttpContext.Current.Session[strSessionName] == null)
                return null;
            else
                return (string[])System.Web.HttpContext.Current.Session[strSessionName];
        }



        /// <summary>
        ///  泛型读取Session
        /// </summary>
        /// <typeparam name="T">泛型类型</typeparam>
        /// <param name="strSessionName">名字</param>
        /// <returns> T 类型Session值</returns>
        public static T Get<T>(string strSessionName)
        {
            // Reuses GetSession, so a blank name also gives default(T). For a value-type T that is
            // its zero value, not null.
            object v = GetSession(strSessionName);
            if (v != null)
            {
                // An entry of another type makes this cast throw, even when the value could be
                // converted.
                return (T)v;
            }
            return default(T);
        }


        /// <summary>
        /// 删除Session
        /// </summary>
        /// <param name="strSessionName">Session名字</param>
        public static void Del(string strSessionName)
        {
            // Assigning null keeps the key in the session with a null value rather than removing
            // it. All the readers treat it the same as a missing entry.
            System.Web.HttpContext.Current.Session[strSessionName] = null;
        }
    }
}
