/*
 * Converts objects to and from JSON text using two libraries. Newtonsoft.Json handles
 * Serialize(object), Deserialize<T>, ObjToJson, JsonToObj and GetObject, and a shared
 * JavaScriptSerializer handles the StringBuilder overload, the Type-based Deserialize and
 * DeserializeObject. Every reading method catches all exceptions and returns null, default(T) or
 * an empty string instead, so callers must check for those values rather than catch errors.
 * GetObject resolves a site-relative path against the current web request, reads the file and
 * passes its text to Deserialize<T>.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Converters;

namespace Common
{
    public static class JSONSerializer
    {
        /// <summary>
        /// One instance is shared by every call that uses it. Its length limit is raised to
        /// Int32.MaxValue so large payloads are not rejected by the serializer's smaller default
        /// limit.
        /// </summary>
        static JavaScriptSerializer js = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };

        public static string Serialize(object obj)
        {
            var timeConvert = new IsoDateTimeConverter();//初始化转换器
            // With this format, DateTime members come out as plain "yyyy-MM-dd HH:mm:ss" strings,
            // with no T separator and no offset.
            timeConvert.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

            // Three passes run in this order. Non-negative \/Date(ms)\/ tokens are rewritten as
            // formatted local times, then every ":null" in the output text becomes an empty string
            // value, then negative-millisecond tokens are rewritten the same way.
            return System.Text.RegularExpressions.Regex.Replace(
              System.Text.RegularExpressions.Regex.Replace(Newtonsoft.Json.JsonConvert.SerializeObject(obj, timeConvert), @"\\/Date\((\d+)\)\\/", match =>
              {
                  DateTime dt = new DateTime(1970, 1, 1);
                  // The captured millisecond count is added to the Unix epoch.
                  dt = dt.AddMilliseconds(long.Parse(match.Groups[1].Value));
                  // This DateTime has Unspecified kind, so ToLocalTime treats it as UTC. A token
                  // of 0 on a UTC+8 server therefore formats with the time 08:00:00.
                  dt = dt.ToLocalTime();
                  return dt.ToString("yyyy-MM-dd HH:mm:ss");//自定义格式
              }).Replace(":null", ":\"\""), @"\\/Date\((-\d+)\)\\/", match =>
              {
                  // Same conversion for tokens before the epoch. The captured group keeps its
                  // minus sign, so long.Parse yields a negative offset and the time moves
                  // backwards.
                  DateTime dt = new DateTime(1970, 1, 1);
                  dt = dt.AddMilliseconds(long.Parse(match.Groups[1].Value));
                  dt = dt.ToLocalTime();
                  return dt.ToString("yyyy-MM-dd HH:mm:ss");//自定义格式
              });
        }

        /// <summary>
        /// 将指定对象序列化为JSON数据并写入StringBuilder
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="output"></param>
        public static void Serialize(object obj, System.Text.StringBuilder output)
        {
            // Appends to the caller's builder through the shared JavaScriptSerializer, so date and
            // null output differ from the Newtonsoft-based Serialize overload.
            js.Serialize(obj, output);
        }

        /// <summary>
        /// 将json数据反序列化指定对象
        /// </summary>
        /// <param name="input"></param>
        /// <param name="targetType"></param>
        /// <returns></returns>
        public static object Deserialize(string input, Type targetType)
        {
            try
            {
                return js.Deserialize(input, targetType);
            }
            catch (Exception)
            {
                // Any parse or conversion failure is reported as null, which the caller cannot
                // tell apart from JSON that really held null.
                return null;
            }
        }

        /// <summary>
        /// 将json数据反序列化指定对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string input)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(input);
            }
            catch (Exception)
            {

                // Malformed text or a type mismatch ends here, so a value-type T comes back as its
                // zero value rather than an error.
                return default(T);
            }
        }

        /// <summary>
        /// 将json反序列化动态对象
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static object DeserializeObject(string input)
        {
            try
            {
                // Without a target type, the JavaScriptSerializer builds dictionaries, object
                // arrays and primitives from the text.
                return js.DeserializeObject(input);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 将一个object对象序列化，返回一个str
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ObjToJson(object value)
        {
            try
            {
                JsonSerializer json = new JsonSerializer();
                // Null members are left out of the output entirely, and reference cycles are
                // skipped instead of throwing. The missing-member and creation settings only
                // affect reading.
                json.NullValueHandling = NullValueHandling.Ignore;
                json.ObjectCreationHandling = ObjectCreationHandling.Replace;
                json.MissingMemberHandling = MissingMemberHandling.Ignore;
                json.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

                System.IO.StringWriter sw = new System.IO.StringWriter();
                JsonTextWriter writer = new JsonTextWriter(sw);
                writer.Formatting = Newtonsoft.Json.Formatting.None;  //  不缩进输出
                writer.QuoteChar = '"';
                json.Serialize(writer, value);

                // The text is taken from the StringWriter before the writers are closed. A failure
                // anywhere above yields String.Empty.
                string output = sw.ToString();
                writer.Close();
                sw.Close();

                return output;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// 将一个对象字符串反序列化出来
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonText"></param>
        /// <returns></returns>
        public static T JsonToObj<T>(string jsonText)
        {
            try
            {
                JsonSerializer serializer = new JsonSerializer();
                serializer.NullValueHandling = NullValueHandling.Ignore;
                serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
                serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
                serializer.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;

                JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(jsonText));
                // The serializer returns object, so the cast to T below can itself throw. That
                // exception lands in the catch and yields default(T).
                object result = serializer.Deserialize(reader, typeof(T));
                reader.Close();

                return (T)result;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 从json文本文件中，获取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonPath"></param>
        /// <returns></returns>
        public static T GetObject<T>(string jsonPath) where T : new()
        {
            string jStr = "";

            try
            {
                // MapPath needs HttpContext.Current, so outside a web request this throws and the
                // file content is treated as empty.
                jsonPath = System.Web.HttpContext.Current.Server.MapPath(jsonPath);
                if (System.IO.File.Exists(jsonPath))
                {
                    System.IO.FileStream fileStream = new System.IO.FileStream(jsonPath, System.IO.FileMode.Open);
                    System.IO.StreamReader sr = new System.IO.StreamReader(fileStream);
                    jStr = sr.ReadToEnd();
                    sr.Close();
                    fileStream.Close();
                }
            }
            catch (Exception)
            {
                jStr = "";
            }

            // A missing file or any read error leaves jStr empty, and Deserialize<T> then decides
            // the result. A parse failure there gives default(T), not a new T.
            return Deserialize<T>(jStr);
        }

    }
}
