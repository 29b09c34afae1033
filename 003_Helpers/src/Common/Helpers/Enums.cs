namespace Common
{
    /// <summary>
    /// 账户类型
    /// </summary>
    public enum AccType
    {
        储值账户 = 4
    }

    /// <summary>
    /// 卡原始充值标志
    /// </summary>
    public enum CardPrimalType
    {
        优惠券充值 = 2
    }
}
