using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelStackedJob", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CancelStackedJobRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long jobId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long cancelReasonId;
        
        public CancelStackedJobRequest()
        {
        }
        
        public CancelStackedJobRequest(long resourceId, long jobId, long cancelReasonId)
        {
            this.resourceId = resourceId;
            this.jobId = jobId;
            this.cancelReasonId = cancelReasonId;
        }
    }
