/*
 * Holds one row of a service record plus a list property for related Sale_Service_Chi objects. The
 * reader constructor copies upper-case columns such as ORDER_ID and COMPLETE_DATE onto properties
 * with different spellings, skipping any column that ModelHelper.HasColumn does not accept or that
 * holds DBNull. Neither constructor fills the list from the reader; the caller has to attach it
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Model
{
    public class Sale_Service_Fath
    {
        public string Id { get; set; }

        public DateTime Busdate { get; set; }

        public int Srv_type { get; set; }

        public string Client_Id { get; set; }

        public string Card_Id { get; set; }

        public String Organ { get; set; }

        public string OrderId { get; set; }

        public int Buyer_state { get; set; }

        public int Seller_state { get; set; }

        public string Reason { get; set; }

        public int Ispass { get; set; }

        public DateTime Complete_date { get; set; }

        public int Statu { get; set; }

        public int Isstop { get; set; }

        public string Deleted { get; set; }

        public DateTime Moditime { get; set; }

        /// <summary>
        /// Left null by both constructors, so code that iterates it must assign a list first or
        /// check for null.
        /// </summary>
        public List<Sale_Service_Chi> ReturnChis { get; set; }

        public Sale_Service_Fath() { }
        /// <summary>
        /// Column names are the upper-case spellings below, for example ORDER_ID fills OrderId and
        /// STATU fills Statu. A property can be renamed without touching the query, but a renamed
        /// column alias stops that property from being set.
        /// </summary>
        public Sale_Service_Fath(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
            {
                this.Id = Convert.ToString(reader["ID"]);
            }
            if (ModelHelper.HasColumn(reader, "BUSDATE") && reader["BUSDATE"] != DBNull.Value)
            {
                this.Busdate = Convert.ToDateTime(reader["BUSDATE"]);
            }
            if (ModelHelper.HasColumn(reader, "SRV_TYPE") && reader["SRV_TYPE"] != DBNull.Value)
            {
                this.Srv_type = Convert.ToInt32(reader["SRV_TYPE"]);
            }
            if (ModelHelper.HasColumn(reader, "CLIENT_ID") && reader["CLIENT_ID"] != DBNull.Value)
            {
                this.Client_Id = Convert.ToString(reader["CLIENT_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
            {
                this.Organ = Convert.ToString(reader["ORGAN"]);
            }
            if (ModelHelper.HasColumn(reader, "CARD_ID") && reader["CARD_ID"] != DBNull.Value)
            {
                this.Card_Id = Convert.ToString(reader["CARD_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "ORDER_ID") && reader["ORDER_ID"] != DBNull.Value)
            {
                this.OrderId = Convert.ToString(reader["ORDER_ID"]);
            }
            // Buyer_state and Seller_state are independent int codes copied unchanged; a value
            // that cannot be converted throws, and no object is returned.
            if (ModelHelper.HasColumn(reader, "BUYER_STATE") && reader["BUYER_STATE"] != DBNull.Value)
            {
                this.Buyer_state = Convert.ToInt32(reader["BUYER_STATE"]);
            }
            if (ModelHelper.HasColumn(reader, "SELLER_STATE") && reader["SELLER_STATE"] != DBNull.Value)
            {
                this.Seller_state = Convert.ToInt32(reader["SELLER_STATE"]);
            }
            if (ModelHelper.HasColumn(reader, "REASON") && reader["REASON"] != DBNull.Value)
            {
                this.Reason = Convert.ToString(reader["REASON"]);
            }
            if (ModelHelper.HasColumn(reader, "ISPASS") && reader["ISPASS"] != DBNull.Value)
            {
                this.Ispass = Convert.ToInt32(reader["ISPASS"]);
            }
            // A null COMPLETE_DATE leaves Complete_date at DateTime.MinValue, which is how an
            // unset completion date shows up to callers.
            if (ModelHelper.HasColumn(reader, "COMPLETE_DATE") && reader["COMPLETE_DATE"] != DBNull.Value)
            {
                this.Complete_date = Convert.ToDateTime(reader["COMPLETE_DATE"]);
            }

            if (ModelHelper.HasColumn(reader, "STATU") && reader["STATU"] != DBNull.Value)
            {
                this.Statu = Convert.ToInt32(reader["STATU"]);
            }

            if (ModelHelper.HasColumn(reader, "ISSTOP") && reader["ISSTOP"] != DBNull.Value)
            {
                this.Isstop = Convert.ToInt32(reader["ISSTOP"]);
            }

            // DELETED is read as text, unlike the int flags ISPASS and ISSTOP, so it must be
            // compared as a string.
            if (ModelHelper.HasColumn(reader, "DELETED") && reader["DELETED"] != DBNull.Value)
            {
                this.Deleted = Convert.ToString(reader["DELETED"]);
            }
            if (ModelHelper.HasColumn(reader, "MODITIME") && reader["MODITIME"] != DBNull.Value)
            {
                this.Moditime = Convert.ToDateTime(reader["MODITIME"]);
            }
        }
    }
}
