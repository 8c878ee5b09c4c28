using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPorterArrived", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetPorterArrivedRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public SetPorterArrivedRequest()
        {
        }
        
        public SetPorterArrivedRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }
