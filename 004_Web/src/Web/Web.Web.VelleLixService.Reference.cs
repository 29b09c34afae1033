namespace Web.VelleLixService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.wumis.com/", ConfigurationName="VelleLixService.WuServiceSoap")]
    public interface WuServiceSoap {
        
        // CODEGEN: 命名空间http://www.wumis.com/的元素 request 没有标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixBill", ReplyAction="*")]
        VellelixBillResponse VellelixBill(VellelixBillRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixBill", ReplyAction="*")]
        System.Threading.Tasks.Task<VellelixBillResponse> VellelixBillAsync(VellelixBillRequest request);
        
        // CODEGEN: 命名空间http://www.wumis.com/的元素 request 没有标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixValid", ReplyAction="*")]
        VellelixValidResponse VellelixValid(VellelixValidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixValid", ReplyAction="*")]
        System.Threading.Tasks.Task<VellelixValidResponse> VellelixValidAsync(VellelixValidRequest request);
        
        // CODEGEN: 命名空间http://www.wumis.com/的元素 request 没有标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixPos", ReplyAction="*")]
        VellelixPosResponse VellelixPos(VellelixPosRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/VellelixPos", ReplyAction="*")]
        System.Threading.Tasks.Task<VellelixPosResponse> VellelixPosAsync(VellelixPosRequest request);
        
        // CODEGEN: 命名空间http://www.wumis.com/的元素 request 没有标记为 nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/PosConfirm", ReplyAction="*")]
        PosConfirmResponse PosConfirm(PosConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.wumis.com/PosConfirm", ReplyAction="*")]
        System.Threading.Tasks.Task<PosConfirmResponse> PosConfirmAsync(PosConfirmRequest request);
    }
}
