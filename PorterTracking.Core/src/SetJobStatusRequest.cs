using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStatus", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetJobStatusRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long statusId;
        
        public SetJobStatusRequest()
        {
        }
        
        public SetJobStatusRequest(long taskId, long statusId)
        {
            this.taskId = taskId;
            this.statusId = statusId;
        }
    }
