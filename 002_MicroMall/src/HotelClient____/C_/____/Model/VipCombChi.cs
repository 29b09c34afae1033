/*
 * Links a combination card to one member card and is made empty or from the current row of an
 * IDataReader.
 */
using System;
using System.Data;

namespace Model
{
    /// <summary>
    /// vip_id
    /// </summary>
    public class VipCombChi
    {
        /// <summary>
        /// 组合卡号
        /// </summary>
        public string Comb_Id { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string Card_Id { get; set; }
        /// <summary>
        /// 会员卡内部号
        /// </summary>
        public string Card_Face { get; set; }

        public VipCombChi()
        { 

        }
        /// <summary>
        /// Copies COMB_ID, CARD_ID and CARD_FACE as strings when ModelHelper.HasColumn accepts the
        /// name and the value is not DBNull; otherwise the property stays null.
        /// </summary>
        public VipCombChi(System.Data.IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "COMB_ID") && reader["COMB_ID"] != DBNull.Value)
                this.Comb_Id = Convert.ToString(reader["COMB_ID"]);
            if (ModelHelper.HasColumn(reader, "CARD_ID") && reader["CARD_ID"] != DBNull.Value)
                this.Card_Id = Convert.ToString(reader["CARD_ID"]);
            if (ModelHelper.HasColumn(reader, "CARD_FACE") && reader["CARD_FACE"] != DBNull.Value)
                this.Card_Face = Convert.ToString(reader["CARD_FACE"]);
        }
    }
}
