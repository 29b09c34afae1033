/*
 * Holds one organisation row: number, name, center ID, two phone numbers, address, a deletion
 * marker and a state code. The reader constructor copies present, non-NULL columns. State is the
 * only field that accepts both numeric and text forms.
 */
using System;
using System.Data;

namespace Model
{
    public class ErpOrgan
    {
        /// <summary>
        /// 机构编号
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// 机构名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 中心ID
        /// </summary>
        public string Centerid { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 备用联系电话
        /// </summary>
        public string Tel1 { get; set; }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string Deleted { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public int State { get; set; }
        public ErpOrgan()
        { }
        
        

        /// <summary>
        /// The column names here mix upper and mixed case, which works because HasColumn compares
        /// upper-cased names.
        /// </summary>
        public ErpOrgan(IDataReader reader)
        {
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
            {
                Organ = Convert.ToString(reader["ORGAN"]);
            }
            if (ModelHelper.HasColumn(reader, "NAME") && reader["NAME"] != DBNull.Value)
            {
                Name = Convert.ToString(reader["NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "Centerid") && reader["Centerid"] != DBNull.Value)
            {
                Centerid = Convert.ToString(reader["Centerid"]);
            }
            if (ModelHelper.HasColumn(reader, "Tel") && reader["Tel"] != DBNull.Value)
            {
                Tel = Convert.ToString(reader["Tel"]);
            }
            if (ModelHelper.HasColumn(reader, "Tel1") && reader["Tel1"] != DBNull.Value)
            {
                Tel1 = Convert.ToString(reader["Tel1"]);
            }
            if (ModelHelper.HasColumn(reader, "Address") && reader["Address"] != DBNull.Value)
            {
                Address = Convert.ToString(reader["Address"]);
            }
            if (ModelHelper.HasColumn(reader, "DELETED") && reader["DELETED"] != DBNull.Value)
            {
                Deleted = Convert.ToString(reader["DELETED"]);
            }
            // State is tried as an integer first, so a numeric column, or numeric text such as "0"
            // or "-1", converts directly.
            if (ModelHelper.HasColumn(reader, "State") && reader["State"] != DBNull.Value)
            {
                try
                {
                    State = Convert.ToInt32(reader["State"]);
                }
                catch (Exception)
                {
                    switch (reader["State"].ToString())
                    {
                        // 正常 maps to 0, while 禁用 and every other text map to -1. A misspelt or
                        // padded value therefore reads the same as 禁用, whereas an absent or NULL
                        // State column leaves 0.
                        case "正常":
                            State = 0;
                            break;
                        case "禁用":
                            State = -1;break;
                        default:
                            State = -1;
                            break;
                    }
                }
            }
        }
    }
}
