/*
 * Wraps a SOAP web service behind a WCF ClientBase proxy, so each call on LinkWSSoapClient becomes
 * one remote operation on the LinkWSSoap contract. Every operation comes as a pair: a blocking
 * method and a Task-returning Async twin. Each body forwards its arguments unchanged to
 * base.Channel, which ClientBase builds from the endpoint chosen in the constructor. The class
 * keeps no state beyond what ClientBase holds, so credentials (CorpID and Pwd, or LoginName and
 * LoginPwd) must be passed on every call. Results come back exactly as the service returns them,
 * as an int or a string, and nothing here interprets them.
 */
namespace Web.LinkSmsService {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LinkWSSoapClient : global::System.ServiceModel.ClientBase<Web.LinkSmsService.LinkWSSoap>, Web.LinkSmsService.LinkWSSoap {

        /// <summary>
        /// Takes the endpoint for this contract from the application configuration, so construction
        /// fails if the config holds no such endpoint or more than one.
        /// </summary>
        public LinkWSSoapClient() {
        }

        /// <summary>
        /// The name must match the name attribute of an endpoint element in configuration, and
        /// binding, address and behaviors are all read from that element.
        /// </summary>
        public LinkWSSoapClient(string endpointConfigurationName) :
            base(endpointConfigurationName) {
        }

        /// <summary>
        /// The remoteAddress string replaces the configured address, while the binding and
        /// behaviors still come from the named configuration element.
        /// </summary>
        public LinkWSSoapClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// Same as the string overload, but an EndpointAddress can also carry identity and headers
        /// along with the URI.
        /// </summary>
        public LinkWSSoapClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// Needs no configuration file at all, because binding and address are both supplied in
        /// code.
        /// </summary>
        public LinkWSSoapClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress) {
        }

        /// <summary>
        /// Sends no arguments or credentials, so a call here exercises only the endpoint and
        /// binding settings, and channel faults and communication exceptions propagate to the
        /// caller.
        /// </summary>
        public string HelloWorld() {
            // base.Channel opens the channel on first use, and once a call faults the channel,
            // later calls through this same client also fail, so a fresh client is needed.
            return base.Channel.HelloWorld();
        }

        /// <summary>
        /// The Task is returned straight from the channel without being awaited here, so the caller
        /// must await or observe it to see faults.
        /// </summary>
        public global::System.Threading.Tasks.Task<string> HelloWorldAsync() {
            return base.Channel.HelloWorldAsync();
        }

