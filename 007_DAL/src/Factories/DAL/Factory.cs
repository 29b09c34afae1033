/*
 * Builds the program's data-access objects: each static method creates a new concrete class from
 * the DAL namespace and returns it typed as the matching IDAL interface, so callers depend only on
 * the interface. The methods share no state and need no call order, and every call yields a fresh
 * instance.
 */
namespace DALFactory
{
    /// <summary>
    /// Declares no fields, so nothing has to be set up before any of its methods is called, and no
    /// call affects another.
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// Nothing is cached: two calls return two separate BaseDAL objects. Callers who need one
        /// object across several operations must keep the reference themselves.
        /// </summary>
        public static IDAL.IBaseDAL CreateBaseDAL()
        {
            return new DAL.BaseDAL();
        }
        /// <summary>
        /// 得到机构表数据访问类的一个实例
        /// </summary>
        public static IDAL.IOrganDAL CreateOrganDAL()
        {
            return new DAL.OrganDAL();
        }
        /// <summary>
        /// The return type is the interface. Swapping in another concrete class here only requires
        /// that class to implement ICommodityDAL.
        /// </summary>
        public static IDAL.ICommodityDAL CreateCommodityDAL()
        {
            return new DAL.CommodityDAL();
        }
        /// <summary>
        /// 返回分类表操作类
        /// </summary>
        public static IDAL.ICommSortDAL CreateCommSortDAL()
        {
            return new DAL.CommSortDAL();
        }
        /// <summary>
        /// 返回标签操作类
        /// </summary>
        public static IDAL.IMarkDAL CreateMarkDAL()
        {
            return new DAL.MarkDAL();
        }
        public static IDAL.ICommShopDAL CreateCommShopDAL()
        {
            return new DAL.CommShopDAL();
        }
        public static IDAL.ICommStockDAL CreateCommStockDAL()
        {
            return new DAL.CommStockDAL();
        }
        public static IDAL.IClientOrderDAL CreateClientOrderDAL()
        {
            return new DAL.ClientOrderDAL();
        }
        public static IDAL.ISaleServiceDAL CreateSaleServiceDAL()
        {
            return new DAL.SaleServiceDAL();
        }
        public static IDAL.ITokenInfoDAL CreateTokenInfoDAL()
        {
            return new DAL.TokenInfoDAL();
        }
        /// <summary>
        /// SellWasteAllDAL and SellWasteDayDAL each come from their own method. Replacing one
        /// implementation leaves the other unchanged.
        /// </summary>
        public static IDAL.ISellWasteAllDAL CreateSellWasteAllDAL()
        {
            return new DAL.SellWasteAllDAL();
        }
        public static IDAL.ISellWasteDayDAL CreateSellWasteDayDAL()
        {
            return new DAL.SellWasteDayDAL();
        }
        public static IDAL.IEbGuestBindDAL CreateEbGuestBindDAL()
        {
            return new DAL.EbGuestBindDAL();
        }
        public static IDAL.IVipCombDAL CreateVipCombDAL()
        {
            return new DAL.VipCombDAL();
        }
        public static IDAL.IAccountIntegralDAL CreateAccountIntegralDAL()
        {
            return new DAL.AccountIntegralDAL();
        }
        public static IDAL.IAccountdepositDAL CreateAccountdepositDAL()
        {
            return new DAL.AccountdepositDAL();
        }
        public static IDAL.IClientOrderPaymentDAL CreateClientOrderPaymentDAL()
        {
            return new DAL.ClientOrderPaymentDAL();
        }
        public static IDAL.IImportDAL CreateImportDAL()
        {
            return new DAL.ImportDAL();
        }
        public static IDAL.IGuestDAL CreateGuestDAL()
        {
            return new DAL.GuestDAL();
        }
        public static IDAL.IVipTypeDAL CreateVipTypeDAL()
        {
            return new DAL.VipTypeDAL();
        }
        public static IDAL.IVipMainDAL CreateVipMainDAL()
        {
            return new DAL.VipMainDAL();
        }
        public static IDAL.IVipTypeLevelDHDAL CreateVipTypeLevelDHDAL()
        {
            return new DAL.VipTypeLevelDHDAL();
        }
        public static IDAL.IStatisticalDAL CreateStatisticalDAL()
        {
            return new DAL.StatisticalDAL();
        }
        /// <summary>
        /// Unlike every other method here, this name lacks the Create prefix, so callers must call
        /// WeChatTransDAL() by exactly that name.
        /// </summary>
        public static IDAL.IWeChatTransDAL WeChatTransDAL()
        {
            return new DAL.WeChatTransDAL();
        }
    }
}
