// Stand-in for the CRM's card server (WuService: VellelixValid, VellelixPos, PosConfirm, VellelixBill).
// Keeps members, cards, accounts and integrals in memory and does the work of the commands that
// Web.Helper.WebServiceAPI sends: 0 credential, 103 register/bind/complete, 35 recharge and coupon grant,
// 33 consume, 98 change password, 96 card search, 37 integral query, 100 integral adjustment,
// 40 account state, 104 card merge; the bill of a merge (VellelixBill) and PosConfirm.
// hdr/card/account/integral travel as XML, DES-encrypted with BASE64_KEY and Base64-encoded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace CrmSmsServer
{
    public class CardServer
    {
        static readonly XNamespace Ns = "http://www.wumis.com/";
        static readonly XNamespace BodyNs = "http://www.norvovio.example/";
        const string Renew = "请重新调用wucrmvalid方法获取动态密钥";
        const int CredentialMinutes = 100;

        class Member { public string GuestId, Name, Mobile, IdCard; public Dictionary<string, decimal> Integral = new Dictionary<string, decimal>(); }
        class Card { public string CardId, CardFace, GuestId, Pwd = ""; public int State, Primal; public DateTime StartDate; }
        class Account { public string AccId, CardId, ActId, Remark; public int AccType, AccState, AccClass = 1; public decimal CashBala, TokenBala, TokenFace; public DateTime BeginDate, EndDate; }

        readonly string key, crmPwd;
        readonly Dictionary<string, DateTime> credentials = new Dictionary<string, DateTime>();
        readonly List<Member> members = new List<Member>();
        readonly List<Card> cards = new List<Card>();
        readonly List<Account> accounts = new List<Account>();
        readonly HashSet<string> confirmedBills = new HashSet<string>();
        int sequence;

        public CardServer(string key, string crmPwd)
        {
            this.key = key;
            this.crmPwd = crmPwd;
        }

        public XElement Handle(XElement request)
        {
            string op = request.Name.LocalName;
            XElement hdr = Decode(Program.Child(request, "hdr"));
            string credential = Field(hdr, "Credential");
            if (op == "VellelixValid")
            {
                if (credential != crmPwd)
                {
                    return Answer(op, -6, "hdr", "");
                }
                string issued = Guid.NewGuid().ToString("N");
                credentials[issued] = DateTime.Now.AddMinutes(CredentialMinutes);
                hdr.Element("row").SetElementValue("Credential", issued);
                return Answer(op, 0, "hdr", Encode(hdr.ToString(SaveOptions.DisableFormatting)));
            }
            DateTime until;
            if (!credentials.TryGetValue(credential, out until) || until < DateTime.Now)
            {
                return op == "VellelixPos" ? Answer(op, -5, "cardInfo", "", "accInfo", "", "integralInfo", "", "errMsg", "加密字无效，" + Renew)
                    : Answer(op, -5, "errMsg", "加密字无效，" + Renew);
            }
            if (op == "PosConfirm")
            {
                confirmedBills.Add(Field(hdr, "BillID"));
                return new XElement(Ns + "PosConfirmResponse");
            }
            if (op == "VellelixBill")
            {
                // the bill of a card merge: up_vip_comb_zz confirms bill BillID for the account named in verifyInfo
                List<string> verify = request.Elements().First(e => e.Name.LocalName == "verifyInfo").Elements().Select(e => e.Value).ToList();
                string bill = Field(hdr, "BillID");
                if (verify.Count < 5 || verify[0] != "up_vip_comb_zz" || accounts.All(a => a.AccId != verify[4]))
                {
                    return Answer(op, -1, "errMsg", "单据信息错误");
                }
                if (!confirmedBills.Add(bill))
                {
                    return Answer(op, -1, "errMsg", "单据" + bill + "已回单");
                }
                return Answer(op, 0, "errMsg", "");
            }
            XElement card = Decode(Program.Child(request, "cardInfo"));
            XElement acc = Decode(Program.Child(request, "accInfo"));
            XElement integral = Decode(Program.Child(request, "integralInfo"));
            string error = null;
            Card result = null;
            List<Account> accountsOut = null;
            bool withIntegral = false;
            switch (Convert.ToInt32(Field(hdr, "Command")))
            {
                case 103: result = Register(card, ref error); break;
                case 35:
                    if (Field(card, "CardPrimal") == "2") accountsOut = GrantCoupon(card, acc, ref error);
                    else accountsOut = Recharge(card, acc, ref error);
                    break;
                case 33: accountsOut = Consume(card, acc, ref error); break;
                case 98: ChangePassword(card, ref error); break;
                case 96:
                case 37:
                    result = FindCard(Field(card, "CardFace"), Field(card, "GuestID"));
                    if (result == null) error = "会员卡不存在";
                    else { accountsOut = accounts.Where(a => a.CardId == result.CardId).ToList(); withIntegral = true; }
                    break;
                case 100: AdjustIntegral(card, integral, ref error); break;
                case 40: accountsOut = SetAccountState(acc, ref error); break;
                case 104: Merge(card, ref error); break;
                default: error = "不支持的功能号"; break;
            }
            if (error != null)
            {
                return Answer("VellelixPos", -1, "cardInfo", "", "accInfo", "", "integralInfo", "", "errMsg", error);
            }
            return Answer("VellelixPos", 0,
                "cardInfo", result == null ? "" : Encode(CardXml(result)),
                "accInfo", accountsOut == null ? "" : Encode("<account>" + string.Concat(accountsOut.Select(AccountXml)) + "</account>"),
                "integralInfo", withIntegral ? Encode(IntegralXml(MemberOf(result))) : "",
                "errMsg", "");
        }

        Card Register(XElement card, ref string error)
        {
            string mobile = Field(card, "CardFace"), idCard = Field(card, "CardID"), name = Field(card, "CardType"), face = Field(card, "GuestID");
            int state = Convert.ToInt32(Field(card, "CardState"));
            if (state == 1)
            {
                if (members.Any(m => m.Mobile == mobile))
                {
                    error = "手机号" + mobile + "已注册";
                    return null;
                }
                var member = new Member { GuestId = NewId("G"), Name = name, Mobile = mobile, IdCard = idCard };
                var created = new Card { CardId = NewId("C"), CardFace = NewId("88"), GuestId = member.GuestId, StartDate = DateTime.Today };
                members.Add(member);
                cards.Add(created);
                accounts.Add(new Account { AccId = NewId("A"), CardId = created.CardId, AccType = 4, Remark = "储值账户" });
                return Face(created);
            }
            Card found = FindCard(face, null);
            if (found == null)
            {
                error = "会员卡" + face + "不存在";
                return null;
            }
            Member owner = MemberOf(found);
            if (state == 2 && members.Any(m => m.Mobile == mobile && m != owner))
            {
                error = "手机号" + mobile + "已绑定其他会员卡";
                return null;
            }
            if (mobile != "") owner.Mobile = mobile;
            if (idCard != "") owner.IdCard = idCard;
            if (name != "") owner.Name = name;
            return Face(found);
        }

        // the answer of 103 carries the card face in GuestID
        static Card Face(Card card)
        {
            return new Card { CardId = card.CardId, CardFace = card.CardFace, GuestId = card.CardFace, State = card.State, Primal = card.Primal, StartDate = card.StartDate };
        }

        List<Account> Recharge(XElement card, XElement acc, ref string error)
        {
            Card found = FindCard(Field(card, "CardFace"), Field(card, "GuestID"));
            XElement row = acc == null ? null : acc.Element("row");
            decimal amount = row == null ? 0 : Convert.ToDecimal(Field(row, "CashBala"));
            if (found == null || amount <= 0)
            {
                error = found == null ? "会员卡不存在" : "充值金额错误";
                return null;
            }
            string accId = Field(row, "AccID");
            Account stored = accounts.FirstOrDefault(a => a.CardId == found.CardId && a.AccType == 4 && (accId == "" || a.AccId == accId));
            if (stored == null)
            {
                error = "储值账户不存在";
                return null;
            }
            stored.CashBala += amount;
            found.Primal = Convert.ToInt32(Field(card, "CardPrimal"));
            return accounts.Where(a => a.CardId == found.CardId).ToList();
        }

        List<Account> GrantCoupon(XElement card, XElement acc, ref string error)
        {
            Card found = FindCard(null, Field(card, "CardID"));
            XElement row = acc == null ? null : acc.Element("row");
            if (found == null || row == null)
            {
                error = "会员卡不存在";
                return null;
            }
            decimal bala = Convert.ToDecimal(Field(row, "TokenBala"));
            var coupon = new Account
            {
                AccId = Field(row, "AccID") != "" ? Field(row, "AccID") : NewId("T"), CardId = found.CardId, ActId = Field(row, "ActID"),
                AccType = 1, TokenBala = bala, TokenFace = bala, BeginDate = Convert.ToDateTime(Field(row, "BeginDate")),
                EndDate = Convert.ToDateTime(Field(row, "EndDate")), AccState = 1, Remark = Field(card, "MakeOrgan")
            };
            if (accounts.Any(a => a.AccId == coupon.AccId))
            {
                error = "账户" + coupon.AccId + "已存在";
                return null;
            }
            accounts.Add(coupon);
            return new List<Account> { coupon };
        }

        List<Account> Consume(XElement card, XElement acc, ref string error)
        {
            Card found = FindCard(null, Field(card, "GuestID"));
            if (found == null)
            {
                error = "会员卡不存在";
                return null;
            }
            if (found.Pwd != Field(card, "OldPwd"))
            {
                error = "会员卡密码错误";
                return null;
            }
            var pay = (acc == null ? Enumerable.Empty<XElement>() : acc.Elements("row"))
                .Select(r => new { Account = accounts.FirstOrDefault(a => a.AccId == Field(r, "AccID") && a.CardId == found.CardId), Amount = Convert.ToDecimal(Field(r, "CashBala")) }).ToList();
            if (pay.Count == 0 || pay.Any(p => p.Account == null))
            {
                error = "账户不存在";
                return null;
            }
            if (pay.Any(p => p.Amount < 0 || p.Account.CashBala + p.Account.TokenBala < p.Amount || p.Account.AccState == 2))
            {
                error = "账户余额不足";
                return null;
            }
            foreach (var p in pay)
            {
                decimal fromCash = Math.Min(p.Account.CashBala, p.Amount);
                p.Account.CashBala -= fromCash;
                p.Account.TokenBala -= p.Amount - fromCash;
            }
            return pay.Select(p => p.Account).ToList();
        }

        void ChangePassword(XElement card, ref string error)
        {
            Card found = FindCard(null, Field(card, "CardID"));
            if (found == null) error = "会员卡不存在";
            else if (found.Pwd != Field(card, "OldPwd")) error = "原密码错误";
            else found.Pwd = Field(card, "NewPwd");
        }

        void AdjustIntegral(XElement card, XElement integral, ref string error)
        {
            Card found = FindCard(null, Field(card, "GuestID"));
            if (found == null || integral == null)
            {
                error = "会员不存在";
                return;
            }
            Member member = MemberOf(found);
            foreach (XElement row in integral.Elements("row"))
            {
                string organ = Field(row, "Organ");
                decimal now;
                member.Integral.TryGetValue(organ, out now);
                member.Integral[organ] = now + Convert.ToDecimal(Field(row, "Integral"));
            }
        }

        List<Account> SetAccountState(XElement acc, ref string error)
        {
            XElement row = acc == null ? null : acc.Element("row");
            Account found = row == null ? null : accounts.FirstOrDefault(a => a.AccId == Field(row, "AccID"));
            int state = row == null ? 0 : Convert.ToInt32(Field(row, "AccState"));
            if (found == null || (state != 1 && state != 2))
            {
                error = found == null ? "账户不存在" : "账户状态错误";
                return null;
            }
            found.AccState = state;
            return new List<Account> { found };
        }

        // 104: the cards and accounts of the "out" card's member move to the "in" card
        void Merge(XElement card, ref string error)
        {
            Card into = FindCard(null, Field(card, "CardID")), from = FindCard(null, Field(card, "GuestID"));
            if (into == null || from == null || into == from)
            {
                error = "合并的会员卡信息错误";
                return;
            }
            Member target = MemberOf(into), source = MemberOf(from);
            Account stored = accounts.First(a => a.CardId == into.CardId && a.AccType == 4);
            foreach (Account a in accounts.Where(a => a.CardId == from.CardId).ToList())
            {
                if (a.AccType == 4)
                {
                    stored.CashBala += a.CashBala;
                    a.CashBala = 0;
                }
                else a.CardId = into.CardId;
            }
            foreach (var organ in source.Integral.ToList())
            {
                decimal now;
                target.Integral.TryGetValue(organ.Key, out now);
                target.Integral[organ.Key] = now + organ.Value;
                source.Integral.Remove(organ.Key);
            }
            from.State = 2;
        }

        Card FindCard(string face, string id)
        {
            if (!string.IsNullOrEmpty(face)) return cards.FirstOrDefault(c => c.CardFace == face);
            return cards.FirstOrDefault(c => c.CardId == id || c.CardFace == id) ?? cards.FirstOrDefault(c => c.GuestId == id && c.State == 0);
        }

        Member MemberOf(Card card)
        {
            return members.First(m => m.GuestId == card.GuestId);
        }

        string NewId(string prefix)
        {
            return prefix + (++sequence).ToString("D8");
        }

        string CardXml(Card c)
        {
            Member m = members.FirstOrDefault(x => x.GuestId == c.GuestId);
            return new XElement("card", new XElement("row", new XElement("CardID", c.CardId), new XElement("CardFace", c.CardFace),
                new XElement("GuestID", c.GuestId), new XElement("CardType", m == null ? "" : m.Name), new XElement("CardState", c.State),
                new XElement("CardPrimal", c.Primal), new XElement("StartDate", c.StartDate.ToString("yyyy-MM-dd")),
                new XElement("Phone", m == null ? "" : m.Mobile))).ToString(SaveOptions.DisableFormatting);
        }

        string AccountXml(Account a)
        {
            Card c = cards.First(x => x.CardId == a.CardId);
            return new XElement("row", new XElement("AccID", a.AccId), new XElement("CardFace", c.CardFace), new XElement("GuestID", c.GuestId),
                new XElement("AccType", a.AccType), new XElement("CashBala", a.CashBala), new XElement("TokenFace", a.TokenFace),
                new XElement("TokenBala", a.TokenBala), new XElement("ActID", a.ActId ?? ""), new XElement("AccState", a.AccState),
                new XElement("AccClass", a.AccClass), new XElement("CompanyID", c.GuestId),
                new XElement("BeginDate", a.BeginDate == DateTime.MinValue ? "" : a.BeginDate.ToString("yyyy-MM-dd")),
                new XElement("EndDate", a.EndDate == DateTime.MinValue ? "" : a.EndDate.ToString("yyyy-MM-dd"))).ToString(SaveOptions.DisableFormatting);
        }

        static string IntegralXml(Member m)
        {
            return new XElement("integral", m.Integral.Select(i => new XElement("row", new XElement("Organ", i.Key),
                new XElement("ShopType", 1), new XElement("Integral", i.Value)))).ToString(SaveOptions.DisableFormatting);
        }

        static XElement Answer(string op, int result, params string[] fields)
        {
            var answer = new XElement(Ns + (op + "Response"), new XElement(BodyNs + (op + "Result"), result));
            for (int i = 0; i < fields.Length; i += 2)
            {
                answer.Add(new XElement(BodyNs + fields[i], fields[i + 1]));
            }
            return answer;
        }

        static string Field(XElement block, string name)
        {
            XElement row = block == null ? null : block.Element("row") ?? block;
            return row == null ? "" : Program.Child(row, name).Trim();
        }

        XElement Decode(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? null : XElement.Parse(Encoding.Default.GetString(Des(Convert.FromBase64String(text), false)));
        }

        string Encode(string xml)
        {
            return Convert.ToBase64String(Des(Encoding.Default.GetBytes(xml), true));
        }

        // DES-CBC, key and IV = the first 8 bytes of BASE64_KEY
        byte[] Des(byte[] data, bool encrypt)
        {
            byte[] k = Encoding.ASCII.GetBytes(key.PadRight(8).Substring(0, 8));
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, encrypt ? des.CreateEncryptor(k, k) : des.CreateDecryptor(k, k), CryptoStreamMode.Write))
                {
                    cs.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
