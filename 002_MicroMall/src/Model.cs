/*
 * Turns database rows into plain data objects for guest bindings, points, growth values, overdue
 * points, organisations and sales records, and also defines two value types, HDR and IntegralInfo,
 * that only carry parameters. Each constructor that takes an IDataReader copies named columns from
 * the row the reader is on. A column is read only when ModelHelper.HasColumn accepts its name and
 * its value is not DBNull. Anything skipped keeps the type default: null strings, zero numbers,
 * DateTime.MinValue. The caller owns the reader and must call Read before each constructor,
 * because nothing here moves, closes or disposes it. The types share no state.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Holds one binding row: the source id, the guest id, the bind date, an unbind flag with its
    /// date, and a card-nature number. Being [Serializable], all six auto-properties take part in
    /// runtime serialization, so renaming or retyping one changes the serialized shape.
    /// </summary>
    [Serializable]
    public class EbGuestBind
    {
        public EbGuestBind()
        { }
        #region Model

        /// <summary>
        /// 绑定来源
        /// </summary>
        public string appClient_ID { get; set; }
        /// <summary>
        /// 宾客编号
        /// </summary>
        public string guest_ID { get; set; }
        /// <summary>
        /// 绑定日期
        /// </summary>
        public DateTime bindDate { get; set; }
        /// <summary>
        /// Stored as a plain int from ISUNBIND. No values are interpreted in this class, so any
        /// meaning of the flag lives with the callers and the database.
        /// </summary>
        public int isUnBind { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when UNBINDDATE is missing or DBNull. A caller asking whether an
        /// unbind happened must compare with MinValue or use isUnBind, because this property can
        /// never be null.
        /// </summary>
        public DateTime unBindDate { get; set; }
        /// <summary>
        /// Filled from CARD_NATURE through Convert.ToInt32. It stays 0 when the column is absent or
        /// DBNull, which cannot be told apart from a stored 0.
        /// </summary>
        public int Card_Nature { get; set; }
        #endregion Model
        /// <summary>
        /// dateset->model
        /// </summary>
        /// <param name="reader"></param>
        public EbGuestBind(IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "APPCLIENT_ID") && reader["APPCLIENT_ID"] != DBNull.Value)
            {
                // Every column uses the same guard. The && short-circuits, so the indexer is
                // reached only after ModelHelper.HasColumn returns true, and the DBNull test keeps
                // Convert from receiving a database null. The blocks are independent: their order
                // does not matter, and a missing column never stops the ones after it.
                this.appClient_ID = Convert.ToString(reader["APPCLIENT_ID"]); 
            }     
            if (ModelHelper.HasColumn(reader, "GUEST_ID") && reader["GUEST_ID"] != DBNull.Value)
            {
                // Convert.ToString turns a numeric GUEST_ID into its current-culture text. An
                // empty string stored in the database stays empty rather than becoming null.
                this.guest_ID = Convert.ToString(reader["GUEST_ID"]); 
            }     
            if (ModelHelper.HasColumn(reader, "BINDDATE") && reader["BINDDATE"] != DBNull.Value)
            {
                // Convert.ToDateTime passes a DateTime value through unchanged. If the provider
                // returns the column as a string, it is parsed with the current culture, and an
                // unparseable value throws FormatException, which aborts the whole constructor and
                // leaves no object.
                this.bindDate = Convert.ToDateTime(reader["BINDDATE"]); 
            }
            if (ModelHelper.HasColumn(reader, "CARD_NATURE") && reader["CARD_NATURE"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts numeric types and numeric strings. A decimal or double
                // is rounded to the nearest integer with ties going to the even one, so 2.5
                // becomes 2 and 3.5 becomes 4. A value outside the int range throws
                // OverflowException.
                this.Card_Nature = Convert.ToInt32(reader["CARD_NATURE"]);
            }
            if (ModelHelper.HasColumn(reader, "ISUNBIND") && reader["ISUNBIND"] != DBNull.Value)
            {
                this.isUnBind = Convert.ToInt32(reader["ISUNBIND"]); 
            }
            if (ModelHelper.HasColumn(reader, "UNBINDDATE") && reader["UNBINDDATE"] != DBNull.Value)
            {
                this.unBindDate = Convert.ToDateTime(reader["UNBINDDATE"]); 
            }
        }

    }

    /// <summary>
    /// 计算出来的累计积分
    /// Account_Integral_P_1
    /// </summary>
    [Serializable]
    public class Account_Integral
    {
        /// <summary>
        /// The parameterless constructor leaves strings null and numbers 0. The reader constructor
        /// below fills the properties from a row whose column names mix upper case with organ_id
        /// and organName.
        /// </summary>
        public Account_Integral()
        { }
        #region Model

        /// <summary>
        /// 账务日期
        /// </summary>
        public string busDate { get; set; }
        /// <summary>
        /// 账务时间
        /// </summary>
        public string acc_time { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string billid { get; set; }
        /// <summary>
        /// 服务员工
        /// </summary>
        public string organ { get; set; }
        /// <summary>
        /// 服务员工名称
        /// </summary>
        public string organName { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal amount { get; set; }
        /// <summary>
        /// 总应收数
        /// </summary>
        public decimal sum_price { get; set; }
        /// <summary>
        /// 折扣总额
        /// </summary>
        public decimal disc_price { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal sum_Integral { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string resume { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int state { get; set; }

        #endregion Model
        /// <summary>
        /// dateset->model
        /// </summary>
        /// <param name="reader"></param>
        public Account_Integral(IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "BUSDATE") && reader["BUSDATE"] != DBNull.Value)
            {
                // Keeps only the date part. The value is converted to DateTime and rewritten as
                // year-month-day text with a four-digit year and two-digit month and day, so a
                // stored time such as 14:30 is dropped. For four-digit years this fixed-width
                // layout makes text order match date order.
                this.busDate = Convert.ToDateTime(reader["BUSDATE"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "ACC_TIME") && reader["ACC_TIME"] != DBNull.Value)
            {
                // ACC_TIME is copied as text without parsing, so its layout is whatever
                // Convert.ToString produces for the column's type under the current culture.
                this.acc_time = Convert.ToString(reader["ACC_TIME"]);
            }
            if (ModelHelper.HasColumn(reader, "BILLID") && reader["BILLID"] != DBNull.Value)
            {
                this.billid = Convert.ToString(reader["BILLID"]);
            }
            // The property is named organ, but the column read is organ_id. A result set that only
            // has a column called organ leaves this property null.
            if (ModelHelper.HasColumn(reader, "organ_id") && reader["organ_id"] != DBNull.Value)
            {
                this.organ = Convert.ToString(reader["organ_id"]);
            }
            if (ModelHelper.HasColumn(reader, "organName") && reader["organName"] != DBNull.Value)
            {
                this.organName = Convert.ToString(reader["organName"]);
            }
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
            {
                this.code = Convert.ToString(reader["CODE"]);
            }
            if (ModelHelper.HasColumn(reader, "AMOUNT") && reader["AMOUNT"] != DBNull.Value)
            {
                // Convert.ToDecimal keeps a decimal column exact. Strings are parsed with the
                // current culture and throw FormatException when they are not numeric, so one bad
                // AMOUNT cell fails the whole row.
                this.amount = Convert.ToDecimal(reader["AMOUNT"]);
            }
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value)
            {
                this.sum_price = Convert.ToDecimal(reader["SUM_PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "DISC_PRICE") && reader["DISC_PRICE"] != DBNull.Value)
            {
                this.disc_price = Convert.ToDecimal(reader["DISC_PRICE"]);
            }
             // The points total is taken from SUM_INTEGRAL exactly as delivered. This class does
             // no arithmetic with amount, sum_price or disc_price.
             if (ModelHelper.HasColumn(reader, "SUM_INTEGRAL") && reader["SUM_INTEGRAL"] != DBNull.Value)
             {
                 this.sum_Integral = Convert.ToDecimal(reader["SUM_INTEGRAL"]);
             }
            
            if (ModelHelper.HasColumn(reader, "RESUME") && reader["RESUME"] != DBNull.Value)
            {
                this.resume = Convert.ToString(reader["RESUME"]);
            }
            if (ModelHelper.HasColumn(reader, "STATE") && reader["STATE"] != DBNull.Value)
            {
                // state stays 0 when STATE is absent or DBNull, so a stored 0 and a missing value
                // look the same to callers.
                this.state = Convert.ToInt32(reader["STATE"]);
            }
        }

    }

    /// <summary>
    /// 用于SOA服务控制参数
    /// </summary>
    [Serializable]
    public struct HDR
    {
        #region Model
        /// <summary>
        /// Backing fields for the public properties. HDR is a struct, so assignment copies every
        /// field. Editing a local copy leaves the source unchanged, and the whole value has to be
        /// written back after changes.
        /// </summary>
        private int command;
        private int posType;
        private string corpID;
        private string organ;
        private int shopType;
        private string posID;
        private string billID;
        private string receID;
        /// <summary>
        /// A new HDR holds DateTime.MinValue here. Nothing in the struct stamps the current time,
        /// so CurTime contains only what a caller assigns.
        /// </summary>
        private DateTime curTime;
        private string credential;
        private string keyID;
        private int op;
        private string remoteHost;
        private string remoteSiteID;
        /// <summary>
        /// 自定义命令号
        /// </summary>
        public int Command
        {
            // Every property except RemoteHost passes straight through to its field with no
            // validation. Any int or string, including null, is stored and returned unchanged.
            set { command = value; }
            get { return command; }
        }
        /// <summary>
        /// POS机类型
        /// </summary>
        public int PosType
        {
            set { posType = value; }
            get { return posType; }
        }

        /// <summary>
        /// 企业编号
        /// </summary>
        public string CorpID
        {
            set { corpID = value; }
            get { return corpID; }
        }
        /// <summary>
        /// 服务员工号
        /// </summary>
        public string Organ
        {
            set { organ = value; }
            get { return organ; }
        }

        /// <summary>
        /// 店号
        /// </summary>
        public int ShopType
        {
            set { shopType = value; }
            get { return shopType; }
        }
        /// <summary>
        /// 终端号
        /// </summary>
        public string PosID
        {
            set { posID = value; }
            get { return posID; }
        }
        /// <summary>
        /// 单据流水号
        /// </summary>
        public string BillID
        {
            set { billID = value; }
            get { return billID; }
        }
        ///<summary>
        /// 终端单据号
        ///</summary>
        public string ReceID
        {
            set { receID = value; }
            get { return receID; }
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime CurTime
        {
            set { curTime = value; }
            get { return curTime; }
        }
        ///<summary>
        ///证书
        ///</summary>
        public string Credential
        {
            set { credential = value; }
            get { return credential; }
        }
        ///<summary>
        ///企业钥匙(密钥)
        ///</summary>
        public string KeyID
        {
            set { keyID = value; }
            get { return keyID; }
        }
        /// <summary>
        /// 操作码
        /// </summary>
        public int Op
        {
            set { op = value; }
            get { return op; }
        }
        /// <summary>
        /// TCP调用时的客户端地址，浏览器客户端不能赋值该值
        /// </summary>
        public string RemoteHost
        {
            set { remoteHost = value; }
            // Both null and empty come back as string.Empty, so string members can be called on
            // RemoteHost without a null check. The setter still stores null as given; only this
            // getter hides it. RemoteSiteID has no such guard and can return null.
            get { if (string.IsNullOrEmpty(remoteHost)) return string.Empty; else return remoteHost; }

        }
        /// <summary>
        /// 经过分发的客户端编号
        /// </summary>
        public string RemoteSiteID
        {
            set { remoteSiteID = value; }
            get { return remoteSiteID; }

        }

        #endregion Model



    }

    /// <summary>
    /// A value type carrying one set of points details: bill amount, staff, shop type, points and
    /// summary text. Unlike the classes around it, it has no reader constructor and is filled only
    /// through its properties.
    /// </summary>
    public struct IntegralInfo
    {

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="init"></param>
        public IntegralInfo(bool init)
        {
            // The bool argument is never read. Calling this constructor with either value sets
            // organ and resume to empty strings and both decimals to zero. new IntegralInfo() or
            // default skips this and leaves organ and resume null, so code that compares or
            // concatenates them depends on which way the value was made.
            organ = "";
            shopType = 0;
            integral = (decimal)0;
            resume = "";
            sumprice = (decimal)0;
        }

        private decimal sumprice;
        /// <summary>
        /// 账单金额
        /// </summary>
        public decimal Sumprice
        {
            set { sumprice = value; }
            get { return sumprice; }
        }

        private string organ;
        /// <summary>
        /// 员工
        /// </summary>
        public string Organ
        {
            set { organ = value; }
            get { return organ; }
        }
        private int shopType;
        /// <summary>
        /// 店号
        /// </summary>
        public int ShopType
        {
            set { shopType = value; }
            get { return shopType; }
        }
        private decimal integral;
        /// <summary>
        /// 积分
        /// </summary>
        public decimal Integral
        {
            set { integral = value; }
            get { return integral; }
        }
        private string resume;
        /// <summary>
        /// 摘要
        /// </summary>
        public string Resume
        {
            set { resume = value; }
            get { return resume; }
        }
    }
    /// <summary>
    /// 昨日当前成长值
    /// </summary>
    public class MemGrowthValue
    {
        public MemGrowthValue() { }
        /// <summary>
        /// Copies growth-value columns from the current row. All three value columns pass through
        /// Convert.ToString, so a numeric column arrives as text formatted by the current culture;
        /// for example, 1.5 may be written with a comma as the decimal separator. No arithmetic or
        /// comparison is done here.
        /// </summary>
        public MemGrowthValue(IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "guest_id") && reader["guest_id"] != DBNull.Value)
            {
                this.guest_id = Convert.ToString(reader["guest_id"]);
            }
            if (ModelHelper.HasColumn(reader, "vip_type") && reader["vip_type"] != DBNull.Value)
            {
                this.vip_type = Convert.ToString(reader["vip_type"]);
            }
            if (ModelHelper.HasColumn(reader, "NowValue") && reader["NowValue"] != DBNull.Value)
            {
                this.NowValue = Convert.ToString(reader["NowValue"]);
            }
            if (ModelHelper.HasColumn(reader, "HisValue") && reader["HisValue"] != DBNull.Value)
            {
                this.HisValue = Convert.ToString(reader["HisValue"]);
            }
            if (ModelHelper.HasColumn(reader, "NextValue") && reader["NextValue"] != DBNull.Value)
            {
                this.NextValue = Convert.ToString(reader["NextValue"]);
            }
        }
        #region Model

        /// <summary>
        /// 客户卡号
        /// </summary>
        public string guest_id { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public string vip_type { get; set; }
        /// <summary>
        /// 昨日成长值 
        /// </summary>
        public string NowValue { set; get; }
        /// <summary>
        /// 历史成长值
        /// </summary>
        public string HisValue { set; get; }
        /// <summary>
        /// 下次保级成长值
        /// </summary>
        public string NextValue { set; get; }

    #endregion
    }
    /// <summary>
    /// 当月过期积分等
    /// </summary>
    public class OverdueIntgModel
    {
        public OverdueIntgModel() { }
        /// <summary>
        /// Same pattern as MemGrowthValue. The three points figures are kept as text, so a caller
        /// needing numbers must parse them and must handle null when a column was missing or
        /// DBNull.
        /// </summary>
        public OverdueIntgModel(IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "guest_id") && reader["guest_id"] != DBNull.Value)
            {
                this.guest_id = Convert.ToString(reader["guest_id"]);
            }
            if (ModelHelper.HasColumn(reader, "RetainIntg") && reader["RetainIntg"] != DBNull.Value)
            {
                this.RetainIntg = Convert.ToString(reader["RetainIntg"]);
            }
            if (ModelHelper.HasColumn(reader, "OverdueIntg") && reader["OverdueIntg"] != DBNull.Value)
            {
                this.OverdueIntg = Convert.ToString(reader["OverdueIntg"]);
            }
            if (ModelHelper.HasColumn(reader, "ResidualIntg") && reader["ResidualIntg"] != DBNull.Value)
            {
                this.ResidualIntg = Convert.ToString(reader["ResidualIntg"]);
            }
        }
        #region Model
        /// <summary>
        /// 客户卡号
        /// </summary>
        public string guest_id { get; set; }
        /// <summary>
        /// 当月保留积分
        /// </summary>
        public string RetainIntg { set; get; }
        /// <summary>
        /// 当月过期积分
        /// </summary>
        public string OverdueIntg { set; get; }
        /// <summary>
        /// 距下个过期还有几天
        /// </summary>
        public string ResidualIntg { set; get; }
        #endregion
    }
    /// <summary>
    /// 市场的实体类
    /// </summary>
    public class MisOrgan
    {
        #region Model

        /// <summary>
        /// 市场ID
        /// </summary>
        public string Organ { set; get; }
        /// <summary>
        /// 市场名称
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public string Centerid { set; get; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { set; get; }
        /// <summary>
        /// 呼叫中心电话
        /// </summary>
        public string Tel1 { set; get; }
        /// <summary>
        /// 市场地址
        /// </summary>
        public string Address { set; get; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Deleted { set; get; }

        /// <summary>
        /// 状态
        /// </summary>
        public int State { set; get; }
        #endregion Model

        #region CTOR
        public MisOrgan() { }

        /// <summary>
        /// dateset->model
        /// </summary>
        /// <param name="reader"></param>
        public MisOrgan(System.Data.IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "Code") && reader["Code"] != DBNull.Value)
            {
                // The Organ property is filled from the Code column, not from a column named
                // Organ.
                this.Organ = Convert.ToString(reader["Code"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
            {
                this.Name = Convert.ToString(reader["NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "Centerid") && reader["Centerid"] != DBNull.Value)
            {
                // Centerid, Tel, Tel1 and Address are copied as text without trimming, so values
                // padded by a fixed-width database column keep their trailing spaces.
                this.Centerid = Convert.ToString(reader["Centerid"]);
            }
            if (ModelHelper.HasColumn(reader, "Tel") && reader["Tel"] != DBNull.Value)
            {
                this.Tel = Convert.ToString(reader["Tel"]);
            }
            if (ModelHelper.HasColumn(reader, "Tel1") && reader["Tel1"] != DBNull.Value)
            {
                this.Tel1 = Convert.ToString(reader["Tel1"]);
            }
            if (ModelHelper.HasColumn(reader, "Address") && reader["Address"] != DBNull.Value)
            {
                this.Address = Convert.ToString(reader["Address"]);
            }
            if (ModelHelper.HasColumn(reader, "DELETED") && reader["DELETED"] != DBNull.Value)
            {
                // Deleted keeps the raw DELETED text. Unlike State, it is not turned into a
                // number.
                this.Deleted = Convert.ToString(reader["DELETED"]);
            }
            if (ModelHelper.HasColumn(reader, "State") && reader["State"] != DBNull.Value)
            {
                // State is set to -1 whenever the State column holds a value, and the check below
                // can switch it to 0. A missing column or DBNull skips this block and leaves State
                // at the int default 0, the same value a matching row produces.
                this.State = -1;
                // This is an exact ordinal comparison with one literal status text. Surrounding
                // spaces, padding from a fixed-width column, or any other status text all leave
                // -1; for example, the same text with a trailing space stays -1.
                if (reader["State"].ToString() == "正常")
                {
                    this.State = 0;
                }
            }
        }
        #endregion CTOR
    }

    /// <summary>
    /// 过期积分对象 积分积分信息
    /// </summary>
    public class OverdueIntgInfo
    {
        /// <summary>
        /// 表头积分
        /// </summary>
        public decimal AllIntg { get; set; }
        /// <summary>
        /// Null after the parameterless constructor. Callers must assign a list before adding
        /// items, or Add throws NullReferenceException.
        /// </summary>
        public List<OverdueIntgItem> Overdues { get; set; }

        public OverdueIntgInfo()
        { }
    }
    /// <summary>
    /// 已过期积分合计对象
    /// </summary>
    public class OverdueIntgItem
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string DateInfo { get; set; }

        /// <summary>
        /// 已过期积分
        /// </summary>
        public decimal OverdueIntg { get; set; }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime Date { get; set; }

        public OverdueIntgItem()
        { }
        /// <summary>
        /// Reads DateInfo and OverdueIntg from the current row. The Date property is not filled
        /// here and stays DateTime.MinValue.
        /// </summary>
        public OverdueIntgItem(System.Data.IDataReader reader)
        {
            // OverdueIntg is read only inside this block. A row without a DateInfo column
            // therefore leaves OverdueIntg at 0 even when it has an OverdueIntg column. When
            // DateInfo is present but DBNull, OverdueIntg is still read.
            if (ModelHelper.HasColumn(reader, "DateInfo"))
            {
                if (reader["DateInfo"] != DBNull.Value)
                {
                    this.DateInfo = Convert.ToString(reader["DateInfo"]);
                }
                if (ModelHelper.HasColumn(reader, "OverdueIntg") && reader["OverdueIntg"] != DBNull.Value)
                {
                    this.OverdueIntg = Convert.ToDecimal(reader["OverdueIntg"]);
                }
            }

        }
    }
    /// <summary>
    /// 消费牴充
    /// </summary>
    [Serializable]
    public class SellWasteSimpleData
    {
        #region Model

        /// <summary>
        /// 消费日期
        /// </summary>
        public string selldate { get; set; }

        /// <summary>
        /// 服务员工号
        /// </summary>
        public string organ { get; set; }

        /// <summary>
        /// 销售终端ID
        /// </summary>
        public string PosID { get; set; }

        /// <summary>
        /// 终端单据号
        /// </summary>
        public string receid { get; set; }
        /// <summary>
        /// 流水销售单号
        /// </summary>
        public string receipt { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string recode { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardid { get; set; }
        #endregion

        /// <summary>
        /// The parameterless constructor leaves all seven strings null for callers that fill them
        /// by hand.
        /// </summary>
        public SellWasteSimpleData()
        { }

        /// <summary>
        /// dateset->model
        /// </summary>
        /// <param name="reader"></param>
        public SellWasteSimpleData(IDataReader reader)
        {
            //仅new 不为null
            if (ModelHelper.HasColumn(reader, "SELLDATE") && reader["SELLDATE"] != DBNull.Value)
            {
                // selldate keeps only the date part, as year-month-day text, so any time stored in
                // SELLDATE is dropped. A string value that cannot be parsed as a date throws
                // FormatException.
                this.selldate = Convert.ToDateTime(reader["SELLDATE"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
            {
                this.organ = Convert.ToString(reader["organ"]);
            }
            if (ModelHelper.HasColumn(reader, "PosID") && reader["PosID"] != DBNull.Value)
            {
                this.PosID = Convert.ToString(reader["PosID"]);
            }
            if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value)
            {
                this.receid = Convert.ToString(reader["receid"]);
            }
            if (ModelHelper.HasColumn(reader, "receipt") && reader["receipt"] != DBNull.Value)
            {
                this.receipt = Convert.ToString(reader["receipt"]);
            }
            // recode and cardid come from two separate columns and are never copied into each
            // other, so either one can be null while the other is set.
            if (ModelHelper.HasColumn(reader, "recode") && reader["recode"] != DBNull.Value)
            {
                this.recode = Convert.ToString(reader["recode"]);
            }
            if (ModelHelper.HasColumn(reader, "cardid") && reader["cardid"] != DBNull.Value)
            {
                this.cardid = Convert.ToString(reader["cardid"]);
            }
        }

    }

    /// <summary>
    /// 会员消费单头
    /// </summary>
    public class Sell_Waste_Day
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string cardid { set; get; }
        /// <summary>
        /// 服务员工号
        /// </summary>
        public string organ { set; get; }
        /// <summary>
        /// 服务员工姓名
        /// </summary>
        public string organName { set; get; }

        /// <summary>
        /// 消费日期 
        /// </summary>
        public string selldate { set; get; }

        /// <summary>
        /// 消费时间 
        /// </summary>
        public string selltime { set; get; }
        /// <summary>
        /// 销售终端ID 
        /// </summary>
        public string posid { set; get; }
        /// <summary>
        /// 终端单据号 
        /// </summary>
        public string receid { set; get; }
        /// <summary>
        /// 流水销售单号 
        /// </summary>
        public string receipt { set; get; }
        /// <summary>
        /// 总应收数
        /// </summary>
        public decimal sumsell { set; get; }

        #region CTOR

        public Sell_Waste_Day() { }

        /// <summary>
        /// Maps one sales header row. organName is declared on this class but not read from the
        /// reader, so it stays null unless a caller sets it. The total comes from the sum_sell
        /// column into sumsell.
        /// </summary>
        public Sell_Waste_Day(IDataReader reader)
        {
            ////仅new 不为null
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
            {
                // This class reads lower-case organ, while Sell_Waste_All reads ORGAN. Whether
                // both spellings match the same column depends on how the data provider's name
                // indexer treats case.
                this.organ = Convert.ToString(reader["organ"]);
            }
            if (ModelHelper.HasColumn(reader, "cardid") && reader["cardid"] != DBNull.Value)
            {
                this.cardid = Convert.ToString(reader["cardid"]);
            }
            if (ModelHelper.HasColumn(reader, "selldate") && reader["selldate"] != DBNull.Value)
            {
                this.selldate = Convert.ToDateTime(reader["selldate"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "selltime") && reader["selltime"] != DBNull.Value)
            {
                this.selltime = Convert.ToString(reader["selltime"]);
            }
            if (ModelHelper.HasColumn(reader, "posid") && reader["posid"] != DBNull.Value)
            {
                this.posid = Convert.ToString(reader["posid"]);
            }
            if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value)
            {
                this.receid = Convert.ToString(reader["receid"]);
            }
            if (ModelHelper.HasColumn(reader, "receipt") && reader["receipt"] != DBNull.Value)
            {
                this.receipt = Convert.ToString(reader["receipt"]);
            }
            if (ModelHelper.HasColumn(reader, "sum_sell") && reader["sum_sell"] != DBNull.Value)
            {
                this.sumsell = Convert.ToDecimal(reader["sum_sell"]);
            }
        }
        #endregion CTOR
    }
    /// <summary>
    /// 会员消费单头
    /// </summary>
    public class Sum_SellWasteAll
    {
        #region Model

        /// <summary>
        /// 消费日期 
        /// </summary>
        public string selldate { set; get; }

        /// <summary>
        /// 服务员工号 
        /// </summary>
        public string organ { set; get; }

        /// <summary>
        /// 销售终端ID 
        /// </summary>
        public string PosID { set; get; }
        /// <summary>
        /// 服务员工姓名 
        /// </summary>
        public string organName { set; get; }
        /// <summary>
        /// 终端单据号 
        /// </summary>
        public string receid { set; get; }
        /// <summary>
        /// 流水销售单号 
        /// </summary>
        public string receipt { set; get; }
        /// <summary>
        /// 总应收数
        /// </summary>
        public decimal sum_price { set; get; }
       
        /// <summary>
        /// 操作类型
        /// </summary>
        public string type { get; set; }

        #endregion Model
        #region CTOR
        public Sum_SellWasteAll() { }

        /// <summary>
        /// dateset->model
        /// </summary>
        /// <param name="reader"></param>
        public Sum_SellWasteAll(IDataReader reader)
        {
            ////仅new 不为null
            if (ModelHelper.HasColumn(reader, "SELLDATE") && reader["SELLDATE"] != DBNull.Value)
            {
                // Sum_SellWasteAll_Inte repeats this mapping in its own reader constructor instead
                // of calling this one. A column added or renamed here must also be changed there,
                // or the two classes will fill differently from the same row.
                this.selldate = Convert.ToDateTime(reader["SELLDATE"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value)
            {
                this.sum_price = Convert.ToDecimal(reader["SUM_PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
            {
                this.organ = Convert.ToString(reader["organ"]);
            }
            if (ModelHelper.HasColumn(reader, "PosID") && reader["PosID"] != DBNull.Value)
            {
                this.PosID = Convert.ToString(reader["PosID"]);
            }

            if (ModelHelper.HasColumn(reader, "organName") && reader["organName"] != DBNull.Value)
            {
                this.organName = Convert.ToString(reader["organName"]);
            }
            if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value)
            {
                this.receid = Convert.ToString(reader["receid"]);
            }
            if (ModelHelper.HasColumn(reader, "receipt") && reader["receipt"] != DBNull.Value)
            {
                this.receipt = Convert.ToString(reader["receipt"]);
            }

            // type is set only when the row carries it. Rows from a query without a type column
            // leave it null.
            if (ModelHelper.HasColumn(reader, "type") && reader["type"] != DBNull.Value)
            {
                this.type = Convert.ToString(reader["type"]);
            }
           
        }
        #endregion
    }
    /// <summary>
    /// 会员消费单记录表
    /// </summary>
    public class Sell_Waste_All
    {
        /// <summary>
        /// 服务员工号 
        /// </summary>
        public string organ { set; get; }

        /// <summary>
        /// 销售终端ID 
        /// </summary>
        public string PosID { set; get; }
        /// <summary>
        /// 服务员工姓名 
        /// </summary>
        public string organName { set; get; }
        /// <summary>
        /// 消费日期 
        /// </summary>
        public string sellDate { set; get; }

        /// <summary>
        /// 消费时间 
        /// </summary>
        public string sellTime { set; get; }
        /// <summary>
        /// 销售终端ID 
        /// </summary>
        public string posId { set; get; }
        /// <summary>
        /// 终端单据号 
        /// </summary>
        public string receId { set; get; }
        /// <summary>
        /// 流水销售单号 
        /// </summary>
        public string receipt { set; get; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string code { set; get; }

        /// <summary>
        /// 商品名称 
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal amount { set; get; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal sum_Sell { set; get; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public decimal sum_Disc { set; get; }
        /// <summary>
        /// 折扣比
        /// </summary>
        public decimal agio { set; get; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal price { set; get; }
        /// <summary>
        /// 操作类型(Salemx / Return )
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int state { set; get; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string Payment { get; set; }
        /// <summary>
        /// 获得的积分
        /// </summary>
        public decimal Integral { set; get; }
        public Sell_Waste_All() { }

        /// <summary>
        /// Maps one sale line. The class has both PosID and posId, but this constructor fills only
        /// posId, from POSID, so PosID stays null unless it is set elsewhere.
        /// </summary>
        public Sell_Waste_All(IDataReader reader)
        {
            ////仅new 不为null
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
            {
                this.organ = Convert.ToString(reader["ORGAN"]);
            }

            if (ModelHelper.HasColumn(reader, "organName") && reader["organName"] != DBNull.Value)
            {
                this.organName = Convert.ToString(reader["organName"]);
            }
            if (ModelHelper.HasColumn(reader, "SELLDATE") && reader["SELLDATE"] != DBNull.Value)
            {
                // SELLDATE is cut to its date part as text, while SELLTIME is copied separately as
                // text. A caller needing a full point in time has to combine the two.
                this.sellDate = Convert.ToDateTime(reader["SELLDATE"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "SELLTIME") && reader["SELLTIME"] != DBNull.Value)
            {
                this.sellTime = Convert.ToString(reader["SELLTIME"]);
            }
            if (ModelHelper.HasColumn(reader, "POSID") && reader["POSID"] != DBNull.Value)
            {
                this.posId = Convert.ToString(reader["POSID"]);
            }
            if (ModelHelper.HasColumn(reader, "RECEID") && reader["RECEID"] != DBNull.Value)
            {
                this.receId = Convert.ToString(reader["RECEID"]);
            }
            if (ModelHelper.HasColumn(reader, "RECEIPT") && reader["RECEIPT"] != DBNull.Value)
            {
                this.receipt = Convert.ToString(reader["RECEIPT"]);
            }
            if (ModelHelper.HasColumn(reader, "CODE") && reader["CODE"] != DBNull.Value)
            {
                this.code = Convert.ToString(reader["CODE"]);
            }
            if (ModelHelper.HasColumn(reader, "name") && reader["name"] != DBNull.Value)
            {
                this.name = Convert.ToString(reader["name"]);
            }
            if (ModelHelper.HasColumn(reader, "AMOUNT") && reader["AMOUNT"] != DBNull.Value)
            {
                this.amount = Convert.ToDecimal(reader["AMOUNT"]);
            }
            if (ModelHelper.HasColumn(reader, "SUM_SELL") && reader["SUM_SELL"] != DBNull.Value)
            {
                this.sum_Sell = Convert.ToDecimal(reader["SUM_SELL"]);
            }
            if (ModelHelper.HasColumn(reader, "SUM_DISC") && reader["SUM_DISC"] != DBNull.Value)
            {
                this.sum_Disc = Convert.ToDecimal(reader["SUM_DISC"]);
            }
            if (ModelHelper.HasColumn(reader, "AGIO") && reader["AGIO"] != DBNull.Value)
            {
                this.agio = Convert.ToDecimal(reader["AGIO"]);
            }
            if (ModelHelper.HasColumn(reader, "PRICE") && reader["PRICE"] != DBNull.Value)
            {
                this.price = Convert.ToDecimal(reader["PRICE"]);
            }
            // type holds the operation kind as raw text. Nothing here checks it against particular
            // values or normalises its case.
            if (ModelHelper.HasColumn(reader, "TYPE") && reader["TYPE"] != DBNull.Value)
            {
                this.type = Convert.ToString(reader["TYPE"]);
            }
            if (ModelHelper.HasColumn(reader, "STATE") && reader["STATE"] != DBNull.Value)
            {
                this.state = Convert.ToInt32(reader["STATE"]);
            }
            if (ModelHelper.HasColumn(reader, "Payment") && reader["Payment"] != DBNull.Value)
            {
                this.Payment = Convert.ToString(reader["Payment"]);
            }
            // Integral stays 0 when the column is absent, so rows from queries without points look
            // the same as sales that earned none.
            if (ModelHelper.HasColumn(reader, "Integral") && reader["Integral"] != DBNull.Value)
            {
                this.Integral = Convert.ToDecimal(reader["Integral"]);
            }
        }
    }
    /// <summary>
    /// 消费汇总表+有获取的积分
    /// </summary>
    public class Sum_SellWasteAll_Inte : Sum_SellWasteAll
    {
        /// <summary>
        /// Points total added on top of the inherited summary fields, read from the sumintegral
        /// column.
        /// </summary>
        public decimal sumintegral { set; get; }
        public Sum_SellWasteAll_Inte() { }

        /// <summary>
        /// The base class's parameterless constructor runs implicitly first. This constructor then
        /// repeats the base column mapping line for line and adds sumintegral. Because the base
        /// reader constructor is not chained, the two lists of columns have to be kept in step by
        /// hand.
        /// </summary>
        public Sum_SellWasteAll_Inte(IDataReader reader)
        {
            ////仅new 不为null
            if (ModelHelper.HasColumn(reader, "SELLDATE") && reader["SELLDATE"] != DBNull.Value)
            {
                this.selldate = Convert.ToDateTime(reader["SELLDATE"]).ToString("yyyy-MM-dd");
            }
            if (ModelHelper.HasColumn(reader, "SUM_PRICE") && reader["SUM_PRICE"] != DBNull.Value)
            {
                this.sum_price = Convert.ToDecimal(reader["SUM_PRICE"]);
            }
            if (ModelHelper.HasColumn(reader, "organ") && reader["organ"] != DBNull.Value)
            {
                this.organ = Convert.ToString(reader["organ"]);
            }
            if (ModelHelper.HasColumn(reader, "PosID") && reader["PosID"] != DBNull.Value)
            {
                this.PosID = Convert.ToString(reader["PosID"]);
            }

            if (ModelHelper.HasColumn(reader, "organName") && reader["organName"] != DBNull.Value)
            {
                this.organName = Convert.ToString(reader["organName"]);
            }
            if (ModelHelper.HasColumn(reader, "receid") && reader["receid"] != DBNull.Value)
            {
                this.receid = Convert.ToString(reader["receid"]);
            }
            if (ModelHelper.HasColumn(reader, "receipt") && reader["receipt"] != DBNull.Value)
            {
                this.receipt = Convert.ToString(reader["receipt"]);
            }

            if (ModelHelper.HasColumn(reader, "type") && reader["type"] != DBNull.Value)
            {
                this.type = Convert.ToString(reader["type"]);
            }
            if (ModelHelper.HasColumn(reader, "sumintegral") && reader["sumintegral"] != DBNull.Value)
            {
                this.sumintegral = Convert.ToDecimal(reader["sumintegral"]);
            }
        }
    }
}
