
    public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCancelJob(long resourceId, long taskId, long cancelReasonId, System.AsyncCallback callback, object asyncState) {
            CancelJobRequest inValue = new CancelJobRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            inValue.cancelReasonId = cancelReasonId;
            // The cast is required because the message-taking BeginCancelJob is an explicit
            // interface member, so it can only be reached through an IPorterTrackingRestService
            // reference. Calling this.BeginCancelJob(inValue, ...) directly would only see this
            // private overload, whose parameters are three longs, and would not compile.
            return ((IPorterTrackingRestService)(this)).BeginCancelJob(inValue, callback, asyncState);
        }

        /// <summary>
        /// Finishes the channel call that was started with a CancelJobRequest and hands back the
        /// whole response message. Errors that occur while the call is in flight are thrown from
        /// this End call rather than from Begin.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelJobResponse IPorterTrackingRestService.EndCancelJob(System.IAsyncResult result) {
            return base.Channel.EndCancelJob(result);
        }

        /// <summary>
        /// Reduces the response message to its byte[] payload, CancelJobResult, which is the one
        /// value the event-based path carries forward to the completed event.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndCancelJob(System.IAsyncResult result) {
            return ((IPorterTrackingRestService)(this)).EndCancelJob(result).CancelJobResult;
        }

        /// <summary>
        /// Begin-side adapter passed to InvokeAsync. It receives the boxed arguments exactly as
        /// CancelJobAsync packed them and rebuilds the typed call from them by position.
        /// </summary>
        private System.IAsyncResult OnBeginCancelJob(object[] inValues, System.AsyncCallback callback, object asyncState) {
            // The slots must stay in the order CancelJobAsync packs them: 0 is resourceId, 1 is
            // taskId, 2 is cancelReasonId. These casts unbox, so each slot must hold a boxed long;
            // a boxed int would throw InvalidCastException. For example, CancelJobAsync(7, 42, 3)
            // packs {7L, 42L, 3L}, giving resourceId 7, taskId 42 and cancelReasonId 3 as the
            // request fields.
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            long cancelReasonId = ((long)(inValues[2]));
            return this.BeginCancelJob(resourceId, taskId, cancelReasonId, callback, asyncState);
        }

        /// <summary>
        /// End-side adapter passed to InvokeAsync. It completes the call and returns a one-element
        /// object array holding the byte[] payload, and InvokeAsync later exposes that array as
        /// Results.
        /// </summary>
        private object[] OnEndCancelJob(System.IAsyncResult result) {
            byte[] retVal = this.EndCancelJob(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// InvokeAsync posts this callback once the operation finishes. The post goes through the
        /// synchronization context that was current when CancelJobAsync was called, so in a UI
        /// application handlers run on that context's thread.
        /// </summary>
        private void OnCancelJobCompleted(object state) {
            // With no handler attached, the result is discarded, including any error the call
            // produced.
            if ((this.CancelJobCompleted != null)) {
                // The state is the completion record built by InvokeAsync. Its Results are the
                // array from OnEndCancelJob, and when the End step threw, the exception is in
                // Error instead, so a service failure reaches handlers there rather than being
                // thrown to the caller.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CancelJobCompleted(this, new CancelJobCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void CancelJobAsync(long resourceId, long taskId, long cancelReasonId) {
            // Passes a null user state, so if several of these calls overlap, handlers cannot tell
            // their completions apart by UserState.
            this.CancelJobAsync(resourceId, taskId, cancelReasonId, null);
        }

        /// <remarks/>
        public void CancelJobAsync(long resourceId, long taskId, long cancelReasonId, object userState) {
            // The three delegates are created on the first call and kept in fields, so later calls
            // on the same client reuse them instead of allocating new ones each time.
            if ((this.onBeginCancelJobDelegate == null)) {
                this.onBeginCancelJobDelegate = new BeginOperationDelegate(this.OnBeginCancelJob);
            }
            if ((this.onEndCancelJobDelegate == null)) {
                this.onEndCancelJobDelegate = new EndOperationDelegate(this.OnEndCancelJob);
            }
            if ((this.onCancelJobCompletedDelegate == null)) {
                this.onCancelJobCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancelJobCompleted);
            }
            // The call returns before the service replies. InvokeAsync runs the begin delegate
            // with the packed array, runs the end delegate when the channel completes, and then
            // posts the completed delegate. The userState travels unchanged into the event's
            // UserState, and the outcome is seen only through CancelJobCompleted.
            base.InvokeAsync(this.onBeginCancelJobDelegate, new object[] {
                        resourceId,
                        taskId,
                        cancelReasonId}, this.onEndCancelJobDelegate, this.onCancelJobCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit interface member that passes an already-built CancelStackedJobRequest straight
        /// to the channel, which carries out the service call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginCancelStackedJob(CancelStackedJobRequest request, System.AsyncCallback callback, object asyncState) {
            // base.Channel is the channel ClientBase holds for this client. Calling the interface
            // on this instead would land back in this same method and recurse.
            return base.Channel.BeginCancelStackedJob(request, callback, asyncState);
        }

        /// <summary>
        /// Same shape as the CancelJob wrapper, except that the second id is stored in the
        /// request's jobId field, not taskId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginCancelStackedJob(long resourceId, long jobId, long cancelReasonId, System.AsyncCallback callback, object asyncState) {
            CancelStackedJobRequest inValue = new CancelStackedJobRequest();
            inValue.resourceId = resourceId;
            // For example, CancelStackedJobAsync(7, 900, 3) puts 900 here, with 7 as resourceId
            // and 3 as cancelReasonId.
            inValue.jobId = jobId;
            inValue.cancelReasonId = cancelReasonId;
            return ((IPorterTrackingRestService)(this)).BeginCancelStackedJob(inValue, callback, asyncState);
        }

        /// <summary>
        /// Returns the complete CancelStackedJobResponse; failures of the in-flight call are raised
        /// from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelStackedJobResponse IPorterTrackingRestService.EndCancelStackedJob(System.IAsyncResult result) {
            return base.Channel.EndCancelStackedJob(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndCancelStackedJob(System.IAsyncResult result) {
            // The interface cast reaches the explicit End member, and only the
            // CancelStackedJobResult bytes are passed back to OnEndCancelStackedJob.
            return ((IPorterTrackingRestService)(this)).EndCancelStackedJob(result).CancelStackedJobResult;
        }

        /// <summary>
        /// Unpacks the array built by CancelStackedJobAsync in the order resourceId, jobId,
        /// cancelReasonId. Reordering either side would put the wrong id into the request without
        /// any error, because all three slots are longs.
        /// </summary>
        private System.IAsyncResult OnBeginCancelStackedJob(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long jobId = ((long)(inValues[1]));
            long cancelReasonId = ((long)(inValues[2]));
            return this.BeginCancelStackedJob(resourceId, jobId, cancelReasonId, callback, asyncState);
        }

        /// <summary>
        /// Wraps the byte[] payload in a single-slot array, which becomes Results of the completion
        /// record that OnCancelStackedJobCompleted receives.
        /// </summary>
        private object[] OnEndCancelStackedJob(System.IAsyncResult result) {
            byte[] retVal = this.EndCancelStackedJob(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Posted by InvokeAsync on the captured synchronization context once the stacked-job
        /// cancel has finished; nothing is raised when CancelStackedJobCompleted has no handlers.
        /// </summary>
        private void OnCancelStackedJobCompleted(object state) {
            if ((this.CancelStackedJobCompleted != null)) {
                // Results, Error, Cancelled and UserState are copied from the completion record
                // into the typed event args without change.
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CancelStackedJobCompleted(this, new CancelStackedJobCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void CancelStackedJobAsync(long resourceId, long jobId, long cancelReasonId) {
            // Convenience overload that passes no user state.
            this.CancelStackedJobAsync(resourceId, jobId, cancelReasonId, null);
        }

        /// <remarks/>
        public void CancelStackedJobAsync(long resourceId, long jobId, long cancelReasonId, object userState) {
            // Each operation has its own set of delegate fields, so the callbacks for stacked-job
            // cancels never cross into the CancelJob event, even when both run at the same time on
            // one client.
            if ((this.onBeginCancelStackedJobDelegate == null)) {
                this.onBeginCancelStackedJobDelegate = new BeginOperationDelegate(this.OnBeginCancelStackedJob);
            }
            if ((this.onEndCancelStackedJobDelegate == null)) {
                this.onEndCancelStackedJobDelegate = new EndOperationDelegate(this.OnEndCancelStackedJob);
            }
            if ((this.onCancelStackedJobCompletedDelegate == null)) {
                this.onCancelStackedJobCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCancelStackedJobCompleted);
            }
            // Packs the values in the order resourceId, jobId, cancelReasonId, which is the order
            // OnBeginCancelStackedJob reads them back.
            base.InvokeAsync(this.onBeginCancelStackedJobDelegate, new object[] {
                        resourceId,
                        jobId,
                        cancelReasonId}, this.onEndCancelStackedJobDelegate, this.onCancelStackedJobCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards a SetPorterArrivedRequest to the channel; it is the explicit interface target
        /// that the private two-id wrapper below reaches through its cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetPorterArrived(SetPorterArrivedRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetPorterArrived(request, callback, asyncState);
        }

        /// <summary>
        /// Takes only two ids, so the request has just resourceId and taskId set and carries no
        /// reason id.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetPorterArrived(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            SetPorterArrivedRequest inValue = new SetPorterArrivedRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginSetPorterArrived(inValue, callback, asyncState);
        }

        /// <summary>
        /// Finishes the arrival call; errors from the service surface here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetPorterArrivedResponse IPorterTrackingRestService.EndSetPorterArrived(System.IAsyncResult result) {
            return base.Channel.EndSetPorterArrived(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetPorterArrived(System.IAsyncResult result) {
            // Only SetPorterArrivedResult is kept from the response; the rest of the message is
            // not passed on.
            return ((IPorterTrackingRestService)(this)).EndSetPorterArrived(result).SetPorterArrivedResult;
        }

        /// <summary>
        /// Expects a two-slot array of boxed longs. For example, SetPorterArrivedAsync(7, 42) packs
        /// {7L, 42L}, which is read back as resourceId 7 and taskId 42.
        /// </summary>
        private System.IAsyncResult OnBeginSetPorterArrived(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginSetPorterArrived(resourceId, taskId, callback, asyncState);
        }

        /// <summary>
        /// Returns a one-element array, so the completed event sees exactly one result value.
        /// </summary>
        private object[] OnEndSetPorterArrived(System.IAsyncResult result) {
            byte[] retVal = this.EndSetPorterArrived(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raised on the context captured at the SetPorterArrivedAsync call, and skipped when no
        /// handler is attached.
        /// </summary>
        private void OnSetPorterArrivedCompleted(object state) {
            if ((this.SetPorterArrivedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetPorterArrivedCompleted(this, new SetPorterArrivedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void SetPorterArrivedAsync(long resourceId, long taskId) {
            // Passes a null user state.
            this.SetPorterArrivedAsync(resourceId, taskId, null);
        }

        /// <remarks/>
        public void SetPorterArrivedAsync(long resourceId, long taskId, object userState) {
            // Creates the begin, end and completed delegates once per client and reuses them on
            // later calls.
            if ((this.onBeginSetPorterArrivedDelegate == null)) {
                this.onBeginSetPorterArrivedDelegate = new BeginOperationDelegate(this.OnBeginSetPorterArrived);
            }
            if ((this.onEndSetPorterArrivedDelegate == null)) {
                this.onEndSetPorterArrivedDelegate = new EndOperationDelegate(this.OnEndSetPorterArrived);
            }
            if ((this.onSetPorterArrivedCompletedDelegate == null)) {
                this.onSetPorterArrivedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetPorterArrivedCompleted);
            }
            // The two-element array's order must match the indexes read in
            // OnBeginSetPorterArrived.
            base.InvokeAsync(this.onBeginSetPorterArrivedDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndSetPorterArrivedDelegate, this.onSetPorterArrivedCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards an UpdateResourceFMCTokenRequest to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginUpdateResourceFMCToken(UpdateResourceFMCTokenRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateResourceFMCToken(request, callback, asyncState);
        }

        /// <summary>
        /// The token string is copied into the request as given. Nothing here checks it, so a null
        /// or empty token is sent as it is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginUpdateResourceFMCToken(long resourceId, string fmcToken, System.AsyncCallback callback, object asyncState) {
            UpdateResourceFMCTokenRequest inValue = new UpdateResourceFMCTokenRequest();
            inValue.resourceId = resourceId;
            inValue.fmcToken = fmcToken;
            return ((IPorterTrackingRestService)(this)).BeginUpdateResourceFMCToken(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateResourceFMCTokenResponse IPorterTrackingRestService.EndUpdateResourceFMCToken(System.IAsyncResult result) {
            // Completes the token update; a fault from the service is thrown here.
            return base.Channel.EndUpdateResourceFMCToken(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndUpdateResourceFMCToken(System.IAsyncResult result) {
            // Unwraps the response to its UpdateResourceFMCTokenResult bytes.
            return ((IPorterTrackingRestService)(this)).EndUpdateResourceFMCToken(result).UpdateResourceFMCTokenResult;
        }

        /// <summary>
        /// Slot 0 is a boxed long and slot 1 is a string, unlike the all-long arrays of the job
        /// operations.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateResourceFMCToken(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            // Casting a null slot to string yields null without error, whereas a slot holding any
            // non-string object would throw InvalidCastException.
            string fmcToken = ((string)(inValues[1]));
            return this.BeginUpdateResourceFMCToken(resourceId, fmcToken, callback, asyncState);
        }

        /// <summary>
        /// Hands the byte[] payload to InvokeAsync inside a one-element array.
        /// </summary>
        private object[] OnEndUpdateResourceFMCToken(System.IAsyncResult result) {
            byte[] retVal = this.EndUpdateResourceFMCToken(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the posted context after the token update finishes; the result is dropped when
        /// no handler is attached.
        /// </summary>
        private void OnUpdateResourceFMCTokenCompleted(object state) {
            if ((this.UpdateResourceFMCTokenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateResourceFMCTokenCompleted(this, new UpdateResourceFMCTokenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void UpdateResourceFMCTokenAsync(long resourceId, string fmcToken) {
            // Passes a null user state.
            this.UpdateResourceFMCTokenAsync(resourceId, fmcToken, null);
        }

        /// <remarks/>
        public void UpdateResourceFMCTokenAsync(long resourceId, string fmcToken, object userState) {
            // Lazily creates the three delegates on the first token update and keeps them for
            // reuse.
            if ((this.onBeginUpdateResourceFMCTokenDelegate == null)) {
                this.onBeginUpdateResourceFMCTokenDelegate = new BeginOperationDelegate(this.OnBeginUpdateResourceFMCToken);
            }
            if ((this.onEndUpdateResourceFMCTokenDelegate == null)) {
                this.onEndUpdateResourceFMCTokenDelegate = new EndOperationDelegate(this.OnEndUpdateResourceFMCToken);
            }
            if ((this.onUpdateResourceFMCTokenCompletedDelegate == null)) {
                this.onUpdateResourceFMCTokenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateResourceFMCTokenCompleted);
            }
            // The packed order, resourceId then fmcToken, must match what
            // OnBeginUpdateResourceFMCToken reads.
            base.InvokeAsync(this.onBeginUpdateResourceFMCTokenDelegate, new object[] {
                        resourceId,
                        fmcToken}, this.onEndUpdateResourceFMCTokenDelegate, this.onUpdateResourceFMCTokenCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards an UpdateResourceDeviceNameRequest to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginUpdateResourceDeviceName(UpdateResourceDeviceNameRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateResourceDeviceName(request, callback, asyncState);
        }

        /// <summary>
        /// Copies the device name string into the request unchanged, null included.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginUpdateResourceDeviceName(long resourceId, string deviceName, System.AsyncCallback callback, object asyncState) {
            UpdateResourceDeviceNameRequest inValue = new UpdateResourceDeviceNameRequest();
            inValue.resourceId = resourceId;
            inValue.deviceName = deviceName;
            return ((IPorterTrackingRestService)(this)).BeginUpdateResourceDeviceName(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateResourceDeviceNameResponse IPorterTrackingRestService.EndUpdateResourceDeviceName(System.IAsyncResult result) {
            // Completes the device-name update; service errors are raised here.
            return base.Channel.EndUpdateResourceDeviceName(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndUpdateResourceDeviceName(System.IAsyncResult result) {
            // Returns only the UpdateResourceDeviceNameResult bytes from the response.
            return ((IPorterTrackingRestService)(this)).EndUpdateResourceDeviceName(result).UpdateResourceDeviceNameResult;
        }

        /// <summary>
        /// Unpacks a long at index 0 and a string at index 1. A null name passes through the cast
        /// as null.
        /// </summary>
        private System.IAsyncResult OnBeginUpdateResourceDeviceName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            string deviceName = ((string)(inValues[1]));
            return this.BeginUpdateResourceDeviceName(resourceId, deviceName, callback, asyncState);
        }

        /// <summary>
        /// Wraps the single payload so that it appears as Results on the completion record.
        /// </summary>
        private object[] OnEndUpdateResourceDeviceName(System.IAsyncResult result) {
            byte[] retVal = this.EndUpdateResourceDeviceName(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Posted after completion, and silently skipped with no subscribers.
        /// </summary>
        private void OnUpdateResourceDeviceNameCompleted(object state) {
            if ((this.UpdateResourceDeviceNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateResourceDeviceNameCompleted(this, new UpdateResourceDeviceNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void UpdateResourceDeviceNameAsync(long resourceId, string deviceName) {
            // Passes a null user state.
            this.UpdateResourceDeviceNameAsync(resourceId, deviceName, null);
        }

        /// <remarks/>
        public void UpdateResourceDeviceNameAsync(long resourceId, string deviceName, object userState) {
            // Caches the delegates for this operation on first use.
            if ((this.onBeginUpdateResourceDeviceNameDelegate == null)) {
                this.onBeginUpdateResourceDeviceNameDelegate = new BeginOperationDelegate(this.OnBeginUpdateResourceDeviceName);
            }
            if ((this.onEndUpdateResourceDeviceNameDelegate == null)) {
                this.onEndUpdateResourceDeviceNameDelegate = new EndOperationDelegate(this.OnEndUpdateResourceDeviceName);
            }
            if ((this.onUpdateResourceDeviceNameCompletedDelegate == null)) {
                this.onUpdateResourceDeviceNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateResourceDeviceNameCompleted);
            }
            // The array order, resourceId then deviceName, is the contract with
            // OnBeginUpdateResourceDeviceName.
            base.InvokeAsync(this.onBeginUpdateResourceDeviceNameDelegate, new object[] {
                        resourceId,
                        deviceName}, this.onEndUpdateResourceDeviceNameDelegate, this.onUpdateResourceDeviceNameCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards a RequestAdditionalPorterRequest to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginRequestAdditionalPorter(RequestAdditionalPorterRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRequestAdditionalPorter(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the request from the porter's resourceId and the taskId it applies to.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginRequestAdditionalPorter(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            RequestAdditionalPorterRequest inValue = new RequestAdditionalPorterRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginRequestAdditionalPorter(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RequestAdditionalPorterResponse IPorterTrackingRestService.EndRequestAdditionalPorter(System.IAsyncResult result) {
            // Completes the additional-porter request; failures surface here.
            return base.Channel.EndRequestAdditionalPorter(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndRequestAdditionalPorter(System.IAsyncResult result) {
            // Unwraps RequestAdditionalPorterResult from the response message.
            return ((IPorterTrackingRestService)(this)).EndRequestAdditionalPorter(result).RequestAdditionalPorterResult;
        }

        /// <summary>
        /// Reads two boxed longs. For example, RequestAdditionalPorterAsync(7, 42) arrives here as
        /// {7L, 42L}.
        /// </summary>
        private System.IAsyncResult OnBeginRequestAdditionalPorter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginRequestAdditionalPorter(resourceId, taskId, callback, asyncState);
        }

        /// <summary>
        /// Returns the payload as a one-element result array.
        /// </summary>
        private object[] OnEndRequestAdditionalPorter(System.IAsyncResult result) {
            byte[] retVal = this.EndRequestAdditionalPorter(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises RequestAdditionalPorterCompleted on the captured context, or does nothing if no
        /// handler is attached.
        /// </summary>
        private void OnRequestAdditionalPorterCompleted(object state) {
            if ((this.RequestAdditionalPorterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RequestAdditionalPorterCompleted(this, new RequestAdditionalPorterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void RequestAdditionalPorterAsync(long resourceId, long taskId) {
            // Passes a null user state.
            this.RequestAdditionalPorterAsync(resourceId, taskId, null);
        }

        /// <remarks/>
        public void RequestAdditionalPorterAsync(long resourceId, long taskId, object userState) {
            // Creates this operation's delegates once and reuses them on later calls.
            if ((this.onBeginRequestAdditionalPorterDelegate == null)) {
                this.onBeginRequestAdditionalPorterDelegate = new BeginOperationDelegate(this.OnBeginRequestAdditionalPorter);
            }
            if ((this.onEndRequestAdditionalPorterDelegate == null)) {
                this.onEndRequestAdditionalPorterDelegate = new EndOperationDelegate(this.OnEndRequestAdditionalPorter);
            }
            if ((this.onRequestAdditionalPorterCompletedDelegate == null)) {
                this.onRequestAdditionalPorterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRequestAdditionalPorterCompleted);
            }
            // Packs resourceId first and taskId second, matching the indexes read back in
            // OnBeginRequestAdditionalPorter.
            base.InvokeAsync(this.onBeginRequestAdditionalPorterDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndRequestAdditionalPorterDelegate, this.onRequestAdditionalPorterCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards a DeallocatePorterRequest to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginDeallocatePorter(DeallocatePorterRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeallocatePorter(request, callback, asyncState);
        }

        /// <summary>
        /// Fills resourceId and taskId on a fresh request and starts the call through the
        /// interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginDeallocatePorter(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            DeallocatePorterRequest inValue = new DeallocatePorterRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginDeallocatePorter(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeallocatePorterResponse IPorterTrackingRestService.EndDeallocatePorter(System.IAsyncResult result) {
            // Completes the deallocation call; errors from the service are thrown here.
            return base.Channel.EndDeallocatePorter(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndDeallocatePorter(System.IAsyncResult result) {
            // Keeps only DeallocatePorterResult from the response.
            return ((IPorterTrackingRestService)(this)).EndDeallocatePorter(result).DeallocatePorterResult;
        }

        /// <summary>
        /// Slot 0 is resourceId and slot 1 is taskId; both must be boxed longs for the unboxing
        /// casts to succeed.
        /// </summary>
        private System.IAsyncResult OnBeginDeallocatePorter(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginDeallocatePorter(resourceId, taskId, callback, asyncState);
        }

        /// <summary>
        /// Wraps the payload so that InvokeAsync can pass it to the completed callback.
        /// </summary>
        private object[] OnEndDeallocatePorter(System.IAsyncResult result) {
            byte[] retVal = this.EndDeallocatePorter(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the posted context once deallocation finishes, and only when
        /// DeallocatePorterCompleted has a handler.
        /// </summary>
        private void OnDeallocatePorterCompleted(object state) {
            if ((this.DeallocatePorterCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeallocatePorterCompleted(this, new DeallocatePorterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void DeallocatePorterAsync(long resourceId, long taskId) {
            // Passes a null user state.
            this.DeallocatePorterAsync(resourceId, taskId, null);
        }

        /// <remarks/>
        public void DeallocatePorterAsync(long resourceId, long taskId, object userState) {
            // Reuses delegates cached from earlier calls, creating each one only when its field is
            // still null.
            if ((this.onBeginDeallocatePorterDelegate == null)) {
                this.onBeginDeallocatePorterDelegate = new BeginOperationDelegate(this.OnBeginDeallocatePorter);
            }
            if ((this.onEndDeallocatePorterDelegate == null)) {
                this.onEndDeallocatePorterDelegate = new EndOperationDelegate(this.OnEndDeallocatePorter);
            }
            if ((this.onDeallocatePorterCompletedDelegate == null)) {
                this.onDeallocatePorterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeallocatePorterCompleted);
            }
            // The order of the packed array is what OnBeginDeallocatePorter depends on.
            base.InvokeAsync(this.onBeginDeallocatePorterDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndDeallocatePorterDelegate, this.onDeallocatePorterCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards a SetJobOnHoldRequest to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobOnHold(SetJobOnHoldRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobOnHold(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the on-hold request from resourceId and taskId.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobOnHold(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            SetJobOnHoldRequest inValue = new SetJobOnHoldRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginSetJobOnHold(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobOnHoldResponse IPorterTrackingRestService.EndSetJobOnHold(System.IAsyncResult result) {
            // Completes the on-hold call; service errors surface here.
            return base.Channel.EndSetJobOnHold(result);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobOnHold(System.IAsyncResult result) {
            // Unwraps the response to its SetJobOnHoldResult payload.
            return ((IPorterTrackingRestService)(this)).EndSetJobOnHold(result).SetJobOnHoldResult;
        }

        /// <summary>
        /// Unpacks the two longs in the order they were packed by SetJobOnHoldAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobOnHold(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginSetJobOnHold(resourceId, taskId, callback, asyncState);
        }

        /// <summary>
        /// Returns the byte[] payload as the only element of the result array.
        /// </summary>
        private object[] OnEndSetJobOnHold(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobOnHold(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raised on the context captured at the SetJobOnHoldAsync call; no-op without handlers.
        /// </summary>
        private void OnSetJobOnHoldCompleted(object state) {
            if ((this.SetJobOnHoldCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetJobOnHoldCompleted(this, new SetJobOnHoldCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <remarks/>
        public void SetJobOnHoldAsync(long resourceId, long taskId) {
            // Passes a null user state.
            this.SetJobOnHoldAsync(resourceId, taskId, null);
        }

        /// <remarks/>
        public void SetJobOnHoldAsync(long resourceId, long taskId, object userState) {
            // Creates the three on-hold delegates on first use and keeps them in fields.
            if ((this.onBeginSetJobOnHoldDelegate == null)) {
                this.onBeginSetJobOnHoldDelegate = new BeginOperationDelegate(this.OnBeginSetJobOnHold);
            }
            if ((this.onEndSetJobOnHoldDelegate == null)) {
                this.onEndSetJobOnHoldDelegate = new EndOperationDelegate(this.OnEndSetJobOnHold);
            }
            if ((this.onSetJobOnHoldCompletedDelegate == null)) {
                this.onSetJobOnHoldCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobOnHoldCompleted);
            }
            // Packs resourceId then taskId to match OnBeginSetJobOnHold.
            base.InvokeAsync(this.onBeginSetJobOnHoldDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndSetJobOnHoldDelegate, this.onSetJobOnHoldCompletedDelegate, userState);
        }

        /// <summary>
        /// Forwards a SetJobResumeRequest to the channel; this is the target the private resume
        /// wrapper reaches through its interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobResume(SetJobResumeRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobResume(request, callback, asyncState);
        }

        /// <summary>
        /// Builds the resume request from resourceId and taskId, using the same interface-cast
        /// route as the other job operations.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobResume(long resourceId, long taskId, System.AsyncCallback callback, object asyncState) {
            SetJobResumeRequest inValue = new SetJobResumeRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            return ((IPorterTrackingRestService)(this)).BeginSetJobResume(inValue, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobResumeResponse IPorterTrackingRestService.EndSetJobResume(System.IAsyncResult result) {
            // Completes the resume call; faults from the service are thrown here.
            return base.Channel.EndSetJobResume(result);
        }

        /// <summary>
        /// Reduces the resume response to its SetJobResumeResult bytes for callers of this private
        /// overload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobResume(System.IAsyncResult result) {
            return ((IPorterTrackingRestService)(this)).EndSetJobResume(result).SetJobResumeResult;
        }
    }
