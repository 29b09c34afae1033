/*
 * Builds the JSON envelope each API response returns, with Success, ErrorCode, Message and Data,
 * and encrypts it when an appKey is given. The overloads without an appKey return plain JSON. The
 * ErrorMsg helpers fix the codes: 101 for a bad signature, 100 and 200 for caller messages, and
 * 500 with an exception prefix. Each build logs its return time and message.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Web.Helper
{
    public class HttpJsonResult
    {
        /// <summary>
        /// 消息返回
        /// </summary>
        /// <param name="success"></param>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string JsonMessage(bool success, int errorCode, string message, Dictionary<string, object> data)
        {
            return JsonMessage(null, success, errorCode, message, data);
        }

        public static string JsonMessage(string appKey, bool success, int errorCode, string message, Dictionary<string, object> data)
        {
            // A null data argument is replaced with an empty dictionary, so Data is never null in
            // the output.
            var jsonStr = Common.JSONSerializer.Serialize(new Common.APIJsonModel() { Success = success, ErrorCode = errorCode, Message = message, Data = data == null ? new Dictionary<string, object>() : data });

            try
            {
                if (string.IsNullOrEmpty(appKey))
                {
                    return jsonStr;
                }

                //获取Key
                if (string.IsNullOrEmpty(Common.ConfigManage.GetWebSiteConfigByAppKey(appKey)))
                {
                    // The encryption mirrors AppKeyHelper.DecryptParamStr: an appKey with no
                    // configured value gets the default Base64 encryption, and otherwise that
                    // value is the key.
                    return Common.DESEncrypt.EncryptBase64(jsonStr);
                }
                else
                {
                    return Common.DESEncrypt.EncryptByBase64(jsonStr, Common.ConfigManage.GetWebSiteConfigByAppKey(appKey));
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, and the finally block still logs the
                // message first.
                throw;
            }
            finally
            {
                Common.ErrorLog.WriteLog("JsonMessage", "请求返回时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + ";提示信息：" + message);
            }
        }


        /// <summary>
        /// 消息返回
        /// </summary>
        /// <param name="success"></param>
        /// <param name="errorCode"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static string JsonMessage(bool success, int errorCode, string message)
        {
            return JsonMessage(null, success, errorCode, message, null);
        }

        public static string JsonMessage(string appKey, bool success, int errorCode, string message)
        {
            return JsonMessage(appKey, success, errorCode, message, null);
        }

        /// <summary>
        /// No appKey is passed, so the signature error is always returned as plain JSON.
        /// </summary>
        public static string ErrorSignMsg()
        {
            return JsonMessage(false, 101, "参数签名错误");
        }

        public static string ErrorMsg100(string message)
        {
            return JsonMessage(false, 100, message);
        }

        public static string ErrorMsg100(string appKey, string message)
        {
            return JsonMessage(appKey, false, 100, message);
        }

        public static string ErrorMsg200(string message)
        {
            return JsonMessage(false, 200, message);
        }
        public static string ErrorMsg200(string appKey, string message)
        {
            return JsonMessage(appKey, false, 200, message);
        }
        public static string ErrorMsg500(string message)
        {
            // The exception text is prefixed with a fixed notice and sent under code 500.
            return JsonMessage(false, 500, "接口程序异常，异常信息：" + message);
        }
        public static string ErrorMsg500(string appKey, string message)
        {
            return JsonMessage(appKey, false, 500, "接口程序异常，异常信息：" + message);
        }
    }
}
