/*
 * Represents the header of a client order: who placed it, delivery details, amounts owed and paid
 * for goods and freight, status codes and the time of each step. The reader constructor fills the
 * scalar properties from the current row of a result set. It takes each column only when it is
 * present and not NULL, so one class serves queries that select any subset of the columns.
 * OrderChis and OrderPayment are never read from the row, so code that loads the order lines and
 * payment record must assign them after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Model
{
    public class Client_Order_Fath
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 业务日期
        /// </summary>
        public DateTime Busdate { get; set; }
        /// <summary>
        /// 组织
        /// </summary>
        public string Gid { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public string Client_Id { get; set; }
        /// <summary>
        /// 会员姓名
        /// </summary>
        public string Client_Name { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string Card_Id { get; set; }
        /// <summary>
        /// 会员部门
        /// </summary>
        public string Organ { get; set; }
        /// <summary>
        /// :1-未付款，2-已付款，3-已确认
        /// </summary>
        public int Payment_Statu { get; set; }
        /// <summary>
        /// 配送商ID
        /// </summary>
        public string Distr_Id { get; set; }
        /// <summary>
        /// 配送商
        /// </summary>
        public string Distr_Name { get; set; }
        /// <summary>
        /// 1-周周送，2-月月送，3-天天送
        /// </summary>
        public int Pay_Type { get; set; }
        /// <summary>
        /// 发货状态
        /// </summary>
        public int Send_statu { get; set; }
        /// <summary>
        /// 应付款金额
        /// </summary>
        public double Payable_money { get; set; }
        /// <summary>
        /// 实付款金额
        /// </summary>
        public double Real_money { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Add_id { get; set; }
        /// <summary>
        /// 地区ID
        /// </summary>
        public string Area_id { get; set; }
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string Accept_name { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string Zip { get; set; }
        /// <summary>
        /// 收货人固定电话
        /// </summary>
        public string Telphone { get; set; }
        /// <summary>
        /// 收货人移动电话
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 收货人地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 留言
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 应付运费金额
        /// </summary>
        public double Payable_freight { get; set; }
        /// <summary>
        /// 实付运费金额
        /// </summary>
        public double Real_freight { get; set; }
        /// <summary>
        /// 获得积分
        /// </summary>
        public double Sum_integral { get; set; }
        /// <summary>
        /// 订单来源
        /// </summary>
        public int Order_source { get; set; }
        /// <summary>
        /// 确认时间
        /// </summary>
        public DateTime Confirm_date { get; set; }
        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime Pay_date { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime Send_date { get; set; }
        /// <summary>
        /// 完成时间
        /// </summary>
        public DateTime Complete_date { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// STATU
        /// </summary>
        public int Statu { get; set; }
        /// <summary>
        /// 停用
        /// </summary>
        public int Isstop { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public string C_deleted { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime Moditime { get; set; }

        /// <summary>
        /// 发货组织
        /// </summary>
        public string Deli_organ { get; set; }
        /// <summary>
        /// 团购标识
        /// </summary>
        public string Identify { get; set; }
        /// <summary>
        /// 开票状态 1--是 0--否
        /// </summary>
        public int Ifinvo { get; set; }

        /// <summary>
        /// Stays null after either constructor. An order with no assigned lines has a null list
        /// rather than an empty one, so callers iterating it must check for null first.
        /// </summary>
        public List<Client_Order_Chi> OrderChis { set; get; }
        /// <summary>
        /// Like OrderChis, this is left null by both constructors until a caller attaches the
        /// payment record.
        /// </summary>
        public Client_Order_Payment OrderPayment { set; get; } 

        public Client_Order_Fath()
        { }
        /// <summary>
        /// Expects the reader to be positioned on a row already. Each property makes its own
        /// ModelHelper.HasColumn call, which walks the field list until it finds a match, so
        /// building one order runs 38 such scans.
        /// </summary>
        public Client_Order_Fath(IDataReader reader)
        {
            // ID goes through Convert.ToString, so a numeric key column still yields its text
            // form; for example, 1001 becomes "1001".
            if (ModelHelper.HasColumn(reader, "ID") && reader["ID"] != DBNull.Value)
            {
                Id = Convert.ToString(reader["ID"]);
            }
            if (ModelHelper.HasColumn(reader, "BUSDATE") && reader["BUSDATE"] != DBNull.Value)
            {
                // BUSDATE uses Convert.ToDateTime. If the column holds text, it is parsed with the
                // current culture, so the meaning of a text date depends on the server's regional
                // settings.
                Busdate = Convert.ToDateTime(reader["BUSDATE"]);
            }
            if (ModelHelper.HasColumn(reader, "GID") && reader["GID"] != DBNull.Value)
            {
                Gid = Convert.ToString(reader["GID"]);
            }
            // CLIENT_ID, CLIENT_NAME and CARD_ID are read independently, so a row may fill any of
            // them and leave the others null.
            if (ModelHelper.HasColumn(reader, "CLIENT_ID") && reader["CLIENT_ID"] != DBNull.Value)
            {
                Client_Id = Convert.ToString(reader["CLIENT_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "CLIENT_NAME") && reader["CLIENT_NAME"] != DBNull.Value)
            {
                Client_Name = Convert.ToString(reader["CLIENT_NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "CARD_ID") && reader["CARD_ID"] != DBNull.Value)
            {
                Card_Id = Convert.ToString(reader["CARD_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "ORGAN") && reader["ORGAN"] != DBNull.Value)
            {
                Organ = Convert.ToString(reader["ORGAN"]);
            }
            // PAYMENT_STATU goes through Convert.ToInt32. A fractional numeric value rounds to the
            // nearest integer with ties to even, so 2.5 becomes 2 and 3.5 becomes 4. A non-numeric
            // value throws and aborts the whole constructor.
            if (ModelHelper.HasColumn(reader, "PAYMENT_STATU") && reader["PAYMENT_STATU"] != DBNull.Value)
            {
                Payment_Statu = Convert.ToInt32(reader["PAYMENT_STATU"]);
            }
            if (ModelHelper.HasColumn(reader, "DISTR_ID") && reader["DISTR_ID"] != DBNull.Value)
            {
                Distr_Id = Convert.ToString(reader["DISTR_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "DISTR_NAME") && reader["DISTR_NAME"] != DBNull.Value)
            {
                Distr_Name = Convert.ToString(reader["DISTR_NAME"]);
            }
            // When PAY_TYPE or SEND_STATU is absent or NULL, the property stays 0, which lies
            // outside the 1 to 3 values listed for Pay_Type.
            if (ModelHelper.HasColumn(reader, "PAY_TYPE") && reader["PAY_TYPE"] != DBNull.Value)
            {
                Pay_Type = Convert.ToInt32(reader["PAY_TYPE"]);
            }
            if (ModelHelper.HasColumn(reader, "SEND_STATU") && reader["SEND_STATU"] != DBNull.Value)
            {
                Send_statu = Convert.ToInt32(reader["SEND_STATU"]);
            }
            // Money columns are converted to double rather than decimal, so a stored 19.90 comes
            // back as the nearest binary double, not an exact decimal.
            if (ModelHelper.HasColumn(reader, "PAYABLE_MONEY") && reader["PAYABLE_MONEY"] != DBNull.Value)
            {
                Payable_money = Convert.ToDouble(reader["PAYABLE_MONEY"]);
            }
            if (ModelHelper.HasColumn(reader, "REAL_MONEY") && reader["REAL_MONEY"] != DBNull.Value)
            {
                // REAL_MONEY is read separately from PAYABLE_MONEY, and nothing here compares
                // them. Real_money can therefore differ from Payable_money, or stay 0 when its
                // column is NULL.
                Real_money = Convert.ToDouble(reader["REAL_MONEY"]);
            }
            if (ModelHelper.HasColumn(reader, "ADD_ID") && reader["ADD_ID"] != DBNull.Value)
            {
                Add_id = Convert.ToString(reader["ADD_ID"]);
            }
            if (ModelHelper.HasColumn(reader, "AREA_ID") && reader["AREA_ID"] != DBNull.Value)
            {
                Area_id = Convert.ToString(reader["AREA_ID"]);
            }
            // The recipient fields from ACCEPT_NAME through ADDRESS are copied as plain strings
            // with no trimming or format check. A NULL phone number stays null rather than
            // becoming empty.
            if (ModelHelper.HasColumn(reader, "ACCEPT_NAME") && reader["ACCEPT_NAME"] != DBNull.Value)
            {
                Accept_name = Convert.ToString(reader["ACCEPT_NAME"]);
            }
            if (ModelHelper.HasColumn(reader, "ZIP") && reader["ZIP"] != DBNull.Value)
            {
                Zip = Convert.ToString(reader["ZIP"]);
            }
            if (ModelHelper.HasColumn(reader, "TELPHONE") && reader["TELPHONE"] != DBNull.Value)
            {
                Telphone = Convert.ToString(reader["TELPHONE"]);
            }
            if (ModelHelper.HasColumn(reader, "MOBILE") && reader["MOBILE"] != DBNull.Value)
            {
                Mobile = Convert.ToString(reader["MOBILE"]);
            }
            if (ModelHelper.HasColumn(reader, "ADDRESS") && reader["ADDRESS"] != DBNull.Value)
            {
                Address = Convert.ToString(reader["ADDRESS"]);
            }
            // Message is fed by the MSG column, not by a column named MESSAGE. Renaming either
            // side breaks the mapping without any error, because a missing column is simply
            // skipped.
            if (ModelHelper.HasColumn(reader, "MSG") && reader["MSG"] != DBNull.Value)
            {
                Message = Convert.ToString(reader["MSG"]);
            }
            if (ModelHelper.HasColumn(reader, "PAYABLE_FREIGHT") && reader["PAYABLE_FREIGHT"] != DBNull.Value)
            {
                Payable_freight = Convert.ToDouble(reader["PAYABLE_FREIGHT"]);
            }
            if (ModelHelper.HasColumn(reader, "REAL_FREIGHT") && reader["REAL_FREIGHT"] != DBNull.Value)
            {
                Real_freight = Convert.ToDouble(reader["REAL_FREIGHT"]);
            }
            // SUM_INTEGRAL is stored as a double, so fractional points such as 12.5 are kept as
            // they are rather than rounded like the Int32 status fields.
            if (ModelHelper.HasColumn(reader, "SUM_INTEGRAL") && reader["SUM_INTEGRAL"] != DBNull.Value)
            {
                Sum_integral = Convert.ToDouble(reader["SUM_INTEGRAL"]);
            }
            if (ModelHelper.HasColumn(reader, "ORDER_SOURCE") && reader["ORDER_SOURCE"] != DBNull.Value)
            {
                Order_source = Convert.ToInt32(reader["ORDER_SOURCE"]);
            }
            // A NULL CONFIRM_DATE, PAY_DATE, SEND_DATE or COMPLETE_DATE leaves its property at
            // DateTime.MinValue. Because DateTime is non-nullable, MinValue is the only sign that
            // a time is missing.
            if (ModelHelper.HasColumn(reader, "CONFIRM_DATE") && reader["CONFIRM_DATE"] != DBNull.Value)
            {
                Confirm_date = Convert.ToDateTime(reader["CONFIRM_DATE"]);
            }
            if (ModelHelper.HasColumn(reader, "PAY_DATE") && reader["PAY_DATE"] != DBNull.Value)
            {
                Pay_date = Convert.ToDateTime(reader["PAY_DATE"]);
            }
            if (ModelHelper.HasColumn(reader, "SEND_DATE") && reader["SEND_DATE"] != DBNull.Value)
            {
                Send_date = Convert.ToDateTime(reader["SEND_DATE"]);
            }
            if (ModelHelper.HasColumn(reader, "COMPLETE_DATE") && reader["COMPLETE_DATE"] != DBNull.Value)
            {
                Complete_date = Convert.ToDateTime(reader["COMPLETE_DATE"]);
            }
            if (ModelHelper.HasColumn(reader, "REMARK") && reader["REMARK"] != DBNull.Value)
            {
                Remark = Convert.ToString(reader["REMARK"]);
            }
            // STATU and ISSTOP are separate integer flags, and a missing column gives 0 for both.
            if (ModelHelper.HasColumn(reader, "STATU") && reader["STATU"] != DBNull.Value)
            {
                Statu = Convert.ToInt32(reader["STATU"]);
            }
            if (ModelHelper.HasColumn(reader, "ISSTOP") && reader["ISSTOP"] != DBNull.Value)
            {
                Isstop = Convert.ToInt32(reader["ISSTOP"]);
            }
            // C_deleted is kept as text, unlike the integer Isstop, so the two flags need
            // different kinds of comparison.
            if (ModelHelper.HasColumn(reader, "C_DELETED") && reader["C_DELETED"] != DBNull.Value)
            {
                C_deleted = Convert.ToString(reader["C_DELETED"]);
            }
            if (ModelHelper.HasColumn(reader, "MODITIME") && reader["MODITIME"] != DBNull.Value)
            {
                Moditime = Convert.ToDateTime(reader["MODITIME"]);
            }
            if (ModelHelper.HasColumn(reader, "DELI_ORGAN") && reader["DELI_ORGAN"] != DBNull.Value)
            {
                Deli_organ = Convert.ToString(reader["DELI_ORGAN"]);
            }
            // Identify and Ifinvo are the only mixed-case names passed here. HasColumn compares
            // upper-cased names, so a column named IDENTIFY or identify also passes the check.
            if (ModelHelper.HasColumn(reader, "Identify") && reader["Identify"] != DBNull.Value)
            {
                Identify = Convert.ToString(reader["Identify"]);
            }
            // Ifinvo is the last property read. A NULL or absent column leaves it at 0.
            if (ModelHelper.HasColumn(reader,"Ifinvo") && reader["Ifinvo"] != DBNull.Value)
            {
                Ifinvo = Convert.ToInt32(reader["Ifinvo"]);
            }       
        }
    }
}
