  using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;

  [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [ServiceContractAttribute(ConfigurationName="IPorterTrackingRestService")]
  public interface IPorterTrackingRestService
  {
    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/InsertLoggedJob", ReplyAction="http://tempuri.org/IPorterTrackingRestService/InsertLoggedJobResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginInsertLoggedJob(InsertLoggedJobRequest request, AsyncCallback callback, object asyncState);
    InsertLoggedJobResponse EndInsertLoggedJob(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SendInternalMessage", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SendInternalMessageResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSendInternalMessage(SendInternalMessageRequest request, AsyncCallback callback, object asyncState);
    SendInternalMessageResponse EndSendInternalMessage(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetInternalMessagesForPorter", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetInternalMessagesForPorterResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetInternalMessagesForPorter(GetInternalMessagesForPorterRequest request, AsyncCallback callback, object asyncState);
    GetInternalMessagesForPorterResponse EndGetInternalMessagesForPorter(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/CloseInternalMessage", ReplyAction="http://tempuri.org/IPorterTrackingRestService/CloseInternalMessageResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginCloseInternalMessage(CloseInternalMessageRequest request, AsyncCallback callback, object asyncState);
    CloseInternalMessageResponse EndCloseInternalMessage(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobSignOff", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobSignOffResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobSignOff(SetJobSignOffRequest request, AsyncCallback callback, object asyncState);
    SetJobSignOffResponse EndSetJobSignOff(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetCurrentStatusForResource", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetCurrentStatusForResourceResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetCurrentStatusForResource(long resourceId, AsyncCallback callback, object asyncState);
    global::System.Int64 EndGetCurrentStatusForResource(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetPorterUsers", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetPorterUsersResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetPorterUsers(GetPorterUsersRequest request, AsyncCallback callback, object asyncState);
    GetPorterUsersResponse EndGetPorterUsers(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetTasksForResourceForDay", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetTasksForResourceForDayResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetTasksForResourceForDay(GetTasksForResourceForDayRequest request, AsyncCallback callback, object asyncState);
    GetTasksForResourceForDayResponse EndGetTasksForResourceForDay(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetDefaultLocationForPorter", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetDefaultLocationForPorterResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetDefaultLocationForPorter(long resourceId, AsyncCallback callback, object asyncState);
    global::System.Int64 EndGetDefaultLocationForPorter(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetDefaultLocationForResource", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetDefaultLocationForResourceResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetDefaultLocationForResource(SetDefaultLocationForResourceRequest request, AsyncCallback callback, object asyncState);
    SetDefaultLocationForResourceResponse EndSetDefaultLocationForResource(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetStatusForResource", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetStatusForResourceResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetStatusForResource(SetStatusForResourceRequest request, AsyncCallback callback, object asyncState);
    SetStatusForResourceResponse EndSetStatusForResource(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/AcceptJobAllocation", ReplyAction="http://tempuri.org/IPorterTrackingRestService/AcceptJobAllocationResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginAcceptJobAllocation(AcceptJobAllocationRequest request, AsyncCallback callback, object asyncState);
    AcceptJobAllocationResponse EndAcceptJobAllocation(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/AcceptStackedJobAllocation", ReplyAction="http://tempuri.org/IPorterTrackingRestService/AcceptStackedJobAllocationResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginAcceptStackedJobAllocation(AcceptStackedJobAllocationRequest request, AsyncCallback callback, object asyncState);
    AcceptStackedJobAllocationResponse EndAcceptStackedJobAllocation(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/AcceptJobAllocationWithDelay", ReplyAction="http://tempuri.org/IPorterTrackingRestService/AcceptJobAllocationWithDelayResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginAcceptJobAllocationWithDelay(AcceptJobAllocationWithDelayRequest request, AsyncCallback callback, object asyncState);
    AcceptJobAllocationWithDelayResponse EndAcceptJobAllocationWithDelay(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/RejectJobAllocation", ReplyAction="http://tempuri.org/IPorterTrackingRestService/RejectJobAllocationResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginRejectJobAllocation(RejectJobAllocationRequest request, AsyncCallback callback, object asyncState);
    RejectJobAllocationResponse EndRejectJobAllocation(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/RejectStackedJobAllocation", ReplyAction="http://tempuri.org/IPorterTrackingRestService/RejectStackedJobAllocationResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginRejectStackedJobAllocation(RejectStackedJobAllocationRequest request, AsyncCallback callback, object asyncState);
    RejectStackedJobAllocationResponse EndRejectStackedJobAllocation(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetDefaultLocations", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetDefaultLocationsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetDefaultLocations(GetDefaultLocationsRequest request, AsyncCallback callback, object asyncState);
    GetDefaultLocationsResponse EndGetDefaultLocations(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetDelayReasons", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetDelayReasonsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetDelayReasons(GetDelayReasonsRequest request, AsyncCallback callback, object asyncState);
    GetDelayReasonsResponse EndGetDelayReasons(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetPostponeReasons", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetPostponeReasonsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetPostponeReasons(GetPostponeReasonsRequest request, AsyncCallback callback, object asyncState);
    GetPostponeReasonsResponse EndGetPostponeReasons(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetResourceStatuses", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetResourceStatusesResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetResourceStatuses(GetResourceStatusesRequest request, AsyncCallback callback, object asyncState);
    GetResourceStatusesResponse EndGetResourceStatuses(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetTaskRejectReasons", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetTaskRejectReasonsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetTaskRejectReasons(GetTaskRejectReasonsRequest request, AsyncCallback callback, object asyncState);
    GetTaskRejectReasonsResponse EndGetTaskRejectReasons(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobStatus", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobStatusResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobStatus(SetJobStatusRequest request, AsyncCallback callback, object asyncState);
    SetJobStatusResponse EndSetJobStatus(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobComplete", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobCompleteResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobComplete(SetJobCompleteRequest request, AsyncCallback callback, object asyncState);
    SetJobCompleteResponse EndSetJobComplete(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetSecurityCheckJobComplete", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetSecurityCheckJobCompleteResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetSecurityCheckJobComplete(SetSecurityCheckJobCompleteRequest request, AsyncCallback callback, object asyncState);
    SetSecurityCheckJobCompleteResponse EndSetSecurityCheckJobComplete(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobStart", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobStartResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobStart(SetJobStartRequest request, AsyncCallback callback, object asyncState);
    SetJobStartResponse EndSetJobStart(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobStartWithDelay", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobStartWithDelayResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobStartWithDelay(SetJobStartWithDelayRequest request, AsyncCallback callback, object asyncState);
    SetJobStartWithDelayResponse EndSetJobStartWithDelay(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobPostponed", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobPostponedResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobPostponed(SetJobPostponedRequest request, AsyncCallback callback, object asyncState);
    SetJobPostponedResponse EndSetJobPostponed(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/CancelJob", ReplyAction="http://tempuri.org/IPorterTrackingRestService/CancelJobResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginCancelJob(CancelJobRequest request, AsyncCallback callback, object asyncState);
    CancelJobResponse EndCancelJob(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/CancelStackedJob", ReplyAction="http://tempuri.org/IPorterTrackingRestService/CancelStackedJobResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginCancelStackedJob(CancelStackedJobRequest request, AsyncCallback callback, object asyncState);
    CancelStackedJobResponse EndCancelStackedJob(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetPorterArrived", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetPorterArrivedResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetPorterArrived(SetPorterArrivedRequest request, AsyncCallback callback, object asyncState);
    SetPorterArrivedResponse EndSetPorterArrived(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/UpdateResourceFMCToken", ReplyAction="http://tempuri.org/IPorterTrackingRestService/UpdateResourceFMCTokenResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginUpdateResourceFMCToken(UpdateResourceFMCTokenRequest request, AsyncCallback callback, object asyncState);
    UpdateResourceFMCTokenResponse EndUpdateResourceFMCToken(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/UpdateResourceDeviceName", ReplyAction="http://tempuri.org/IPorterTrackingRestService/UpdateResourceDeviceNameResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginUpdateResourceDeviceName(UpdateResourceDeviceNameRequest request, AsyncCallback callback, object asyncState);
    UpdateResourceDeviceNameResponse EndUpdateResourceDeviceName(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/RequestAdditionalPorter", ReplyAction="http://tempuri.org/IPorterTrackingRestService/RequestAdditionalPorterResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginRequestAdditionalPorter(RequestAdditionalPorterRequest request, AsyncCallback callback, object asyncState);
    RequestAdditionalPorterResponse EndRequestAdditionalPorter(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/DeallocatePorter", ReplyAction="http://tempuri.org/IPorterTrackingRestService/DeallocatePorterResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginDeallocatePorter(DeallocatePorterRequest request, AsyncCallback callback, object asyncState);
    DeallocatePorterResponse EndDeallocatePorter(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobOnHold", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobOnHoldResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobOnHold(SetJobOnHoldRequest request, AsyncCallback callback, object asyncState);
    SetJobOnHoldResponse EndSetJobOnHold(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobResume", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobResumeResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobResume(SetJobResumeRequest request, AsyncCallback callback, object asyncState);
    SetJobResumeResponse EndSetJobResume(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SetJobSelectedManually", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SetJobSelectedManuallyResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSetJobSelectedManually(SetJobSelectedManuallyRequest request, AsyncCallback callback, object asyncState);
    SetJobSelectedManuallyResponse EndSetJobSelectedManually(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetParts", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetPartsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetParts(GetPartsRequest request, AsyncCallback callback, object asyncState);
    GetPartsResponse EndGetParts(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/CheckPartAvailability", ReplyAction="http://tempuri.org/IPorterTrackingRestService/CheckPartAvailabilityResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginCheckPartAvailability(long partId, long taskId, AsyncCallback callback, object asyncState);
    global::System.Decimal EndCheckPartAvailability(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/SubmitPartsOrder", ReplyAction="http://tempuri.org/IPorterTrackingRestService/SubmitPartsOrderResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginSubmitPartsOrder(SubmitPartsOrderRequest request, AsyncCallback callback, object asyncState);
    SubmitPartsOrderResponse EndSubmitPartsOrder(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetJobLoggingTemplates", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetJobLoggingTemplatesResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetJobLoggingTemplates(GetJobLoggingTemplatesRequest request, AsyncCallback callback, object asyncState);
    GetJobLoggingTemplatesResponse EndGetJobLoggingTemplates(IAsyncResult result);

    [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPorterTrackingRestService/GetOptionLists", ReplyAction="http://tempuri.org/IPorterTrackingRestService/GetOptionListsResponse")]
    [XmlSerializerFormatAttribute(SupportFaults=true)]
    IAsyncResult BeginGetOptionLists(GetOptionListsRequest request, AsyncCallback callback, object asyncState);
    GetOptionListsResponse EndGetOptionLists(IAsyncResult result);
  }
