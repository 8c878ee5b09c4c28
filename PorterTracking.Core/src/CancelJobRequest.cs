using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelJob", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CancelJobRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long cancelReasonId;
        
        public CancelJobRequest()
        {
        }
        
        public CancelJobRequest(long resourceId, long taskId, long cancelReasonId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.cancelReasonId = cancelReasonId;
        }
    }
