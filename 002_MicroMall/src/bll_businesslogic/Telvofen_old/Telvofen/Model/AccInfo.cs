/*
 * Holds one account row, filled either by setting its properties or by passing an IDataReader
 * already positioned on a row to the second constructor. That constructor visits each known column
 * in turn. It assigns a property only when ModelHelper.HasColumn passes for the column and the
 * value is not DBNull. Any property left unassigned keeps its default, so strings stay null,
 * numbers stay 0 and dates stay DateTime.MinValue. The constructor reads the current row and never
 * calls Read, so the caller must advance the reader first.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Model
{
    public class AccInfo
    {
        /// <summary>
        /// Leaves every property at its default, for callers that assign the properties themselves.
        /// </summary>
        public AccInfo()
        {

        }
        /// <summary>
        /// Reads the current row by column name. If a value cannot be converted to its target type,
        /// the Convert call throws FormatException or InvalidCastException, so construction fails
        /// part way and no object is returned.
        /// </summary>
        public AccInfo(IDataReader reader)
        {

            if (ModelHelper.HasColumn(reader, "acc_id") && reader["acc_id"] != DBNull.Value) { AccID = Convert.ToString(reader["acc_id"]); }
            if (ModelHelper.HasColumn(reader, "act_id") && reader["act_id"] != DBNull.Value) { ActID = Convert.ToString(reader["act_id"]); }
            if (ModelHelper.HasColumn(reader, "present_info") && reader["present_info"] != DBNull.Value) { PresentInfo = Convert.ToString(reader["present_info"]); }
            // consume_money and use_money go into double properties, while the other money columns
            // use decimal. A decimal column value such as 0.1 is therefore stored here as the
            // nearest double rather than exactly.
            if (ModelHelper.HasColumn(reader, "consume_money") && reader["consume_money"] != DBNull.Value) { ConsumeMoney = Convert.ToDouble(reader["consume_money"]); }
            if (ModelHelper.HasColumn(reader, "use_money") && reader["use_money"] != DBNull.Value) { UseMoney = Convert.ToDouble(reader["use_money"]); }
            if (ModelHelper.HasColumn(reader, "card_id") && reader["card_id"] != DBNull.Value) { CardID = Convert.ToString(reader["card_id"]); }
            // GuestID is filled from the Company_Id column and CompanyID below from company_id;
            // when the reader resolves names without regard to case, both properties receive the
            // same value.
            if (ModelHelper.HasColumn(reader, "Company_Id") && reader["Company_Id"] != DBNull.Value) { GuestID = Convert.ToString(reader["Company_Id"]); }
            // Convert.ToInt32 rounds a fractional value to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4; the same holds for every Int32 column here.
            if (ModelHelper.HasColumn(reader, "acc_type") && reader["acc_type"] != DBNull.Value) { AccType = Convert.ToInt32(reader["acc_type"]); }
            if (ModelHelper.HasColumn(reader, "card_nature") && reader["card_nature"] != DBNull.Value) { CardNature = Convert.ToInt32(reader["card_nature"]); }
            if (ModelHelper.HasColumn(reader, "billid") && reader["billid"] != DBNull.Value) { BillId = Convert.ToString(reader["billid"]); }
            if (ModelHelper.HasColumn(reader, "Card_Face") && reader["Card_Face"] != DBNull.Value) { CardFace = Convert.ToString(reader["Card_Face"]); }
            if (ModelHelper.HasColumn(reader, "cash_face") && reader["cash_face"] != DBNull.Value) { CashFace = Convert.ToDecimal(reader["cash_face"]); }
            if (ModelHelper.HasColumn(reader, "cash_bala") && reader["cash_bala"] != DBNull.Value) { CashBala = Convert.ToDecimal(reader["cash_bala"]); }
            if (ModelHelper.HasColumn(reader, "token_face") && reader["token_face"] != DBNull.Value) { TokenFace = Convert.ToDecimal(reader["token_face"]); }
            if (ModelHelper.HasColumn(reader, "token_bala") && reader["token_bala"] != DBNull.Value) { TokenBala = Convert.ToDecimal(reader["token_bala"]); }
            if (ModelHelper.HasColumn(reader, "sell_sum") && reader["sell_sum"] != DBNull.Value) { SellSum = Convert.ToDecimal(reader["sell_sum"]); }
            if (ModelHelper.HasColumn(reader, "use_save") && reader["use_save"] != DBNull.Value) { UseSave = Convert.ToDecimal(reader["use_save"]); }
            if (ModelHelper.HasColumn(reader, "begin_date") && reader["begin_date"] != DBNull.Value) { BeginDate = Convert.ToDateTime(reader["begin_date"]); }
            if (ModelHelper.HasColumn(reader, "end_date") && reader["end_date"] != DBNull.Value) { EndDate = Convert.ToDateTime(reader["end_date"]); }
            if (ModelHelper.HasColumn(reader, "t_state") && reader["t_state"] != DBNull.Value) { TState = Convert.ToInt32(reader["t_state"]); }
            if (ModelHelper.HasColumn(reader, "build_date") && reader["build_date"] != DBNull.Value) { BuildDate = Convert.ToDateTime(reader["build_date"]); }
            if (ModelHelper.HasColumn(reader, "if_invoice") && reader["if_invoice"] != DBNull.Value) { IfInvoice = Convert.ToInt32(reader["if_invoice"]); }
            // The Stat column feeds AccState, not a property named after the column.
            if (ModelHelper.HasColumn(reader, "Stat") && reader["Stat"] != DBNull.Value) { AccState = Convert.ToInt32(reader["Stat"]); }
            if (ModelHelper.HasColumn(reader, "organ_id") && reader["organ_id"] != DBNull.Value) { OrganID = Convert.ToString(reader["organ_id"]); }
            if (ModelHelper.HasColumn(reader, "use_organ") && reader["use_organ"] != DBNull.Value) { UseOrgan = Convert.ToString(reader["use_organ"]); }
            if (ModelHelper.HasColumn(reader, "rel_organ") && reader["rel_organ"] != DBNull.Value) { RelOrgan = Convert.ToString(reader["rel_organ"]); }
            if (ModelHelper.HasColumn(reader, "remark") && reader["remark"] != DBNull.Value) { Remark = Convert.ToString(reader["remark"]); }
            if (ModelHelper.HasColumn(reader, "lastdate") && reader["lastdate"] != DBNull.Value) { LastDate = Convert.ToDateTime(reader["lastdate"]); }
            if (ModelHelper.HasColumn(reader, "company_id") && reader["company_id"] != DBNull.Value) { CompanyID = Convert.ToString(reader["company_id"]); }
            if (ModelHelper.HasColumn(reader, "shop_type") && reader["shop_type"] != DBNull.Value) { ShopType = Convert.ToInt32(reader["shop_type"]); }
            if (ModelHelper.HasColumn(reader, "acc_class") && reader["acc_class"] != DBNull.Value) { AccClass = Convert.ToInt32(reader["acc_class"]); }
            // deleted is kept as the text Convert.ToString gives, so a bit column arrives as True
            // or False and a numeric column as its digits.
            if (ModelHelper.HasColumn(reader, "deleted") && reader["deleted"] != DBNull.Value) { Deleted = Convert.ToString(reader["deleted"]); }
            if (ModelHelper.HasColumn(reader, "moditime") && reader["moditime"] != DBNull.Value) { Moditime = Convert.ToDateTime(reader["moditime"]); }
        }


        public string AccID { get; set; }

        public string ActID { get; set; }

        public string PresentInfo { get; set; }

        public double ConsumeMoney { get; set; }

        public double UseMoney { get; set; }

        public string CardID { get; set; }

        public string CardFace { get; set; }

        public string GuestID { get; set; }

        public int AccType { get; set; }

        public int CardNature { get; set; }

        public string BillId { get; set; }

        public decimal CashFace { get; set; }

        public decimal CashBala { get; set; }

        public decimal TokenFace { get; set; }

        public decimal TokenBala { get; set; }

        public decimal SellSum { get; set; }

        public decimal UseSave { get; set; }

        /// <summary>
        /// BeginDate, EndDate and BuildDate stay DateTime.MinValue when their columns are absent or
        /// null, and that default looks the same as a stored MinValue.
        /// </summary>
        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime BuildDate { get; set; }

        public int TState { get; set; }

        public int IfInvoice { get; set; }

        public int AccState { get; set; }

        public string OrganID { get; set; }

        public string UseOrgan { get; set; }

        public string RelOrgan { get; set; }

        /// <summary>
        /// LastDate and Moditime follow the same rule: they hold DateTime.MinValue unless lastdate
        /// or moditime had a value.
        /// </summary>
        public DateTime LastDate { get; set; }
        public string CompanyID { get; set; }
        public int ShopType { get; set; }
        public string Remark { get; set; }
        public int AccClass { get; set; }
        public string Deleted { get; set; }
        public DateTime Moditime { get; set; }
    }
}
