/*
 * Holds the data-contract body classes and a WCF client, WuServiceSoapClient, for a SOAP service
 * that exchanges wrapped request and response messages. Each convenience method creates a request,
 * fills its Body from its parameters, and sends it by casting this to WuServiceSoap. That cast
 * reaches the explicit interface implementation, which forwards the message to base.Channel. The
 * method then copies fields of the response Body back into ref parameters and returns the result
 * code. The Async variants cannot use ref, so they take plain values and return the whole response
 * Task, leaving the caller to read its Body.
 */
namespace Web.VelleLixService {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixBillRequestBody {
        
        /// <summary>
        /// Order fixes where each element sits in the serialized body, so renumbering or reordering
        /// fields changes the message the service receives, and EmitDefaultValue=false leaves a
        /// null hdr out entirely.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hdr;
        
        /// <summary>
        /// A null verifyInfo is omitted from the message rather than sent as an empty list.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Web.VelleLixService.ArrayOfString verifyInfo;
        
        /// <summary>
        /// errMsg is part of the request as well as the response, because VellelixBill copies the
        /// caller's ref value in before sending.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string errMsg;
        
        /// <summary>
        /// Lets the serializer create instances, and lets the client assign fields one at a time,
        /// as VellelixBill does.
        /// </summary>
        public VellelixBillRequestBody() {
        }
        
