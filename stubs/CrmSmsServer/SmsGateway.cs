// Stand-in for the SMS gateway (LinkWS, operation BatchSend): checks the company id and password,
// records each message (one line per mobile in the record file) and answers with the count sent;
// -1 for a wrong company id or password, -2 for an empty mobile list or content.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CrmSmsServer
{
    public class SmsGateway
    {
        static readonly XNamespace Ns = "http://tempuri.org/";
        readonly string corpId, pwd, recordFile;

        public SmsGateway(string corpId, string pwd, string recordFile)
        {
            this.corpId = corpId;
            this.pwd = pwd;
            this.recordFile = recordFile;
        }

        public XElement BatchSend(XElement request)
        {
            string[] mobiles = Program.Child(request, "Mobile").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string content = Program.Child(request, "Content");
            int result;
            if (Program.Child(request, "CorpID") != corpId || Program.Child(request, "Pwd") != pwd)
            {
                result = -1;
            }
            else if (mobiles.Length == 0 || content.Length == 0)
            {
                result = -2;
            }
            else
            {
                File.AppendAllLines(recordFile, mobiles.Select(m => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + m.Trim() + "\t" + content.Replace('\n', ' ')));
                result = mobiles.Length;
            }
            return new XElement(Ns + "BatchSendResponse", new XElement(Ns + "BatchSendResult", result));
        }
    }
}
