/*
 * Starts the site through start.sh, posts signed form calls to it over HTTP, and stops it again.
 */
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml.Linq;
using Common;
using Xunit;

namespace OpenErp.Tests
{
    public class SiteTests : IClassFixture<ErpData>
    {
        static void Site(string args)
        {
            // start.sh lives four directories above the test output. The ports go in through
            // environment variables and match the address Post calls, and a non-zero exit fails
            // the test.
            string root = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            var start = new ProcessStartInfo("bash", "start.sh " + args) { WorkingDirectory = root, UseShellExecute = false };
            start.EnvironmentVariables["WEB_PORT"] = "18080";
            start.EnvironmentVariables["FASTCGI_PORT"] = "19000";
            using (Process p = Process.Start(start))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        static string Post(string method, NameValueCollection form)
        {
            using (var web = new WebClient())
            {
                // The answer is an XML element whose text is DES-encrypted Base64, and the
                // decrypted text is what gets returned.
                byte[] answer = web.UploadValues("http://127.0.0.1:18080/OpenErp.asmx/" + method, form);
                return DESEncrypt.DecryptByBase64(XElement.Parse(System.Text.Encoding.UTF8.GetString(answer)).Value, "Demo2026");
            }
        }

        [Fact]
        public void TheSiteStartedTheReadmeWayAnswersSignedCalls()
        {
            Site("");
            try
            {
                string sign = DESEncrypt.EncryptByMD5("DEMO01", true, 3);
                Assert.Contains("\"Organ\":\"S101\"", Post("GetShop", new NameValueCollection { { "appKey", "DEMO01" }, { "sign", sign } }));
                Assert.Contains("参数签名错误", Post("GetShop", new NameValueCollection { { "appKey", "DEMO01" }, { "sign", "BAD" } }));
                // The RegisterAuth sign covers the AppKey followed by the register key. The site
                // is stopped in finally even when an assertion fails.
                string reg = DESEncrypt.EncryptByMD5("DEMO01DEMO-REG-1", true, 3);
                Assert.Contains("注册成功", Post("RegisterAuth", new NameValueCollection { { "appKey", "DEMO01" }, { "registerKey", "DEMO-REG-1" }, { "Sign", reg } }));
            }
            finally
            {
                Site("stop");
            }
        }
    }
}
