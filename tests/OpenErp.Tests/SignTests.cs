/*
 * Checks the AppKey, signature and right checks of Web.OpenErp, and the one-time registration that
 * writes into the test's own config file.
 */
using System.IO;
using Xunit;

namespace OpenErp.Tests
{
    public class SignTests
    {
        [Fact]
        public void RegisterAuthRecordsTheComputerOnceAndConsumesTheKey()
        {
            // RegisterAuth rewrites this file, so finally restores the saved text and reloads
            // appSettings. Without that, the consumed key and the new auth entry would remain for
            // later tests.
            string config = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            string saved = File.ReadAllText(config);
            try
            {
                var erp = new Web.OpenErp();
                var bad = Api.Read(erp.RegisterAuth(Api.AppKey, "REG-A", "WRONG"));
                Assert.Equal("参数签名错误", (string)bad["Message"]);

                var first = Api.Read(erp.RegisterAuth(Api.AppKey, "REG-A", Api.Sign("REG-A")));
                Assert.True((bool)first["Success"], (string)first["Message"]);
                Assert.Equal(",REG-B,", Common.ConfigManage.GetWebSiteConfigByAppKey("TEST01_REG"));
                Assert.Contains("TEST01_AUTH", File.ReadAllText(config));

                // REG-B is still a listed key, yet it is refused as already registered. REG-A,
                // already consumed, is refused as an invalid key, so the key check runs before the
                // registered check.
                var again = Api.Read(erp.RegisterAuth(Api.AppKey, "REG-B", Api.Sign("REG-B")));
                Assert.False((bool)again["Success"]);
                Assert.Equal("您已经注册并授权，不能重复注册", (string)again["Message"]);

                var used = Api.Read(erp.RegisterAuth(Api.AppKey, "REG-A", Api.Sign("REG-A")));
                Assert.Equal("您的注册密钥无效", (string)used["Message"]);
            }
            finally
            {
                File.WriteAllText(config, saved);
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
        }

        [Fact]
        public void MethodsRefuseUnknownAppKeyWrongSignAndMissingRightBeforeTheDatabase()
        {
            var erp = new Web.OpenErp();
            // An unknown AppKey answers with ErrorCode 100. PLAIN01 lacks the right to GetSort and
            // is told so.
            var unknown = Api.Read(erp.GetShop("NOBODY", Api.Sign()), null);
            Assert.Equal(100, (int)unknown["ErrorCode"]);
            Assert.Equal("AppKey校验失败", (string)unknown["Message"]);

            var wrong = Api.Read(erp.GetShop(Api.AppKey, "0123"));
            Assert.False((bool)wrong["Success"]);
            Assert.Equal("参数签名错误", (string)wrong["Message"]);

            var noRight = Api.Read(erp.GetSort("PLAIN01", 1, 10, "x"), null);
            Assert.Equal("您暂无此接口使用权限", (string)noRight["Message"]);
        }
    }
}
