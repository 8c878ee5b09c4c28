using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RejectStackedJobAllocation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RejectStackedJobAllocationRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long jobId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long rejectReasonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string customRejectReason;
        
        public RejectStackedJobAllocationRequest()
        {
        }
        
        public RejectStackedJobAllocationRequest(long resourceId, long jobId, long rejectReasonId, string customRejectReason)
        {
            this.resourceId = resourceId;
            this.jobId = jobId;
            this.rejectReasonId = rejectReasonId;
            this.customRejectReason = customRejectReason;
        }
    }
