using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStart", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetJobStartRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public SetJobStartRequest()
        {
        }
        
        public SetJobStartRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }
