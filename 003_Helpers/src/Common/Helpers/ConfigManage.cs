using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Web;
using System.Web.Configuration;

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
            Configuration config = HttpContext.Current != null
                ? WebConfigurationManager.OpenWebConfiguration(HttpRuntime.AppDomainAppVirtualPath)
                : ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None);
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
            config.Save(ConfigurationSaveMode.Modified);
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
            return written.TryGetValue(key, out value) ? value : ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
