/*
 * Wraps a remote membership web service and an SMS service. Each public member method fills a
 * shared header object with a command code and a credential, then serializes the header and its
 * card, account or points payload into small XML documents. It encodes them with Global, passes
 * them to VellelixPos or VellelixBill, and decodes the buffers the service writes back.
 * Credentials come from CacheHelper under "Credential"; when the cache is empty, VellelixValid
 * logs in with the configured password and caches the result, and when the service's error text
 * asks for a new dynamic key, the methods refresh it and retry themselves once through their count
 * parameter. VelleLixXMLBuilder turns HDR, CardInfo, AccInfo and IntegralInfo into row-based XML
 * by reflection and parses replies back by root element name. Recharge and consumption confirm
 * with PosConfirm and then report the stored-value balance, and SendSMS hands an SMS object to the
 * link service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using System.Xml;
using Common;
using Web.VelleLixService;
using Web.LinkSmsService;

namespace Web.Helper
{
    public class WebServiceAPI
    {
        #region "属性"
        /// <summary>
        /// SMS service client, used only by the SendSMS overload that takes an SMS object.
        /// </summary>
        private LinkWSSoapClient linkSmsClient = new LinkWSSoapClient();
        /// <summary>
        /// Membership service client. Every VellelixPos, VellelixBill, VellelixValid and PosConfirm
        /// call on this instance goes through this one object.
        /// </summary>
        private Web.VelleLixService.WuServiceSoapClient vellelix = new Web.VelleLixService.WuServiceSoapClient();
        /// <summary>
        /// Serializer and encoder shared by all methods. It keeps no state between calls, so
        /// sharing it carries no ordering rule.
        /// </summary>
        private VelleLixXMLBuilder xmlBuild = new VelleLixXMLBuilder();
        /// <summary>
        /// One header reused by every call on this instance. Each method overwrites Credential,
        /// Command, PosType and ShopType before serializing it, but BillID keeps whatever an
        /// earlier call left unless a method sets or clears it. Because every method writes this
        /// same object, calls on one instance must not run at the same time.
        /// </summary>
        private HDR hdrObj = new HDR();
        #endregion


        #region "公共方法"

        #region "会员服务"

        /// <summary>
        /// 会员登记 / 绑定会员卡 / 资料完善
        /// </summary>
        public int CRMGuestRegOrVerify(string mobile, string idCard, string name, ref string cardFace, ref string errMsg,CardInfo cardInfoEdit=null,int count=0)
        {
            // The credential is taken from the cache; when the cache is empty,
            // VellelixValid(false) logs in. That login itself rewrites hdrObj's Command, PosType,
            // ShopType and Credential, which is why the command fields are assigned only after
            // this line. A failed login yields an empty string, which the next check turns into
            // -1.
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_GUEST_REG;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;

            // The header is serialized and encoded once into skey, and the same skey is used for
            // the call below. CorpID, Organ, PosID and ReceID in it are filled from configuration
            // by their getters.
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);

            CardInfo card = new CardInfo();
            // Three modes are chosen from the inputs. With no cardInfoEdit, an empty cardFace
            // gives CardState 1 and a non-empty one gives 2; a supplied cardInfoEdit is sent with
            // CardState 3. These match the three failure messages in the catch. The arguments are
            // mapped as written: idCard into CardID, name into CardType, mobile into CardFace and
            // the incoming cardFace into GuestID.
            if (cardInfoEdit == null)
            {
                card.CardID = idCard;
                card.CardType = name;
                card.CardFace = mobile;
                card.GuestID = cardFace;
                card.CardState = string.IsNullOrEmpty(cardFace)?1:2;
            }
            else
            {
                // The caller's object is used directly rather than copied, so the caller also sees
                // its CardState changed to 3.
                card = cardInfoEdit;
                card.CardState = 3;
            }
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);

            // Registration sends only a card, so the account and points buffers go out empty.
            string sBufOut = "";
            string sBufOut2 = "";
            try
            {
                // The service rewrites the card buffer in place. On success, sBufIn holds the
                // service's encoded card rather than the request.
                int retVal = VellelixPos(skey, ref sBufIn, ref sBufOut, ref sBufOut2, ref errMsg);
                if (retVal >= 0)
                {
                    // The GuestID of the returned card is handed back through the cardFace ref
                    // parameter. For example, a call made with an empty cardFace comes back with
                    // cardFace holding the GuestID the service assigned.
                    CardInfo resultCard = (CardInfo)xmlBuild.XmlStringToStruct(xmlBuild.Decode(sBufIn));
                    cardFace = resultCard.GuestID;
                    return 0;
                }
                else
                {
                    string str = "请重新调用wucrmvalid方法获取动态密钥";
                    // An error text containing this phrase means the cached credential is stale.
                    // VellelixValid(true) bypasses the cache and stores a fresh one, and only the
                    // first attempt (count 0) retries. The retry passes count 1, so a second stale
                    // reply returns retVal instead of recursing again.
                    if (errMsg.Contains(str))
                    {
                        VellelixValid(true); if (count == 0)
                        {
                            return CRMGuestRegOrVerify(mobile, idCard, name, ref  cardFace, ref  errMsg, cardInfoEdit, count=count+1);
                        }
                    }
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from encoding or parsing land here. The log keeps the exception text,
                // while errMsg gets the mode-specific message chosen from CardState.
                Common.ErrorLog.WriteLog("MemberApply", "注册异常：" + ex.Message);
                errMsg = card.CardState == 1 ? "注册会员卡失败" : card.CardState == 2 ? "绑定会员卡失败" : "资料完善失败";
                return -1;
            }
        }
        #endregion

        #region "账户服务"

        /// <summary>
        /// 会员充值，返回剩余储值，负数为充值失败
        /// </summary>
        public double CardRecharge(string cardId, string billId, decimal cashBala, string accId, string cardFace, int cardprimal, ref string errMsg, int count = 0, string orgID = null)
        {
            // A missing credential returns -1 as a double. This is the same negative-means-failure
            // convention the method uses for service errors.
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_DEBIT_SAVE;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            // BillID goes into the header for this command and stays on hdrObj afterwards. Later
            // calls on the same instance send it too unless they overwrite or clear it.
            hdrObj.BillID = billId;

            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            // The header holds the credential, so it passes through MaskCredential before logging.
            // The account XML logged further down carries no credential and is written as is.
            ErrorLog.WriteLog("webserviceAPI-CardRecharge-hdrXML", MaskCredential(hdrXML));
            string skey = xmlBuild.Encode(hdrXML);

            CardInfo card = new CardInfo();
            card.CardFace = cardFace;
            card.GuestID = cardId;
            // The card type is fixed at "1". CardPrimal from the caller tells the service which
            // kind of recharge this is, per the values listed beside it.
            card.CardType = "1";
            card.CardPrimal = cardprimal;  //卡原始充值标志:0正常充值  2优惠券充值  3礼品充值  24微信储值（会员中心）
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);

            AccInfo acc = new AccInfo();
            acc.AccID = accId;
            acc.CardFace = cardFace;
            acc.CashBala = cashBala;
            acc.Remark = "微信充值";
            // RelOrgan is set only when orgID has visible text. Otherwise it keeps the
            // constructor's empty string and is still serialized as an empty element.
            if (!string.IsNullOrWhiteSpace(orgID))
            {
                acc.RelOrgan = orgID;
            }
            // StructToXmlString(AccInfo) emits only a row element, so the account root is added
            // here. The reply is parsed through that same root name.
            string accXML = "<account>" + xmlBuild.StructToXmlString(acc) + "</account>";
            ErrorLog.WriteLog("webserviceAPI-CardRecharge-accXML", accXML);
            accXML = xmlBuild.Encode(accXML);

            string sBufOut2 = "";
            // The account buffer is passed by ref. On success, accXML holds the service's encoded
            // account list rather than the request.
            int retVal = VellelixPos(skey, ref sBufIn, ref accXML, ref sBufOut2, ref errMsg);

            if (retVal >= 0)
            {
                // The returned account buffer is sent back with the same header through PosConfirm
                // before the balance is read. Its return value is not examined.
                vellelix.PosConfirm(skey, accXML);
                List<AccInfo> account = (List<AccInfo>)xmlBuild.XmlStringToStruct(xmlBuild.Decode(accXML));
                //更新剩余储值
                decimal remainSave = 0;
                // The balance is CashBala plus TokenBala summed over every row whose AccType is
                // the stored-value type. For example, stored-value rows of 50+10 and 20+0 plus a
                // row of another type give 80. An empty list gives 0.
                for (int i = 0; i < account.Count; i++)
                {
                    if (account[i].AccType == (int)AccType.储值账户)
                    {
                        remainSave += (account[i].CashBala + account[i].TokenBala);
                    }
                }
                return Convert.ToDouble(remainSave);
            }
            else
            {
                // Same stale-credential rule as registration: one refresh and one retry, with the
                // retry's count of 1 stopping further recursion.
                string str = "请重新调用wucrmvalid方法获取动态密钥";
                if (errMsg.Contains(str))
                {
                    VellelixValid(true);
                    if (count == 0)
                    {
                        return CardRecharge(cardId, billId, cashBala, accId, cardFace, cardprimal, ref errMsg, count = count + 1, orgID);
                    }
                }
                // The service's negative code is returned unchanged as a double, so -5 becomes
                // -5.0.
                return retVal;
            }
        }

        /// <summary>
        /// 会员卡消费，返回剩余储值，负数为失败
        /// </summary>
        public double CardConsumption(string cardId, string billId, string pwd, List<AccInfo> acclist, ref string errMsg, int count = 0)
        {
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_DEBIT_CONSUMPTION;
            hdrObj.PosType = 3;
            // Consumption sends ShopType 3, while the other commands in this class send 1.
            hdrObj.ShopType = 3;
            hdrObj.BillID = billId;

            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);

            CardInfo card = new CardInfo();
            card.GuestID = cardId;
            // The caller's password goes in OldPwd for the service to check against the card.
            card.OldPwd = pwd;
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);

            StringBuilder sb = new StringBuilder();
            // Each AccInfo becomes one row inside a single account root. An empty list sends an
            // empty account element.
            foreach (AccInfo acc in acclist)
            {
                sb.Append(xmlBuild.StructToXmlString(acc));
            }
            string accXML = "<account>" + sb.ToString() + "</account>";
            accXML = xmlBuild.Encode(accXML);

            string sBufOut2 = "";
            int retVal = VellelixPos(skey, ref sBufIn, ref accXML, ref sBufOut2, ref errMsg);

            if (retVal >= 0)
            {
                vellelix.PosConfirm(skey, accXML);

                //更新剩余储值
                string temp = "";
                // The bill number is cleared before the follow-up query. GetCRMAccInfo reuses
                // hdrObj and would otherwise send this bill along with the query command.
                hdrObj.BillID = "";
                // Unlike CardRecharge, the balance comes from a fresh query rather than from the
                // consumption reply. Errors from that query go to temp, so a failed query yields
                // an empty list and a balance of 0 rather than a negative result.
                List<AccInfo> account = GetCRMAccInfo(cardId, ref  temp);
                decimal remainSave = 0;
                for (int i = 0; i < account.Count; i++)
                {
                    if (account[i].AccType == (int)AccType.储值账户)
                    {
                        remainSave += (account[i].CashBala + account[i].TokenBala);
                    }
                }


                return Convert.ToDouble(remainSave);
            }
            else
            {
                string str = "请重新调用wucrmvalid方法获取动态密钥";
                if (errMsg.Contains(str))
                {
                    VellelixValid(true);
                    if (count == 0)
                    {
                        return CardConsumption(cardId, billId, pwd, acclist, ref errMsg, count = count + 1);
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// 98-修改密码
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="oldPwd"></param>
        /// <param name="newPwd"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public int UpdateCardPwd(string cardId, string oldPwd, string newPwd, ref string errMsg, int count = 0)
        {
            // Same cache lookup as the other methods, written with the full Common namespace.
            hdrObj.Credential = string.IsNullOrEmpty(Common.CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : Common.CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_VIP_CARD_CHANGE_PSW;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;

            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);

            CardInfo card = new CardInfo();
            card.OldPwd = oldPwd;
            card.NewPwd = newPwd;
            // The card is identified here by CardID, not GuestID.
            card.CardID = cardId;
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);

            string sBufOut = "";
            string sBufOut2 = "";
            try
            {
                int retVal = VellelixPos(skey, ref sBufIn, ref sBufOut, ref sBufOut2, ref errMsg);
                if (retVal >= 0)
                {
                    // Any non-negative service result is normalised to 0, so callers see 0 for
                    // success and the service's negative code otherwise.
                    retVal = 0;
                }
                else
                {
                    string str = "请重新调用wucrmvalid方法获取动态密钥";
                    if (errMsg.Contains(str))
                    {
                        VellelixValid(true);
                        if (count == 0)
                        {
                            return UpdateCardPwd(cardId, oldPwd, newPwd, ref errMsg, count = count + 1);
                        }
                    }
                }
                return retVal;
            }
            catch (Exception)
            {
                // Any exception surfaces as -1 with a fixed message, replacing whatever errMsg the
                // service had set.
                errMsg = "修改会员卡密码失败";
                return -1;
            }
        }



        #endregion

        #region "会员信息查询"

        /// <summary>
        /// 会员卡信息查询
        /// </summary>
        /// <param name="cardFace"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public CardInfo GetCardInfo(string cardFace,ref string errMsg)
        {
            List<AccInfo> accList = new List<AccInfo>();
            // An empty card face returns null without calling the service.
            if (string.IsNullOrEmpty(cardFace)) return null;
            List<IntegralInfo> integralList = new List<IntegralInfo>();
            // card stays null unless the query succeeds and parses a card, so a null result can
            // also mean a failed lookup; errMsg carries the reason.
            CardInfo card=null;
            // Passing query as true makes the helper send the argument as CardFace rather than
            // GuestID.
            GetCRMAccInfoAndIntegral(cardFace, PACK_VIP_CARD_SEARCH, ref card, ref accList, ref integralList, ref errMsg, true);
            return card;
        }

        public List<AccInfo> GetCRMAccInfo(string guestId, ref string errMsg)
        {
            List<AccInfo> accList = new List<AccInfo>();
            // An empty guestId returns an empty list. A failed query also leaves the list empty,
            // so the result alone does not tell the two cases apart.
            if (string.IsNullOrEmpty(guestId)) return accList;
            List<IntegralInfo> integralList = new List<IntegralInfo>();
            CardInfo card =new CardInfo();
            // Searches by GuestID with the card-search command, and only the account list is kept.
            GetCRMAccInfoAndIntegral(guestId, PACK_VIP_CARD_SEARCH, ref card, ref accList, ref integralList, ref errMsg);
            return accList;
        }

        public decimal GetCRMIntegral(string guestId, string organ, ref string errMsg)
        {
            if (string.IsNullOrEmpty(guestId)) return 0;
            List<IntegralInfo> integralList = new List<IntegralInfo>();
            // GetCRMIntegralAll also returns an empty list for an empty id; the check above
            // returns early before building one.
            integralList = GetCRMIntegralAll(guestId, ref errMsg);
            decimal integral = 0;
            // With no organ, every row is summed; otherwise only rows whose Organ matches exactly.
            // For example, rows (A,100) and (B,30) give 100 for organ "A" and 130 for null.
            foreach (IntegralInfo one in integralList)
            {
                if (string.IsNullOrEmpty(organ))
                {
                    integral += one.Integral;
                }
                else if (one.Organ == organ)
                {
                    integral += one.Integral;
                }
            }
            return integral;
        }

        public List<IntegralInfo> GetCRMIntegralList(string guestId, ref string errMsg)
        {
            List<IntegralInfo> integralList = new List<IntegralInfo>();
            // Thin wrapper: the result is whatever GetCRMIntegralAll returns, including an empty
            // list on failure.
            if (string.IsNullOrEmpty(guestId)) return integralList;
            integralList = GetCRMIntegralAll(guestId, ref errMsg);
            return integralList;
        }

        public List<IntegralInfo> GetCRMIntegralAll(string guestId, ref string errMsg)
        {
            if (string.IsNullOrEmpty(guestId)) return new List<IntegralInfo>();
            List<AccInfo> accList = new List<AccInfo>();
            List<IntegralInfo> integralList = new List<IntegralInfo>();
            CardInfo card = new CardInfo();
            // Uses the points-query command; the card and account outputs are discarded.
            GetCRMAccInfoAndIntegral(guestId, PACK_GUEST_INTEGRAL_QUERY, ref card, ref accList, ref integralList, ref errMsg);
            return integralList;
        }

        #endregion

        #region "会员积分调分接口"

        /// <summary>
        /// 会员积分调分
        /// </summary>
        /// <param name="makeOrgan">使用机构</param>
        /// <param name="guestId">会员编号</param>
        /// <param name="billId">单据编号</param>
        /// <param name="integralList">积分信息（大区、积分）</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public decimal IntegralAdjustment(string makeOrgan, string guestId, string billId, List<IntegralInfo> integralList, ref string errMsg, int count = 0)
        {
            // An empty member id returns 0 without contacting the service, the same value a member
            // with no points would produce.
            if (string.IsNullOrEmpty(guestId)) return decimal.Zero;
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_VIP_INTEGRAL_CLIENT;
            // Sets the bill number on the shared header. It is cleared again after a successful
            // call, before the follow-up query.
            hdrObj.BillID = billId;
            hdrObj.PosType = 3; //3-自有电商
            hdrObj.ShopType = 1;//门店类型  门店类型：1－线上，2－线下 3-酒店
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);
            CardInfo card = new CardInfo();
            card.GuestID = guestId;
            // MakeOrgan carries the organ under which the adjustment is made.
            card.MakeOrgan = makeOrgan;
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);

            StringBuilder sb = new StringBuilder();
            // Rows from each IntegralInfo are wrapped in an integral root, the name
            // XmlStringToStruct dispatches on. Resume and Sumprice are serialized along with the
            // other properties.
            sb.Append("<integral>");
            foreach (IntegralInfo integral in integralList)
            {
                sb.Append(xmlBuild.StructToXmlString(integral));
            }
            sb.Append("</integral>");
            // No account payload is sent: the account buffer starts empty, and the encoded points
            // go in the fourth argument.
            string accXml = "";
            string integralXml = xmlBuild.Encode(sb.ToString());

            try
            {
                int retVal = VellelixPos(skey, ref sBufIn, ref accXml, ref integralXml, ref errMsg);
                // The buffers logged here are the ref strings after the service call, so they show
                // what the service wrote back, still encoded.
                ErrorLog.WriteLog("WebServiceAPI-IntegralAdjustment", "result:" + retVal + ",hdr" + JSONSerializer.Serialize(skey) + ",cardInfo" + JSONSerializer.Serialize(sBufIn) + ",accInfo" + JSONSerializer.Serialize(accXml) + ",integralInfo" + JSONSerializer.Serialize(integralXml) + ",errMsg" + errMsg);

                if (retVal >= 0)
                {
                    // Clears the bill before GetCRMIntegral, which reaches the shared header
                    // through GetCRMAccInfoAndIntegral.
                    hdrObj.BillID = "";
                    // On success, the result is the member's new total across all organs (organ
                    // null), not the amount just adjusted.
                    return GetCRMIntegral(guestId, null, ref errMsg);
                }
                else
                {
                    string str = "请重新调用wucrmvalid方法获取动态密钥";
                    if (errMsg.Contains(str))
                    {
                        ErrorLog.WriteLog("webserviceapi-IntegralAdjustment-log-data(" + makeOrgan + "," + guestId + "," + billId + "," + JSONSerializer.Serialize(integralList) + "," + count + ",)" + retVal, errMsg);
                        VellelixValid(true); if (count == 0)
                        {
                            return IntegralAdjustment(makeOrgan, guestId, billId, integralList, ref  errMsg, count = count + 1);
                        }
                    }
                    return retVal;
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog.WriteLog("IntegralAdjustment-ex", ex.Message);
                // -2 separates exceptions from -1, which this method returns for a missing
                // credential.
                return -2;
            }  
        }


        #endregion

        #region "账户服务 [发放]"

        /// <summary>
        /// 优惠券发放
        /// </summary>
        public AccInfo CouponGrant(string actId, string makeOrgan, string cardId, decimal tokenBala, int tokenType, string billId, DateTime bgdate, DateTime enddate, ref string errMsg, string accId = "", int count = 0)
        {
            // An empty card id returns null and leaves errMsg untouched.
            if (string.IsNullOrEmpty(cardId)) return null;
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return null;
            }

            // Coupons are issued through the same save command as recharges, told apart by
            // CardPrimal being set to the coupon value below.
            hdrObj.Command = PACK_DEBIT_SAVE;
            hdrObj.BillID = billId;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);
            CardInfo cardInfo = new CardInfo();
            cardInfo.CardID = cardId;
            cardInfo.MakeOrgan = makeOrgan;
            cardInfo.CardPrimal = (int)CardPrimalType.优惠券充值;
            string cardXML = xmlBuild.StructToXmlString(cardInfo);
            string sBufIn = xmlBuild.Encode(cardXML);
            AccInfo acctInfo = new AccInfo();
            acctInfo.ActID = actId;
            // SellSum is set equal to the coupon amount, while CashBala stays 0.
            acctInfo.TokenBala = tokenBala;
            acctInfo.SellSum = tokenBala;
            acctInfo.CardFace = "";
            acctInfo.AccClass = 1;
            acctInfo.ShopType = 2;
            acctInfo.BeginDate = bgdate;
            acctInfo.EndDate = enddate;
            // An empty accId, the default, is sent as an empty element.
            acctInfo.AccID = accId;
            string accXML = "<account>" + xmlBuild.StructToXmlString(acctInfo) + "</account>";
            accXML = xmlBuild.Encode(accXML);
            string sBufOut2 = "";
            int retVal = VellelixPos(skey, ref sBufIn, ref accXML, ref sBufOut2, ref errMsg);
            if (retVal >= 0)
            {
                // Here the reply is parsed before PosConfirm, whereas CardRecharge confirms first.
                // The first account row is returned, or null for an empty list.
                List<AccInfo> accounts = (List<AccInfo>)xmlBuild.XmlStringToStruct(xmlBuild.Decode(accXML));
                vellelix.PosConfirm(skey, accXML);
                return accounts.FirstOrDefault();
            }
            else
            {
                string str = "请重新调用wucrmvalid方法获取动态密钥";
                if (errMsg.Contains(str))
                {
                    VellelixValid(true); if (count == 0)
                    {
                        return CouponGrant(actId, makeOrgan, cardId, tokenBala, tokenType, billId, bgdate, enddate, ref  errMsg, accId, count = count + 1);
                    }
                }
                // Every failure path returns null; the reason is only in errMsg.
                return null;
            }
        }
        #endregion
        #region "标记作废"

        /// <summary>
        /// 更新账户状态(作废或抵用)  
        /// </summary>
        /// <param name="accId">账户编号</param>
        /// <param name="stt">1-激活 2-作废</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public int UpdateAccState(string accId, int stt, ref string errMsg, int count = 0)
        {
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_CARD_ACC_FIX;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);
            AccInfo acc = new AccInfo();
            // Only AccID and AccState are set; per the parameter notes, stt is 1 to activate or 2
            // to void. All other AccInfo fields go out at their constructor defaults.
            acc.AccID = accId;
            acc.AccState = stt;
            StringBuilder sb = new StringBuilder();
            sb.Append(xmlBuild.StructToXmlString(acc));
            string accXML = "<account>" + sb.ToString() + "</account>";
            accXML = xmlBuild.Encode(accXML);
            string sBufOut = "";
            string sBufOut2 = "";
            int retVal = 0;
            try
            {
                // The card buffer passed here is the empty sBufOut, and the account buffer carries
                // the request.
                retVal = VellelixPos(skey, ref sBufOut, ref accXML, ref sBufOut2, ref errMsg);
                // Success here requires exactly 0, so a positive result falls through to the
                // stale-key check and is returned unchanged.
                if (retVal == 0)
                {
                    // errMsg is set to a success text, so callers receive a message on either
                    // outcome.
                    errMsg = "更新券状态成功";
                    CardInfo card = (CardInfo)xmlBuild.XmlStringToStruct(xmlBuild.Decode(sBufOut));
                    if (!String.IsNullOrEmpty(accXML))
                    {
                        var xml = xmlBuild.Decode(accXML);
                        var account = (List<AccInfo>)xmlBuild.XmlStringToStruct(xml);
                    }
                    if (!String.IsNullOrEmpty(sBufOut2))
                    {
                        var xml = xmlBuild.Decode(sBufOut2);
                        var sbufOut = (List<IntegralInfo>)xmlBuild.XmlStringToStruct(xml);
                    }
                }
                else
                {
                    string str = "请重新调用wucrmvalid方法获取动态密钥";
                    if (errMsg.Contains(str))
                    {
                        VellelixValid(true); if (count == 0)
                        {
                            return UpdateAccState(accId, stt, ref  errMsg, count = count + 1);
                        }
                    }
                }
                return retVal;
            }
            catch (Exception)
            {
                errMsg = "更新券状态失败";
                return -1;
            }
        }
        #endregion

        #region "104.经销商升级"

        /// <summary>
        /// 经销商升级
        /// </summary>
        /// <param name="cardIdIn">转入卡号</param>
        /// <param name="cardInOut">转出卡号</param>
        /// <param name="errMsg">result</param>
        /// <returns></returns>
        public int VellelixVipComb(string cardIdIn, string cardInOut, ref string errMsg, int count = 0)
        {
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }
            hdrObj.Command = PACK_VIP_COMB;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);
            CardInfo card = new CardInfo();
            // The outgoing card number goes into GuestID and the incoming one into CardID.
            card.GuestID = cardInOut;
            card.CardID = cardIdIn;
            string cardXML = xmlBuild.StructToXmlString(card);
            string sBufIn = xmlBuild.Encode(cardXML);
            string accXml = "";
            string integralXml = "";

            int retVal = VellelixPos(skey, ref sBufIn, ref accXml, ref integralXml, ref errMsg);
            if (retVal >= 0)
            {
                // Any non-negative service result becomes 0.
                return 0;
            }
            else
            {
                string str = "请重新调用wucrmvalid方法获取动态密钥";
                if (errMsg.Contains(str))
                {
                    VellelixValid(true); if (count == 0)
                    {
                        return VellelixVipComb(cardIdIn, cardInOut, ref  errMsg, count = count + 1);
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// 经销商单据回单
        /// </summary>
        /// <param name="id">单据编号</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public int VellelixBillVipComb(string id, string acc_id, ref string errMsg, int count = 0)
        {
            // Six positional strings are passed to VellelixBill; their order is part of the call,
            // with acc_id as the fifth entry. The literal values are passed as they stand.
            ArrayOfString verifyInfo = new ArrayOfString();
            verifyInfo.Add("up_vip_comb_zz");
            verifyInfo.Add("vip_comb_chi1");
            verifyInfo.Add("acc_id");
            verifyInfo.Add("comb_id");
            verifyInfo.Add(acc_id);
            verifyInfo.Add("0000");
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");
            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "服务器接入CRMWEB前置机时发生错误！";
                return -1;
            }
            // Command is 0 and the bill number goes in BillID. This call sends a string array
            // instead of encoded XML payloads.
            hdrObj.Command = 0;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            hdrObj.BillID = id;

            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);


            int retVal = Wucrmbill(skey, verifyInfo, ref errMsg);
            string str = "请重新调用wucrmvalid方法获取动态密钥";
            // errMsg is checked for null before looking for the stale-key phrase, unlike the other
            // retry checks in this class.
            if (retVal < 0 && errMsg != null && errMsg.Contains(str))
            {
                VellelixValid(true); if (count == 0)
                {
                    return VellelixBillVipComb(id, acc_id, ref  errMsg, count = count + 1);
                }
            }

            return retVal;

        }
        #endregion
        #endregion

        #region "私有方法"
        /// <summary>
        /// Shared query helper behind GetCardInfo, GetCRMAccInfo and GetCRMIntegralAll. Instruction
        /// becomes the header command, and query decides whether guestId is sent as CardFace (true)
        /// or GuestID (false). card, accList and integralList are replaced only when the service
        /// returns exactly 0 and the matching buffer is non-empty. It returns the service code, or
        /// -1 for a missing credential or any exception.
        /// </summary>
        private int GetCRMAccInfoAndIntegral(string guestId, int Instruction, ref CardInfo card, ref List<AccInfo> accList, ref List<IntegralInfo> integralList, ref string errMsg, bool query = false, int count = 0)
        {
            hdrObj.Credential = string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")) ? VellelixValid(false) : CacheHelper.Get<string>("Credential");

            if (string.IsNullOrEmpty(hdrObj.Credential))
            {
                errMsg = "加密字获取失败";
                return -1;
            }

            hdrObj.Command = Instruction;
            hdrObj.PosType = 3;
            hdrObj.ShopType = 1;
            string hdrXML = xmlBuild.StructToXmlString(hdrObj);
            string skey = xmlBuild.Encode(hdrXML);

            CardInfo cardinfo = new CardInfo();
            if (query)
            {
                cardinfo.CardFace = guestId;
            }
            else
            {
                cardinfo.GuestID = guestId;
            }
            string cardXML = xmlBuild.StructToXmlString(cardinfo);
            string sBufIn = xmlBuild.Encode(cardXML);
            string accXml = "";
            string integralXml = "";
            try
            {
                int retVal = VellelixPos(skey, ref sBufIn, ref accXml, ref integralXml, ref errMsg);
                if (retVal == 0)
                {
                    string tempCrdXml = xmlBuild.Decode(sBufIn);
                    // Decoded text can carry characters after the final closing tag, so everything
                    // after the last '>' is cut before parsing. For example, "<card>...</card>xy"
                    // becomes "<card>...</card>".
                    if (tempCrdXml.LastIndexOf('>') != tempCrdXml.Length - 1)
                    {
                        ErrorLog.WriteLog("GetCRMAccInfoAndIntegral-tempCrdXml-1", tempCrdXml);
                        tempCrdXml = tempCrdXml.Substring(0, tempCrdXml.LastIndexOf('>') + 1);
                        ErrorLog.WriteLog("GetCRMAccInfoAndIntegral-tempCrdXml-2", tempCrdXml);
                    }
                    ErrorLog.WriteLog("GetCRMAccInfoAndIntegral-tempCrdXml", tempCrdXml);
                    try
                    {
                        // A parse failure is rethrown with a readable message, but the outer catch
                        // then replaces errMsg with its own fixed text, and that text is what
                        // callers see.
                        card = (CardInfo)xmlBuild.XmlStringToStruct(tempCrdXml);
                    }
                    catch (Exception)
                    {
                        ErrorLog.WriteLog("GetCRMAccInfoAndIntegral-tempCrdXml", tempCrdXml);
                        errMsg = "转换会员信息失败,请检查会员信息格式!";
                        throw new Exception(errMsg);

                    }
                    // An empty buffer means no accounts or points came back, so the caller's list
                    // keeps its initial value. The same trailing-text trim is applied before
                    // parsing.
                    if (!String.IsNullOrEmpty(accXml))
                    {
                        var xmltemp = xmlBuild.Decode(accXml);
                        if (xmltemp.LastIndexOf('>') != xmltemp.Length - 1)
                        {
                            xmltemp = xmltemp.Substring(0, xmltemp.LastIndexOf('>') + 1);
                        }
                        accList = (List<AccInfo>)xmlBuild.XmlStringToStruct(xmltemp);
                    }
                    if (!String.IsNullOrEmpty(integralXml))
                    {
                        var xmltemp = xmlBuild.Decode(integralXml);
                        if (xmltemp.LastIndexOf('>') != xmltemp.Length - 1)
                        {
                            xmltemp = xmltemp.Substring(0, xmltemp.LastIndexOf('>') + 1);
                        }
                        integralList = (List<IntegralInfo>)xmlBuild.XmlStringToStruct(xmltemp);
                    }
                }
                // The stale-key check runs whatever retVal was. A retry passes the same ref
                // targets, so the second attempt fills them.
                string str = "请重新调用wucrmvalid方法获取动态密钥";
                if (errMsg.Contains(str))
                {
                    VellelixValid(true); if (count == 0)
                    {
                        return GetCRMAccInfoAndIntegral(guestId, Instruction, ref  card, ref  accList, ref  integralList, ref  errMsg, query, count = count + 1);
                    }
                }
                return retVal;
            }
            catch (Exception ex)
            {
                ErrorLog.WriteLog("GetCRMAccInfoAndIntegral-Exception", JSONSerializer.Serialize(ex));
                errMsg = "获取信息失败";
                return -1;
            }
        }

        /// <summary>
        /// Every payload call goes through here, and the service rewrites the three payload strings
        /// in place. A transport or service exception becomes -1 with a generic message, so callers
        /// only need to read the return code and errMsg.
        /// </summary>
        private int VellelixPos(string hdr, ref string cardInfo, ref string accInfo, ref string integralInfo, ref string errMsg)
        {
            try
            {
                return vellelix.VellelixPos(hdr, ref cardInfo, ref accInfo, ref integralInfo, ref errMsg);
            }
            catch (Exception)
            {
                errMsg = "操作异常";
                return -1;
            }
        }

        /// <summary>
        /// Same exception-to-minus-one rule, applied to the bill call.
        /// </summary>
        private int Wucrmbill(string hdr, ArrayOfString verifyInfo, ref string errMsg)
        {
            try
            {
                return vellelix.VellelixBill(hdr, verifyInfo, ref errMsg);
            }
            catch (Exception)
            {
                errMsg = "操作异常";
                return -1;
            }
        }

        /// <summary>
        /// Replaces the credential value in either an XML element or a JSON property with three
        /// asterisks, keeping the opening tag or key. The value is taken as everything up to the
        /// next '&lt;' or '"'. For example, "&lt;Credential&gt;abc&lt;/Credential&gt;" becomes
        /// "&lt;Credential&gt;***&lt;/Credential&gt;". Null or empty input is returned unchanged.
        /// </summary>
        private static string MaskCredential(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return xml;
            return System.Text.RegularExpressions.Regex.Replace(xml, "(<Credential>|\"Credential\":\")[^<\"]*", "$1***");
        }

        /// <summary>
        /// The lock object is static and shared by all instances, so only one login runs at a time
        /// across the process, even though each instance has its own hdrObj.
        /// </summary>
        private static object obj = new object();//线程安全
        /// <summary>
        /// Returns a credential, logging in only when forced or when the cache holds none. A
        /// successful login caches the returned credential under "Credential" with the value 100
        /// passed to CacheHelper.Insert. Any failure caches an empty string and returns "", which
        /// callers treat as missing, so the next call tries again.
        /// </summary>
        private string VellelixValid(bool isNotFromCache = false)
        {
            lock (obj)
            {
                // The cache is read again inside the lock. A thread that waited while another
                // thread logged in then uses that credential instead of logging in again, unless
                // it was forced.
                if (isNotFromCache || string.IsNullOrEmpty(CacheHelper.Get<string>("Credential")))
                {
                    hdrObj.Command = 0;
                    hdrObj.PosType = 3;
                    hdrObj.ShopType = 1;
                    // The login header carries the configured password in its Credential field.
                    // The caller replaces this on hdrObj when it assigns the returned credential.
                    hdrObj.Credential = ConfigManage.GetAppSetting("crmPwd", null);

                    string hdrXML = xmlBuild.StructToXmlString(hdrObj);
                    string skey = xmlBuild.Encode(hdrXML);

                    try
                    {
                        // The service rewrites skey with an encoded reply header whose Credential
                        // holds the new dynamic key. The first argument 2 is passed as is.
                        int result = vellelix.VellelixValid(2, ref skey);
                        if (result == 0)
                        {
                            HDR rethdr = (HDR)xmlBuild.XmlStringToStruct(xmlBuild.Decode(skey));
                            CacheHelper.Insert("Credential", rethdr.Credential, 100);
                            return rethdr.Credential;
                        }
                        else
                        {
                            string errInfo = "";
                            // Maps login result codes to messages for the log only; the caller
                            // just sees an empty string. Codes -10, -11, -13 and -14 share one
                            // message.
                            switch (result)
                            {
                                case -1: errInfo = "数据格式错误"; break;
                                case -2: errInfo = "前置机执行错误"; break;
                                case -3: errInfo = "非本企业的终端"; break;
                                case -4: errInfo = "终端不存在"; break;
                                case -5: errInfo = "终端验证失败"; break;
                                case -6: errInfo = "操作员不存在或密码错误"; break;
                                case -10:
                                case -11:
                                case -13:
                                case -14: errInfo = "服务器配置不正确"; break;
                                case -12: errInfo = "加密锁读取失败"; break;
                                default: errInfo = "其他异常"; break;
                            }
                            // The login header holds the configured password, so it is masked
                            // before being logged.
                            Common.ErrorLog.WriteLog("webserviceapi-wucrmvalid-hdrXML", MaskCredential(hdrXML));
                            Common.ErrorLog.WriteLog("WebServiceAPI.VellelixValid", "获取加密字发生异常：" + errInfo);
                            CacheHelper.Insert("Credential", "", 100);
                            return "";
                        }
                    }
                    catch (Exception)
                    {
                        CacheHelper.Insert("Credential", "", 100);
                        return "";
                    }
                }
                else return CacheHelper.Get<string>("Credential");
            }
        }
        #endregion

        #region 短信邮件接口

        #region "短信发送"

        public bool SendSMS(string mobile, string content, ref string msg)
        {
            // Builds an SMS with the configured account values and a generated serial number, then
            // sends it through the other overload.
            SMS sms = new SMS { CONTENT = content, MOBILE = mobile };

            return SendSMS(sms, ref msg);
        }

        public bool SendSMS(SMS sms, ref string msg)
        {
            try
            {

                // Only company id, password, mobile, content and send time are passed to
                // BatchSend; user name, serial number, method and the other fields are not. The
                // default empty SEND_TIME is passed as is.
                int retcode =linkSmsClient.BatchSend(sms.CO_ID, sms.PWD, sms.MOBILE, sms.CONTENT, "", sms.SEND_TIME);
                // Any non-negative return code counts as sent, and any exception counts as failed.
                msg = retcode >= 0 ? "短信发送成功" : "短信发送失败";

                return retcode >= 0 ? true : false;
            }
            catch (Exception)
            {
                msg = "短信发送失败";
                return false;
            }
        }

        #endregion


        #endregion

        #region "类型转换"

        /// <summary>
        /// Converts the four payload types to XML and back, and encodes or decodes through Global.
        /// Serialization walks the public properties generically, while parsing names each element
        /// explicitly, so a new property must also be added to the parse switch to be read back.
        /// </summary>
        public class VelleLixXMLBuilder
        {
            /// <summary>
            /// Writes &lt;hdr&gt;&lt;row&gt;...&lt;/row&gt;&lt;/hdr&gt; with one element per public
            /// HDR property, in the order reflection returns them. Each value goes through
            /// Convert.ToString and SecurityElement.Escape, so &amp;, &lt;, &gt;, quotes and
            /// apostrophes cannot break the markup. Null strings become empty elements, and
            /// DateTime values use the current culture's format.
            /// </summary>
            public string StructToXmlString(HDR hdr)
            {
                StringBuilder string_xml = new StringBuilder();
                string_xml.Append("<hdr>");
                string_xml.Append("<row>");

                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(HDR).GetProperties())
                {
                    string_xml.Append("<" + propertyInfo.Name + ">");
                    string_xml.Append(System.Security.SecurityElement.Escape(Convert.ToString(propertyInfo.GetValue(hdr, null))));
                    string_xml.Append("</" + propertyInfo.Name + ">");
                }

                string_xml.Append("</row>");
                string_xml.Append("</hdr>");

                return string_xml.ToString().Trim();
            }

            /// <summary>
            /// Same shape as the header, under a card root.
            /// </summary>
            public string StructToXmlString(CardInfo cardInfo)
            {
                StringBuilder string_xml = new StringBuilder();

                string_xml.Append("<card>");
                string_xml.Append("<row>");
                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(CardInfo).GetProperties())
                {

                    string_xml.Append("<" + propertyInfo.Name + ">");
                    string_xml.Append(System.Security.SecurityElement.Escape(Convert.ToString(propertyInfo.GetValue(cardInfo, null))));
                    string_xml.Append("</" + propertyInfo.Name + ">");
                }
                string_xml.Append("</row>");
                string_xml.Append("</card>");

                return string_xml.ToString().Trim();
            }

            /// <summary>
            /// Emits only a row element without a root; callers wrap one or more rows in
            /// &lt;account&gt;.
            /// </summary>
            public string StructToXmlString(AccInfo accInfo)
            {
                StringBuilder string_xml = new StringBuilder();

                string_xml.Append("<row>");
                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(AccInfo).GetProperties())
                {
                    string_xml.Append("<" + propertyInfo.Name + ">");
                    string_xml.Append(System.Security.SecurityElement.Escape(Convert.ToString(propertyInfo.GetValue(accInfo, null))));
                    string_xml.Append("</" + propertyInfo.Name + ">");
                }
                string_xml.Append("</row>");

                return string_xml.ToString().Trim();
            }

            /// <summary>
            /// Emits only a row, which callers wrap in &lt;integral&gt;. Resume and Sumprice are
            /// written even though the parser below reads only Organ, ShopType and Integral.
            /// </summary>
            public string StructToXmlString(IntegralInfo integralInfo)
            {
                StringBuilder string_xml = new StringBuilder();

                string_xml.Append("<row>");
                foreach (System.Reflection.PropertyInfo propertyInfo in typeof(IntegralInfo).GetProperties())
                {
                    string_xml.Append("<" + propertyInfo.Name + ">");
                    string_xml.Append(System.Security.SecurityElement.Escape(Convert.ToString(propertyInfo.GetValue(integralInfo, null))));
                    string_xml.Append("</" + propertyInfo.Name + ">");
                }
                string_xml.Append("</row>");

                return string_xml.ToString().Trim();
            }

            /// <summary>
            /// Parses by the root element's name, compared case-insensitively. hdr and card read
            /// the children of the first child element, while account and integral collect every
            /// row child into a list. An unknown root gives null, unknown child elements are
            /// skipped, and callers cast the result to the type they expect. The input must not be
            /// null, because it is trimmed first.
            /// </summary>
            public object XmlStringToStruct(string xml)
            {
                object struct_obj = null;
                if (string.IsNullOrEmpty(xml.Trim()))
                    return null;

                XmlDocument doc = new XmlDocument();
                // Setting XmlResolver to null stops LoadXml from fetching external resources named
                // in the document.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                XmlNode node = doc.DocumentElement;

                string nodeName = node.Name.ToLower().Trim();
                switch (nodeName)
                {
                    case "hdr":
                        {
                            HDR hdr = new HDR();
                            // Only ChildNodes[0] is read, so a header with several rows keeps just
                            // the first. A header with no filled row returns null.
                            if (node.HasChildNodes && node.ChildNodes[0].HasChildNodes)
                            {
                                for (int i = 0; i < node.ChildNodes[0].ChildNodes.Count; i++)
                                {
                                    string value = node.ChildNodes[0].ChildNodes[i].InnerText.Trim();
                                    switch (node.ChildNodes[0].ChildNodes[i].Name.ToLower().Trim())
                                    {
                                        case "command":
                                            hdr.Command = Convert.ToInt32(value);
                                            break;

                                        case "postype":
                                            hdr.PosType = Convert.ToInt32(value);
                                            break;

                                        case "corpid":
                                            hdr.CorpID = value;
                                            break;

                                        case "organ":
                                            hdr.Organ = value;
                                            break;

                                        case "shoptype":
                                            hdr.ShopType = Convert.ToInt32(value);
                                            break;

                                        case "posid":
                                            hdr.PosID = value;
                                            break;

                                        case "receid":
                                            hdr.ReceID = value;
                                            break;

                                        case "billid":
                                            hdr.BillID = value;
                                            break;

                                        case "curtime":
                                            // Empty date values are skipped and the field keeps
                                            // its default. Integer and decimal elements have no
                                            // such guard, and an empty one throws FormatException
                                            // from Convert.
                                            if (string.IsNullOrEmpty(value))
                                                break;
                                            hdr.CurTime = Convert.ToDateTime(value);
                                            break;

                                        case "credential":
                                            hdr.Credential = value;
                                            break;

                                        case "keyid":
                                            hdr.KeyID = value;
                                            break;
                                    }
                                }

                                struct_obj = hdr;
                            }
                            else
                                struct_obj = null;
                        }
                        break;
                    case "card":
                        {
                            CardInfo card = new CardInfo();
                            // Same first-row rule as the header; element names outside this
                            // switch, such as UseMax casing variants, are matched
                            // case-insensitively.
                            if (node.HasChildNodes && node.ChildNodes[0].HasChildNodes)
                            {
                                for (int i = 0; i < node.ChildNodes[0].ChildNodes.Count; i++)
                                {
                                    string value = node.ChildNodes[0].ChildNodes[i].InnerText.Trim();
                                    switch (node.ChildNodes[0].ChildNodes[i].Name.ToLower().Trim())
                                    {
                                        case "cardid":
                                            card.CardID = value;
                                            break;

                                        case "makeorgan":
                                            card.MakeOrgan = value;
                                            break;

                                        case "cardtype":
                                            card.CardType = value;
                                            break;

                                        case "cardface":
                                            card.CardFace = value;
                                            break;

                                        case "guestid":
                                            card.GuestID = value;
                                            break;

                                        case "oldpwd":
                                            card.OldPwd = value;
                                            break;

                                        case "newpwd":
                                            card.NewPwd = value;
                                            break;

                                        case "cardstate":
                                            card.CardState = Convert.ToInt32(value);
                                            break;

                                        case "cardprimal":
                                            card.CardPrimal = Convert.ToInt32(value);
                                            break;

                                        case "usemax":
                                            card.UseMax = Convert.ToDecimal(value);
                                            break;

                                        case "startdate":
                                            if (string.IsNullOrEmpty(value))
                                                break;
                                            card.StartDate = Convert.ToDateTime(value);
                                            break;

                                        case "useorgan":
                                            card.UseOrgan = value;
                                            break;

                                        case "usepwd":
                                            card.UsePwd = Convert.ToInt32(value);
                                            break;
                                        case "phone":
                                            card.Phone = value;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                struct_obj = card;
                            }
                            else
                                struct_obj = null;
                        }
                        break;
                    case "account":
                        {
                            List<AccInfo> account = new List<AccInfo>();
                            if (node.HasChildNodes)
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    // Non-row children and empty rows are skipped. For example, an
                                    // account root with two filled rows and one empty row yields a
                                    // list of two.
                                    if (node.ChildNodes[i].Name.ToLower().Trim() == "row" && node.ChildNodes[i].HasChildNodes)
                                    {
                                        AccInfo acc = new AccInfo();
                                        for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                                        {
                                            string value = node.ChildNodes[i].ChildNodes[j].InnerText.Trim();

                                            switch (node.ChildNodes[i].ChildNodes[j].Name.ToLower().Trim())
                                            {
                                                case "accid":
                                                    acc.AccID = value;
                                                    break;

                                                case "cardface":
                                                    acc.CardFace = value;
                                                    break;

                                                case "guestid":
                                                    acc.GuestID = value;
                                                    break;

                                                case "acctype":
                                                    acc.AccType = Convert.ToInt32(value);
                                                    break;

                                                case "cashface":
                                                    acc.CashFace = Convert.ToDecimal(value);
                                                    break;

                                                case "cashbala":
                                                    acc.CashBala = Convert.ToDecimal(value);
                                                    break;

                                                case "tokenface":
                                                    acc.TokenFace = Convert.ToDecimal(value);
                                                    break;

                                                case "tokenbala":
                                                    acc.TokenBala = Convert.ToDecimal(value);
                                                    break;

                                                case "sellsum":
                                                    acc.SellSum = Convert.ToDecimal(value);
                                                    break;

                                                case "actid":
                                                    acc.ActID = value;
                                                    break;

                                                case "usesave":
                                                    acc.UseSave = Convert.ToDecimal(value);
                                                    break;

                                                case "begindate":
                                                    if (string.IsNullOrEmpty(value))
                                                        break;
                                                    acc.BeginDate = Convert.ToDateTime(value);
                                                    break;

                                                case "enddate":
                                                    if (string.IsNullOrEmpty(value))
                                                        break;
                                                    acc.EndDate = Convert.ToDateTime(value);
                                                    break;

                                                case "tstate":
                                                    acc.TState = Convert.ToInt32(value);
                                                    break;

                                                case "ifinvoice":
                                                    acc.IfInvoice = Convert.ToInt32(value);
                                                    break;

                                                case "accstate":
                                                    acc.AccState = Convert.ToInt32(value);
                                                    break;

                                                case "organid":
                                                    acc.OrganID = value;
                                                    break;

                                                case "useorgan":
                                                    acc.UseOrgan = value;
                                                    break;

                                                case "lastdate":
                                                    acc.LastDate = value;
                                                    break;

                                                case "companyid":
                                                    acc.CompanyID = value;
                                                    break;

                                                case "shoptype":
                                                    acc.ShopType = Convert.ToInt32(value);
                                                    break;

                                                case "accclass":
                                                    acc.AccClass = Convert.ToInt32(value);
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }
                                        account.Add(acc);
                                    }
                                }

                                struct_obj = account;
                            }
                            else
                                struct_obj = null;
                        }
                        break;

                    case "integral":
                        {
                            List<IntegralInfo> IntegralInfo = new List<IntegralInfo>();
                            if (node.HasChildNodes)
                            {
                                for (int i = 0; i < node.ChildNodes.Count; i++)
                                {
                                    // Same row filter as accounts. Each filled row becomes one
                                    // IntegralInfo with only Organ, ShopType and Integral read.
                                    if (node.ChildNodes[i].Name.ToLower().Trim() == "row" && node.ChildNodes[i].HasChildNodes)
                                    {
                                        IntegralInfo Integral = new IntegralInfo();
                                        for (int j = 0; j < node.ChildNodes[i].ChildNodes.Count; j++)
                                        {
                                            string value = node.ChildNodes[i].ChildNodes[j].InnerText.Trim();
                                            switch (node.ChildNodes[i].ChildNodes[j].Name.ToLower().Trim())
                                            {
                                                case "organ":
                                                    Integral.Organ = value;
                                                    break;

                                                case "shoptype":
                                                    Integral.ShopType = Convert.ToInt32(value);
                                                    break;

                                                case "integral":
                                                    Integral.Integral = Convert.ToDecimal(value);
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }
                                        IntegralInfo.Add(Integral);
                                    }
                                }

                                struct_obj = IntegralInfo;
                            }
                            else
                                struct_obj = null;
                        }
                        break;
                    default:
                        struct_obj = null;
                        break;
                }
                // Every parsed object is logged as JSON with any credential masked, including null
                // results.
                ErrorLog.WriteLog("XmlStringToStruct-obj ", MaskCredential(JSONSerializer.Serialize(struct_obj)));
                return struct_obj;
            }

            public string Decode(string source)
            {
                // Empty or whitespace-only input returns an empty string without calling Global;
                // null input throws on Trim.
                if (string.IsNullOrEmpty(source.Trim()))
                    return "";

                return Global.Base64DeCode(source);
            }

            public string Encode(string source)
            {
                // Mirrors Decode: empty or whitespace-only text is returned as an empty string
                // rather than encoded.
                if (string.IsNullOrEmpty(source.Trim()))
                    return "";

                return Global.Base64EnCode(source);
            }
        }

        #endregion

        /// <summary>
        /// Header sent with every call. Four properties (CorpID, Organ, PosID and ReceID) return
        /// configuration values from their getters and ignore what was set, so serialization always
        /// sends the configured values.
        /// </summary>
        public class HDR
        {
            #region "属性"

            private int command;
            private int posType;
            private string corpID;
            private string organ;
            private int shopType;
            private string posID;
            private string billID;
            private string receID;
            private DateTime curTime;
            private string credential;
            private string keyID;
            private int op;
            #endregion

            #region "属性"

            /// <summary>
            /// 功能号
            /// </summary>
            public int Command
            {
                get { return command; }
                set { command = value; }
            }
            /// <summary>
            /// 终端类型
            /// </summary>
            public int PosType
            {
                get { return posType; }
                set { posType = value; }
            }
            /// <summary>
            /// 企业标识
            /// </summary>
            public string CorpID
            {
                // Returns the crmCorpId setting on every read; the value stored by the setter is
                // never returned.
                get { return ConfigManage.GetAppSetting("crmCorpId", null); }
                set { corpID = value; }
            }
            /// <summary>
            /// 自然机构代码
            /// </summary>
            public string Organ
            {
                get { return ConfigManage.GetAppSetting("crmOrgan", null); }
                set { organ = value; }
            }
            /// <summary>
            /// 门店类型
            /// </summary>
            public int ShopType
            {
                get { return shopType; }
                set { shopType = value; }
            }
            /// <summary>
            /// POS机号
            /// 为线上为线上POS号或门店所在地地区代码
            /// </summary>
            public string PosID
            {
                get { return ConfigManage.GetAppSetting("crmPosId", null); }
                set { posID = value; }
            }
            /// <summary>
            /// 小票流水
            /// </summary>
            public string BillID
            {
                get { return billID; }
                set { billID = value; }
            }
            /// <summary>
            /// 接口账号：接口账号区分每个调用系统方:hdr节点中的receid客户端实现可以不写此字段，交互平台根据机构自动填充 , 并在server.webconfig做相关配置
            /// </summary>
            public string ReceID
            {
                get { return ConfigManage.GetAppSetting("crmLoginName", null); }
                set { receID = value; }
            }
            /// <summary>
            /// POS时间
            /// </summary>
            public DateTime CurTime
            {
                // CurTime starts at DateTime.MinValue, and none of the request methods here set
                // it, so that is the value they serialize.
                get { return curTime; }
                set { curTime = value; }
            }
            /// <summary>
            /// 加密字
            /// </summary>
            public string Credential
            {
                get { return credential; }
                set { credential = value; }
            }
            /// <summary>
            /// 机构代码 key
            /// </summary>
            public string KeyID
            {
                get { return keyID; }
                set { keyID = value; }
            }
            /// <summary>
            /// 操作员（针对于店员服务时）
            /// </summary>
            public int Op
            {
                get { return op; }
                set { op = value; }
            }
            #endregion
        }

        /// <summary>
        /// 会员卡信息
        /// </summary>
        public class CardInfo
        {
            private string cardID;          //卡号，如果是会员登记功能，此处传入会员卡号或手机号
            private string makeOrgan;       //制卡机构
            private string cardType;        //卡类别
            private string cardFace;        //会员卡外形代号，如果是会员登记功能或资料完善，此处传入手机号
            private string guestID;         //会员代码
            private string oldPwd;          //原密码
            private string newPwd;			//新密码
            private int cardState;			//卡状态
            private int cardPrimal;			//卡原始标志
            private decimal useMax;			//卡最大使用额度
            private DateTime startDate;		//领用日期
            private string useOrgan;		//可用机构代码
            private int usePwd;				//服务密码状态
            private string phone;

            /// <summary>
            /// All strings start empty and all numbers at 0, so unset fields serialize as empty or
            /// zero elements rather than being left out.
            /// </summary>
            public CardInfo()
            {
                cardID = "";
                makeOrgan = "";
                cardType = "";
                cardFace = "";
                guestID = "";
                oldPwd = "";
                newPwd = "";
                cardState = 0;
                cardPrimal = 0;
                useMax = 0;
                useOrgan = "";
                usePwd = 0;
                // StartDate defaults to DateTime.MinValue.
                startDate = new DateTime();
                phone="";
            }

            public string CardID
            {
                get { return cardID; }
                set { cardID = value; }
            }
            public string MakeOrgan
            {
                get { return makeOrgan; }
                set { makeOrgan = value; }
            }
            public string CardType
            {
                get { return cardType; }
                set { cardType = value; }
            }
            public string CardFace
            {
                get { return cardFace; }
                set { cardFace = value; }
            }
            public string GuestID
            {
                get { return guestID; }
                set { guestID = value; }
            }
            public string OldPwd
            {
                get { return oldPwd; }
                set { oldPwd = value; }
            }
            public string NewPwd
            {
                get { return newPwd; }
                set { newPwd = value; }
            }
            public int CardState
            {
                get { return cardState; }
                set { cardState = value; }
            }
            public int CardPrimal
            {
                get { return cardPrimal; }
                set { cardPrimal = value; }
            }
            public decimal UseMax
            {
                get { return useMax; }
                set { useMax = value; }
            }
            public DateTime StartDate
            {
                get { return startDate; }
                set { startDate = value; }
            }
            public int UsePwd
            {
                get { return usePwd; }
                set { usePwd = value; }
            }
            public string UseOrgan
            {
                get { return useOrgan; }
                set { useOrgan = value; }
            }
            public string Phone
            {
                get { return phone; }
                set { phone = value; }
            }
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        public class AccInfo
        {
            private string accID;			//余额表编号
            private string cardFace;		//会员卡外形代锅
            private string guestID;			//对应的会员系统代码
            private int accType;			//账户类型
            private decimal cashFace;		//面值-现金账户明细、账户级才有
            private decimal cashBala;		//现金账户明细余额或储值账户
            private decimal tokenFace;		//可抵用账户券面额
            private decimal tokenBala;		//可抵用账户券余额
            private decimal sellSum;		//实售金额，此笔储值卡/优惠券收的费用，一般情况下SELLSUM=cashBala + TokenBala 某些情况下基于PACK_DEBIT_SAVE，SELLSUM不等于另两个字段值
            private string actID;			//储值卡/优惠券活动代码
            private decimal useSave;		//已消费的储值
            private DateTime beginDate;		//可用的起始日期
            private DateTime endDate;		//可用的终止日期
            private int tState;				//操作方式
            private int ifInvoice;			//能否开发票
            private int accState;			//卡状态
            private string organID;			//发生机构
            /// <summary>
            /// Backing field for RelOrgan. Among the methods shown, only CardRecharge sets it, and
            /// the parser does not read it back.
            /// </summary>
            private string relorgan;        //发生机构
            private string useOrgan;		//可用机构
            private string lastDate;		//操作时间
            private string companyID;		//保留
            private int shopType;			//门店类型
            private int accClass;			//账户类型1-单张使用型
            private string remark;			//备注

            /// <summary>
            /// Strings start empty and numbers at 0, so every request sends the full set of account
            /// elements.
            /// </summary>
            public AccInfo()
            {
                accID = "";
                cardFace = "";
                guestID = "";
                accType = 0;
                cashFace = 0;
                cashBala = 0;
                tokenFace = 0;
                tokenBala = 0;
                sellSum = 0;
                actID = "";
                useSave = 0;
                tState = 0;
                ifInvoice = 0;
                accState = 0;
                organID = "";
                useOrgan = "";
                lastDate = "";
                beginDate = new DateTime();
                // EndDate defaults to a fixed far-future value and BeginDate to DateTime.MinValue.
                // Requests that do not set dates send this wide range.
                endDate = new DateTime(2099, 12, 30);
                companyID = "";
                shopType = 0;
                accClass = 0;
                remark = "";
                relorgan = "";
            }

            public string AccID
            {
                get { return accID; }
                set { accID = value; }
            }
            public string CardFace
            {
                get { return cardFace; }
                set { cardFace = value; }
            }
            public string GuestID
            {
                get { return guestID; }
                set { guestID = value; }
            }
            public int AccType
            {
                get { return accType; }
                set { accType = value; }
            }
            public decimal CashFace
            {
                get { return cashFace; }
                set { cashFace = value; }
            }
            /// <summary>
            /// 现金账户明细余额或储值账户
            /// </summary>
            public decimal CashBala
            {
                get { return cashBala; }
                set { cashBala = value; }
            }
            public decimal TokenFace
            {
                get { return tokenFace; }
                set { tokenFace = value; }
            }
            public decimal TokenBala
            {
                get { return tokenBala; }
                set { tokenBala = value; }
            }
            public decimal SellSum
            {
                get { return sellSum; }
                set { sellSum = value; }
            }
            public string ActID
            {
                get { return actID; }
                set { actID = value; }
            }
            public decimal UseSave
            {
                get { return useSave; }
                set { useSave = value; }
            }
            public DateTime BeginDate
            {
                get { return beginDate; }
                set { beginDate = value; }
            }
            public DateTime EndDate
            {
                get { return endDate; }
                set { endDate = value; }
            }
            public int TState
            {
                get { return tState; }
                set { tState = value; }
            }
            public int IfInvoice
            {
                get { return ifInvoice; }
                set { ifInvoice = value; }
            }
            public int AccState
            {
                get { return accState; }
                set { accState = value; }
            }
            public string OrganID
            {
                get { return organID; }
                set { organID = value; }
            }
            public string UseOrgan
            {
                get { return useOrgan; }
                set { useOrgan = value; }
            }
            public string LastDate
            {
                get { return lastDate; }
                set { lastDate = value; }
            }
            public string CompanyID
            {
                get { return companyID; }
                set { companyID = value; }
            }
            public int ShopType
            {
                get { return shopType; }
                set { shopType = value; }
            }
            public int AccClass
            {
                get { return accClass; }
                set { accClass = value; }
            }
            public string Remark
            {
                get { return remark; }
                set { remark = value; }
            }
            public string RelOrgan
            {
                get { return relorgan; }
                set { relorgan = value; }
            }
        }

        /// <summary>
        /// 积分信息
        /// </summary>
        public class IntegralInfo
        {
            private string organ;	//机构代码
            private int shopType;	//门店类型  门店类型：1－线上，2－线下  3-酒店
            private decimal integral;//积分
            private string resume;
            private decimal sumprice;     
            /// <summary>
            /// resume is left null and sumprice 0; a null Resume serializes as an empty element.
            /// </summary>
            public IntegralInfo()
            {
                organ = "";
                shopType = 0;
                integral = 0;
            }

            /// <summary>
            /// 机构代码
            /// </summary>
            public string Organ
            {
                get { return organ; }
                set { organ = value; }
            }
            /// <summary>
            /// 门店类型  门店类型：1－线上，2－线下 3-酒店
            /// </summary>
            public int ShopType
            {
                get { return shopType; }
                set { shopType = value; }
            }
            /// <summary>
            /// 积分
            /// </summary>
            public decimal Integral
            {
                get { return integral; }
                set { integral = value; }
            }

            public String Resume
            {
                get { return resume; }
                set { resume = value; }
            }
            public Decimal Sumprice
            {
                get { return sumprice; }
                set { sumprice = value; }
            }
        }

        /// <summary>
        /// 全局常量
        /// </summary>
        public static class Global
        {
            /// <summary>
            /// Read once, when the class is first used, so configuration changes after that are not
            /// seen here.
            /// </summary>
            static public string LocalOrgan = ConfigManage.GetAppSetting("crmOrgan", null);

            /// <summary>
            /// 信息编码,将源信息加密成PCR兼容编码
            /// </summary>
            /// <param name="Message">源信息</param>
            /// <returns></returns>
            public static String Base64EnCode(String Message)
            {
                // The key is read from BASE64_KEY on every call and passed to DESEncrypt with
                // Encoding.Default, so the text bytes depend on the machine's default code page.
                // Decoding must use the same key and encoding.
                string key = ConfigManage.GetAppSetting("BASE64_KEY", null);
                return DESEncrypt.EncryptByBase64(Message, key, Encoding.Default);
            }

            /// <summary>
            /// 信息解码,将PCR兼容编码 解密解码成源信息
            /// </summary>
            /// <param name="Message">PCR兼容编码</param>
            /// <returns></returns>
            public static string Base64DeCode(string Message)
            {
                // Mirror of Base64EnCode, with the same key setting and encoding.
                string key = ConfigManage.GetAppSetting("BASE64_KEY", null);
                return DESEncrypt.DecryptByBase64(Message, key, Encoding.Default);
            }

        }

        #region "短信服务"

        public class SMS
        {
            /// <summary>
            /// Read once at type initialization and copied into each new SMS by the constructor.
            /// </summary>
            private static string smsCoId = ConfigManage.GetAppSetting("smsCoId", null);
            private static string smsLoginName = ConfigManage.GetAppSetting("smsLoginName", null);
            private static string smsPwd = ConfigManage.GetAppSetting("smsPwd", null);

            #region "属性"

            private string co_id;           //公司编号
            private string user_name;       //登录名
            private string pwd;             //登录口令
            private string content;         //短信内容 (不得含有 &'"<>这几个符号，否则会导致设置数据失败，谨记!)
            private string mobile;          //电话号码
            private string serial_number;
            private string send_time;       //定时发送时间 (发送定时短信时有效，请在发送定时短信时，保证此时间是在20分钟以后。格式为：yyyy-MM-dd HH:mm:ss悟H )
            private string method;          //0为保留(不删除)1为删除，默认不删除
            private string other1;
            private string other2;
            private string other3;

            /// <summary>
            /// 短信对象构造方法
            /// </summary>
            public SMS()
            {
                co_id = smsCoId;
                user_name = smsLoginName;
                pwd = smsPwd;
                content = "";
                mobile = "";
                // Each SMS gets its own serial number at construction.
                serial_number = GetSerialNumber();
                send_time = "";
                method = "1";
                other1 = "";
                other2 = "";
                other3 = "";
            }

            /// <summary>
            /// Returns an 18-digit timestamp to ten-thousandths of a second followed by a two-digit
            /// random number from 10 to 98, giving 20 characters in all. A new Random is created on
            /// each call.
            /// </summary>
            private string GetSerialNumber()
            {
                Random r = new Random();
                int randomNo = r.Next(10, 99);
                return DateTime.Now.ToString("yyyyMMddHHmmssffff") + r.Next(10, 99).ToString();
            }

            /// <summary>
            /// 公司编号
            /// </summary>
            public string CO_ID
            {
                get { return co_id; }
                set { co_id = value; }
            }
            /// <summary>
            /// 登录名
            /// </summary>
            public string USER_NAME
            {
                get { return user_name; }
                set { user_name = value; }
            }
            /// <summary>
            /// 登录口令
            /// </summary>
            public string PWD
            {
                get { return pwd; }
                set { pwd = value; }
            }
            /// <summary>
            /// 短信内容 (不得含有 &'"<>这几个符号，否则会导致设置数据失败，谨记!)
            /// </summary>
            public string CONTENT
            {
                get { return content; }
                set { content = value; }
            }
            /// <summary>
            /// 电话号码
            /// </summary>
            public string MOBILE
            {
                get { return mobile; }
                set { mobile = value; }
            }
            public string SERIAL_NUMBER
            {
                get { return serial_number; }
                set { serial_number = value; }
            }
            /// <summary>
            /// 定时发送时间 (发送定时短信时有效，请在发送定时短信时，保证此时间是在20分钟以后。格式为：yyyy-MM-dd HH:mm:ss悟H )
            /// </summary>
            public string SEND_TIME
            {
                get { return send_time; }
                set { send_time = value; }
            }
            /// <summary>
            /// 0为保留(不删除)1为删除，默认不删除
            /// </summary>
            public string METHOD
            {
                get { return method; }
                set { method = value; }
            }
            /// <summary>
            /// 保留字段，预留接口
            /// </summary>
            public string OTHER1
            {
                get { return other1; }
                set { other1 = value; }
            }
            /// <summary>
            /// 保留字段，预留接口
            /// </summary>
            public string OTHER2
            {
                get { return other2; }
                set { other2 = value; }
            }
            /// <summary>
            /// 保留字段，预留接口
            /// </summary>
            public string OTHER3
            {
                get { return other3; }
                set { other3 = value; }
            }

            #endregion
        }

        #endregion

        #region 公共常量

        //判断实况有无错误 解码后 －1为数据格式错误；前置机执行错误；	－3为非本企业的终端；  －4：终端不存在；－5：终端验证失败；－6：操作员不存在或密码错误。  其他则为条目数


        #region 账户

        public const int PACK_RETURNS_WALLET = 72;

        /// <summary>
        /// 更新账户状态
        /// </summary>
        public const int PACK_CARD_ACC_FIX = 40;

        #endregion

        #region 会员账户

        /// <summary>
        /// 1.储值卡余额查询（线上余额，绑定手机号会一起查询，3线上,2线下）
        /// </summary>
        public const int PACK_DEBIT_CARD_SEARCH = 32;

        /// <summary>
        /// 2.储值卡消费
        /// </summary>
        public const int PACK_DEBIT_CONSUMPTION = 33;

        /// <summary>
        /// 3. 积分转储值
        /// </summary>
        public const int PACK_INTEGRAL_EXCHANGE = 34;

        /// <summary>
        /// 4.储值卡充值(线上，绑定手机号会一起充值，3代表线上)
        /// </summary>
        public const int PACK_DEBIT_SAVE = 35;

        /// <summary>
        /// 5.积分抵用
        /// </summary>
        public const int PACK_INTEGRAL_CONSUME = 36;

        /// <summary>
        /// 6.客户积分查询
        /// </summary>
        public const int PACK_GUEST_INTEGRAL_QUERY = 37;
        #endregion

        #region 会员信息

        /// <summary>
        /// 1.会员卡查询
        /// </summary>
        public const int PACK_VIP_CARD_SEARCH = 96;

        /// <summary>
        /// 2.会员修改密码
        /// </summary>
        public const int PACK_VIP_CARD_CHANGE_PSW = 98;

        /// <summary>
        /// 3.会员充值余额最大值检测
        /// </summary>
        public const int PACK_VIP_MAX_BUY = 99;

        /// <summary>
        /// 4.会员积分调分接口(客户端连接前置机.支持单据回单抵用优惠券的信息和积分信息)
        /// </summary>
        public const int PACK_VIP_INTEGRAL_CLIENT = 100;

        /// <summary>
        /// 5.会员积分调分接口(CRM连接CRMWEB前置机，仅支持积分信息，不支持积分抵用优惠券信息)
        /// </summary>
        public const int PACK_VIP_INTEGRAL_CRM = 101;

        /// <summary>
        /// 6.停车劵激活
        /// </summary>
        public const int PACK_GET_ELECTRIC_CARD = 102;

        /// <summary>
        /// 7.会员登记
        /// </summary>
        public const int PACK_GUEST_REG = 103;


        /// <summary>
        /// 8.经销商升级
        /// </summary>
        public const int PACK_VIP_COMB = 104;

        #endregion
        #endregion

        /// <summary>
        /// Command code in the same numbering as the PACK_ constants, for use in HDR.Command.
        /// </summary>
        public const int PACK_RECE_CHANGE_PSW = 128;//收银员修改密钥


    }
}
