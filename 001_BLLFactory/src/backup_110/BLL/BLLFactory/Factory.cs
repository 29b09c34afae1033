/*
 * Static creation methods that hand out business-logic objects typed only by their IBLL
 * interfaces, so callers compile against the interfaces while the concrete BLL classes are chosen
 * here. Each method calls a parameterless constructor of one concrete class and returns the new
 * object at once. The factory keeps no fields and no cache, so no call depends on an earlier one
 * and any order of calls works.
 */
using IBLL;
using BLL;

namespace BLLFactory
{
    /// <summary>
    /// Adding a business-logic type means adding a method here that pairs its IBLL interface with
    /// its BLL class; the return type is all callers see, so swapping the concrete class needs no
    /// change on their side.
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// A fresh object is built on every call, so two calls give two distinct instances and
        /// anything a caller stores on one is not seen through the other.
        /// </summary>
        public static IBaseBLL CreateBaseBLL()
        {
            BaseBLL baseBLL = new BaseBLL();
            return baseBLL;
        }
        public static IOrganBLL CreateOrganBLL()
        {
            OrganBLL organBLL = new OrganBLL();
            return organBLL;
        }
        public static ICommodityBLL CreateCommodityBLL()
        {
            CommodityBLL commodityBLL = new CommodityBLL();
            return commodityBLL;
        }
        public static ICommSortBLL CreateCommSortBLL()
        {
            CommSortBLL commSortBLL = new CommSortBLL();
            return commSortBLL;
        }

        public static IMarkBLL CreateMarkBLL()
        {
            MarkBLL markBLL = new MarkBLL();
            return markBLL;
        }

        public static ICommShopBLL CreateCommShopBLL()
        {
            CommShopBLL commShopBLL = new CommShopBLL();
            return commShopBLL;
        }

        public static ICommStockBLL CreateCommStockBLL()
        {
            CommStockBLL commStockBLL = new CommStockBLL();
            return commStockBLL;
        }

        public static IClientOrderBLL CreateClientOrderBLL()
        {
            ClientOrderBLL clientOrderBLL = new ClientOrderBLL();
            return clientOrderBLL;
        }

        public static ISaleServiceBLL CreateSaleServiceBLL()
        {
            SaleServiceBLL saleServiceBLL = new SaleServiceBLL();
            return saleServiceBLL;
        }

        public static ITokenInfoBLL CreateTokenInfoBLL()
        {
            TokenInfoBLL tokenInfoBLL = new TokenInfoBLL();
            return tokenInfoBLL;
        }

        public static ISellWasteAllBLL CreateSellWasteAllBLL()
        {
            SellWasteAllBLL sellWasteAllBLL = new SellWasteAllBLL();
            return sellWasteAllBLL;
        }

        public static ISellWasteDayBLL CreateSellWasteDayBLL()
        {
            SellWasteDayBLL sellWasteDayBLL = new SellWasteDayBLL();
            return sellWasteDayBLL;
        }
        /// <summary>
        /// Same pattern as the rest: a new EbGuestBindBLL is created and handed back as
        /// IEbGuestBindBLL.
        /// </summary>
        public static IEbGuestBindBLL CreateEbGuestBindBLL()
        {
            EbGuestBindBLL ebBindBLL = new EbGuestBindBLL();
            return ebBindBLL;
        }
        public static IVipCombBLL CreateVipCombBLL()
        {
            VipCombBLL vipCombBLL = new VipCombBLL();
            return vipCombBLL;
        }

        public static IAccountIntegralBLL CreateAccountIntegralBLL()
        {
            AccountIntegralBLL accountIntegralBLL = new AccountIntegralBLL();
            return accountIntegralBLL;
        }

        public static IAccountdepositBLL CreateAccountdepositBLL()
        {
            AccountdepositBLL accountdepositBLL = new AccountdepositBLL();
            return accountdepositBLL;
        }

        /// <summary>
        /// None of these methods catch anything, so an exception thrown by a constructor reaches
        /// the caller unchanged.
        /// </summary>
        public static IClientOrderPaymentBLL CreateClientOrderPaymentBLL()
        {
            ClientOrderPaymentBLL clientOrderPaymentBLL = new ClientOrderPaymentBLL();
            return clientOrderPaymentBLL;
        }

        public static IImportBLL CreateImportBLL()
        {
            ImportBLL importBLL = new ImportBLL();
            return importBLL;
        }

        public static IGuestBLL CreateGuestBLL()
        {
            GuestBLL guestBLL = new GuestBLL();
            return guestBLL;
        }

        public static IVipTypeBLL CreateVipTypeBLL()
        {
            VipTypeBLL vipTypeBLL = new VipTypeBLL();
            return vipTypeBLL;
        }

        public static IVipMainBLL CreateVipMainBLL()
        {
            VipMainBLL vipMainBLL = new VipMainBLL();
            return vipMainBLL;
        }

        public static IVipTypeLevelDHBLL CreateVipTypeLevelDHBLL()
        {
            VipTypeLevelDHBLL vipTypeLevelDHBLL = new VipTypeLevelDHBLL();
            return vipTypeLevelDHBLL;
        }



        public static IStatisticalBLL CreateStatisticalBLL()
        {
            StatisticalBLL statisticalBLL = new StatisticalBLL();
            return statisticalBLL;
        }

        /// <summary>
        /// Like the others it takes no arguments, so any setup the returned object needs must come
        /// from its own constructor or from later calls through the interface.
        /// </summary>
        public static IWeChatTransBLL CreateWeChatTransBLL()
        {
            WeChatTransBLL weChatTransBLL = new WeChatTransBLL();
            return weChatTransBLL;
        }


    }
}
