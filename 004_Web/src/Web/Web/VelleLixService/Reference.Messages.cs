// 服务引用 VelleLixService 中 svcutil 生成的消息包装类型（请求/响应消息及其 Body），以及 ArrayOfString。
namespace Web.VelleLixService {
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.wumis.com/", ItemName="string")]
    public class ArrayOfString : global::System.Collections.Generic.List<string> {
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixBillRequest {
        
        /// <summary>
        /// With IsWrapped=false this field alone becomes the SOAP body, serialized as an element
        /// named VellelixBill. Order=0 marks it as the single body part.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixBill", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixBillRequestBody Body;
        
        /// <summary>
        /// Leaves Body null, so a caller assigns it before sending the request.
        /// </summary>
        public VellelixBillRequest() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixBillResponse {
        
        /// <summary>
        /// The reply body is read from the VellelixBillResponse element into a
        /// VellelixBillResponseBody.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixBillResponse", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixBillResponseBody Body;
        
        /// <summary>
        /// Leaves Body null until the reply is deserialized into it.
        /// </summary>
        public VellelixBillResponse() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixBillResponseBody {
        
        /// <summary>
        /// Written even when 0, because EmitDefaultValue keeps its default for this int.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int VellelixBillResult;
        
        /// <summary>
        /// EmitDefaultValue=false leaves the element out when errMsg is null, and a missing element
        /// reads back as null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string errMsg;
        
        public VellelixBillResponseBody() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixValidRequest {
        
        /// <summary>
        /// Sent as the VellelixValid element, carrying the fields of VellelixValidRequestBody.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixValid", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixValidRequestBody Body;
        
        /// <summary>
        /// Body starts null and has to be set before the call.
        /// </summary>
        public VellelixValidRequest() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixValidRequestBody {
        
        /// <summary>
        /// The Order values fix the element sequence, so clientType is written before hdr.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int clientType;
        
        /// <summary>
        /// A null hdr is not written at all, because EmitDefaultValue is false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string hdr;
        
        public VellelixValidRequestBody() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixValidResponse {
        
        /// <summary>
        /// The reply is taken from the VellelixValidResponse element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixValidResponse", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixValidResponseBody Body;
        
        public VellelixValidResponse() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.norvovio.example/")]
    public class VellelixValidResponseBody {
        
        /// <summary>
        /// The result code is read first, then the optional hdr from the reply.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int VellelixValidResult;
        
        /// <summary>
        /// Uses the same element name as hdr in the request. The element is absent from the reply
        /// when the value is null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string hdr;
        
        public VellelixValidResponseBody() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixPosRequest {
        
        /// <summary>
        /// Sent as the VellelixPos element, with its content given by VellelixPosRequestBody.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixPos", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixPosRequestBody Body;
        
        public VellelixPosRequest() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class VellelixPosResponse {
        
        /// <summary>
        /// The reply is taken from the VellelixPosResponse element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="VellelixPosResponse", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.VellelixPosResponseBody Body;
        
        public VellelixPosResponse() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PosConfirmRequest {
        
        /// <summary>
        /// Sent as the PosConfirm element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Name="PosConfirm", Namespace="http://www.wumis.com/", Order=0)]
        public Web.VelleLixService.PosConfirmRequestBody Body;
        
        public PosConfirmRequest() {
        }
    }

    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class PosConfirmResponse {
        
        /// <summary>
        /// With no body member, this response carries an empty SOAP body, so a PosConfirm call
        /// gives the caller no data to read.
        /// </summary>
        public PosConfirmResponse() {
        }
    }
}
