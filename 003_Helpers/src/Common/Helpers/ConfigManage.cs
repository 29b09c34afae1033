/*
 * Reads appSettings values with a default for each key, and can write a value back into the
 * configuration file. A write goes to the XML file and then into an in-memory dictionary.
 * GetAppSetting checks that dictionary first, so a value set at runtime is returned at once, even
 * though ConfigurationManager still holds the values it loaded earlier. Every named getter goes
 * through GetAppSetting.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Xml;

namespace Common
{
    /// <summary>
    /// 配置管理（appSettings）
    /// </summary>
    public class ConfigManage
    {
        /// <summary>
        /// 运行中写入的配置（同时保存到配置文件）
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> written = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// ERP数据源连接串，多个用逗号隔开
        /// </summary>
        public static string GetErpDsn()
        {
            return GetAppSetting("ErpDsn", "");
        }

        /// <summary>
        /// CRM数据源连接串
        /// </summary>
        public static string GetCrmDsn()
        {
            return GetAppSetting("CrmDsn", "");
        }

        /// <summary>
        /// 已开通的AppKey列表，格式：,key1,key2,
        /// </summary>
        public static string GetAppKeyStr()
        {
            // The default "," keeps the ,key1,key2, shape even when no keys are configured.
            return GetAppSetting("AppKeys", ",");
        }

        /// <summary>
        /// 获取站点配置（AppKey的密钥、_FUN、_REG、_AUTH等），未配置时返回空串
        /// </summary>
        /// <param name="key">配置名</param>
        public static string GetWebSiteConfigByAppKey(string key)
        {
            return GetAppSetting(key, "");
        }

        /// <summary>
        /// 写入站点配置并保存到配置文件
        /// </summary>
        /// <param name="key">配置名</param>
        /// <param name="value">配置值</param>
        public static void SetWebSiteConfigByAppKey(string key, string value)
        {
            // Inside a request the site's Web.config is edited. Otherwise the configuration file
            // of the current AppDomain is edited.
            string file = HttpContext.Current != null ? HttpContext.Current.Server.MapPath("~/Web.config") : AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // Only the first add element whose key matches exactly, with case counting, is
            // updated. If none matches, a new add element is appended under appSettings.
            XmlElement setting = doc.SelectNodes("/configuration/appSettings/add").Cast<XmlElement>().FirstOrDefault(e => e.GetAttribute("key") == key);
            if (setting == null)
            {
                setting = doc.CreateElement("add");
                setting.SetAttribute("key", key);
                doc.SelectSingleNode("/configuration/appSettings").AppendChild(setting);
            }
            setting.SetAttribute("value", value);
            doc.Save(file);
            // Recorded only after Save returns. A failed load or save throws and leaves the
            // override dictionary unchanged.
            written[key] = value;
        }

        /// <summary>
        /// 获取appSettings配置
        /// </summary>
        /// <param name="key">配置名</param>
        /// <param name="defaultValue">未配置时的默认值</param>
        public static string GetAppSetting(string key, string defaultValue)
        {
            string value;
            // A written value wins, even an empty one. Otherwise a key missing from appSettings
            // yields defaultValue, while a key present with an empty value returns the empty
            // string.
            return written.TryGetValue(key, out value) ? value : ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
