using System;
using System.Web;
using System.Web.Caching;

namespace Common
{
    /// <summary>
    /// 缓存（HttpRuntime.Cache）
    /// </summary>
    public class CacheHelper
    {
        /// <summary>
        /// 获取缓存
        /// </summary>
        public static T Get<T>(string key)
        {
            object value = HttpRuntime.Cache.Get(key);
            return value is T ? (T)value : default(T);
        }

        /// <summary>
        /// 写入缓存
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="minutes">过期分钟数</param>
        public static void Insert(string key, object value, int minutes)
        {
            HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddMinutes(minutes), Cache.NoSlidingExpiration);
        }
    }
}
