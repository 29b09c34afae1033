/*
 * Stores and reads values with an absolute expiry in one of two stores, the ASP.NET runtime cache
 * or the process-wide MemoryCache.Default. Both methods branch on the same static flag, so Get
 * only sees entries that Insert put into the store the flag selects.
 */
using System;
using System.Runtime.Caching;
using System.Web;
using System.Web.Caching;

namespace Common
{
    /// <summary>
    /// 缓存：站点内为HttpRuntime.Cache；站点外（如Mono下的测试、工具）为MemoryCache，不去初始化HttpRuntime
    /// </summary>
    public class CacheHelper
    {
        /// <summary>
        /// Evaluated once, when the type is initialized. If the first use happens outside a
        /// request, every later call uses MemoryCache, even calls made during requests.
        /// </summary>
        private static readonly bool inSite = HttpContext.Current != null;

        /// <summary>
        /// 获取缓存
        /// </summary>
        public static T Get<T>(string key)
        {
            object value = inSite ? HttpRuntime.Cache.Get(key) : MemoryCache.Default.Get(key);
            // A missing key, an expired entry or a value of another type all give default(T). For
            // example, Get<int> on a key holding a string returns 0.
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
            if (inSite)
            {
                HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddMinutes(minutes), Cache.NoSlidingExpiration);
            }
            else
            {
                MemoryCache.Default.Set(key, value, DateTimeOffset.Now.AddMinutes(minutes));
            }
        }
    }
}