        /// <summary>
        /// Mobile, Content, Cell and SendTime go out as plain strings, and no splitting, formatting
        /// or validation happens on this side.
        /// </summary>
        public int BatchSend(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.BatchSend(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        public global::System.Threading.Tasks.Task<int> BatchSendAsync(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.BatchSendAsync(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        /// <summary>
        /// The string result is handed back unparsed, so any structure in it must be decoded by the
        /// caller.
        /// </summary>
        public string GetReportFail(string CorpID, string Pwd, string cell) {
            return base.Channel.GetReportFail(CorpID, Pwd, cell);
        }

        public global::System.Threading.Tasks.Task<string> GetReportFailAsync(string CorpID, string Pwd, string cell) {
            return base.Channel.GetReportFailAsync(CorpID, Pwd, cell);
        }

        /// <summary>
        /// All eight parameters are strings in a fixed order, so swapping two of them, for example
        /// LinkMan and Tel, compiles silently and sends wrong data.
        /// </summary>
        public int Reg(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo) {
            return base.Channel.Reg(CorpID, Pwd, CorpName, LinkMan, Tel, Mobile, Email, Memo);
        }

        public global::System.Threading.Tasks.Task<int> RegAsync(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo) {
            return base.Channel.RegAsync(CorpID, Pwd, CorpName, LinkMan, Tel, Mobile, Email, Memo);
        }

        /// <summary>
        /// Nothing is cached here, so after NewPwd is accepted, every later call must itself pass
        /// the new value as Pwd.
        /// </summary>
        public int UpdPwd(string CorpID, string Pwd, string NewPwd) {
            return base.Channel.UpdPwd(CorpID, Pwd, NewPwd);
        }

        public global::System.Threading.Tasks.Task<int> UpdPwdAsync(string CorpID, string Pwd, string NewPwd) {
            return base.Channel.UpdPwdAsync(CorpID, Pwd, NewPwd);
        }

        /// <summary>
        /// Uses the same eight-string order as Reg, and the same positional risk applies.
        /// </summary>
        public int UpdReg(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo) {
            return base.Channel.UpdReg(CorpID, Pwd, CorpName, LinkMan, Tel, Mobile, Email, Memo);
        }

        public global::System.Threading.Tasks.Task<int> UpdRegAsync(string CorpID, string Pwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo) {
            return base.Channel.UpdRegAsync(CorpID, Pwd, CorpName, LinkMan, Tel, Mobile, Email, Memo);
        }

        public int SelSum(string CorpID, string Pwd) {
            return base.Channel.SelSum(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<int> SelSumAsync(string CorpID, string Pwd) {
            return base.Channel.SelSumAsync(CorpID, Pwd);
        }

        /// <summary>
        /// Send returns an int, while Send2 takes identical parameters but returns a string, so
        /// moving a caller between them means changing how the result is handled.
        /// </summary>
        public int Send(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.Send(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        public global::System.Threading.Tasks.Task<int> SendAsync(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.SendAsync(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        public string Get(string CorpID, string Pwd) {
            return base.Channel.Get(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> GetAsync(string CorpID, string Pwd) {
            return base.Channel.GetAsync(CorpID, Pwd);
        }

        /// <summary>
        /// Like SelSum and Get, it takes only CorpID and Pwd, and the int result is passed through
        /// untouched.
        /// </summary>
        public int UnReg(string CorpID, string Pwd) {
            return base.Channel.UnReg(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<int> UnRegAsync(string CorpID, string Pwd) {
            return base.Channel.UnRegAsync(CorpID, Pwd);
        }

        /// <summary>
        /// ChargeUp returns an int, while ChargeUpMMS takes the same four strings but returns a
        /// string.
        /// </summary>
        public int ChargeUp(string CorpID, string Pwd, string CardNo, string CardPwd) {
            return base.Channel.ChargeUp(CorpID, Pwd, CardNo, CardPwd);
        }

        public global::System.Threading.Tasks.Task<int> ChargeUpAsync(string CorpID, string Pwd, string CardNo, string CardPwd) {
            return base.Channel.ChargeUpAsync(CorpID, Pwd, CardNo, CardPwd);
        }

        /// <summary>
        /// Authenticates with LoginName and LoginPwd rather than with the target account's
        /// password, and SmsBalance and MmsBalance are the only int inputs in this client.
        /// </summary>
        public string AgentChangeAccount(string LoginName, string LoginPwd, string CorpID, int SmsBalance, int MmsBalance) {
            return base.Channel.AgentChangeAccount(LoginName, LoginPwd, CorpID, SmsBalance, MmsBalance);
        }

        public global::System.Threading.Tasks.Task<string> AgentChangeAccountAsync(string LoginName, string LoginPwd, string CorpID, int SmsBalance, int MmsBalance) {
            return base.Channel.AgentChangeAccountAsync(LoginName, LoginPwd, CorpID, SmsBalance, MmsBalance);
        }

        public string BalanceMMS(string CorpID, string Pwd) {
            return base.Channel.BalanceMMS(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> BalanceMMSAsync(string CorpID, string Pwd) {
            return base.Channel.BalanceMMSAsync(CorpID, Pwd);
        }

        /// <summary>
        /// Base64Content must already be Base64 text, because this method performs no encoding of
        /// its own.
        /// </summary>
        public string SendMMS(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.SendMMS(CorpID, Pwd, Mobile, Base64Content, Title, ExtCode, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> SendMMSAsync(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.SendMMSAsync(CorpID, Pwd, Mobile, Base64Content, Title, ExtCode, SendTime);
        }

        /// <summary>
        /// Takes Mobiles where SendMMS takes Mobile, and the other six parameters match SendMMS in
        /// both order and type.
        /// </summary>
        public string BatchSendMMS(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.BatchSendMMS(CorpID, Pwd, Mobiles, Base64Content, Title, ExtCode, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> BatchSendMMSAsync(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.BatchSendMMSAsync(CorpID, Pwd, Mobiles, Base64Content, Title, ExtCode, SendTime);
        }

        public string GetReportFailMMS(string CorpID, string Pwd, string cell) {
            return base.Channel.GetReportFailMMS(CorpID, Pwd, cell);
        }

        public global::System.Threading.Tasks.Task<string> GetReportFailMMSAsync(string CorpID, string Pwd, string cell) {
            return base.Channel.GetReportFailMMSAsync(CorpID, Pwd, cell);
        }

        public string GetMMS(string CorpID, string Pwd) {
            return base.Channel.GetMMS(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> GetMMSAsync(string CorpID, string Pwd) {
            return base.Channel.GetMMSAsync(CorpID, Pwd);
        }

        public string ChargeUpMMS(string CorpID, string Pwd, string CardNo, string CardPwd) {
            return base.Channel.ChargeUpMMS(CorpID, Pwd, CardNo, CardPwd);
        }

        public global::System.Threading.Tasks.Task<string> ChargeUpMMSAsync(string CorpID, string Pwd, string CardNo, string CardPwd) {
            return base.Channel.ChargeUpMMSAsync(CorpID, Pwd, CardNo, CardPwd);
        }

        /// <summary>
        /// Ten strings in total, with CorpID and Pass placed last after the contact fields, which
        /// is the reverse of Reg, where CorpID and Pwd come first.
        /// </summary>
        public string AgentMakeAccount(string LoginName, string LoginPwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo, string CorpID, string Pass) {
            return base.Channel.AgentMakeAccount(LoginName, LoginPwd, CorpName, LinkMan, Tel, Mobile, Email, Memo, CorpID, Pass);
        }

        public global::System.Threading.Tasks.Task<string> AgentMakeAccountAsync(string LoginName, string LoginPwd, string CorpName, string LinkMan, string Tel, string Mobile, string Email, string Memo, string CorpID, string Pass) {
            return base.Channel.AgentMakeAccountAsync(LoginName, LoginPwd, CorpName, LinkMan, Tel, Mobile, Email, Memo, CorpID, Pass);
        }

        /// <summary>
        /// GetReportSMS and GetReportMMS both take only the account pair and return an unparsed
        /// string.
        /// </summary>
        public string GetReportSMS(string CorpID, string Pwd) {
            return base.Channel.GetReportSMS(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> GetReportSMSAsync(string CorpID, string Pwd) {
            return base.Channel.GetReportSMSAsync(CorpID, Pwd);
        }

        public string GetReportMMS(string CorpID, string Pwd) {
            return base.Channel.GetReportMMS(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> GetReportMMSAsync(string CorpID, string Pwd) {
            return base.Channel.GetReportMMSAsync(CorpID, Pwd);
        }

        /// <summary>
        /// Has the same signature as Send, but a string result instead of an int.
        /// </summary>
        public string Send2(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.Send2(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> Send2Async(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.Send2Async(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        /// <summary>
        /// Same signature as SendMMS, and it differs from it only in the remote operation it
        /// invokes.
        /// </summary>
        public string SendMMS2(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.SendMMS2(CorpID, Pwd, Mobile, Base64Content, Title, ExtCode, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> SendMMS2Async(string CorpID, string Pwd, string Mobile, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.SendMMS2Async(CorpID, Pwd, Mobile, Base64Content, Title, ExtCode, SendTime);
        }

        /// <summary>
        /// Mirrors BatchSend's parameters but returns a string instead of an int.
        /// </summary>
        public string BatchSend2(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.BatchSend2(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> BatchSend2Async(string CorpID, string Pwd, string Mobile, string Content, string Cell, string SendTime) {
            return base.Channel.BatchSend2Async(CorpID, Pwd, Mobile, Content, Cell, SendTime);
        }

        /// <summary>
        /// Same signature as BatchSendMMS, again taking the plural Mobiles.
        /// </summary>
        public string BatchSendMMS2(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.BatchSendMMS2(CorpID, Pwd, Mobiles, Base64Content, Title, ExtCode, SendTime);
        }

        public global::System.Threading.Tasks.Task<string> BatchSendMMS2Async(string CorpID, string Pwd, string Mobiles, string Base64Content, string Title, string ExtCode, string SendTime) {
            return base.Channel.BatchSendMMS2Async(CorpID, Pwd, Mobiles, Base64Content, Title, ExtCode, SendTime);
        }

        /// <summary>
        /// verify_code and vtpl_id are forwarded as strings exactly as given, alongside the usual
        /// account pair and Mobile.
        /// </summary>
        public string VoiceNotify(string CorpID, string Pwd, string Mobile, string verify_code, string vtpl_id) {
            return base.Channel.VoiceNotify(CorpID, Pwd, Mobile, verify_code, vtpl_id);
        }

        public global::System.Threading.Tasks.Task<string> VoiceNotifyAsync(string CorpID, string Pwd, string Mobile, string verify_code, string vtpl_id) {
            return base.Channel.VoiceNotifyAsync(CorpID, Pwd, Mobile, verify_code, vtpl_id);
        }

        /// <summary>
        /// Takes only the account pair and returns the service's string unchanged.
        /// </summary>
        public string NotSend(string CorpID, string Pwd) {
            return base.Channel.NotSend(CorpID, Pwd);
        }

        public global::System.Threading.Tasks.Task<string> NotSendAsync(string CorpID, string Pwd) {
            return base.Channel.NotSendAsync(CorpID, Pwd);
        }
    }
}