        /// <summary>
        /// Assigns all three fields at once, in the same order as their Order values.
        /// </summary>
        public VellelixBillRequestBody(string hdr, Web.VelleLixService.ArrayOfString verifyInfo, string errMsg) {
            this.hdr = hdr;
            this.verifyInfo = verifyInfo;
            this.errMsg = errMsg;
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixPosRequestBody {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hdr;
        
        /// <summary>
        /// cardInfo, accInfo and integralInfo appear in both this request and
        /// VellelixPosResponseBody, which is what allows VellelixPos to round-trip them through ref
        /// parameters.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string cardInfo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string accInfo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string integralInfo;
        
        /// <summary>
        /// Sent with whatever the caller holds, and dropped from the message when it is null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string errMsg;
        
        public VellelixPosRequestBody() {
        }
        
        /// <summary>
        /// Parameter order matches the Order values 0 to 4 of the fields.
        /// </summary>
        public VellelixPosRequestBody(string hdr, string cardInfo, string accInfo, string integralInfo, string errMsg) {
            this.hdr = hdr;
            this.cardInfo = cardInfo;
            this.accInfo = accInfo;
            this.integralInfo = integralInfo;
            this.errMsg = errMsg;
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixPosResponseBody {
        
        /// <summary>
        /// Unlike the string fields, this lacks EmitDefaultValue=false, so a result of 0 is still
        /// written as an element rather than omitted.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int VellelixPosResult;
        
        /// <summary>
        /// When the response leaves one of these strings out, the field stays null, and VellelixPos
        /// then hands that null back through the matching ref parameter.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string cardInfo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string accInfo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string integralInfo;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string errMsg;
        
        public VellelixPosResponseBody() {
        }
        
        /// <summary>
        /// Sets the result code first, then the four strings, following the declared Order.
        /// </summary>
        public VellelixPosResponseBody(int VellelixPosResult, string cardInfo, string accInfo, string integralInfo, string errMsg) {
            this.VellelixPosResult = VellelixPosResult;
            this.cardInfo = cardInfo;
            this.accInfo = accInfo;
            this.integralInfo = integralInfo;
            this.errMsg = errMsg;
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class PosConfirmRequestBody {
        
        /// <summary>
        /// This body carries only hdr and accInfo, and it has no matching response body with fields
        /// in this namespace.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hdr;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string accInfo;
        
        public PosConfirmRequestBody() {
        }
        
        /// <summary>
        /// Both values are optional on the wire, since null strings are omitted.
        /// </summary>
        public PosConfirmRequestBody(string hdr, string accInfo) {
            this.hdr = hdr;
            this.accInfo = accInfo;
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WuServiceSoapClient : global::System.ServiceModel.ClientBase<Web.VelleLixService.WuServiceSoap>, Web.VelleLixService.WuServiceSoap {
        
        /// <summary>
        /// Reads the default endpoint for WuServiceSoap from configuration, and the other
        /// constructors select a named endpoint, override its address, or supply binding and
        /// address in code.
        /// </summary>
        public WuServiceSoapClient() {
        }
        
        public WuServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WuServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WuServiceSoapClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WuServiceSoapClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// The explicit implementations are the only members here that call base.Channel, and
        /// EditorBrowsable Advanced hides them from IntelliSense so that the flattened overloads
        /// are offered instead.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Web.VelleLixService.VellelixBillResponse Web.VelleLixService.WuServiceSoap.VellelixBill(Web.VelleLixService.VellelixBillRequest request) {
            return base.Channel.VellelixBill(request);
        }
        
        /// <summary>
        /// Example: when errMsg is null going in, no errMsg element is sent, and afterwards errMsg
        /// holds whatever the response Body carried, which may be null. The return value is
        /// VellelixBillResult.
        /// </summary>
        public int VellelixBill(string hdr, Web.VelleLixService.ArrayOfString verifyInfo, ref string errMsg) {
            Web.VelleLixService.VellelixBillRequest inValue = new Web.VelleLixService.VellelixBillRequest();
            inValue.Body = new Web.VelleLixService.VellelixBillRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.verifyInfo = verifyInfo;
            inValue.Body.errMsg = errMsg;
            // The cast is needed because the public overload shares the name, and without it the
            // call would not reach the explicit implementation that takes the wrapped request.
            Web.VelleLixService.VellelixBillResponse retVal = ((Web.VelleLixService.WuServiceSoap)(this)).VellelixBill(inValue);
            // This assignment runs only after a successful call, so if the channel throws, the
            // caller's errMsg keeps its original value.
            errMsg = retVal.Body.errMsg;
            return retVal.Body.VellelixBillResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixBillResponse> Web.VelleLixService.WuServiceSoap.VellelixBillAsync(Web.VelleLixService.VellelixBillRequest request) {
            return base.Channel.VellelixBillAsync(request);
        }
        
        /// <summary>
        /// errMsg is passed by value here, so the updated text is available only as Body.errMsg on
        /// the awaited response.
        /// </summary>
        public global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixBillResponse> VellelixBillAsync(string hdr, Web.VelleLixService.ArrayOfString verifyInfo, string errMsg) {
            Web.VelleLixService.VellelixBillRequest inValue = new Web.VelleLixService.VellelixBillRequest();
            inValue.Body = new Web.VelleLixService.VellelixBillRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.verifyInfo = verifyInfo;
            inValue.Body.errMsg = errMsg;
            return ((Web.VelleLixService.WuServiceSoap)(this)).VellelixBillAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Web.VelleLixService.VellelixValidResponse Web.VelleLixService.WuServiceSoap.VellelixValid(Web.VelleLixService.VellelixValidRequest request) {
            return base.Channel.VellelixValid(request);
        }
        
        /// <summary>
        /// hdr is a ref parameter that goes out in the request and is then replaced by the
        /// response's hdr, so any later use of the same variable sends the service's value.
        /// </summary>
        public int VellelixValid(int clientType, ref string hdr) {
            Web.VelleLixService.VellelixValidRequest inValue = new Web.VelleLixService.VellelixValidRequest();
            inValue.Body = new Web.VelleLixService.VellelixValidRequestBody();
            inValue.Body.clientType = clientType;
            inValue.Body.hdr = hdr;
            Web.VelleLixService.VellelixValidResponse retVal = ((Web.VelleLixService.WuServiceSoap)(this)).VellelixValid(inValue);
            // The copy-back happens before the result is returned, and it is skipped entirely if
            // the call throws.
            hdr = retVal.Body.hdr;
            return retVal.Body.VellelixValidResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixValidResponse> Web.VelleLixService.WuServiceSoap.VellelixValidAsync(Web.VelleLixService.VellelixValidRequest request) {
            return base.Channel.VellelixValidAsync(request);
        }
        
        /// <summary>
        /// Takes hdr by value, so the replacement hdr must be read from Body.hdr of the completed
        /// response.
        /// </summary>
        public global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixValidResponse> VellelixValidAsync(int clientType, string hdr) {
            Web.VelleLixService.VellelixValidRequest inValue = new Web.VelleLixService.VellelixValidRequest();
            inValue.Body = new Web.VelleLixService.VellelixValidRequestBody();
            inValue.Body.clientType = clientType;
            inValue.Body.hdr = hdr;
            return ((Web.VelleLixService.WuServiceSoap)(this)).VellelixValidAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Web.VelleLixService.VellelixPosResponse Web.VelleLixService.WuServiceSoap.VellelixPos(Web.VelleLixService.VellelixPosRequest request) {
            return base.Channel.VellelixPos(request);
        }
        
        /// <summary>
        /// hdr is sent only, while cardInfo, accInfo, integralInfo and errMsg are each sent in and
        /// then overwritten from the response Body.
        /// </summary>
        public int VellelixPos(string hdr, ref string cardInfo, ref string accInfo, ref string integralInfo, ref string errMsg) {
            Web.VelleLixService.VellelixPosRequest inValue = new Web.VelleLixService.VellelixPosRequest();
            inValue.Body = new Web.VelleLixService.VellelixPosRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.cardInfo = cardInfo;
            inValue.Body.accInfo = accInfo;
            inValue.Body.integralInfo = integralInfo;
            inValue.Body.errMsg = errMsg;
            Web.VelleLixService.VellelixPosResponse retVal = ((Web.VelleLixService.WuServiceSoap)(this)).VellelixPos(inValue);
            // All four ref values are replaced in turn, so any field the response omitted leaves
            // its variable null.
            cardInfo = retVal.Body.cardInfo;
            accInfo = retVal.Body.accInfo;
            integralInfo = retVal.Body.integralInfo;
            errMsg = retVal.Body.errMsg;
            return retVal.Body.VellelixPosResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixPosResponse> Web.VelleLixService.WuServiceSoap.VellelixPosAsync(Web.VelleLixService.VellelixPosRequest request) {
            return base.Channel.VellelixPosAsync(request);
        }
        
        /// <summary>
        /// Sends the same five values as VellelixPos, but the caller must read every updated field
        /// from the response Body.
        /// </summary>
        public global::System.Threading.Tasks.Task<Web.VelleLixService.VellelixPosResponse> VellelixPosAsync(string hdr, string cardInfo, string accInfo, string integralInfo, string errMsg) {
            Web.VelleLixService.VellelixPosRequest inValue = new Web.VelleLixService.VellelixPosRequest();
            inValue.Body = new Web.VelleLixService.VellelixPosRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.cardInfo = cardInfo;
            inValue.Body.accInfo = accInfo;
            inValue.Body.integralInfo = integralInfo;
            inValue.Body.errMsg = errMsg;
            return ((Web.VelleLixService.WuServiceSoap)(this)).VellelixPosAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        Web.VelleLixService.PosConfirmResponse Web.VelleLixService.WuServiceSoap.PosConfirm(Web.VelleLixService.PosConfirmRequest request) {
            return base.Channel.PosConfirm(request);
        }
        
        /// <summary>
        /// Returns nothing, so a call that completes without an exception is the only signal that
        /// the confirmation went through.
        /// </summary>
        public void PosConfirm(string hdr, string accInfo) {
            Web.VelleLixService.PosConfirmRequest inValue = new Web.VelleLixService.PosConfirmRequest();
            inValue.Body = new Web.VelleLixService.PosConfirmRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.accInfo = accInfo;
            Web.VelleLixService.PosConfirmResponse retVal = ((Web.VelleLixService.WuServiceSoap)(this)).PosConfirm(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<Web.VelleLixService.PosConfirmResponse> Web.VelleLixService.WuServiceSoap.PosConfirmAsync(Web.VelleLixService.PosConfirmRequest request) {
            return base.Channel.PosConfirmAsync(request);
        }
        
        /// <summary>
        /// The returned Task completes with the PosConfirmResponse, and the caller must await it to
        /// observe faults.
        /// </summary>
        public global::System.Threading.Tasks.Task<Web.VelleLixService.PosConfirmResponse> PosConfirmAsync(string hdr, string accInfo) {
            Web.VelleLixService.PosConfirmRequest inValue = new Web.VelleLixService.PosConfirmRequest();
            inValue.Body = new Web.VelleLixService.PosConfirmRequestBody();
            inValue.Body.hdr = hdr;
            inValue.Body.accInfo = accInfo;
            return ((Web.VelleLixService.WuServiceSoap)(this)).PosConfirmAsync(inValue);
        }
    }
}
