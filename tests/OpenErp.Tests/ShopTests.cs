using Xunit;

namespace OpenErp.Tests
{
    public class ShopTests
    {
        [Fact]
        public void GetShopListsTheOrgans()
        {
            Db.Exec("DELETE FROM wumaster.organ WHERE organ IN ('S901','S902')",
                "INSERT INTO wumaster.organ (organ,name,centerid,nature,deleted) VALUES ('S901','一号店','C900',2,'N'),('S902','二号店','C900',2,'Y')");
            var answer = Api.Read(new Web.OpenErp().GetShop(Api.AppKey, Api.Sign()));
            Assert.True((bool)answer["Success"], (string)answer["Message"]);
            Assert.Contains(answer["Data"]["organList"], o => (string)o["Organ"] == "S901" && (string)o["Name"] == "一号店");
        }
    }
}
