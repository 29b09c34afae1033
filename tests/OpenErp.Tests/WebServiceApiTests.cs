/*
 * Exercises WebServiceAPI: registering a guest, recharging and paying from the stored account,
 * passwords, points, coupons, card merges, credential renewal and SMS. Register creates a card for
 * a mobile and reads it back, and StoredAccount picks that card's AccType 4 account. The err
 * string is shared by every call in a test, so each test reads it right after the call it checks.
 * Where a call returns a number, success gives a balance, a total or 0, and refusal gives a
 * negative value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Web.Helper;
using Xunit;

namespace OpenErp.Tests
{
    public class WebServiceApiTests
    {
        readonly WebServiceAPI api = new WebServiceAPI();
        string err = "";

        WebServiceAPI.CardInfo Register(string mobile)
        {
            string face = "";
            // Returns 0 and fills face when the mobile is new.
            Assert.Equal(0, api.CRMGuestRegOrVerify(mobile, "330100199901010099", "赵六", ref face, ref err));
            return api.GetCardInfo(face, ref err);
        }

        string StoredAccount(WebServiceAPI.CardInfo card)
        {
            // Single throws unless the card has exactly one AccType 4 account.
            return api.GetCRMAccInfo(card.CardID, ref err).Single(a => a.AccType == 4).AccID;
        }

        [Fact]
        public void RegisterRechargeConsumeAndReadTheBalanceBack()
        {
            WebServiceAPI.CardInfo card = Register("13700000001");
            Assert.Equal("13700000001", card.Phone);
            string stored = StoredAccount(card);
            // Recharge and consumption return the new balance: 100 in and 30 out leaves 70, which
            // the account read confirms. Paying 500 from 70 is refused with a balance message, and
            // a mobile that is already registered returns −1.
            Assert.Equal(100.0, api.CardRecharge(card.CardID, "R-1", 100m, stored, card.CardFace, 0, ref err));
            var pay = new List<WebServiceAPI.AccInfo> { new WebServiceAPI.AccInfo { AccID = stored, CashBala = 30m } };
            Assert.Equal(70.0, api.CardConsumption(card.CardID, "P-1", "", pay, ref err));
            Assert.Equal(70m, api.GetCRMAccInfo(card.CardID, ref err).Single(a => a.AccID == stored).CashBala);

            pay[0].CashBala = 500m;
            Assert.True(api.CardConsumption(card.CardID, "P-2", "", pay, ref err) < 0);
            Assert.Equal("账户余额不足", err);
            Assert.Equal(-1, api.CRMGuestRegOrVerify("13700000001", "", "重复", ref stored, ref err));
        }

        [Fact]
        public void BindACardAndCompleteTheMembersData()
        {
            WebServiceAPI.CardInfo card = Register("13700000002");
            string face = card.CardFace;
            // Passing a new mobile with an existing face changes the card's phone to that mobile.
            // A CardInfo whose GuestID is the face overwrites CardType, and text containing & and
            // < comes back unchanged. An unknown face returns −1.
            Assert.Equal(0, api.CRMGuestRegOrVerify("13700000003", "", "", ref face, ref err));
            Assert.Equal("13700000003", api.GetCardInfo(face, ref err).Phone);
            Assert.Equal(0, api.CRMGuestRegOrVerify("", "", "", ref face, ref err, new WebServiceAPI.CardInfo { GuestID = face, CardType = "赵六六" }));
            Assert.Equal("赵六六", api.GetCardInfo(face, ref err).CardType);
            Assert.Equal(0, api.CRMGuestRegOrVerify("", "", "", ref face, ref err, new WebServiceAPI.CardInfo { GuestID = face, CardType = "R&D <赵>" }));
            Assert.Equal("R&D <赵>", api.GetCardInfo(face, ref err).CardType);
            string unknown = "0000";
            Assert.Equal(-1, api.CRMGuestRegOrVerify("13700000004", "", "", ref unknown, ref err));
        }

        [Fact]
        public void UpdateCardPwdThenConsumptionChecksThePassword()
        {
            WebServiceAPI.CardInfo card = Register("13700000005");
            string stored = StoredAccount(card);
            api.CardRecharge(card.CardID, "R-5", 50m, stored, card.CardFace, 0, ref err);
            // With no password set, an empty old password is accepted, while a wrong old one is
            // refused. Paying with a wrong password is refused; with the right one, 10 is taken
            // from 50, leaving 40.
            Assert.Equal(0, api.UpdateCardPwd(card.CardID, "", "123456", ref err));
            Assert.True(api.UpdateCardPwd(card.CardID, "000000", "654321", ref err) < 0);
            var pay = new List<WebServiceAPI.AccInfo> { new WebServiceAPI.AccInfo { AccID = stored, CashBala = 10m } };
            Assert.True(api.CardConsumption(card.CardID, "P-5", "111111", pay, ref err) < 0);
            Assert.Equal("会员卡密码错误", err);
            Assert.Equal(40.0, api.CardConsumption(card.CardID, "P-6", "123456", pay, ref err));
        }

        [Fact]
        public void IntegralAdjustmentAndIntegralQueriesByOrgan()
        {
            WebServiceAPI.CardInfo card = Register("13700000006");
            var adjust = new List<WebServiceAPI.IntegralInfo> { new WebServiceAPI.IntegralInfo { Organ = "S101", Integral = 50 }, new WebServiceAPI.IntegralInfo { Organ = "S102", Integral = 20 } };
            // Points are adjusted per organ, and the call returns their total, 50 + 20 = 70. The
            // per-organ read gives S101's 50. The list is sorted here because its order is not
            // part of the check.
            Assert.Equal(70m, api.IntegralAdjustment("S101", card.GuestID, "I-1", adjust, ref err));
            Assert.Equal(50m, api.GetCRMIntegral(card.GuestID, "S101", ref err));
            Assert.Equal(new[] { "S101", "S102" }, api.GetCRMIntegralList(card.GuestID, ref err).Select(i => i.Organ).OrderBy(o => o).ToArray());
            Assert.Equal(70m, api.GetCRMIntegralAll(card.GuestID, ref err).Sum(i => i.Integral));
        }

        [Fact]
        public void CouponGrantThenVoidTheAccount()
        {
            WebServiceAPI.CardInfo card = Register("13700000007");
            // The coupon account comes back with the granted 20 as TokenBala and with ActID set.
            // Setting its state to 2 shows on the next read, and an unknown account returns −1.
            WebServiceAPI.AccInfo coupon = api.CouponGrant("ACT1", "S101", card.CardID, 20m, 1, "C-1", DateTime.Today, DateTime.Today.AddDays(30), ref err);
            Assert.Equal(20m, coupon.TokenBala);
            Assert.Equal("ACT1", coupon.ActID);
            Assert.Equal(0, api.UpdateAccState(coupon.AccID, 2, ref err));
            Assert.Equal(2, api.GetCRMAccInfo(card.CardID, ref err).Single(a => a.AccID == coupon.AccID).AccState);
            Assert.Equal(-1, api.UpdateAccState("NO-SUCH", 2, ref err));
        }

        [Fact]
        public void VipCombMergesCardsAndItsBillIsConfirmedOnce()
        {
            WebServiceAPI.CardInfo into = Register("13700000008"), from = Register("13700000009");
            string stored = StoredAccount(from);
            api.CardRecharge(from.CardID, "R-9", 25m, stored, from.CardFace, 0, ref err);
            // Merging moves the 25 from the second card into the first card's AccType 4 account.
            // An unknown Credential is cached before the bill, and bill 0VB-1 is confirmed once; a
            // second confirmation returns −1.
            Assert.Equal(0, api.VellelixVipComb(into.CardID, from.CardID, ref err));
            Assert.Equal(25m, api.GetCRMAccInfo(into.CardID, ref err).Single(a => a.AccType == 4).CashBala);
            Common.CacheHelper.Insert("Credential", "not-issued", 100);
            Assert.Equal(0, api.VellelixBillVipComb("0VB-1", stored, ref err));
            Assert.Equal(-1, api.VellelixBillVipComb("0VB-1", stored, ref err));
        }

        [Fact]
        public void AnUnknownCredentialIsRenewedAndTheCallRetriedOnce()
        {
            WebServiceAPI.CardInfo card = Register("13700000010");
            // An unknown credential is replaced and the call retried, so GetCardInfo still returns
            // the card. The cache then holds a new value, which must not appear in today's log.
            Common.CacheHelper.Insert("Credential", "not-issued", 100);
            Assert.Equal(card.CardID, api.GetCardInfo(card.CardFace, ref err).CardID);
            Assert.NotEqual("not-issued", Common.CacheHelper.Get<string>("Credential"));
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
            Assert.DoesNotContain(Common.CacheHelper.Get<string>("Credential"), log);
        }

        [Fact]
        public void SendSmsIsRecordedAndBadInputFails()
        {
            string msg = "";
            // Random content stops an older line in the record from matching. A successful send
            // must leave mobile and content, tab-separated, in .run/sms.log four levels above the
            // output, and an empty mobile fails.
            string content = "验证码" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.True(api.SendSMS("13700000011", content, ref msg));
            Assert.Equal("短信发送成功", msg);
            string record = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run/sms.log"));
            Assert.Contains(File.ReadAllLines(record), l => l.Contains("13700000011\t" + content));
            Assert.False(api.SendSMS("", content, ref msg));
            Assert.Equal("短信发送失败", msg);
        }
    }
}
