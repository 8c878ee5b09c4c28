[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginInsertLoggedJobDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndInsertLoggedJobDelegate;
    
    private System.Threading.SendOrPostCallback onInsertLoggedJobCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSendInternalMessageDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSendInternalMessageDelegate;
    
    private System.Threading.SendOrPostCallback onSendInternalMessageCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetInternalMessagesForPorterDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetInternalMessagesForPorterDelegate;
    
    private System.Threading.SendOrPostCallback onGetInternalMessagesForPorterCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginCloseInternalMessageDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndCloseInternalMessageDelegate;
    
    private System.Threading.SendOrPostCallback onCloseInternalMessageCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobSignOffDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobSignOffDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobSignOffCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetCurrentStatusForResourceDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetCurrentStatusForResourceDelegate;
    
    private System.Threading.SendOrPostCallback onGetCurrentStatusForResourceCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetPorterUsersDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetPorterUsersDelegate;
    
    private System.Threading.SendOrPostCallback onGetPorterUsersCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetTasksForResourceForDayDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetTasksForResourceForDayDelegate;
    
    private System.Threading.SendOrPostCallback onGetTasksForResourceForDayCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetDefaultLocationForPorterDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetDefaultLocationForPorterDelegate;
    
    private System.Threading.SendOrPostCallback onGetDefaultLocationForPorterCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetDefaultLocationForResourceDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetDefaultLocationForResourceDelegate;
    
    private System.Threading.SendOrPostCallback onSetDefaultLocationForResourceCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetStatusForResourceDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetStatusForResourceDelegate;
    
    private System.Threading.SendOrPostCallback onSetStatusForResourceCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginAcceptJobAllocationDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndAcceptJobAllocationDelegate;
    
    private System.Threading.SendOrPostCallback onAcceptJobAllocationCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginAcceptStackedJobAllocationDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndAcceptStackedJobAllocationDelegate;
    
    private System.Threading.SendOrPostCallback onAcceptStackedJobAllocationCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginAcceptJobAllocationWithDelayDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndAcceptJobAllocationWithDelayDelegate;
    
    private System.Threading.SendOrPostCallback onAcceptJobAllocationWithDelayCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginRejectJobAllocationDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndRejectJobAllocationDelegate;
    
    private System.Threading.SendOrPostCallback onRejectJobAllocationCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginRejectStackedJobAllocationDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndRejectStackedJobAllocationDelegate;
    
    private System.Threading.SendOrPostCallback onRejectStackedJobAllocationCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetDefaultLocationsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetDefaultLocationsDelegate;
    
    private System.Threading.SendOrPostCallback onGetDefaultLocationsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetDelayReasonsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetDelayReasonsDelegate;
    
    private System.Threading.SendOrPostCallback onGetDelayReasonsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetPostponeReasonsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetPostponeReasonsDelegate;
    
    private System.Threading.SendOrPostCallback onGetPostponeReasonsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetResourceStatusesDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetResourceStatusesDelegate;
    
    private System.Threading.SendOrPostCallback onGetResourceStatusesCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetTaskRejectReasonsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetTaskRejectReasonsDelegate;
    
    private System.Threading.SendOrPostCallback onGetTaskRejectReasonsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobStatusDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobStatusDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobStatusCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobCompleteDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobCompleteDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobCompleteCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetSecurityCheckJobCompleteDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetSecurityCheckJobCompleteDelegate;
    
    private System.Threading.SendOrPostCallback onSetSecurityCheckJobCompleteCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobStartDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobStartDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobStartCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobStartWithDelayDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobStartWithDelayDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobStartWithDelayCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobPostponedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobPostponedDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobPostponedCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginCancelJobDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndCancelJobDelegate;
    
    private System.Threading.SendOrPostCallback onCancelJobCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginCancelStackedJobDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndCancelStackedJobDelegate;
    
    private System.Threading.SendOrPostCallback onCancelStackedJobCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetPorterArrivedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetPorterArrivedDelegate;
    
    private System.Threading.SendOrPostCallback onSetPorterArrivedCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginUpdateResourceFMCTokenDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndUpdateResourceFMCTokenDelegate;
    
    private System.Threading.SendOrPostCallback onUpdateResourceFMCTokenCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginUpdateResourceDeviceNameDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndUpdateResourceDeviceNameDelegate;
    
    private System.Threading.SendOrPostCallback onUpdateResourceDeviceNameCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginRequestAdditionalPorterDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndRequestAdditionalPorterDelegate;
    
    private System.Threading.SendOrPostCallback onRequestAdditionalPorterCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginDeallocatePorterDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndDeallocatePorterDelegate;
    
    private System.Threading.SendOrPostCallback onDeallocatePorterCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobOnHoldDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobOnHoldDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobOnHoldCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobResumeDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobResumeDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobResumeCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSetJobSelectedManuallyDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSetJobSelectedManuallyDelegate;
    
    private System.Threading.SendOrPostCallback onSetJobSelectedManuallyCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetPartsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetPartsDelegate;
    
    private System.Threading.SendOrPostCallback onGetPartsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginCheckPartAvailabilityDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndCheckPartAvailabilityDelegate;
    
    private System.Threading.SendOrPostCallback onCheckPartAvailabilityCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginSubmitPartsOrderDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndSubmitPartsOrderDelegate;
    
    private System.Threading.SendOrPostCallback onSubmitPartsOrderCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetJobLoggingTemplatesDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetJobLoggingTemplatesDelegate;
    
    private System.Threading.SendOrPostCallback onGetJobLoggingTemplatesCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginGetOptionListsDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndGetOptionListsDelegate;
    
    private System.Threading.SendOrPostCallback onGetOptionListsCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginOpenDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndOpenDelegate;
    
    private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate onBeginCloseDelegate;
    
    private System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate onEndCloseDelegate;
    
    private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

    public PorterTrackingRestServiceClient() {
    }

    public PorterTrackingRestServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }

    public PorterTrackingRestServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public PorterTrackingRestServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }

    public PorterTrackingRestServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public System.Net.CookieContainer CookieContainer {
        get {
            System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
            if ((httpCookieContainerManager != null)) {
                return httpCookieContainerManager.CookieContainer;
            }
            else {
                return null;
            }
        }
        set {
            System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
            if ((httpCookieContainerManager != null)) {
                httpCookieContainerManager.CookieContainer = value;
            }
            else {
                throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                        "ookieContainerBindingElement.");
            }
        }
    }
    
    public event System.EventHandler<InsertLoggedJobCompletedEventArgs> InsertLoggedJobCompleted;
    
    public event System.EventHandler<SendInternalMessageCompletedEventArgs> SendInternalMessageCompleted;
    
    public event System.EventHandler<GetInternalMessagesForPorterCompletedEventArgs> GetInternalMessagesForPorterCompleted;
    
    public event System.EventHandler<CloseInternalMessageCompletedEventArgs> CloseInternalMessageCompleted;
    
    public event System.EventHandler<SetJobSignOffCompletedEventArgs> SetJobSignOffCompleted;
    
    public event System.EventHandler<GetCurrentStatusForResourceCompletedEventArgs> GetCurrentStatusForResourceCompleted;
    
    public event System.EventHandler<GetPorterUsersCompletedEventArgs> GetPorterUsersCompleted;
    
    public event System.EventHandler<GetTasksForResourceForDayCompletedEventArgs> GetTasksForResourceForDayCompleted;
    
    public event System.EventHandler<GetDefaultLocationForPorterCompletedEventArgs> GetDefaultLocationForPorterCompleted;
    
    public event System.EventHandler<SetDefaultLocationForResourceCompletedEventArgs> SetDefaultLocationForResourceCompleted;
    
    public event System.EventHandler<SetStatusForResourceCompletedEventArgs> SetStatusForResourceCompleted;
    
    public event System.EventHandler<AcceptJobAllocationCompletedEventArgs> AcceptJobAllocationCompleted;
    
    public event System.EventHandler<AcceptStackedJobAllocationCompletedEventArgs> AcceptStackedJobAllocationCompleted;
    
    public event System.EventHandler<AcceptJobAllocationWithDelayCompletedEventArgs> AcceptJobAllocationWithDelayCompleted;
    
    public event System.EventHandler<RejectJobAllocationCompletedEventArgs> RejectJobAllocationCompleted;
    
    public event System.EventHandler<RejectStackedJobAllocationCompletedEventArgs> RejectStackedJobAllocationCompleted;
    
    public event System.EventHandler<GetDefaultLocationsCompletedEventArgs> GetDefaultLocationsCompleted;
    
    public event System.EventHandler<GetDelayReasonsCompletedEventArgs> GetDelayReasonsCompleted;
    
    public event System.EventHandler<GetPostponeReasonsCompletedEventArgs> GetPostponeReasonsCompleted;
    
    public event System.EventHandler<GetResourceStatusesCompletedEventArgs> GetResourceStatusesCompleted;
    
    public event System.EventHandler<GetTaskRejectReasonsCompletedEventArgs> GetTaskRejectReasonsCompleted;
    
    public event System.EventHandler<SetJobStatusCompletedEventArgs> SetJobStatusCompleted;
    
    public event System.EventHandler<SetJobCompleteCompletedEventArgs> SetJobCompleteCompleted;
    
    public event System.EventHandler<SetSecurityCheckJobCompleteCompletedEventArgs> SetSecurityCheckJobCompleteCompleted;
    
    public event System.EventHandler<SetJobStartCompletedEventArgs> SetJobStartCompleted;
    
    public event System.EventHandler<SetJobStartWithDelayCompletedEventArgs> SetJobStartWithDelayCompleted;
    
    public event System.EventHandler<SetJobPostponedCompletedEventArgs> SetJobPostponedCompleted;
    
    public event System.EventHandler<CancelJobCompletedEventArgs> CancelJobCompleted;
    
    public event System.EventHandler<CancelStackedJobCompletedEventArgs> CancelStackedJobCompleted;
    
    public event System.EventHandler<SetPorterArrivedCompletedEventArgs> SetPorterArrivedCompleted;
    
    public event System.EventHandler<UpdateResourceFMCTokenCompletedEventArgs> UpdateResourceFMCTokenCompleted;
    
    public event System.EventHandler<UpdateResourceDeviceNameCompletedEventArgs> UpdateResourceDeviceNameCompleted;
    
    public event System.EventHandler<RequestAdditionalPorterCompletedEventArgs> RequestAdditionalPorterCompleted;
    
    public event System.EventHandler<DeallocatePorterCompletedEventArgs> DeallocatePorterCompleted;
    
    public event System.EventHandler<SetJobOnHoldCompletedEventArgs> SetJobOnHoldCompleted;
    
    public event System.EventHandler<SetJobResumeCompletedEventArgs> SetJobResumeCompleted;
    
    public event System.EventHandler<SetJobSelectedManuallyCompletedEventArgs> SetJobSelectedManuallyCompleted;
    
    public event System.EventHandler<GetPartsCompletedEventArgs> GetPartsCompleted;
    
    public event System.EventHandler<CheckPartAvailabilityCompletedEventArgs> CheckPartAvailabilityCompleted;
    
    public event System.EventHandler<SubmitPartsOrderCompletedEventArgs> SubmitPartsOrderCompleted;
    
    public event System.EventHandler<GetJobLoggingTemplatesCompletedEventArgs> GetJobLoggingTemplatesCompleted;
    
    public event System.EventHandler<GetOptionListsCompletedEventArgs> GetOptionListsCompleted;
    
    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
    
    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginInsertLoggedJob(InsertLoggedJobRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginInsertLoggedJob(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginInsertLoggedJob(byte[] jobData, long resourceId, string requestId, System.AsyncCallback callback, object asyncState) {
        InsertLoggedJobRequest inValue = new InsertLoggedJobRequest();
        inValue.jobData = jobData;
        inValue.resourceId = resourceId;
        inValue.requestId = requestId;
        return ((IPorterTrackingRestService)(this)).BeginInsertLoggedJob(inValue, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    InsertLoggedJobResponse IPorterTrackingRestService.EndInsertLoggedJob(System.IAsyncResult result) {
        return base.Channel.EndInsertLoggedJob(result);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    private byte[] EndInsertLoggedJob(System.IAsyncResult result) {
        InsertLoggedJobResponse retVal = ((IPorterTrackingRestService)(this)).EndInsertLoggedJob(result);
        return retVal.InsertLoggedJobResult;
    }
    
    private System.IAsyncResult OnBeginInsertLoggedJob(object[] inValues, System.AsyncCallback callback, object asyncState) {
        byte[] jobData = ((byte[])(inValues[0]));
        long resourceId = ((long)(inValues[1]));
        string requestId = ((string)(inValues[2]));
        return this.BeginInsertLoggedJob(jobData, resourceId, requestId, callback, asyncState);
    }
    
    private object[] OnEndInsertLoggedJob(System.IAsyncResult result) {
        byte[] retVal = this.EndInsertLoggedJob(result);
        return new object[] {
                retVal};
    }
    
    private void OnInsertLoggedJobCompleted(object state) {
        if ((this.InsertLoggedJobCompleted != null)) {
            System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
            this.InsertLoggedJobCompleted(this, new InsertLoggedJobCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void InsertLoggedJobAsync(byte[] jobData, long resourceId, string requestId) {
        this.InsertLoggedJobAsync(jobData, resourceId, requestId, null);
    }
    
    public void InsertLoggedJobAsync(byte[] jobData, long resourceId, string requestId, object userState) {
        if ((this.onBeginInsertLoggedJobDelegate == null)) {
            this.onBeginInsertLoggedJobDelegate = new System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate(this.OnBeginInsertLoggedJob);
        }
        if ((this.onEndInsertLoggedJobDelegate == null)) {
            this.onEndInsertLoggedJobDelegate = new System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate(this.OnEndInsertLoggedJob);
        }
        if ((this.onInsertLoggedJobCompletedDelegate == null)) {
            this.onInsertLoggedJobCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertLoggedJobCompleted);
        }
        base.InvokeAsync(this.onBeginInsertLoggedJobDelegate, new object[] {
                    jobData,
                    resourceId,
                    requestId}, this.onEndInsertLoggedJobDelegate, this.onInsertLoggedJobCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginSendInternalMessage(SendInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSendInternalMessage(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginSendInternalMessage(string ticketGuid, long resourceId, System.Nullable<long> taskId, string message, System.AsyncCallback callback, object asyncState) {
        SendInternalMessageRequest inValue = new SendInternalMessageRequest();
        inValue.ticketGuid = ticketGuid;
        inValue.resourceId = resourceId;
        inValue.taskId = taskId;
        inValue.message = message;
        return ((IPorterTrackingRestService)(this)).BeginSendInternalMessage(inValue, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SendInternalMessageResponse IPorterTrackingRestService.EndSendInternalMessage(System.IAsyncResult result) {
        return base.Channel.EndSendInternalMessage(result);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    private byte[] EndSendInternalMessage(System.IAsyncResult result) {
        SendInternalMessageResponse retVal = ((IPorterTrackingRestService)(this)).EndSendInternalMessage(result);
        return retVal.SendInternalMessageResult;
    }
    
    private System.IAsyncResult OnBeginSendInternalMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string ticketGuid = ((string)(inValues[0]));
        long resourceId = ((long)(inValues[1]));
        System.Nullable<long> taskId = ((System.Nullable<long>)(inValues[2]));
        string message = ((string)(inValues[3]));
        return this.BeginSendInternalMessage(ticketGuid, resourceId, taskId, message, callback, asyncState);
    }
    
    private object[] OnEndSendInternalMessage(System.IAsyncResult result) {
        byte[] retVal = this.EndSendInternalMessage(result);
        return new object[] {
                retVal};
    }
    
    private void OnSendInternalMessageCompleted(object state) {
        if ((this.SendInternalMessageCompleted != null)) {
            System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
            this.SendInternalMessageCompleted(this, new SendInternalMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SendInternalMessageAsync(string ticketGuid, long resourceId, System.Nullable<long> taskId, string message) {
        this.SendInternalMessageAsync(ticketGuid, resourceId, taskId, message, null);
    }
    
    public void SendInternalMessageAsync(string ticketGuid, long resourceId, System.Nullable<long> taskId, string message, object userState) {
        if ((this.onBeginSendInternalMessageDelegate == null)) {
            this.onBeginSendInternalMessageDelegate = new System.ServiceModel.ClientBase<IPorterTrackingRestService>.BeginOperationDelegate(this.OnBeginSendInternalMessage);
        }
        if ((this.onEndSendInternalMessageDelegate == null)) {
            this.onEndSendInternalMessageDelegate = new System.ServiceModel.ClientBase<IPorterTrackingRestService>.EndOperationDelegate(this.OnEndSendInternalMessage);
        }
        if ((this.onSendInternalMessageCompletedDelegate == null)) {
            this.onSendInternalMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendInternalMessageCompleted);
        }
        base.InvokeAsync(this.onBeginSendInternalMessageDelegate, new object[] {
                    ticketGuid,
                    resourceId,
                    taskId,
                    message}, this.onEndSendInternalMessageDelegate, this.onSendInternalMessageCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginGetInternalMessagesForPorter(GetInternalMessagesForPorterRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetInternalMessagesForPorter(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginGetInternalMessagesForPorter(long resourceId, System.AsyncCallback callback, object asyncState) {
        GetInternalMessagesForPorterRequest inValue = new GetInternalMessagesForPorterRequest();
        inValue.resourceId = resourceId;
        return ((IPorterTrackingRestService)(this)).BeginGetInternalMessagesForPorter(inValue, callback, asyncState);
    }
}
