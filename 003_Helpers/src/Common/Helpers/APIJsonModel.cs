/*
 * Shape of an API reply: a success flag, a numeric error code, a message text and a name-to-value
 * dictionary of result data.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 接口返回的JSON格式
    /// </summary>
    public class APIJsonModel
    {
        public bool Success { get; set; }

        public int ErrorCode { get; set; }

        public string Message { get; set; }

        public Dictionary<string, object> Data { get; set; }
    }
}
