/*
 * Imports orders into the ERP's wueb order tables and answers status, cancellation and delivery
 * queries for them. An order is identified externally by CLIENT_ID together with the fixed
 * orderSource, while its internal ID is a bill number from BaseDAL.GetBillId. ImportOrders writes
 * the header, payment and line rows for a whole batch in one ODBC transaction, replacing any order
 * that already exists. After the commit it starts a stored-procedure task for each bill whose
 * incoming Isstop is 0. GetClientOrder supplies the existence check and CommodityDAL the product
 * check; each query method runs one statement on the ERP DSN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Odbc;
using IDAL;
using System.Data;
using Model;
using Model.CRM;
using System.Dynamic;

namespace DAL
{
    /// <summary>
    /// 订单
    /// </summary>
    public class ClientOrderDAL : IClientOrderDAL
    {
        /// <summary>
        /// Every lookup, cancel and header insert here filters or stamps ORDER_SOURCE with this
        /// value, so orders from other sources with the same CLIENT_ID are not matched.
        /// </summary>
        int orderSource =3;//电商平台
        /// <summary>
        /// Used for each order to get bill numbers and task-list steps. These calls are given the
        /// DSN rather than the transaction, so they are not part of the import transaction.
        /// </summary>
        BaseDAL baseDAL = new BaseDAL();
        /// <summary>
        /// Provides the product lookup that validates each order line.
        /// </summary>
        CommodityDAL commodityDAL = new CommodityDAL();
        /// <summary>
        /// 导入订单
        /// </summary>
        /// <param name="orderList">订单实体</param>
        /// <returns></returns>
        public bool ImportOrders(List<Client_Order_Fath> orderList, ref string msg)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();
            // The header insert fixes GID, DISTR_ID, DISTR_NAME, ADD_ID and AREA_ID to empty,
            // SEND_STATU and ISSTOP to 0, and C_DELETED to 'N'. It sets CONFIRM_DATE and MODITIME
            // from getdate(), and binds every other column from the order.
            string strCLETSql = "INSERT INTO wueb.client_order_fath (ID,BUSDATE,GID,CLIENT_ID,CLIENT_NAME,CARD_ID,ORGAN,PAYMENT_STATU,DISTR_ID,DISTR_NAME,PAY_TYPE,SEND_STATU,PAYABLE_MONEY,REAL_MONEY,ADD_ID,AREA_ID,ACCEPT_NAME,ZIP,TELPHONE,MOBILE,ADDRESS,MSG,PAYABLE_FREIGHT,REAL_FREIGHT,SUM_INTEGRAL,ORDER_SOURCE,CONFIRM_DATE,PAY_DATE,SEND_DATE,REMARK,STATU,ISSTOP,C_DELETED,MODITIME,IDENTIFY,DELI_ORGAN,IFINVO)"
                                + "VALUES (:ID,:BUSDATE,'',:CLIENT_ID,:CLIENT_NAME,:CARD_ID,:ORGAN,:PAYMENT_STATU,'','',:PAY_TYPE,0,:PAYABLE_MONEY,:REAL_MONEY,'','',:ACCEPT_NAME,:ZIP,:TELPHONE,:MOBILE,:ADDRESS,:MSG,:PAYABLE_FREIGHT,:REAL_FREIGHT,:SUM_INTEGRAL,:ORDER_SOURCE,getdate(),:PAY_DATE,:SEND_DATE,:REMARK,:STATU,0,'N',getdate(),:IDENTIFY,:DELI_ORGAN,:IFINVO)";
            string strCLstSql = @"INSERT INTO wueb.client_order_chi (ID,CODE,NAME,AMOUNT,INTEGRAL,ISCANCEL,POP_INFO,PRESENT_AMOU,PRICE,REAL_PRICE,REMARK,SPEC,SUM_PRICE,UNIT) VALUES (:ID,:CODE,:NAME,:AMOUNT,:INTEGRAL,0,:POP_INFO,:PRESENT_AMOU,:PRICE,:REAL_PRICE,:REMARK,:SPEC,:SUM_PRICE,:UNIT)";
            // Nd is filled by newid() on the server, so it has no parameter.
            string strCLPSql = @"INSERT INTO wueb.client_order_payment (id,Payment,Cardid,Qu_type,Sum_sell,Remark,Nd,card_type,Issuerid,Payorderid) VALUES(:id,:Payment,:Cardid,:Qu_type,:Sum_sell,:Remark, newid(),:card_type,:Issuerid,:Payorderid)";
            // Declared outside the try so the catch can roll back. It stays null if Open fails,
            // and the catch's inner try absorbs that.
            OdbcTransaction odbTra = null;

            // The connection is disposed whenever the method leaves this block, including through
            // the early returns.
            using (OdbcConnection odbConn = new OdbcConnection(strDsn) )
            {
                try
                {
                    odbConn.Open();
                    // All deletes and inserts below go through odbTra; the lookups do not.
                    odbTra = odbConn.BeginTransaction();
                    List<string> billList = new List<string>();
                    // Any single failure rolls back the whole batch, including orders already
                    // written earlier in this loop.
                    foreach (Client_Order_Fath orderFath in orderList)
                    {
                        //是否已存在
                        Client_Order_Fath orderFathE = GetClientOrder(orderFath.Id);
                        string billId = "";
                        if (orderFathE != null)
                        {
                            //已存在
                            billId = orderFathE.Id;
                            //判断是否已经结束,判断是否已完成
                            if (orderFathE.Statu >= 50 || orderFathE.Isstop == 1)
                            {
                                msg = "订单: " + orderFath.Id + "已结束，禁止修改";
                                try
                                {
                                    odbTra.Rollback();
                                }catch{}
                                return false;
                            }
                            //删除原始的
                            string strDelFath = "delete wueb.client_order_fath where id=:id";
                            string strDelChi = "delete wueb.client_order_chi where id=:id";
                            string strDelP = "delete wueb.client_order_payment where id=:id";
                            OdbcParameter[] parmsDel = { 
                                 new OdbcParameter("id",billId) };
                            OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strDelFath, parmsDel);
                            OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strDelChi, parmsDel);
                            OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strDelP, parmsDel);
                        }
                        else
                        {
                            // A new order gets a bill number from BaseDAL.GetBillId.
                            billId = baseDAL.GetBillId("N5");//单据流水
                        }
                        // Only orders whose incoming Isstop is 0 are queued for the task plan
                        // after the commit. The header itself always stores ISSTOP 0.
                        if (orderFath.Isstop == 0)
                        {
                            billList.Add(billId);
                        }
                        //设置消费订单状态码
                        string taskStr = baseDAL.GetTaskList("0N5");
                        // The initial status comes from the task-list steps, which are read again
                        // for each order. With at least three values, the first is used unless it
                        // is 0, in which case the second is used. For example, '0,10,20' gives 10
                        // and '5,10,20' gives 5. Fewer values, such as '10,20', fall back to 10. A
                        // non-numeric step throws, and the catch rolls back the batch.
                        int statu = taskStr.Split(',').Length > 2 ? (Convert.ToInt32(taskStr.Split(',')[0]) == 0 ? Convert.ToInt32(taskStr.Split(',')[1]) : Convert.ToInt32(taskStr.Split(',')[0])) : 10;
                        //插入主表
                        OdbcParameter[] parms = { 
                                          new OdbcParameter("ID",billId),
                                          new OdbcParameter("BUSDATE",orderFath.Busdate),
                                          new OdbcParameter("CLIENT_ID",orderFath.Id),
                                          new OdbcParameter("CLIENT_NAME",orderFath.Client_Name),
                                          new OdbcParameter("CARD_ID", orderFath.Card_Id),
                                          new OdbcParameter("ORGAN",orderFath.Organ),
                                          new OdbcParameter("PAYMENT_STATU",orderFath.Payment_Statu),
                                          new OdbcParameter("PAY_TYPE",orderFath.Pay_Type),
                                          new OdbcParameter("PAYABLE_MONEY",orderFath.Payable_money),
                                          new OdbcParameter("REAL_MONEY",orderFath.Real_money),
                                          new OdbcParameter("ACCEPT_NAME",orderFath.Accept_name),
                                          new OdbcParameter("ZIP",orderFath.Zip),
                                          new OdbcParameter("TELPHONE",orderFath.Telphone),
                                          new OdbcParameter("MOBILE",orderFath.Mobile),
                                          new OdbcParameter("ADDRESS",orderFath.Address),
                                          new OdbcParameter("MSG",orderFath.Message),
                                          new OdbcParameter("PAYABLE_FREIGHT",orderFath.Payable_freight),
                                          new OdbcParameter("REAL_FREIGHT",orderFath.Real_freight),
                                          new OdbcParameter("SUM_INTEGRAL",orderFath.Sum_integral),
                                          new OdbcParameter("ORDER_SOURCE",orderSource),
                                          new OdbcParameter("PAY_DATE",orderFath.Busdate),
                                          new OdbcParameter("SEND_DATE",orderFath.Send_date),
                                          new OdbcParameter("REMARK",orderFath.Remark),
                                          new OdbcParameter("STATU",statu),
                                          new OdbcParameter("IDENTIFY",orderFath.Identify),
                                          new OdbcParameter("DELI_ORGAN",orderFath.Deli_organ),
                                          new OdbcParameter("IFINVO",orderFath.Ifinvo)
                                   };
                        // The parameter array follows the placeholder order of strCLETSql.
                        // CLIENT_ID is bound from orderFath.Id and PAY_DATE from Busdate.
                        OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strCLETSql, parms);
                        //插入支付表
                        if(orderFath.OrderPayment!=null&&!string.IsNullOrEmpty(orderFath.OrderPayment.Payment))
                        {
                            Client_Order_Payment orderPayment = orderFath.OrderPayment;
                            OdbcParameter[] parmsPay = {
                                          new OdbcParameter("ID",billId),
                                          new OdbcParameter("Payment",orderPayment.Payment),
                                          new OdbcParameter("Cardid",orderPayment.Cardid),
                                          new OdbcParameter("Qu_type",orderPayment.Qu_type),
                                          new OdbcParameter("Sum_sell",orderPayment.Sum_sell),
                                          new OdbcParameter("Remark",orderPayment.Remark),
                                          new OdbcParameter("card_type",orderPayment.card_type),
                                          new OdbcParameter("Issuerid",orderPayment.Issuerid),
                                          new OdbcParameter("Payorderid",orderPayment.Payorderid)
                                   };
                            OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strCLPSql, parmsPay);
                        }
                        //插入明细表
                        foreach (Client_Order_Chi orderChi in orderFath.OrderChis)
                        {
                            //判断是否存在商品
                            Commodity comm = commodityDAL.GetCommodityInfo(orderChi.Prod_id);
                            if (comm == null)
                            {
                                msg = "商品: " + orderChi.Prod_id + "不存在";
                                try
                                {
                                    odbTra.Rollback();
                                }catch{}
                                return false;
                            }
                            OdbcParameter[] parmsChi = { 
                                          new OdbcParameter("ID",billId),
                                          new OdbcParameter("CODE",orderChi.Prod_id), 
                                          new OdbcParameter("NAME",orderChi.Prod_Name),
                                          new OdbcParameter("AMOUNT",orderChi.Amount),
                                          new OdbcParameter("INTEGRAL",orderChi.Integral),
                                          new OdbcParameter("POP_INFO",orderChi.Pop_info),
                                          new OdbcParameter("PRESENT_AMOU",orderChi.Present_amou),
                                          new OdbcParameter("PRICE",orderChi.Price),
                                          new OdbcParameter("REAL_PRICE",orderChi.Real_Price),
                                          new OdbcParameter("REMARK",orderChi.Remark),
                                          new OdbcParameter("SPEC",orderChi.Spec),
                                          new OdbcParameter("SUM_PRICE",orderChi.Sum_Price),
                                          new OdbcParameter("UNIT",orderChi.Unit)
                                   };
                            OdbcHelper.ExecuteNonQuery(odbTra, CommandType.Text, strCLstSql, parmsChi);
                        }
                    }
                    //提交
                    odbTra.Commit();
                    //执行计划任务
                    try
                    {
                        // The stored procedure is called once per bill with verifier 'system',
                        // bill_type 1 and an empty app name. It is given the DSN, so it runs
                        // outside the committed transaction.
                        string strSp = "up_wueb_client_order_taskplan :as_billid,:as_verifier,:bill_type,:as_app_name";
                        // An exception stops this loop, so bills after the failing one get no
                        // task. The exception is only logged, and the method still returns true
                        // because the orders are already committed.
                        foreach (var item in billList)
                        {
                            OdbcParameter[] spParms = { 
                            new OdbcParameter("as_billid",item),
                            new OdbcParameter("as_verifier","system"),
                            new OdbcParameter("bill_type",1),
                            new OdbcParameter("as_app_name","")
                                                   };
                            OdbcHelper.ExecuteNonQuery(strDsn, CommandType.StoredProcedure, strSp, spParms);
                        }
                    }
                    catch (Exception ex) { Common.ErrorLog.WriteLog("ImportOrders", "审批流程启动失败：" + ex.Message); }
                    return true;
                }
                catch (Exception e)
                {
                    // Rolls back whatever this batch wrote. The inner try hides a failed rollback,
                    // including the case where odbTra is null because Open failed, so msg still
                    // receives the original error.
                    try
                    {
                        odbTra.Rollback();
                    }catch{}
                    msg = e.Message;
                }
            }
            // Reached only through the catch, so this false always comes with msg set.
            return false;
        }

        /// <summary>
        /// 查询订单状态
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        public string QueryOrderStatus(string Id)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();

            // Joins the order's statu to the step with the same sn1 in task list '0N5' and returns
            // 'statu|name'. Convert.ToString turns a missing row into an empty string.
            string strSql = @"SELECT o.statu||'|'||t.name FROM wumaster.tasklist_sub t,wueb.client_order_fath o where t.sn1=o.statu and t.id='0N5' and o.CLIENT_ID=:id AND o.ORDER_SOURCE=:orderSource";
            OdbcParameter[] parms = { 
                                     new OdbcParameter("id",Id),
                                     new OdbcParameter("orderSource",orderSource)
                               };

            return Convert.ToString(OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql, parms));
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        public bool CancelOrder(string Id)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();

            // Marks the order with ISSTOP -1 rather than deleting it. Returns true when at least
            // one row is updated and false when no order matches.
            string strSql = @"UPDATE wueb.client_order_fath SET ISSTOP=-1 WHERE CLIENT_ID=:id AND ORDER_SOURCE=:orderSource";
            OdbcParameter[] parms = { 
                                     new OdbcParameter("id",Id),
                                     new OdbcParameter("orderSource",orderSource)
                               };

            return OdbcHelper.ExecuteNonQuery(strDsn, CommandType.Text, strSql, parms) > 0;
        }

        /// <summary>
        /// 查询订单物流状态
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        public int QueryOrderDelivery(string Id)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();

            // Reads SEND_STATU, which ImportOrders always writes as 0.
            string strSql = @"SELECT SEND_STATU FROM wueb.client_order_fath WHERE CLIENT_ID=:id AND ORDER_SOURCE=:orderSource";
            OdbcParameter[] parms = { 
                                     new OdbcParameter("id",Id),
                                     new OdbcParameter("orderSource",orderSource)
                               };
            object deliveryStatu = OdbcHelper.ExecuteScalar(strDsn, CommandType.Text, strSql, parms);
            // A null scalar, meaning no matching order, returns -1.
            if (deliveryStatu != null)
                return Convert.ToInt32(deliveryStatu);
            return -1;
        }

        /// <summary>
        /// 按客户订单号查单个订单
        /// </summary>
        /// <param name="Id">客户订单ID</param>
        /// <returns></returns>
        public Client_Order_Fath GetClientOrder(string Id)
        {
            string strDsn = Common.ConfigManage.GetErpDsn();

            string strSql = "SELECT * FROM wueb.client_order_fath WHERE CLIENT_ID=:id AND ORDER_SOURCE=:orderSource";
            OdbcParameter[] parms = {  
                                     new OdbcParameter("id",Id), 
                                     new OdbcParameter("orderSource",orderSource)
                               };

            Client_Order_Fath orderFath = OdbcHelper.GetSingle<Model.Client_Order_Fath>(strDsn, CommandType.Text, strSql, parms);
            if (orderFath != null)
            {
                // Lines are keyed by the internal bill ID, not CLIENT_ID, so they are loaded with
                // the orderFath.Id just read from the header.
                string strSqlChi = @"SELECT * FROM wueb.client_order_chi WHERE ID=:id";
                OdbcParameter[] parmsChi = {
                                     new OdbcParameter("id",orderFath.Id)
                               };
                List<Client_Order_Chi> orderChis = OdbcHelper.GetList<Client_Order_Chi>(strDsn, CommandType.Text, strSqlChi, parmsChi);
                orderFath.OrderChis = orderChis;
                return orderFath;
            }
            // Null means no order exists for this CLIENT_ID and source. ImportOrders treats that
            // as a new order.
            return null;
        }
    }
}
