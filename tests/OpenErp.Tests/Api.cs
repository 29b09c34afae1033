using Common;
using Newtonsoft.Json.Linq;

namespace OpenErp.Tests
{
    /// <summary>Signs a call the way a partner does and decrypts the answer for the appKey.</summary>
    public static class Api
    {
        public const string AppKey = "TEST01";
        public const string DesKey = "K8d3#x1Z";

        public static string Sign(params object[] values)
        {
            return DESEncrypt.EncryptByMD5(AppKey + string.Concat(values), true, 3);
        }

        public static JObject Read(string answer, string desKey = DesKey)
        {
            return JObject.Parse(desKey == null ? DESEncrypt.DecryptBase64(answer) : DESEncrypt.DecryptByBase64(answer, desKey));
        }
    }
}
