// Host of two stand-ins that cannot be had here: the CRM's card server (SOAP contract WuServiceSoap,
// namespace http://www.wumis.com/, see CardServer.cs) and the SMS gateway (LinkWSSoap, namespace
// http://tempuri.org/, see SmsGateway.cs). A small SOAP 1.1 endpoint on 127.0.0.1 over HttpListener.
// Usage: mono CrmSmsServer.exe <port> <BASE64_KEY> <crmPwd> <smsCoId> <smsPwd> <smsRecordFile>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CrmSmsServer
{
    class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        static void Main(string[] args)
        {
            var card = new CardServer(args[1], args[2]);
            var sms = new SmsGateway(args[3], args[4], args[5]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("CRM card server and SMS gateway stand-ins on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    XElement request;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
                    }
                    XElement response;
                    lock (card)
                    {
                        response = request.Name.LocalName == "BatchSend" ? sms.BatchSend(request) : card.Handle(request);
                    }
                    Reply(context, new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", response)));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                    Reply(context, new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Soap + "Fault",
                        new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)))));
                }
            }
        }

        static void Reply(HttpListenerContext context, XElement envelope)
        {
            byte[] body = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>The text of a child element, whatever its namespace ("" when absent).</summary>
        public static string Child(XElement parent, string name)
        {
            XElement e = parent.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? "" : e.Value;
        }
    }
}
