/*
 * Wraps the job-status operations of the service contract in the event-based asynchronous pattern,
 * on top of the channel's Begin/End pairs. An ...Async method creates three cached delegates on
 * first use and passes them to ClientBase.InvokeAsync, together with its arguments boxed into an
 * object array and the caller's userState. InvokeAsync calls the OnBegin method, which unboxes the
 * array by position and calls a private Begin overload. That overload fills a new request message
 * and sends it through the explicit interface method to base.Channel. On completion, OnEnd unwraps
 * the response into a one-element array, and the OnCompleted callback, posted through the
 * operation captured at call time, raises the matching Completed event.
 */
#pragma warning disable 1591

    
    public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {
        
        /// <summary>
        /// Runs the same lazy-delegate setup as the other ...Async methods, but this operation
        /// takes no arguments, so InvokeAsync receives null for the input array instead of a boxed
        /// parameter list.
        /// </summary>
        public void GetPostponeReasonsAsync(object userState) {
            // Each delegate is created only while its field is still null and is then reused on
            // later calls, so repeated calls do not allocate new delegates.
            if ((this.onBeginGetPostponeReasonsDelegate == null)) {
                this.onBeginGetPostponeReasonsDelegate = new BeginOperationDelegate(this.OnBeginGetPostponeReasons);
            }
            if ((this.onEndGetPostponeReasonsDelegate == null)) {
                this.onEndGetPostponeReasonsDelegate = new EndOperationDelegate(this.OnEndGetPostponeReasons);
            }
            if ((this.onGetPostponeReasonsCompletedDelegate == null)) {
                this.onGetPostponeReasonsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPostponeReasonsCompleted);
            }
            // InvokeAsync starts the call at once; the outcome arrives later through the completed
            // callback, so this method returns before the server has answered.
            base.InvokeAsync(this.onBeginGetPostponeReasonsDelegate, null, this.onEndGetPostponeReasonsDelegate, this.onGetPostponeReasonsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// The explicit interface implementation is the single point where the request message
        /// reaches the WCF channel; the private overloads cast this to the interface so their calls
        /// end up here. EditorBrowsable Advanced hides it from default IntelliSense listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetResourceStatuses(GetResourceStatusesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetResourceStatuses(request, callback, asyncState);
        }
        
        /// <summary>
        /// The operation has no parameters, so the request message is built empty and only the
        /// callback and async state pass through.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetResourceStatuses(System.AsyncCallback callback, object asyncState) {
            // A new request object is built on each call, so concurrent calls never share one
            // message instance.
            GetResourceStatusesRequest inValue = new GetResourceStatusesRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetResourceStatuses(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the full response message from the channel; fault and transport exceptions
        /// raised by the channel End call surface from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetResourceStatusesResponse IPorterTrackingRestService.EndGetResourceStatuses(System.IAsyncResult result) {
            return base.Channel.EndGetResourceStatuses(result);
        }
        
        /// <summary>
        /// Strips the response wrapper so callers get only the payload field, an ArrayOfXElement,
        /// instead of the message type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfXElement EndGetResourceStatuses(System.IAsyncResult result) {
            GetResourceStatusesResponse retVal = ((IPorterTrackingRestService)(this)).EndGetResourceStatuses(result);
            // The result field is returned as it stands, and the value is not checked for null at
            // this point.
            return retVal.GetResourceStatusesResult;
        }
        
        /// <summary>
        /// Adapter with the BeginOperationDelegate signature; inValues is ignored here because
        /// InvokeAsync receives null for this operation.
        /// </summary>
        private System.IAsyncResult OnBeginGetResourceStatuses(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetResourceStatuses(callback, asyncState);
        }
        
        /// <summary>
        /// Adapter with the EndOperationDelegate signature: InvokeAsync expects the results as an
        /// object array, so the single payload is wrapped into one.
        /// </summary>
        private object[] OnEndGetResourceStatuses(System.IAsyncResult result) {
            ArrayOfXElement retVal = this.EndGetResourceStatuses(result);
            // This array becomes e.Results in the completed callback, with the payload at index 0.
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Runs through the posted completion of the asynchronous operation, so handlers are called
        /// through the synchronization context captured when GetResourceStatusesAsync was called
        /// (for example, a UI thread).
        /// </summary>
        private void OnGetResourceStatusesCompleted(object state) {
            // The completion is dropped without a trace when no handler is attached to
            // GetResourceStatusesCompleted.
            if ((this.GetResourceStatusesCompleted != null)) {
                // The state object is the InvokeAsyncCompletedEventArgs built by ClientBase; its
                // Error carries any exception thrown by the End path, and its Results then holds
                // no usable payload.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetResourceStatusesCompleted(this, new GetResourceStatusesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so handlers cannot tell concurrent
        /// calls apart by state.
        /// </summary>
        public void GetResourceStatusesAsync() {
            this.GetResourceStatusesAsync(null);
        }
        
        /// <summary>
        /// userState is handed back unchanged in the completed event args, which lets a caller
        /// match results to the request that started them.
        /// </summary>
        public void GetResourceStatusesAsync(object userState) {
            if ((this.onBeginGetResourceStatusesDelegate == null)) {
                this.onBeginGetResourceStatusesDelegate = new BeginOperationDelegate(this.OnBeginGetResourceStatuses);
            }
            if ((this.onEndGetResourceStatusesDelegate == null)) {
                this.onEndGetResourceStatusesDelegate = new EndOperationDelegate(this.OnEndGetResourceStatuses);
            }
            if ((this.onGetResourceStatusesCompletedDelegate == null)) {
                this.onGetResourceStatusesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetResourceStatusesCompleted);
            }
            // Passes null inValues because OnBeginGetResourceStatuses reads nothing from the
            // array.
            base.InvokeAsync(this.onBeginGetResourceStatusesDelegate, null, this.onEndGetResourceStatusesDelegate, this.onGetResourceStatusesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards straight to the channel; it does the same job as the resource-statuses pair but
        /// uses the reject-reasons request and response types.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetTaskRejectReasons(GetTaskRejectReasonsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTaskRejectReasons(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds an empty GetTaskRejectReasonsRequest, since this operation takes no inputs from
        /// the caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetTaskRejectReasons(System.AsyncCallback callback, object asyncState) {
            GetTaskRejectReasonsRequest inValue = new GetTaskRejectReasonsRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetTaskRejectReasons(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTaskRejectReasonsResponse IPorterTrackingRestService.EndGetTaskRejectReasons(System.IAsyncResult result) {
            return base.Channel.EndGetTaskRejectReasons(result);
        }
        
        /// <summary>
        /// Returns only the ArrayOfXElement payload of the response; channel faults propagate out
        /// of the interface End call above it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfXElement EndGetTaskRejectReasons(System.IAsyncResult result) {
            GetTaskRejectReasonsResponse retVal = ((IPorterTrackingRestService)(this)).EndGetTaskRejectReasons(result);
            return retVal.GetTaskRejectReasonsResult;
        }
        
        /// <summary>
        /// inValues is unused here; the matching ...Async method passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginGetTaskRejectReasons(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetTaskRejectReasons(callback, asyncState);
        }
        
        /// <summary>
        /// Packs the single ArrayOfXElement payload into the one-element results array that
        /// InvokeAsync expects.
        /// </summary>
        private object[] OnEndGetTaskRejectReasons(System.IAsyncResult result) {
            ArrayOfXElement retVal = this.EndGetTaskRejectReasons(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The event args are rebuilt as GetTaskRejectReasonsCompletedEventArgs from the generic
        /// Results, Error, Cancelled and UserState fields, so subscribers receive the typed
        /// wrapper.
        /// </summary>
        private void OnGetTaskRejectReasonsCompleted(object state) {
            if ((this.GetTaskRejectReasonsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTaskRejectReasonsCompleted(this, new GetTaskRejectReasonsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetTaskRejectReasonsAsync() {
            this.GetTaskRejectReasonsAsync(null);
        }
        
        /// <summary>
        /// Delegate creation is lazy and cached per operation, so the three fields for reject
        /// reasons stay separate from those of other operations.
        /// </summary>
        public void GetTaskRejectReasonsAsync(object userState) {
            if ((this.onBeginGetTaskRejectReasonsDelegate == null)) {
                this.onBeginGetTaskRejectReasonsDelegate = new BeginOperationDelegate(this.OnBeginGetTaskRejectReasons);
            }
            if ((this.onEndGetTaskRejectReasonsDelegate == null)) {
                this.onEndGetTaskRejectReasonsDelegate = new EndOperationDelegate(this.OnEndGetTaskRejectReasons);
            }
            if ((this.onGetTaskRejectReasonsCompletedDelegate == null)) {
                this.onGetTaskRejectReasonsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTaskRejectReasonsCompleted);
            }
            // No argument array is needed because the request has no fields to fill.
            base.InvokeAsync(this.onBeginGetTaskRejectReasonsDelegate, null, this.onEndGetTaskRejectReasonsDelegate, this.onGetTaskRejectReasonsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the filled SetJobStatusRequest to the channel without changing it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobStatus(SetJobStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobStatus(request, callback, asyncState);
        }
        
        /// <summary>
        /// Copies both ids into the request message; they go unchecked, so a zero or negative id
        /// reaches the service as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobStatus(long taskId, long statusId, System.AsyncCallback callback, object asyncState) {
            SetJobStatusRequest inValue = new SetJobStatusRequest();
            inValue.taskId = taskId;
            // taskId and statusId are both long, so if they are swapped anywhere along the path
            // the code still compiles and no runtime error warns of it.
            inValue.statusId = statusId;
            return ((IPorterTrackingRestService)(this)).BeginSetJobStatus(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobStatusResponse IPorterTrackingRestService.EndSetJobStatus(System.IAsyncResult result) {
            return base.Channel.EndSetJobStatus(result);
        }
        
        /// <summary>
        /// The result is a byte array whose layout is not read or checked here; it is passed to the
        /// caller unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobStatus(System.IAsyncResult result) {
            SetJobStatusResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobStatus(result);
            return retVal.SetJobStatusResult;
        }
        
        /// <summary>
        /// Unpacks by position, and the order must match the array built in SetJobStatusAsync:
        /// index 0 is taskId and index 1 is statusId. This is the opposite of SetJobStart, where
        /// resourceId comes first.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Unboxing needs the exact boxed type: SetJobStatusAsync boxes long values, so the
            // casts succeed, while an int in the array would throw InvalidCastException.
            long taskId = ((long)(inValues[0]));
            long statusId = ((long)(inValues[1]));
            return this.BeginSetJobStatus(taskId, statusId, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the byte[] result into the one-element results array passed to the completed
        /// callback.
        /// </summary>
        private object[] OnEndSetJobStatus(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobStatus(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetJobStatusCompleted only when handlers exist; an error from the End path
        /// reaches them through e.Error, not as a thrown exception.
        /// </summary>
        private void OnSetJobStatusCompleted(object state) {
            if ((this.SetJobStatusCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobStatusCompleted(this, new SetJobStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetJobStatusAsync(long taskId, long statusId) {
            this.SetJobStatusAsync(taskId, statusId, null);
        }
        
        /// <summary>
        /// The argument order in the array built below is the contract with OnBeginSetJobStatus;
        /// changing one side without the other sends the ids into the wrong request fields.
        /// </summary>
        public void SetJobStatusAsync(long taskId, long statusId, object userState) {
            if ((this.onBeginSetJobStatusDelegate == null)) {
                this.onBeginSetJobStatusDelegate = new BeginOperationDelegate(this.OnBeginSetJobStatus);
            }
            if ((this.onEndSetJobStatusDelegate == null)) {
                this.onEndSetJobStatusDelegate = new EndOperationDelegate(this.OnEndSetJobStatus);
            }
            if ((this.onSetJobStatusCompletedDelegate == null)) {
                this.onSetJobStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobStatusCompleted);
            }
            // Both longs are boxed here and unboxed by OnBeginSetJobStatus at indexes 0 and 1.
            base.InvokeAsync(this.onBeginSetJobStatusDelegate, new object[] {
                        taskId,
                        statusId}, this.onEndSetJobStatusDelegate, this.onSetJobStatusCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Hands the request carrying the completed job bytes to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobComplete(SetJobCompleteRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobComplete(request, callback, asyncState);
        }
        
        /// <summary>
        /// Stores the caller's array reference in the request; the bytes are not copied here, so
        /// changing the array before the message is sent changes what is sent.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobComplete(byte[] completedJob, System.AsyncCallback callback, object asyncState) {
            SetJobCompleteRequest inValue = new SetJobCompleteRequest();
            inValue.completedJob = completedJob;
            return ((IPorterTrackingRestService)(this)).BeginSetJobComplete(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobCompleteResponse IPorterTrackingRestService.EndSetJobComplete(System.IAsyncResult result) {
            return base.Channel.EndSetJobComplete(result);
        }
        
        /// <summary>
        /// Unwraps SetJobCompleteResult from the response message, a byte array passed back
        /// untouched.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobComplete(System.IAsyncResult result) {
            SetJobCompleteResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobComplete(result);
            return retVal.SetJobCompleteResult;
        }
        
        /// <summary>
        /// Reads the single argument at index 0; the cast accepts a null array, which then goes
        /// into the request as null.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobComplete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // A non-byte[] value at index 0 would throw InvalidCastException, but
            // SetJobCompleteAsync only ever places the byte[] parameter there.
            byte[] completedJob = ((byte[])(inValues[0]));
            return this.BeginSetJobComplete(completedJob, callback, asyncState);
        }
        
        private object[] OnEndSetJobComplete(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobComplete(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Turns the generic completion state into SetJobCompleteCompletedEventArgs; nothing
        /// happens when the event has no subscribers.
        /// </summary>
        private void OnSetJobCompleteCompleted(object state) {
            if ((this.SetJobCompleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobCompleteCompleted(this, new SetJobCompleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetJobCompleteAsync(byte[] completedJob) {
            this.SetJobCompleteAsync(completedJob, null);
        }
        
        /// <summary>
        /// Same lazy delegate caching as the other operations; the fields for this operation are
        /// separate from those of SetSecurityCheckJobComplete, even though both take a byte array.
        /// </summary>
        public void SetJobCompleteAsync(byte[] completedJob, object userState) {
            if ((this.onBeginSetJobCompleteDelegate == null)) {
                this.onBeginSetJobCompleteDelegate = new BeginOperationDelegate(this.OnBeginSetJobComplete);
            }
            if ((this.onEndSetJobCompleteDelegate == null)) {
                this.onEndSetJobCompleteDelegate = new EndOperationDelegate(this.OnEndSetJobComplete);
            }
            if ((this.onSetJobCompleteCompletedDelegate == null)) {
                this.onSetJobCompleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobCompleteCompleted);
            }
            // Boxes the one argument into a one-element array that OnBeginSetJobComplete reads at
            // index 0.
            base.InvokeAsync(this.onBeginSetJobCompleteDelegate, new object[] {
                        completedJob}, this.onEndSetJobCompleteDelegate, this.onSetJobCompleteCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Passes the security-check completion request to the channel; this operation has its own
        /// request and response types, separate from SetJobComplete.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetSecurityCheckJobComplete(SetSecurityCheckJobCompleteRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetSecurityCheckJobComplete(request, callback, asyncState);
        }
        
        /// <summary>
        /// Builds the request in the same way as BeginSetJobComplete, storing the byte array
        /// reference as it is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetSecurityCheckJobComplete(byte[] completedJob, System.AsyncCallback callback, object asyncState) {
            SetSecurityCheckJobCompleteRequest inValue = new SetSecurityCheckJobCompleteRequest();
            inValue.completedJob = completedJob;
            return ((IPorterTrackingRestService)(this)).BeginSetSecurityCheckJobComplete(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetSecurityCheckJobCompleteResponse IPorterTrackingRestService.EndSetSecurityCheckJobComplete(System.IAsyncResult result) {
            return base.Channel.EndSetSecurityCheckJobComplete(result);
        }
        
        /// <summary>
        /// Returns only SetSecurityCheckJobCompleteResult; any fault surfaces from the interface
        /// End call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetSecurityCheckJobComplete(System.IAsyncResult result) {
            SetSecurityCheckJobCompleteResponse retVal = ((IPorterTrackingRestService)(this)).EndSetSecurityCheckJobComplete(result);
            return retVal.SetSecurityCheckJobCompleteResult;
        }
        
        /// <summary>
        /// Single-argument unpack: index 0 must hold a byte array or null.
        /// </summary>
        private System.IAsyncResult OnBeginSetSecurityCheckJobComplete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            byte[] completedJob = ((byte[])(inValues[0]));
            return this.BeginSetSecurityCheckJobComplete(completedJob, callback, asyncState);
        }
        
        private object[] OnEndSetSecurityCheckJobComplete(System.IAsyncResult result) {
            byte[] retVal = this.EndSetSecurityCheckJobComplete(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetSecurityCheckJobCompleteCompleted with the typed args when handlers are
        /// attached; otherwise the result is discarded.
        /// </summary>
        private void OnSetSecurityCheckJobCompleteCompleted(object state) {
            if ((this.SetSecurityCheckJobCompleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetSecurityCheckJobCompleteCompleted(this, new SetSecurityCheckJobCompleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetSecurityCheckJobCompleteAsync(byte[] completedJob) {
            this.SetSecurityCheckJobCompleteAsync(completedJob, null);
        }
        
        /// <summary>
        /// Mirrors SetJobCompleteAsync but uses its own cached delegates and its own event.
        /// </summary>
        public void SetSecurityCheckJobCompleteAsync(byte[] completedJob, object userState) {
            if ((this.onBeginSetSecurityCheckJobCompleteDelegate == null)) {
                this.onBeginSetSecurityCheckJobCompleteDelegate = new BeginOperationDelegate(this.OnBeginSetSecurityCheckJobComplete);
            }
            if ((this.onEndSetSecurityCheckJobCompleteDelegate == null)) {
                this.onEndSetSecurityCheckJobCompleteDelegate = new EndOperationDelegate(this.OnEndSetSecurityCheckJobComplete);
            }
            if ((this.onSetSecurityCheckJobCompleteCompletedDelegate == null)) {
                this.onSetSecurityCheckJobCompleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetSecurityCheckJobCompleteCompleted);
            }
            // The array's only element is the completedJob reference, read back at index 0 by
            // OnBeginSetSecurityCheckJobComplete.
            base.InvokeAsync(this.onBeginSetSecurityCheckJobCompleteDelegate, new object[] {
                        completedJob}, this.onEndSetSecurityCheckJobCompleteDelegate, this.onSetSecurityCheckJobCompleteCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the job start request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobStart(SetJobStartRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobStart(request, callback, asyncState);
        }
        
        /// <summary>
        /// Fills resourceId and taskId into a new SetJobStartRequest for each call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobStart(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            SetJobStartRequest inValue = new SetJobStartRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginSetJobStart(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobStartResponse IPorterTrackingRestService.EndSetJobStart(System.IAsyncResult result) {
            return base.Channel.EndSetJobStart(result);
        }
        
        /// <summary>
        /// Returns the byte array carried in SetJobStartResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobStart(System.IAsyncResult result) {
            SetJobStartResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobStart(result);
            return retVal.SetJobStartResult;
        }
        
        /// <summary>
        /// Position order here is resourceId at 0 and taskId at 1, matching SetJobStartAsync; for
        /// example, a call with (7, 42) unpacks 7 as resourceId and 42 as taskId.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobStart(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // Both casts unbox long values; the public overloads take long parameters, so the
            // boxed types always match.
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginSetJobStart(resourceId, taskId, callback, asyncState);
        }
        
        private object[] OnEndSetJobStart(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobStart(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetJobStartCompleted with the results array from OnEndSetJobStart, or with the
        /// error when the call failed.
        /// </summary>
        private void OnSetJobStartCompleted(object state) {
            if ((this.SetJobStartCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobStartCompleted(this, new SetJobStartCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetJobStartAsync(long resourceId, long taskId) {
            this.SetJobStartAsync(resourceId, taskId, null);
        }
        
        /// <summary>
        /// Sets up the start operation's cached delegates once and then queues the call.
        /// </summary>
        public void SetJobStartAsync(long resourceId, long taskId, object userState) {
            if ((this.onBeginSetJobStartDelegate == null)) {
                this.onBeginSetJobStartDelegate = new BeginOperationDelegate(this.OnBeginSetJobStart);
            }
            if ((this.onEndSetJobStartDelegate == null)) {
                this.onEndSetJobStartDelegate = new EndOperationDelegate(this.OnEndSetJobStart);
            }
            if ((this.onSetJobStartCompletedDelegate == null)) {
                this.onSetJobStartCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobStartCompleted);
            }
            // resourceId goes first and taskId second here, which is what OnBeginSetJobStart
            // expects.
            base.InvokeAsync(this.onBeginSetJobStartDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndSetJobStartDelegate, this.onSetJobStartCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the delayed-start request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobStartWithDelay(SetJobStartWithDelayRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobStartWithDelay(request, callback, asyncState);
        }
        
        /// <summary>
        /// Copies all four inputs into the request; delayMinutes is an int while the other three
        /// are long, and the message keeps that split.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobStartWithDelay(long resourceId, long taskId, long delayReasonId, int delayMinutes, System.AsyncCallback callback, object asyncState) {
            SetJobStartWithDelayRequest inValue = new SetJobStartWithDelayRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            inValue.delayReasonId = delayReasonId;
            inValue.delayMinutes = delayMinutes;
            return ((IPorterTrackingRestService)(this)).BeginSetJobStartWithDelay(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobStartWithDelayResponse IPorterTrackingRestService.EndSetJobStartWithDelay(System.IAsyncResult result) {
            return base.Channel.EndSetJobStartWithDelay(result);
        }
        
        /// <summary>
        /// Unwraps SetJobStartWithDelayResult as raw bytes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobStartWithDelay(System.IAsyncResult result) {
            SetJobStartWithDelayResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobStartWithDelay(result);
            return retVal.SetJobStartWithDelayResult;
        }
        
        /// <summary>
        /// Unpacks four positions: resourceId at 0, taskId at 1, delayReasonId at 2 and
        /// delayMinutes at 3.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobStartWithDelay(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            long delayReasonId = ((long)(inValues[2]));
            // Index 3 is unboxed as int because SetJobStartWithDelayAsync boxes an int there;
            // casting that boxed int straight to long would throw InvalidCastException.
            int delayMinutes = ((int)(inValues[3]));
            return this.BeginSetJobStartWithDelay(resourceId, taskId, delayReasonId, delayMinutes, callback, asyncState);
        }
        
        private object[] OnEndSetJobStartWithDelay(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobStartWithDelay(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetJobStartWithDelayCompleted when subscribed, passing along the userState given
        /// to the Async call.
        /// </summary>
        private void OnSetJobStartWithDelayCompleted(object state) {
            if ((this.SetJobStartWithDelayCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobStartWithDelayCompleted(this, new SetJobStartWithDelayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetJobStartWithDelayAsync(long resourceId, long taskId, long delayReasonId, int delayMinutes) {
            this.SetJobStartWithDelayAsync(resourceId, taskId, delayReasonId, delayMinutes, null);
        }
        
        /// <summary>
        /// Builds the delayed-start delegates on first use; they are kept apart from those of the
        /// plain start operation.
        /// </summary>
        public void SetJobStartWithDelayAsync(long resourceId, long taskId, long delayReasonId, int delayMinutes, object userState) {
            if ((this.onBeginSetJobStartWithDelayDelegate == null)) {
                this.onBeginSetJobStartWithDelayDelegate = new BeginOperationDelegate(this.OnBeginSetJobStartWithDelay);
            }
            if ((this.onEndSetJobStartWithDelayDelegate == null)) {
                this.onEndSetJobStartWithDelayDelegate = new EndOperationDelegate(this.OnEndSetJobStartWithDelay);
            }
            if ((this.onSetJobStartWithDelayCompletedDelegate == null)) {
                this.onSetJobStartWithDelayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobStartWithDelayCompleted);
            }
            // Array order must stay resourceId, taskId, delayReasonId, delayMinutes to match the
            // index reads in OnBeginSetJobStartWithDelay.
            base.InvokeAsync(this.onBeginSetJobStartWithDelayDelegate, new object[] {
                        resourceId,
                        taskId,
                        delayReasonId,
                        delayMinutes}, this.onEndSetJobStartWithDelayDelegate, this.onSetJobStartWithDelayCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the postpone request to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobPostponed(SetJobPostponedRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobPostponed(request, callback, asyncState);
        }
        
        /// <summary>
        /// Copies three ids and two strings into the request; the strings are passed through
        /// without checks, so null or empty values go to the service as they are.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobPostponed(long resourceId, long taskId, long postponeReasonId, string postponeComments, string TimeSpent, System.AsyncCallback callback, object asyncState) {
            SetJobPostponedRequest inValue = new SetJobPostponedRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            inValue.postponeReasonId = postponeReasonId;
            inValue.postponeComments = postponeComments;
            // TimeSpent is sent as a string, not a numeric or TimeSpan value, so any formatting is
            // left to the caller and the service.
            inValue.TimeSpent = TimeSpent;
            return ((IPorterTrackingRestService)(this)).BeginSetJobPostponed(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobPostponedResponse IPorterTrackingRestService.EndSetJobPostponed(System.IAsyncResult result) {
            return base.Channel.EndSetJobPostponed(result);
        }
        
        /// <summary>
        /// Returns the byte array held in SetJobPostponedResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobPostponed(System.IAsyncResult result) {
            SetJobPostponedResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobPostponed(result);
            return retVal.SetJobPostponedResult;
        }
        
        /// <summary>
        /// Five positions are unpacked: three longs at 0 to 2, then postponeComments at 3 and
        /// TimeSpent at 4.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobPostponed(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            long postponeReasonId = ((long)(inValues[2]));
            // Both string casts accept null, so an omitted comment or time reaches the request as
            // null without an error.
            string postponeComments = ((string)(inValues[3]));
            string TimeSpent = ((string)(inValues[4]));
            return this.BeginSetJobPostponed(resourceId, taskId, postponeReasonId, postponeComments, TimeSpent, callback, asyncState);
        }
        
        private object[] OnEndSetJobPostponed(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobPostponed(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SetJobPostponedCompleted with the typed args when handlers are attached.
        /// </summary>
        private void OnSetJobPostponedCompleted(object state) {
            if ((this.SetJobPostponedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobPostponedCompleted(this, new SetJobPostponedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetJobPostponedAsync(long resourceId, long taskId, long postponeReasonId, string postponeComments, string TimeSpent) {
            this.SetJobPostponedAsync(resourceId, taskId, postponeReasonId, postponeComments, TimeSpent, null);
        }
        
        /// <summary>
        /// Sets up the postpone operation's three cached delegates, then starts the call through
        /// InvokeAsync.
        /// </summary>
        public void SetJobPostponedAsync(long resourceId, long taskId, long postponeReasonId, string postponeComments, string TimeSpent, object userState) {
            if ((this.onBeginSetJobPostponedDelegate == null)) {
                this.onBeginSetJobPostponedDelegate = new BeginOperationDelegate(this.OnBeginSetJobPostponed);
            }
            if ((this.onEndSetJobPostponedDelegate == null)) {
                this.onEndSetJobPostponedDelegate = new EndOperationDelegate(this.OnEndSetJobPostponed);
            }
            if ((this.onSetJobPostponedCompletedDelegate == null)) {
                this.onSetJobPostponedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobPostponedCompleted);
            }
            // The two strings sit after the three ids; swapping postponeComments and TimeSpent
            // compiles and runs without error, because both are strings.
            base.InvokeAsync(this.onBeginSetJobPostponedDelegate, new object[] {
                        resourceId,
                        taskId,
                        postponeReasonId,
                        postponeComments,
                        TimeSpent}, this.onEndSetJobPostponedDelegate, this.onSetJobPostponedCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Sends the cancel request to the channel unchanged, in the same way as the other explicit
        /// interface Begin methods.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginCancelJob(CancelJobRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCancelJob(request, callback, asyncState);
        }
    }

#pragma warning restore 1591
