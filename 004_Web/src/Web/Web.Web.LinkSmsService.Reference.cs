namespace Web.LinkSmsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="LinkSmsService.LinkWSSoap")]
    public interface LinkWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string HelloWorld();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        System.Threading.Tasks.Task<string> HelloWorldAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int BatchSend(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSend", ReplyAction="*")]
        System.Threading.Tasks.Task<int> BatchSendAsync(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportFail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetReportFail(string CorpID, string Pwd, string cell);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportFail", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetReportFailAsync(string CorpID, string Pwd, string cell);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Reg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int Reg(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Reg", ReplyAction="*")]
        System.Threading.Tasks.Task<int> RegAsync(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdPwd", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdPwd(string CorpID, string Pwd, string NewPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdPwd", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UpdPwdAsync(string CorpID, string Pwd, string NewPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdReg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UpdReg(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdReg", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UpdRegAsync(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SelSum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SelSum(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SelSum", ReplyAction="*")]
        System.Threading.Tasks.Task<int> SelSumAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int Send(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send", ReplyAction="*")]
        System.Threading.Tasks.Task<int> SendAsync(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Get(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Get", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UnReg", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int UnReg(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UnReg", ReplyAction="*")]
        System.Threading.Tasks.Task<int> UnRegAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeUp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int ChargeUp(string CorpID, string Pwd, string CardNo, string CardPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeUp", ReplyAction="*")]
        System.Threading.Tasks.Task<int> ChargeUpAsync(string CorpID, string Pwd, string CardNo, string CardPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AgentChangeAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AgentChangeAccount(string LoginName, string LoginPwd, string CorpID, int SmsBalance, int MmsBalance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AgentChangeAccount", ReplyAction="*")]
        System.Threading.Tasks.Task<string> AgentChangeAccountAsync(string LoginName, string LoginPwd, string CorpID, int SmsBalance, int MmsBalance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BalanceMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string BalanceMMS(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BalanceMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> BalanceMMSAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendMMS(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendMMSAsync(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSendMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string BatchSendMMS(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSendMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> BatchSendMMSAsync(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportFailMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetReportFailMMS(string CorpID, string Pwd, string cell);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportFailMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetReportFailMMSAsync(string CorpID, string Pwd, string cell);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetMMS(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetMMSAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeUpMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string ChargeUpMMS(string CorpID, string Pwd, string CardNo, string CardPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ChargeUpMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> ChargeUpMMSAsync(string CorpID, string Pwd, string CardNo, string CardPwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AgentMakeAccount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AgentMakeAccount(string LoginName, string LoginPwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo, string CorpID, string Pass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AgentMakeAccount", ReplyAction="*")]
        System.Threading.Tasks.Task<string> AgentMakeAccountAsync(string LoginName, string LoginPwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo, string CorpID, string Pass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportSMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetReportSMS(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportSMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetReportSMSAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportMMS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetReportMMS(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetReportMMS", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetReportMMSAsync(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Send2(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Send2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> Send2Async(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string SendMMS2(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMMS2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> SendMMS2Async(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSend2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string BatchSend2(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSend2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> BatchSend2Async(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSendMMS2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string BatchSendMMS2(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/BatchSendMMS2", ReplyAction="*")]
        System.Threading.Tasks.Task<string> BatchSendMMS2Async(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VoiceNotify", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string VoiceNotify(string CorpID, string Pwd, string Mobile, string verify_code, string vtpl_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VoiceNotify", ReplyAction="*")]
        System.Threading.Tasks.Task<string> VoiceNotifyAsync(string CorpID, string Pwd, string Mobile, string verify_code, string vtpl_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NotSend", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string NotSend(string CorpID, string Pwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/NotSend", ReplyAction="*")]
        System.Threading.Tasks.Task<string> NotSendAsync(string CorpID, string Pwd);
    }
}
