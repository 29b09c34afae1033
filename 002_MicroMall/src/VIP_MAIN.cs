/*
 * Maps one card row from an IDataReader onto a flat object whose property names mostly differ from
 * the column names. Each column is copied only when ModelHelper.HasColumn accepts it and it is not
 * DBNull; otherwise the property keeps its C# default. The parameterless constructor leaves every
 * property at that default.
 */
using System;
using System.Data;
namespace Model.CRM
{
    public class VIP_MAIN
    {
        public VIP_MAIN() { }
        public VIP_MAIN(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "Card_ID") && reader["Card_ID"] != DBNull.Value)
            {
                this.CardID = Convert.ToString(reader["Card_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "Card_Face") && reader["Card_Face"] != DBNull.Value)
            {
                this.CardFace = Convert.ToString(reader["Card_Face"]);
            }
            if (ModelHelper.HasColumn(reader, "Guest_ID") && reader["Guest_ID"] != DBNull.Value)
            {
                this.GuestID = Convert.ToString(reader["Guest_ID"]);
            }
            // The vip_type column fills CardType, so a query must name its column vip_type for
            // CardType to be set.
            if (ModelHelper.HasColumn(reader, "vip_type") && reader["vip_type"] != DBNull.Value)
            {
                this.CardType = Convert.ToString(reader["vip_type"]);
            }
            if (ModelHelper.HasColumn(reader, "Make_Organ") && reader["Make_Organ"] != DBNull.Value)
            {
                this.MakeOrgan = Convert.ToString(reader["Make_Organ"]);
            }
            if (ModelHelper.HasColumn(reader, "Organ") && reader["Organ"] != DBNull.Value)
            {
                this.Organ = Convert.ToString(reader["Organ"]);
            }
            // Card_State and Card_Primal are int codes; Convert.ToInt32 rounds a fractional value
            // and throws on non-numeric text.
            if (ModelHelper.HasColumn(reader, "Card_State") && reader["Card_State"] != DBNull.Value)
            {
                this.CardState = Convert.ToInt32(reader["Card_State"]);
            }
            if (ModelHelper.HasColumn(reader, "Card_Primal") && reader["Card_Primal"] != DBNull.Value)
            {
                this.CardPrimal = Convert.ToInt32(reader["Card_Primal"]);
            }
            // Use_Max becomes a decimal, so both integer and money columns convert without loss;
            // it stays 0 when missing.
            if (ModelHelper.HasColumn(reader, "Use_Max") && reader["Use_Max"] != DBNull.Value)
            {
                this.UseMax = Convert.ToDecimal(reader["Use_Max"]);
            }
            // StartDate is non-nullable, so a missing value leaves DateTime.MinValue.
            if (ModelHelper.HasColumn(reader, "StartDate") && reader["StartDate"] != DBNull.Value)
            {
                this.StartDate = Convert.ToDateTime(reader["StartDate"]);
            }
            if (ModelHelper.HasColumn(reader, "Use_Organ") && reader["Use_Organ"] != DBNull.Value)
            {
                this.UseOrgan = Convert.ToString(reader["Use_Organ"]);
            }
            // The column spelled TelePhone fills Phone, while Organ and id_card keep the column's
            // exact name.
            if (ModelHelper.HasColumn(reader, "TelePhone") && reader["TelePhone"] != DBNull.Value)
            {
                this.Phone = Convert.ToString(reader["TelePhone"]);
            }
            if (ModelHelper.HasColumn(reader, "id_card") && reader["id_card"] != DBNull.Value)
            {
                this.id_card = Convert.ToString(reader["id_card"]);
            }
            
        }
        public string CardID { get; set; }
        public string CardFace { get; set; }
        public string GuestID { get; set; }
        public string CardType { get; set; }
        public string MakeOrgan { get; set; }
        public string Organ { get; set; }
        public int CardState { get; set; }
        public int CardPrimal { get; set; }
        public decimal UseMax { get; set; }
        public DateTime StartDate { get; set; }
        public string UseOrgan { get; set; }
        public string Phone { get; set; }
        public string id_card { get; set; }
        
    }
}
