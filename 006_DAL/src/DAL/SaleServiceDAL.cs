/*
 * Handles return/after-sale bills in the ERP database: cancelling them, reading a header with its
 * lines, importing new ones, and reading a status label. Bills are looked up by CLIENT_ID, the
 * external id, while lines link to the header through the internal ID. ImportSaleService inserts a
 * whole batch in one transaction and checks each bill against its order through ClientOrderDAL. It
 * takes bill numbers and starting status from BaseDAL, and after committing it starts an approval
 * stored procedure for each new bill.
 */
using Common;
using IDAL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;

namespace DAL
{
    /// <summary>
    /// 退单单据
    /// </summary>
    public class SaleServiceDAL : ISaleServiceDAL
    {

        /// <summary>
        /// Supplies new bill numbers and the task-list status sequence used when importing.
        /// </summary>
        private BaseDAL baseDAL = new BaseDAL();//基础DAL

        /// <summary>
        /// Used to load the order a return refers to, along with its lines.
        /// </summary>
        private  ClientOrderDAL orderDAL =new ClientOrderDAL();

      
        /// <summary>
        /// 根据ID取消退单
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool CancelSaleService(string Id)
        {
            string dsn = ConfigManage.GetErpDsn();
            // Marks the bill as stopped with ISSTOP -1. Returns true if at least one row matched
            // the CLIENT_ID.
            string sql = @"UPDATE wueb.sale_service_fath SET ISSTOP=-1 WHERE CLIENT_ID=:id ";
            OdbcParameter[] parms = { new OdbcParameter("id", Id) };
            return OdbcHelper.ExecuteNonQuery(dsn, CommandType.Text, sql,parms)>0;
        }

        /// <summary>
        /// 根据Id查询退单信息
        /// </summary>
        /// <returns></returns>
        public Sale_Service_Fath GetSaleService(string Id)
        {
            string dsn = ConfigManage.GetErpDsn();
            // Looks up by CLIENT_ID. The internal ID of the header found is then used to fetch the
            // lines.
            string sql = @"SELECT * FROM wueb.sale_service_fath WHERE CLIENT_ID=:id ";
            OdbcParameter[] parms = { new OdbcParameter("id", Id) };
            var fath = OdbcHelper.GetSingle<Sale_Service_Fath>(dsn, CommandType.Text, sql,parms);
            if (fath != null)
            {
                string sql1 = @"SELECT * FROM wueb.sale_service_chi WHERE ID=:id";
                OdbcParameter[] parms1 = { new OdbcParameter("id", fath.Id) };
                var chiList = OdbcHelper.GetList<Sale_Service_Chi>(dsn, CommandType.Text, sql1,parms1);
                // The header is returned with its lines attached. If no header is found, null is
                // returned and no line query runs.
                fath.ReturnChis = chiList;
                return fath;
            }
            return null;
        }

        /// <summary>
        /// 去除重复数据
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<Sale_Service_Fath> removeDuplicate(List<Sale_Service_Fath> list)
        {
            // Which items count as equal depends on Sale_Service_Fath's Equals and GetHashCode.
            // The same list instance is emptied and refilled, and HashSet enumeration does not
            // promise the original order.
            HashSet<Sale_Service_Fath> h = new HashSet<Sale_Service_Fath>(list);
            list.Clear();
            list.AddRange(h);
            return list;
        }


        /// <summary>
        /// 导入退单单据
        /// </summary>
        /// <returns></returns>
        public bool ImportSaleService(List<Sale_Service_Fath> serviceList, ref string msg)
        {
            string dsn = ConfigManage.GetErpDsn();
            //新增退单
            string fathNewSql = @"INSERT INTO wueb.sale_service_fath (ID,BUSDATE,SRV_TYPE,CLIENT_ID,CARD_ID,ORGAN,ORDER_ID,BUYER_STATE,SELLER_STATE,REASON,ISPASS,COMPLETE_DATE,STATU,ISSTOP,DELETED,MODITIME)VALUES (:ID,:BUSDATE,:SRV_TYPE,:CLIENT_ID,:CARD_ID,:ORGAN,:ORDER_ID,:BUYER_STATE,0,:REASON,:ISPASS,null,:STATU,0,'N',getdate())";
            string chiNewSql = @"INSERT INTO wueb.sale_service_chi (ID,CODE,NAME,SPEC,CODE_NEW,NAME_NEW,SPEC_NEW,AMOUNT,PRICE,PRICE_NEW,RECE_PRICE,SUM_PRICE,INTEGRAL,ISCANCEL,REMARK) VALUES (:ID,:CODE,:NAME,:SPEC,'','','',:AMOUNT,:PRICE,0,:RECE_PRICE,:SUM_PRICE,:INTEGRAL,0,:REMARK)";
            using (OdbcConnection conn = new OdbcConnection(dsn))
            {
                OdbcTransaction odbcTrans = null;
                try
                {
                    conn.Open();
                    odbcTrans = conn.BeginTransaction();

                    List<String> billList = new List<string>();
                    foreach (var fath in serviceList)
                    {
                        // The existence check and the order lookup go through their own calls
                        // rather than odbcTrans.
                        if (GetSaleService(fath.Id) != null)
                        {
                            msg = "退货单:" + fath.Id + "已存在，不能重复";
                            try
                            {
                                odbcTrans.Rollback();
                            }
                            catch { }
                            return false;
                        }

                        //查询订单信息
                        var order = orderDAL.GetClientOrder(fath.OrderId);
                        if (order == null)
                        {
                            msg = "订单: "+fath.OrderId+"不存在";
                            try
                            {
                                odbcTrans.Rollback();
                            }
                            catch { }
                            return false;
                        }


                        //退单ID
                        string saleFathId = baseDAL.GetBillId("N9");

                        string statuStr = baseDAL.GetTaskList("0N9");
                        // Picks the initial status from the comma list. For example, "0,20,30"
                        // gives 20, "5,20,30" gives 5, and a list with two or fewer entries, such
                        // as "0,20", gives 10.
                        int statu = statuStr.Split(',').Length > 2 ?
                            Convert.ToInt32(statuStr.Split(',')[0]) == 0 ?
                                Convert.ToInt32(statuStr.Split(',')[1]) :
                                Convert.ToInt32(statuStr.Split(',')[0]) :
                            10;
                        //ims退单
                        {
                            billList.Add(saleFathId);
                            string odbcOrderId = order.Id;//ODBC传值coder.Id
                            // CLIENT_ID stores the external return id and ORDER_ID stores the
                            // internal id of the matched order.
                            OdbcParameter[] saleFath = { new OdbcParameter("ID", saleFathId), new OdbcParameter("BUSDATE", fath.Busdate), new OdbcParameter("SRV_TYPE", fath.Srv_type), new OdbcParameter("CLIENT_ID", fath.Id), new OdbcParameter("CARD_ID", fath.Card_Id), new OdbcParameter("ORGAN", fath.Organ), new OdbcParameter("ORDER_ID", odbcOrderId), new OdbcParameter("BUYER_STATE", fath.Buyer_state), new OdbcParameter("REASON", fath.Reason), new OdbcParameter("ISPASS", fath.Ispass), new OdbcParameter("STATU", statu) };

                            OdbcHelper.ExecuteNonQuery(odbcTrans, CommandType.Text, fathNewSql, saleFath);
                        }
                        //退单子表
                        foreach (var chi in fath.ReturnChis)
                        {

                            bool haveC = false;
                            foreach (var oChi in order.OrderChis)
                            {
                                // A line is accepted only if its Prod_id appears among the order's
                                // lines. Quantities and prices are not compared with the order.
                                if (oChi.Prod_id.Equals(chi.Prod_id))
                                {
                                    haveC = true;
                                    break;
                                }
                            }
                            if (!haveC)
                            {
                                msg = "订单中没有该商品";
                                try
                                {
                                    odbcTrans.Rollback();
                                }
                                catch { }
                                return false;
                            }

                            OdbcParameter[] chiParams = { new OdbcParameter("ID", saleFathId), new OdbcParameter("CODE", chi.Prod_id), new OdbcParameter("NAME", chi.Prod_Name), new OdbcParameter("SPEC", chi.Spec), new OdbcParameter("AMOUNT", chi.Amount), new OdbcParameter("PRICE", chi.Price), new OdbcParameter("RECE_PRICE", chi.Rece_Price), new OdbcParameter("SUM_PRICE", chi.Sum_Price), new OdbcParameter("INTEGRAL", chi.Integral), new OdbcParameter("REMARK", chi.Remark) };

                            OdbcHelper.ExecuteNonQuery(odbcTrans, CommandType.Text, chiNewSql, chiParams);

                        }
                    }



                    // The commit happens only after every header and line in the batch has been
                    // inserted.
                    odbcTrans.Commit();

                   
                    //触发审批流程
                    try
                    {
                        // Starts approval for each committed bill with verifier "system" and bill
                        // type 2. Any failure is only logged, so the method still returns true
                        // with the bills saved.
                        string sql1 = @"up_wueb_client_order_taskplan :as_billid,:as_verifier,:bill_type,:as_app_name";
                        foreach (string billid in billList)
                        {
                            OdbcParameter[] parms1 = { new OdbcParameter("as_billid", billid), new OdbcParameter("as_verifier", "system"), new OdbcParameter("bill_type", 2), new OdbcParameter("as_app_name", "") };
                            OdbcHelper.ExecuteNonQuery(dsn, CommandType.StoredProcedure, sql1, parms1);
                        }
                    }catch(Exception ex){ ErrorLog.WriteLog("ImportSaleService", "审批流程启动失败：" + ex.Message); }

                    return true;

                }
                catch (Exception e)
                {
                    // Rollback errors are ignored. This includes the case where Open failed before
                    // a transaction began and odbcTrans is still null.
                    try
                    {
                        odbcTrans.Rollback();
                    }catch { }
                    throw e;
                }
            }
        }


        /// <summary>
        /// 根据Id查询退单状态
        /// </summary>
        /// <returns></returns>
        public string QuerySaleServiceStatus(string Id)
        {
            string dsn = ConfigManage.GetErpDsn();
            // Joins the bill's statu to the name of the matching step in task list 0N9. The result
            // has the form "statu|name", for example "20|<step name>".
            string sql = @"SELECT o.statu||'|'||t.name FROM wumaster.tasklist_sub t,wueb.sale_service_fath o where t.sn1=o.statu and t.id='0N9' and o.CLIENT_ID=:id ";
            OdbcParameter[] parms = { new OdbcParameter("id", Id) };
            var result = OdbcHelper.ExecuteScalar(dsn, CommandType.Text, sql,parms);
            // When no row matches, the scalar is null or DBNull, and Convert.ToString turns it
            // into an empty string.
            return Convert.ToString(result);
        }

       

    }
}
