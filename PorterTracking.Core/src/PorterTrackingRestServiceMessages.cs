#pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertLoggedJob", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class InsertLoggedJobRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] jobData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string requestId;
        
        public InsertLoggedJobRequest()
        {
        }

        public InsertLoggedJobRequest(byte[] jobData, long resourceId, string requestId)
        {
            this.jobData = jobData;
            this.resourceId = resourceId;
            this.requestId = requestId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertLoggedJobResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class InsertLoggedJobResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] InsertLoggedJobResult;
        
        public InsertLoggedJobResponse()
        {
        }
        
        public InsertLoggedJobResponse(byte[] InsertLoggedJobResult)
        {
            this.InsertLoggedJobResult = InsertLoggedJobResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendInternalMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendInternalMessageRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ticketGuid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string message;
        
        public SendInternalMessageRequest()
        {
        }

        public SendInternalMessageRequest(string ticketGuid, long resourceId, System.Nullable<long> taskId, string message)
        {
            this.ticketGuid = ticketGuid;
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.message = message;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SendInternalMessageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendInternalMessageResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SendInternalMessageResult;
        
        public SendInternalMessageResponse()
        {
        }
        
        public SendInternalMessageResponse(byte[] SendInternalMessageResult)
        {
            this.SendInternalMessageResult = SendInternalMessageResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInternalMessagesForPorter", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetInternalMessagesForPorterRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        public GetInternalMessagesForPorterRequest()
        {
        }

        public GetInternalMessagesForPorterRequest(long resourceId)
        {
            this.resourceId = resourceId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetInternalMessagesForPorterResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetInternalMessagesForPorterResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetInternalMessagesForPorterResult;
        
        public GetInternalMessagesForPorterResponse()
        {
        }
        
        public GetInternalMessagesForPorterResponse(ArrayOfXElement GetInternalMessagesForPorterResult)
        {
            this.GetInternalMessagesForPorterResult = GetInternalMessagesForPorterResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseInternalMessage", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CloseInternalMessageRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ticketGuid;
        
        public CloseInternalMessageRequest()
        {
        }

        public CloseInternalMessageRequest(string ticketGuid)
        {
            this.ticketGuid = ticketGuid;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CloseInternalMessageResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CloseInternalMessageResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] CloseInternalMessageResult;
        
        public CloseInternalMessageResponse()
        {
        }
        
        public CloseInternalMessageResponse(byte[] CloseInternalMessageResult)
        {
            this.CloseInternalMessageResult = CloseInternalMessageResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobSignOff", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobSignOffRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] signedOffJob;
        
        public SetJobSignOffRequest()
        {
        }

        public SetJobSignOffRequest(byte[] signedOffJob)
        {
            this.signedOffJob = signedOffJob;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobSignOffResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobSignOffResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobSignOffResult;
        
        public SetJobSignOffResponse()
        {
        }
        
        public SetJobSignOffResponse(byte[] SetJobSignOffResult)
        {
            this.SetJobSignOffResult = SetJobSignOffResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPorterUsers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPorterUsersRequest
    {
        

        public GetPorterUsersRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPorterUsersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPorterUsersResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public User[] GetPorterUsersResult;
        
        public GetPorterUsersResponse()
        {
        }
        
        public GetPorterUsersResponse(User[] GetPorterUsersResult)
        {
            this.GetPorterUsersResult = GetPorterUsersResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTasksForResourceForDay", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTasksForResourceForDayRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime dayTime;
        
        public GetTasksForResourceForDayRequest()
        {
        }

        public GetTasksForResourceForDayRequest(long resourceId, System.DateTime dayTime)
        {
            this.resourceId = resourceId;
            this.dayTime = dayTime;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTasksForResourceForDayResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTasksForResourceForDayResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetTasksForResourceForDayResult;
        
        public GetTasksForResourceForDayResponse()
        {
        }
        
        public GetTasksForResourceForDayResponse(ArrayOfXElement GetTasksForResourceForDayResult)
        {
            this.GetTasksForResourceForDayResult = GetTasksForResourceForDayResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDefaultLocationForResource", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDefaultLocationForResourceRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long defaultLocationId;
        
        public SetDefaultLocationForResourceRequest()
        {
        }

        public SetDefaultLocationForResourceRequest(long resourceId, long defaultLocationId)
        {
            this.resourceId = resourceId;
            this.defaultLocationId = defaultLocationId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetDefaultLocationForResourceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetDefaultLocationForResourceResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetDefaultLocationForResourceResult;
        
        public SetDefaultLocationForResourceResponse()
        {
        }
        
        public SetDefaultLocationForResourceResponse(byte[] SetDefaultLocationForResourceResult)
        {
            this.SetDefaultLocationForResourceResult = SetDefaultLocationForResourceResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetStatusForResource", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetStatusForResourceRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long statusId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> timestamp;
        
        public SetStatusForResourceRequest()
        {
        }

        public SetStatusForResourceRequest(long resourceId, long statusId, System.Nullable<System.DateTime> timestamp)
        {
            this.resourceId = resourceId;
            this.statusId = statusId;
            this.timestamp = timestamp;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetStatusForResourceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetStatusForResourceResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetStatusForResourceResult;
        
        public SetStatusForResourceResponse()
        {
        }
        
        public SetStatusForResourceResponse(byte[] SetStatusForResourceResult)
        {
            this.SetStatusForResourceResult = SetStatusForResourceResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptJobAllocation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptJobAllocationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public AcceptJobAllocationRequest()
        {
        }

        public AcceptJobAllocationRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptJobAllocationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptJobAllocationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] AcceptJobAllocationResult;
        
        public AcceptJobAllocationResponse()
        {
        }
        
        public AcceptJobAllocationResponse(byte[] AcceptJobAllocationResult)
        {
            this.AcceptJobAllocationResult = AcceptJobAllocationResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptStackedJobAllocation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptStackedJobAllocationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long jobId;
        
        public AcceptStackedJobAllocationRequest()
        {
        }

        public AcceptStackedJobAllocationRequest(long resourceId, long jobId)
        {
            this.resourceId = resourceId;
            this.jobId = jobId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptStackedJobAllocationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptStackedJobAllocationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] AcceptStackedJobAllocationResult;
        
        public AcceptStackedJobAllocationResponse()
        {
        }
        
        public AcceptStackedJobAllocationResponse(byte[] AcceptStackedJobAllocationResult)
        {
            this.AcceptStackedJobAllocationResult = AcceptStackedJobAllocationResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptJobAllocationWithDelay", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptJobAllocationWithDelayRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long delayReasonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public short delayMinutes;
        
        public AcceptJobAllocationWithDelayRequest()
        {
        }

        public AcceptJobAllocationWithDelayRequest(long resourceId, long taskId, long delayReasonId, short delayMinutes)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.delayReasonId = delayReasonId;
            this.delayMinutes = delayMinutes;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AcceptJobAllocationWithDelayResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class AcceptJobAllocationWithDelayResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] AcceptJobAllocationWithDelayResult;
        
        public AcceptJobAllocationWithDelayResponse()
        {
        }
        
        public AcceptJobAllocationWithDelayResponse(byte[] AcceptJobAllocationWithDelayResult)
        {
            this.AcceptJobAllocationWithDelayResult = AcceptJobAllocationWithDelayResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RejectJobAllocation", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RejectJobAllocationRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long rejectReasonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string customRejectReason;
        
        public RejectJobAllocationRequest()
        {
        }

        public RejectJobAllocationRequest(long resourceId, long taskId, long rejectReasonId, string customRejectReason)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.rejectReasonId = rejectReasonId;
            this.customRejectReason = customRejectReason;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RejectJobAllocationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RejectJobAllocationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] RejectJobAllocationResult;
        
        public RejectJobAllocationResponse()
        {
        }
        
        public RejectJobAllocationResponse(byte[] RejectJobAllocationResult)
        {
            this.RejectJobAllocationResult = RejectJobAllocationResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RejectStackedJobAllocationResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RejectStackedJobAllocationResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] RejectStackedJobAllocationResult;
        
        public RejectStackedJobAllocationResponse()
        {
        }
        
        public RejectStackedJobAllocationResponse(byte[] RejectStackedJobAllocationResult)
        {
            this.RejectStackedJobAllocationResult = RejectStackedJobAllocationResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDefaultLocations", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDefaultLocationsRequest
    {
        

        public GetDefaultLocationsRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDefaultLocationsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDefaultLocationsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetDefaultLocationsResult;
        
        public GetDefaultLocationsResponse()
        {
        }
        
        public GetDefaultLocationsResponse(ArrayOfXElement GetDefaultLocationsResult)
        {
            this.GetDefaultLocationsResult = GetDefaultLocationsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDelayReasons", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDelayReasonsRequest
    {
        

        public GetDelayReasonsRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDelayReasonsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDelayReasonsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetDelayReasonsResult;
        
        public GetDelayReasonsResponse()
        {
        }
        
        public GetDelayReasonsResponse(ArrayOfXElement GetDelayReasonsResult)
        {
            this.GetDelayReasonsResult = GetDelayReasonsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPostponeReasons", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPostponeReasonsRequest
    {
        

        public GetPostponeReasonsRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPostponeReasonsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPostponeReasonsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetPostponeReasonsResult;
        
        public GetPostponeReasonsResponse()
        {
        }
        
        public GetPostponeReasonsResponse(ArrayOfXElement GetPostponeReasonsResult)
        {
            this.GetPostponeReasonsResult = GetPostponeReasonsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResourceStatuses", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetResourceStatusesRequest
    {
        

        public GetResourceStatusesRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetResourceStatusesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetResourceStatusesResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetResourceStatusesResult;
        
        public GetResourceStatusesResponse()
        {
        }
        
        public GetResourceStatusesResponse(ArrayOfXElement GetResourceStatusesResult)
        {
            this.GetResourceStatusesResult = GetResourceStatusesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTaskRejectReasons", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTaskRejectReasonsRequest
    {
        

        public GetTaskRejectReasonsRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetTaskRejectReasonsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetTaskRejectReasonsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetTaskRejectReasonsResult;
        
        public GetTaskRejectReasonsResponse()
        {
        }
        
        public GetTaskRejectReasonsResponse(ArrayOfXElement GetTaskRejectReasonsResult)
        {
            this.GetTaskRejectReasonsResult = GetTaskRejectReasonsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobStatusResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobStatusResult;
        
        public SetJobStatusResponse()
        {
        }
        
        public SetJobStatusResponse(byte[] SetJobStatusResult)
        {
            this.SetJobStatusResult = SetJobStatusResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobComplete", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobCompleteRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] completedJob;
        
        public SetJobCompleteRequest()
        {
        }

        public SetJobCompleteRequest(byte[] completedJob)
        {
            this.completedJob = completedJob;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobCompleteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobCompleteResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobCompleteResult;
        
        public SetJobCompleteResponse()
        {
        }
        
        public SetJobCompleteResponse(byte[] SetJobCompleteResult)
        {
            this.SetJobCompleteResult = SetJobCompleteResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSecurityCheckJobComplete", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetSecurityCheckJobCompleteRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] completedJob;
        
        public SetSecurityCheckJobCompleteRequest()
        {
        }

        public SetSecurityCheckJobCompleteRequest(byte[] completedJob)
        {
            this.completedJob = completedJob;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetSecurityCheckJobCompleteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetSecurityCheckJobCompleteResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetSecurityCheckJobCompleteResult;
        
        public SetSecurityCheckJobCompleteResponse()
        {
        }
        
        public SetSecurityCheckJobCompleteResponse(byte[] SetSecurityCheckJobCompleteResult)
        {
            this.SetSecurityCheckJobCompleteResult = SetSecurityCheckJobCompleteResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStartResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobStartResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobStartResult;
        
        public SetJobStartResponse()
        {
        }
        
        public SetJobStartResponse(byte[] SetJobStartResult)
        {
            this.SetJobStartResult = SetJobStartResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobStartWithDelayResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobStartWithDelayResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobStartWithDelayResult;
        
        public SetJobStartWithDelayResponse()
        {
        }
        
        public SetJobStartWithDelayResponse(byte[] SetJobStartWithDelayResult)
        {
            this.SetJobStartWithDelayResult = SetJobStartWithDelayResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobPostponed", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobPostponedRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public long postponeReasonId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string postponeComments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimeSpent;
        
        public SetJobPostponedRequest()
        {
        }

        public SetJobPostponedRequest(long resourceId, long taskId, long postponeReasonId, string postponeComments, string TimeSpent)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.postponeReasonId = postponeReasonId;
            this.postponeComments = postponeComments;
            this.TimeSpent = TimeSpent;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobPostponedResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobPostponedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobPostponedResult;
        
        public SetJobPostponedResponse()
        {
        }
        
        public SetJobPostponedResponse(byte[] SetJobPostponedResult)
        {
            this.SetJobPostponedResult = SetJobPostponedResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelJobResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CancelJobResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] CancelJobResult;
        
        public CancelJobResponse()
        {
        }
        
        public CancelJobResponse(byte[] CancelJobResult)
        {
            this.CancelJobResult = CancelJobResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CancelStackedJobResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class CancelStackedJobResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] CancelStackedJobResult;
        
        public CancelStackedJobResponse()
        {
        }
        
        public CancelStackedJobResponse(byte[] CancelStackedJobResult)
        {
            this.CancelStackedJobResult = CancelStackedJobResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetPorterArrivedResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetPorterArrivedResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetPorterArrivedResult;
        
        public SetPorterArrivedResponse()
        {
        }
        
        public SetPorterArrivedResponse(byte[] SetPorterArrivedResult)
        {
            this.SetPorterArrivedResult = SetPorterArrivedResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResourceFMCToken", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateResourceFMCTokenRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fmcToken;
        
        public UpdateResourceFMCTokenRequest()
        {
        }

        public UpdateResourceFMCTokenRequest(long resourceId, string fmcToken)
        {
            this.resourceId = resourceId;
            this.fmcToken = fmcToken;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResourceFMCTokenResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateResourceFMCTokenResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] UpdateResourceFMCTokenResult;
        
        public UpdateResourceFMCTokenResponse()
        {
        }
        
        public UpdateResourceFMCTokenResponse(byte[] UpdateResourceFMCTokenResult)
        {
            this.UpdateResourceFMCTokenResult = UpdateResourceFMCTokenResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResourceDeviceName", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateResourceDeviceNameRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string deviceName;
        
        public UpdateResourceDeviceNameRequest()
        {
        }

        public UpdateResourceDeviceNameRequest(long resourceId, string deviceName)
        {
            this.resourceId = resourceId;
            this.deviceName = deviceName;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResourceDeviceNameResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class UpdateResourceDeviceNameResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] UpdateResourceDeviceNameResult;
        
        public UpdateResourceDeviceNameResponse()
        {
        }
        
        public UpdateResourceDeviceNameResponse(byte[] UpdateResourceDeviceNameResult)
        {
            this.UpdateResourceDeviceNameResult = UpdateResourceDeviceNameResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RequestAdditionalPorter", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RequestAdditionalPorterRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public RequestAdditionalPorterRequest()
        {
        }

        public RequestAdditionalPorterRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="RequestAdditionalPorterResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class RequestAdditionalPorterResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] RequestAdditionalPorterResult;
        
        public RequestAdditionalPorterResponse()
        {
        }
        
        public RequestAdditionalPorterResponse(byte[] RequestAdditionalPorterResult)
        {
            this.RequestAdditionalPorterResult = RequestAdditionalPorterResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeallocatePorter", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeallocatePorterRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public DeallocatePorterRequest()
        {
        }

        public DeallocatePorterRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DeallocatePorterResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class DeallocatePorterResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] DeallocatePorterResult;
        
        public DeallocatePorterResponse()
        {
        }
        
        public DeallocatePorterResponse(byte[] DeallocatePorterResult)
        {
            this.DeallocatePorterResult = DeallocatePorterResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobOnHold", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobOnHoldRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public SetJobOnHoldRequest()
        {
        }

        public SetJobOnHoldRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobOnHoldResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobOnHoldResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobOnHoldResult;
        
        public SetJobOnHoldResponse()
        {
        }
        
        public SetJobOnHoldResponse(byte[] SetJobOnHoldResult)
        {
            this.SetJobOnHoldResult = SetJobOnHoldResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobResume", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobResumeRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        public SetJobResumeRequest()
        {
        }

        public SetJobResumeRequest(long resourceId, long taskId)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobResumeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobResumeResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobResumeResult;
        
        public SetJobResumeResponse()
        {
        }
        
        public SetJobResumeResponse(byte[] SetJobResumeResult)
        {
            this.SetJobResumeResult = SetJobResumeResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobSelectedManually", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobSelectedManuallyRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long resourceId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public bool selectedManually;
        
        public SetJobSelectedManuallyRequest()
        {
        }

        public SetJobSelectedManuallyRequest(long resourceId, long taskId, bool selectedManually)
        {
            this.resourceId = resourceId;
            this.taskId = taskId;
            this.selectedManually = selectedManually;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetJobSelectedManuallyResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SetJobSelectedManuallyResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SetJobSelectedManuallyResult;
        
        public SetJobSelectedManuallyResponse()
        {
        }
        
        public SetJobSelectedManuallyResponse(byte[] SetJobSelectedManuallyResult)
        {
            this.SetJobSelectedManuallyResult = SetJobSelectedManuallyResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetParts", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPartsRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> lastSync;
        
        public GetPartsRequest()
        {
        }

        public GetPartsRequest(System.Nullable<System.DateTime> lastSync)
        {
            this.lastSync = lastSync;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPartsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetPartsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetPartsResult;
        
        public GetPartsResponse()
        {
        }
        
        public GetPartsResponse(ArrayOfXElement GetPartsResult)
        {
            this.GetPartsResult = GetPartsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SubmitPartsOrder", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SubmitPartsOrderRequest
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public long taskId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public long userId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public OrderParts[] listOrderParts;
        
        public SubmitPartsOrderRequest()
        {
        }

        public SubmitPartsOrderRequest(long taskId, long userId, OrderParts[] listOrderParts)
        {
            this.taskId = taskId;
            this.userId = userId;
            this.listOrderParts = listOrderParts;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SubmitPartsOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SubmitPartsOrderResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] SubmitPartsOrderResult;
        
        public SubmitPartsOrderResponse()
        {
        }
        
        public SubmitPartsOrderResponse(byte[] SubmitPartsOrderResult)
        {
            this.SubmitPartsOrderResult = SubmitPartsOrderResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetJobLoggingTemplates", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetJobLoggingTemplatesRequest
    {
        

        public GetJobLoggingTemplatesRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetJobLoggingTemplatesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetJobLoggingTemplatesResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ArrayOfXElement GetJobLoggingTemplatesResult;
        
        public GetJobLoggingTemplatesResponse()
        {
        }
        
        public GetJobLoggingTemplatesResponse(ArrayOfXElement GetJobLoggingTemplatesResult)
        {
            this.GetJobLoggingTemplatesResult = GetJobLoggingTemplatesResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOptionLists", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetOptionListsRequest
    {
        

        public GetOptionListsRequest()
        {
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOptionListsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetOptionListsResponse
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        public byte[][] GetOptionListsResult;
        
        public GetOptionListsResponse()
        {
        }
        
        public GetOptionListsResponse(byte[][] GetOptionListsResult)
        {
            this.GetOptionListsResult = GetOptionListsResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Xml.Serialization.XmlSchemaProviderAttribute(null, IsAny=true)]
    public partial class ArrayOfXElement : object, System.Xml.Serialization.IXmlSerializable
    {
        
        private System.Collections.Generic.List<System.Xml.Linq.XElement> nodesList = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
        
        public ArrayOfXElement()
        {
        }
        
        public virtual System.Collections.Generic.List<System.Xml.Linq.XElement> Nodes
        {
            get
            {
                return this.nodesList;
            }
        }
        
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }
        
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            foreach (System.Xml.Linq.XElement elem in this.nodesList)
            {
                elem.WriteTo(writer);
            }
        }
        
        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            // The serializer hands the reader over inside the result element (IsAny), so every
            // element up to the result's end is one node.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.EOF)
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    this.nodesList.Add((System.Xml.Linq.XElement)System.Xml.Linq.XNode.ReadFrom(reader));
                }
                else
                {
                    reader.Skip();
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class User
    {
        
        public long pkUserID { get; set; }
        
        public string UserName { get; set; }
        
        public string Password { get; set; }
        
        public string PasswordSalt { get; set; }
        
        public string FirstName { get; set; }
        
        public string LastName { get; set; }
        
        public long fkHospitalGroupId { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OrderParts
    {
        
        public long partId { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool partIdSpecified { get; set; }
        
        public decimal quantity { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantitySpecified { get; set; }
        
        public bool isAdhoc { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isAdhocSpecified { get; set; }
        
        public string partDescription { get; set; }
    }

#pragma warning restore 1591
