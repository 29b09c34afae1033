/*
 * Drives order and return import through Web.OpenErp, then the status, delivery and cancel
 * methods, and checks both the answers and the stored rows. Order and Return build one-line
 * payloads for shop S101 and good G001. Import and ImportReturn serialise an array of them,
 * DES-encrypt it with Api.DesKey and sign the encrypted text, and Call reaches the one-id methods
 * by name. Rows stay across the tests of the class, so each test uses ids of its own.
 */
using System;
using System.IO;
using System.Linq;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace OpenErp.Tests
{
    public class OrderTests : IClassFixture<ErpData>
    {
        readonly Web.OpenErp erp = new Web.OpenErp();

        /// <summary>
        /// Sum_Price follows the amount at 90 per unit, and Payment 02 is one of the payment codes
        /// ErpData inserts.
        /// </summary>
        static JObject Order(string id, string code = "G001", double amount = 1)
        {
            return JObject.FromObject(new
            {
                Id = id, Busdate = "2026-12-01 10:00:00", Organ = "S101", Client_Name = "张三", Mobile = "13800000000",
                Payment_Statu = 1, Pay_Type = 0, Payable_money = 90, Real_money = 90, Isstop = 0,
                OrderChis = new[] { new { Prod_id = code, Prod_Name = "龙井", Amount = amount, Price = 100, Real_Price = 90, Sum_Price = 90 * amount } },
                OrderPayment = new { Payment = "02", Sum_sell = 90 }
            });
        }

        /// <summary>
        /// Srv_type 0, Ispass 0 and a non-empty Reason pass the return checks, and tests overwrite
        /// one of them to provoke a refusal.
        /// </summary>
        static JObject Return(string id, string orderId)
        {
            return JObject.FromObject(new
            {
                Id = id, Busdate = "2026-12-02 10:00:00", OrderId = orderId, Srv_type = 0, Buyer_state = 0, Organ = "S101",
                Reason = "质量问题", Ispass = 0,
                ReturnChis = new[] { new { Prod_id = "G001", Prod_Name = "龙井", Amount = 1, Price = 100, Rece_Price = 90, Sum_Price = 90 } }
            });
        }

        JObject Import(params JObject[] orders)
        {
            // The sign covers the encrypted Base64 text, not the plain JSON.
            string data = DESEncrypt.EncryptByBase64(JsonConvert.SerializeObject(orders), Api.DesKey);
            return Api.Read(erp.ImportOrders(Api.AppKey, data, Api.Sign(data)));
        }

        JObject ImportReturn(params JObject[] returns)
        {
            string data = DESEncrypt.EncryptByBase64(JsonConvert.SerializeObject(returns), Api.DesKey);
            return Api.Read(erp.ImportReturnInfo(Api.AppKey, data, Api.Sign(data)));
        }

        JObject Call(string method, string id)
        {
            // The named public method must take exactly appKey, id and sign; otherwise GetMethod
            // yields null or Invoke throws.
            var call = typeof(Web.OpenErp).GetMethod(method);
            return Api.Read((string)call.Invoke(erp, new object[] { Api.AppKey, id, Api.Sign(id) }));
        }

        [Fact]
        public void ImportOrdersThenQueryStatusDeliveryAndCancel()
        {
            // A fresh order lands on step 20 of ErpData's 0N5 list and shows that step's name. A
            // statu with no matching step, such as 99, still succeeds, only with an empty name.
            // Delivery stays 0 until send_statu changes.
            JObject imported = Import(Order("EB-1001"));
            Assert.True((bool)imported["Success"], (string)imported["Message"]);
            JObject status = Call("QueryOrderStatus", "EB-1001");
            Assert.Equal("20", (string)status["Data"]["Code"]);
            Assert.Equal("已审核", (string)status["Data"]["Status"]);
            Assert.Equal(0, (int)Call("QueryOrderDelivery", "EB-1001")["Data"]["Status"]);
            Db.Exec("UPDATE wueb.client_order_fath SET statu=99 WHERE client_id='EB-1001'");
            Assert.Equal("", (string)Call("QueryOrderStatus", "EB-1001")["Data"]["Status"]);
            Assert.True((bool)Call("CancelOrder", "EB-1001")["Success"]);
            Assert.Equal("没有该订单", (string)Call("QueryOrderStatus", "EB-404")["Message"]);
        }

        [Fact]
        public void ReimportReplacesAnUnfinishedOrderAndAnUnknownGoodWritesNothing()
        {
            // Importing an existing unfinished id replaces its lines, so only G002 × 3 remains.
            Assert.True((bool)Import(Order("EB-2001"))["Success"]);
            JObject again = Import(Order("EB-2001", "G002", 3));
            Assert.True((bool)again["Success"], (string)again["Message"]);
            var order = BLLFactory.Factory.CreateClientOrderBLL().GetClientOrder("EB-2001");
            Assert.Equal(new[] { "G002" }, order.OrderChis.Select(c => c.Prod_id).ToArray());
            Assert.Equal(3.0, order.OrderChis[0].Amount);

            // A batch is all or nothing: G404 in the second order stops the call, and the first
            // order, EB-2002, is not stored either.
            JObject unknown = Import(Order("EB-2002"), Order("EB-2003", "G404"));
            Assert.Equal("导入订单失败,原因：商品: G404不存在", (string)unknown["Message"]);
            Assert.Null(BLLFactory.Factory.CreateClientOrderBLL().GetClientOrder("EB-2002"));

            // Statu 50 is the last step of the 0N5 list, and an order at that step can no longer
            // be replaced.
            Db.Exec("UPDATE wueb.client_order_fath SET statu=50 WHERE client_id='EB-2001'");
            Assert.Equal("导入订单失败,原因：订单: EB-2001已结束，禁止修改", (string)Import(Order("EB-2001"))["Message"]);
        }

        [Fact]
        public void IsOrderOkRefusesBadOrders()
        {
            // Each payload breaks one rule and is refused on its own: a 33-character id, a
            // five-character organ, payment status 2, no lines, or a negative amount.
            JObject longId = Order(new string('9', 33)), organ = Order("EB-3"), paid = Order("EB-3"), empty = Order("EB-3"), negative = Order("EB-3", "G001", -1);
            organ["Organ"] = "S1010";
            paid["Payment_Statu"] = 2;
            empty["OrderChis"] = new JArray();
            Assert.Equal("订单编码信息错误", (string)Import(longId)["Message"]);
            Assert.Equal("订单机构信息错误", (string)Import(organ)["Message"]);
            Assert.Equal("订单付款状态信息错误", (string)Import(paid)["Message"]);
            Assert.Equal("订单商品信息为空", (string)Import(empty)["Message"]);
            Assert.Equal("订单商品规格、数量、价格、积分信息错误", (string)Import(negative)["Message"]);
            // A batch of 21 orders is refused with a general message even though each order is
            // valid on its own.
            Assert.Equal("订单数据有误", (string)Import(Enumerable.Range(0, 21).Select(i => Order("EB-4" + i)).ToArray())["Message"]);
        }

        [Fact]
        public void CancelOrderRefusesAShippedOrder()
        {
            Assert.True((bool)Import(Order("EB-5001"))["Success"]);
            // Setting send_statu to 1 makes the delivery status 1, and a shipped order cannot be
            // cancelled.
            Db.Exec("UPDATE wueb.client_order_fath SET send_statu=1 WHERE client_id='EB-5001'");
            Assert.Equal(1, (int)Call("QueryOrderDelivery", "EB-5001")["Data"]["Status"]);
            Assert.Equal("订单已发货，取消订单失败", (string)Call("CancelOrder", "EB-5001")["Message"]);
        }

        [Fact]
        public void ImportReturnInfoThenQueryStatusAndCancel()
        {
            Assert.True((bool)Import(Order("EB-6001"))["Success"]);
            // A new return sits at step 20 of the 0N9 list. Unlike orders, an unknown statu such
            // as 99 is refused with a no-flow message. Cancelling leaves the id taken, so
            // importing RT-6001 again is refused, and a return naming an unknown order is refused
            // too.
            JObject imported = ImportReturn(Return("RT-6001", "EB-6001"));
            Assert.True((bool)imported["Success"], (string)imported["Message"]);
            JObject status = Call("QuerySaleServiceStatus", "RT-6001");
            Assert.Equal("20", (string)status["Data"]["Code"]);
            Assert.Equal("退货审核", (string)status["Data"]["Status"]);
            Db.Exec("UPDATE wueb.sale_service_fath SET statu=99 WHERE client_id='RT-6001'");
            Assert.Equal("该退换货单无流程信息", (string)Call("QuerySaleServiceStatus", "RT-6001")["Message"]);
            Assert.True((bool)Call("CancelReturnInfo", "RT-6001")["Success"]);
            Assert.Equal("退货单导入失败,原因：退货单:RT-6001已存在，不能重复", (string)ImportReturn(Return("RT-6001", "EB-6001"))["Message"]);
            Assert.Equal("退货单导入失败,原因：订单: EB-404不存在", (string)ImportReturn(Return("RT-6002", "EB-404"))["Message"]);
        }

        [Fact]
        public void AnImportWhoseApprovalStepFailsIsLogged()
        {
            // With the approval procedure renamed away the approval step fails, yet both imports
            // must still succeed and only log the failure. The finally block renames it back,
            // because ErpData only truncates tables and would not restore it for later tests.
            Db.Exec("ALTER PROCEDURE up_wueb_client_order_taskplan RENAME TO taskplan_off");
            try
            {
                Assert.True((bool)Import(Order("EB-8001"))["Success"]);
                Assert.True((bool)ImportReturn(Return("RT-8001", "EB-8001"))["Success"]);
            }
            finally
            {
                Db.Exec("ALTER PROCEDURE taskplan_off RENAME TO up_wueb_client_order_taskplan");
            }
            // The log file is named after today's date under Log in the base directory, and each
            // entry carries the tag of the method that wrote it.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
            Assert.Contains("[ImportOrders] 审批流程启动失败", log);
            Assert.Contains("[ImportSaleService] 审批流程启动失败", log);
        }

        [Fact]
        public void IsReturnOkRefusesBadReturnsAndAFinishedReturnCannotBeCancelled()
        {
            // These refusals come although order EB-7 does not exist, so the field checks run
            // ahead of the order lookup.
            JObject type = Return("RT-7", "EB-7"), reason = Return("RT-7", "EB-7"), pass = Return("RT-7", "EB-7");
            type["Srv_type"] = 2;
            reason["Reason"] = "";
            pass["Ispass"] = 2;
            Assert.Equal("单据类型信息错误", (string)ImportReturn(type)["Message"]);
            Assert.Equal("买家退换货原因信息错误", (string)ImportReturn(reason)["Message"]);
            Assert.Equal("退换货是否同意信息错误", (string)ImportReturn(pass)["Message"]);

            Assert.True((bool)Import(Order("EB-7001"))["Success"]);
            Assert.True((bool)ImportReturn(Return("RT-7001", "EB-7001"))["Success"]);
            // A seller_state of 1 marks the return finished, and a finished return cannot be
            // cancelled.
            Db.Exec("UPDATE wueb.sale_service_fath SET seller_state=1 WHERE client_id='RT-7001'");
            Assert.Equal("该退货单已完成，取消失败", (string)Call("CancelReturnInfo", "RT-7001")["Message"]);
        }
    }
}
