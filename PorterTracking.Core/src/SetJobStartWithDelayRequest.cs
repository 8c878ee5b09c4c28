using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStartWithDelay", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetJobStartWithDelayRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long delayReasonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int delayMinutes;
        
        public SetJobStartWithDelayRequest()
        {
        }
        
        public SetJobStartWithDelayRequest(long resourceId, long taskId, long delayReasonId, int delayMinutes)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.delayReasonId = delayReasonId;
            this.delayMinutes = delayMinutes;
        }
    }
