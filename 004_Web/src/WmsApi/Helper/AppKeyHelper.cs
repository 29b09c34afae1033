/*
 * Checks API callers against comma-wrapped lists in site config, such as ",A,B,", and handles
 * machine registration and parameter decryption. PostCheckSign passes a request only if the appKey
 * is in the global key list, funName is in that key's "_FUN" list, and the caller's sign equals an
 * MD5 over the appKey plus its parameters. RegisterAuth checks MD5(appKey + regKey), uses up one
 * entry of the "_REG" list and adds a digest of this machine, from GetAuthChk, to the "_AUTH"
 * list. DecryptParamStr and the response encryption use the same per-appKey config value as the
 * key.
 */
using Common;
using System;
using System.Linq;
using System.Web;

namespace Web.Helper
{
    /// <summary>
    /// 接口KEY签名验证
    /// </summary>
    public class AppKeyHelper
    {
        /// <summary>
        ///  检查签名
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="sign"></param>
        /// <param name="funName"></param>
        /// <param name="message"></param>
        /// <param name="funcitonParam"></param>
        /// <returns></returns>
        public static bool PostCheckSign(string appKey, string sign, string funName, ref string message, params object[] funcitonParam)
        {
            try
            {
                ErrorLog.WriteLog(funName, "请求进入时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + "；参数信息：appKey:" + appKey + ",sign:" + sign + ",其他参数：" + Common.JSONSerializer.Serialize(funcitonParam) + ";");
                string appkey = Common.ConfigManage.GetAppKeyStr();
                // The commas on both sides make this an exact, case-insensitive entry match. For
                // example, config ",K1,K2," with appKey "k2" finds ",K2,", but an appKey of "K"
                // does not match inside "K1".
                if (!appkey.ToUpper().Contains("," + appKey.ToUpper() + ","))
                {
                    message = "AppKey校验失败";
                    ErrorLog.WriteLog("APPKEYHELPER-PostCheckSign", "|," + appKey.ToUpper() + ",");
                    ErrorLog.WriteLog(funName, message);
                    return false;
                }
                //该Appkey无此接口权限，不能调用
                if (!Common.ConfigManage.GetWebSiteConfigByAppKey(appKey + "_FUN").ToUpper().Contains("," + funName.ToUpper() + ","))
                {
                    message = "您暂无此接口使用权限";
                    ErrorLog.WriteLog(funName, message);
                    return false;
                }
                //MD5(AppKey + Param_1 + Param_2 ... Param_n)
                string sourceSignStr = appKey;
                // Null parameters are skipped and the others are joined in call order with no
                // separator. For example, appKey "K" with parameters ("a", null, 5) signs "Ka5",
                // so callers must use the same order.
                if (funcitonParam != null && funcitonParam.Length > 0)
                {
                    for (int i = 0; i < funcitonParam.Length; i++)
                    {
                        if (funcitonParam[i] != null)
                        {
                            sourceSignStr = sourceSignStr + funcitonParam[i].ToString();
                        }                        
                    }
                }
                ErrorLog.WriteLog(funName, "签名原始值：" + sourceSignStr);
                sourceSignStr = Common.DESEncrypt.EncryptByMD5(sourceSignStr, true, 3);
                // The comparison ignores case, so a hex digest in upper or lower case is accepted.
                if (!sign.ToUpper().Equals(sourceSignStr.ToUpper()))
                {
                    message = "参数签名错误";
                    ErrorLog.WriteLog(funName, message + ",当前sign:" + sourceSignStr.ToUpper() + ",参数sign:" + sign.ToUpper());
                    return false;
                }
                message = "验证通过";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a null appKey, sign or funName hitting ToUpper, ends as
                // a failed check with the exception text as the message.
                message = ex.Message;
                ErrorLog.WriteLog(funName, message);
                return false;
            }
        }


        #region 注册并授权当前计算机签名认证

        /// <summary>
        /// 注册新计算机使用授权
        /// </summary>
        /// <param name="appKey">调用者唯一KEY索引</param>
        /// <param name="regKey">调用者注册验证密钥</param>
        /// <param name="sign">密钥签名：MD5(appKey + regKey)</param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool RegisterAuth(string appKey, string regKey, string sign, out string message)
        {
            try
            {
                string appkeys = Common.ConfigManage.GetAppKeyStr();
                if (!appkeys.ToUpper().Contains("," + appKey.ToUpper() + ","))
                {
                    message = "AppKey校验失败";
                    return false;
                }
                //算法：MD5
                string signStr = appKey + regKey;
                signStr = Common.DESEncrypt.EncryptByMD5(signStr, true, 3);
                if (!sign.ToUpper().Equals(signStr.ToUpper()))
                {
                    message = "参数签名错误";
                    return false;
                }
                //KEY+"_REG"    //个数限制，注册数限制
                string ConfigKey = appKey + "_REG";
                string keys = Common.ConfigManage.GetWebSiteConfigByAppKey(ConfigKey);                
                // An empty "_REG" value means no registration keys are left, so this is reported
                // as the limit being reached.
                if (string.IsNullOrEmpty(keys))
                {
                    message = "您的注册已超出限制";
                    return false;
                }
                if (!keys.ToUpper().Contains("," + regKey.ToUpper() + ","))
                {
                    message = "您的注册密钥无效";
                    return false;
                }

                //APP_KEY + "_AUTH" + COMPUTERS,
                string authChk = GetAuthChk(appKey);
                // The "_AUTH" list grows by one digest per registered machine. An empty list
                // starts as ",chk,", and later digests are appended as "chk,", which relies on the
                // stored list already ending in a comma.
                string AUTHKEY = appKey + "_AUTH";
                string computers = Common.ConfigManage.GetWebSiteConfigByAppKey(AUTHKEY);
                if (string.IsNullOrEmpty(computers))
                {
                    computers = "," + authChk + ",";
                }
                else
                {
                    if (computers.ToUpper().Contains("," + authChk.ToUpper() + ","))
                    {
                        message = "您已经注册并授权，不能重复注册";
                        return false;
                    }
                    computers = computers + authChk + ",";
                }
                //更新密钥，并加入当前计算机；减少注册授权计算机个数
                keys = keys.Replace(regKey + "," ,"");
                if(keys.Length == 1)
                {
                    keys = "";
                }
                // Both settings are written only after every check has passed, with the used key
                // removed before the machine is recorded.
                Common.ConfigManage.SetWebSiteConfigByAppKey(ConfigKey, keys);
                Common.ConfigManage.SetWebSiteConfigByAppKey(AUTHKEY, computers);
                message = "注册成功";
                ErrorLog.WriteLog("RegisterAuth", message);
                return true;
            }
            catch (Exception ex)
            {
                // The caller always gets the invalid-key message, and the real exception text goes
                // only to the log.
                message = "您的注册密钥无效";
                ErrorLog.WriteLog("RegisterAuth", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获取当前授权使用签名MD5加密验证
        /// </summary>
        /// <param name="appKey"></param>
        /// <returns></returns>
        private static string GetAuthChk(string appKey)
        {
            string ip = null;
            string mac = Common.IPHelper.GetIpAndMac(out ip); //当前计算机Mac、IP地址

            Common.ErrorLog.WriteLog("IP", "MAC:" + mac + "; IP:" + ip);

            string funs = Common.ConfigManage.GetWebSiteConfigByAppKey(appKey + "_FUN");
            string appkey = Common.ConfigManage.GetWebSiteConfigByAppKey(appKey);
            // Only the IP, not the MAC, goes into the digest, together with the "_FUN" list and
            // the value stored under the appKey. If any of these change, a machine registered
            // earlier no longer matches its stored digest.
            string authstr = appKey + ip + funs + appkey;
            return Common.DESEncrypt.EncryptByMD5(authstr, true, 2);
        }

        #endregion

        /// <summary>
        /// 参数解密
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="decryptStr"></param>
        /// <returns></returns>
        public static string DecryptParamStr(string appKey, string decryptStr)
        {
            string sKey = Common.ConfigManage.GetWebSiteConfigByAppKey(appKey);
            // With no key configured for the appKey, the default Base64 decryption is used.
            // Responses in HttpJsonResult follow the same rule.
            if (string.IsNullOrEmpty(sKey))
            {
                return Common.DESEncrypt.DecryptBase64(decryptStr);
            }
            else
            {
                return Common.DESEncrypt.DecryptByBase64(decryptStr, sKey);
            }
        }

    }
}
