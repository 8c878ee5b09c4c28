/*
 * Event-based asynchronous wrappers over the IPorterTrackingRestService contract for the
 * job-resume, manual-selection, parts, template, option-list and open/close operations, plus the
 * channel that turns each contract call into a named service invocation. A caller invokes an
 * XAsync method, which hands ClientBase.InvokeAsync three cached delegates and the arguments
 * packed in an object array. InvokeAsync runs OnBeginX, which unpacks the array and starts the
 * call through the explicit interface Begin method and the inner channel. OnEndX finishes the call
 * and wraps its result in a one-element array, and OnXCompleted raises the XCompleted event with
 * that array. The order of arguments packed in XAsync must match the indexes read back in
 * OnBeginX.
 */
#pragma warning disable 1591

    
    
    public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {
        
        /// <summary>
        /// Unpacks the array built in SetJobResumeAsync: index 0 is resourceId and index 1 is
        /// taskId. Each slot holds a boxed long, and the unboxing cast succeeds because the Async
        /// overload's parameters are typed long; a boxed int in either slot would throw
        /// InvalidCastException.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobResume(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginSetJobResume(resourceId, taskId, callback, asyncState);
        }
        
        /// <summary>
        /// Runs once the begun call has finished. The byte array from EndSetJobResume becomes
        /// element 0 of the results array, which OnSetJobResumeCompleted later passes on as
        /// e.Results.
        /// </summary>
        private object[] OnEndSetJobResume(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobResume(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Invoked through the callback that InvokeAsync posts when the call ends. It carries the
        /// results, any exception caught while ending the call, the cancelled flag and the caller's
        /// userState. With no subscriber, the outcome is dropped, including any error.
        /// </summary>
        private void OnSetJobResumeCompleted(object state) {
            if ((this.SetJobResumeCompleted != null)) {
                // ClientBase builds this state object for every completion routed through
                // InvokeAsync, so the cast always matches here.
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetJobResumeCompleted(this, new SetJobResumeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Passes a null userState, so completions of overlapping calls made through this overload
        /// carry the same state and cannot be told apart by it.
        /// </summary>
        public void SetJobResumeAsync(long resourceId, long taskId) {
            this.SetJobResumeAsync(resourceId, taskId, null);
        }
        
        /// <summary>
        /// Creates the three delegates on first use and keeps them in fields, so later calls on the
        /// same client reuse them instead of allocating new ones.
        /// </summary>
        public void SetJobResumeAsync(long resourceId, long taskId, object userState) {
            if ((this.onBeginSetJobResumeDelegate == null)) {
                this.onBeginSetJobResumeDelegate = new BeginOperationDelegate(this.OnBeginSetJobResume);
            }
            if ((this.onEndSetJobResumeDelegate == null)) {
                this.onEndSetJobResumeDelegate = new EndOperationDelegate(this.OnEndSetJobResume);
            }
            if ((this.onSetJobResumeCompletedDelegate == null)) {
                this.onSetJobResumeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobResumeCompleted);
            }
            // OnBeginSetJobResume reads this array by position. Both values are longs, so swapping
            // their order here without changing it there would not throw; it would send the task
            // id as the resource id.
            base.InvokeAsync(this.onBeginSetJobResumeDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndSetJobResumeDelegate, this.onSetJobResumeCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Explicit contract implementation that forwards the wrapped request unchanged to
        /// base.Channel, which is the channel built by CreateChannel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobSelectedManually(SetJobSelectedManuallyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobSelectedManually(request, callback, asyncState);
        }
        
        /// <summary>
        /// Flattens the three parameters into a SetJobSelectedManuallyRequest. It then casts this
        /// to the interface to reach the explicit Begin method, which cannot be called by name on
        /// the class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobSelectedManually(long resourceId, long taskId, bool selectedManually, System.AsyncCallback callback, object asyncState) {
            SetJobSelectedManuallyRequest inValue = new SetJobSelectedManuallyRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            inValue.selectedManually = selectedManually;
            return ((IPorterTrackingRestService)(this)).BeginSetJobSelectedManually(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the whole response message; the private End overload is the one that unwraps its
        /// result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetJobSelectedManuallyResponse IPorterTrackingRestService.EndSetJobSelectedManually(System.IAsyncResult result) {
            return base.Channel.EndSetJobSelectedManually(result);
        }
        
        /// <summary>
        /// Ends the call through the explicit interface and returns only
        /// SetJobSelectedManuallyResult, the byte array in the response body. Service or transport
        /// exceptions surface here, and when this runs under InvokeAsync they reach the completed
        /// event's Error instead of the caller.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobSelectedManually(System.IAsyncResult result) {
            SetJobSelectedManuallyResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobSelectedManually(result);
            return retVal.SetJobSelectedManuallyResult;
        }
        
        /// <summary>
        /// Index 2 holds the boxed bool selectedManually, after the resource and task ids, matching
        /// the array built in SetJobSelectedManuallyAsync.
        /// </summary>
        private System.IAsyncResult OnBeginSetJobSelectedManually(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            bool selectedManually = ((bool)(inValues[2]));
            return this.BeginSetJobSelectedManually(resourceId, taskId, selectedManually, callback, asyncState);
        }
        
        /// <summary>
        /// Places the byte array in element 0, the slot the completed event arguments are built
        /// from.
        /// </summary>
        private object[] OnEndSetJobSelectedManually(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobSelectedManually(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Converts the generic completion into SetJobSelectedManuallyCompletedEventArgs. The event
        /// runs on the synchronization context captured when the async call started, if there was
        /// one.
        /// </summary>
        private void OnSetJobSelectedManuallyCompleted(object state) {
            if ((this.SetJobSelectedManuallyCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetJobSelectedManuallyCompleted(this, new SetJobSelectedManuallyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState; see the four-argument version for the call path.
        /// </summary>
        public void SetJobSelectedManuallyAsync(long resourceId, long taskId, bool selectedManually) {
            this.SetJobSelectedManuallyAsync(resourceId, taskId, selectedManually, null);
        }
        
        /// <summary>
        /// Each delegate field is filled once per client instance and then reused on every later
        /// call.
        /// </summary>
        public void SetJobSelectedManuallyAsync(long resourceId, long taskId, bool selectedManually, object userState) {
            if ((this.onBeginSetJobSelectedManuallyDelegate == null)) {
                this.onBeginSetJobSelectedManuallyDelegate = new BeginOperationDelegate(this.OnBeginSetJobSelectedManually);
            }
            if ((this.onEndSetJobSelectedManuallyDelegate == null)) {
                this.onEndSetJobSelectedManuallyDelegate = new EndOperationDelegate(this.OnEndSetJobSelectedManually);
            }
            if ((this.onSetJobSelectedManuallyCompletedDelegate == null)) {
                this.onSetJobSelectedManuallyCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobSelectedManuallyCompleted);
            }
            // Array order is resourceId, taskId, selectedManually, which is the order
            // OnBeginSetJobSelectedManually reads back.
            base.InvokeAsync(this.onBeginSetJobSelectedManuallyDelegate, new object[] {
                        resourceId,
                        taskId,
                        selectedManually}, this.onEndSetJobSelectedManuallyDelegate, this.onSetJobSelectedManuallyCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the GetPartsRequest message to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetParts(GetPartsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetParts(request, callback, asyncState);
        }
        
        /// <summary>
        /// Wraps the optional lastSync value in a GetPartsRequest. A null lastSync passes through
        /// as is, so the request field has no value.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetParts(System.Nullable<System.DateTime> lastSync, System.AsyncCallback callback, object asyncState) {
            GetPartsRequest inValue = new GetPartsRequest();
            inValue.lastSync = lastSync;
            return ((IPorterTrackingRestService)(this)).BeginGetParts(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the full GetPartsResponse; unwrapping happens in the private overload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetPartsResponse IPorterTrackingRestService.EndGetParts(System.IAsyncResult result) {
            return base.Channel.EndGetParts(result);
        }
        
        /// <summary>
        /// Returns GetPartsResult, the ArrayOfXElement carried in the response body, as received.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfXElement EndGetParts(System.IAsyncResult result) {
            GetPartsResponse retVal = ((IPorterTrackingRestService)(this)).EndGetParts(result);
            return retVal.GetPartsResult;
        }
        
        /// <summary>
        /// inValues[0] is a boxed DateTime when lastSync had a value and null when it did not.
        /// Casting null to Nullable&lt;DateTime&gt; gives an empty value, so both cases unpack
        /// without error.
        /// </summary>
        private System.IAsyncResult OnBeginGetParts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> lastSync = ((System.Nullable<System.DateTime>)(inValues[0]));
            return this.BeginGetParts(lastSync, callback, asyncState);
        }
        
        /// <summary>
        /// The ArrayOfXElement is stored as a single object in element 0, not spread across the
        /// results array.
        /// </summary>
        private object[] OnEndGetParts(System.IAsyncResult result) {
            ArrayOfXElement retVal = this.EndGetParts(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// The typed event arguments receive the same results array that OnEndGetParts returned.
        /// </summary>
        private void OnGetPartsCompleted(object state) {
            if ((this.GetPartsCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPartsCompleted(this, new GetPartsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetPartsAsync(System.Nullable<System.DateTime> lastSync) {
            this.GetPartsAsync(lastSync, null);
        }
        
        /// <summary>
        /// Caches the begin, end and completion delegates on first use.
        /// </summary>
        public void GetPartsAsync(System.Nullable<System.DateTime> lastSync, object userState) {
            if ((this.onBeginGetPartsDelegate == null)) {
                this.onBeginGetPartsDelegate = new BeginOperationDelegate(this.OnBeginGetParts);
            }
            if ((this.onEndGetPartsDelegate == null)) {
                this.onEndGetPartsDelegate = new EndOperationDelegate(this.OnEndGetParts);
            }
            if ((this.onGetPartsCompletedDelegate == null)) {
                this.onGetPartsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPartsCompleted);
            }
            // A one-element array; lastSync is boxed here and read back at index 0.
            base.InvokeAsync(this.onBeginGetPartsDelegate, new object[] {
                        lastSync}, this.onEndGetPartsDelegate, this.onGetPartsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// CheckPartAvailability takes partId and taskId directly rather than in a request message,
        /// so this forwards the raw arguments to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginCheckPartAvailability(long partId, long taskId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckPartAvailability(partId, taskId, callback, asyncState);
        }
        
        /// <summary>
        /// The decimal comes straight from the channel; there is no response message to unwrap.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        decimal IPorterTrackingRestService.EndCheckPartAvailability(System.IAsyncResult result) {
            return base.Channel.EndCheckPartAvailability(result);
        }
        
        /// <summary>
        /// Calls the explicit Begin method directly. This operation has no flattening wrapper
        /// because the raw ids already match the contract signature.
        /// </summary>
        private System.IAsyncResult OnBeginCheckPartAvailability(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long partId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return ((IPorterTrackingRestService)(this)).BeginCheckPartAvailability(partId, taskId, callback, asyncState);
        }
        
        /// <summary>
        /// Boxes the decimal into element 0 of the results array.
        /// </summary>
        private object[] OnEndCheckPartAvailability(System.IAsyncResult result) {
            decimal retVal = ((IPorterTrackingRestService)(this)).EndCheckPartAvailability(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Builds CheckPartAvailabilityCompletedEventArgs from the posted state. Nothing is raised
        /// when no handler is attached.
        /// </summary>
        private void OnCheckPartAvailabilityCompleted(object state) {
            if ((this.CheckPartAvailabilityCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckPartAvailabilityCompleted(this, new CheckPartAvailabilityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void CheckPartAvailabilityAsync(long partId, long taskId) {
            this.CheckPartAvailabilityAsync(partId, taskId, null);
        }
        
        /// <summary>
        /// The delegates are created once and kept for reuse by later calls on this client.
        /// </summary>
        public void CheckPartAvailabilityAsync(long partId, long taskId, object userState) {
            if ((this.onBeginCheckPartAvailabilityDelegate == null)) {
                this.onBeginCheckPartAvailabilityDelegate = new BeginOperationDelegate(this.OnBeginCheckPartAvailability);
            }
            if ((this.onEndCheckPartAvailabilityDelegate == null)) {
                this.onEndCheckPartAvailabilityDelegate = new EndOperationDelegate(this.OnEndCheckPartAvailability);
            }
            if ((this.onCheckPartAvailabilityCompletedDelegate == null)) {
                this.onCheckPartAvailabilityCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckPartAvailabilityCompleted);
            }
            // partId goes first and taskId second, the order OnBeginCheckPartAvailability reads.
            base.InvokeAsync(this.onBeginCheckPartAvailabilityDelegate, new object[] {
                        partId,
                        taskId}, this.onEndCheckPartAvailabilityDelegate, this.onCheckPartAvailabilityCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the SubmitPartsOrderRequest message to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSubmitPartsOrder(SubmitPartsOrderRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubmitPartsOrder(request, callback, asyncState);
        }
        
        /// <summary>
        /// Copies the task id, the user id and the OrderParts array into a SubmitPartsOrderRequest.
        /// A null array reaches the request unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSubmitPartsOrder(long taskId, long userId, OrderParts[] listOrderParts, System.AsyncCallback callback, object asyncState) {
            SubmitPartsOrderRequest inValue = new SubmitPartsOrderRequest();
            inValue.taskId = taskId;
            inValue.userId = userId;
            inValue.listOrderParts = listOrderParts;
            return ((IPorterTrackingRestService)(this)).BeginSubmitPartsOrder(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the whole response message for the private End overload to unwrap.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubmitPartsOrderResponse IPorterTrackingRestService.EndSubmitPartsOrder(System.IAsyncResult result) {
            return base.Channel.EndSubmitPartsOrder(result);
        }
        
        /// <summary>
        /// Returns SubmitPartsOrderResult, the byte array in the response body.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSubmitPartsOrder(System.IAsyncResult result) {
            SubmitPartsOrderResponse retVal = ((IPorterTrackingRestService)(this)).EndSubmitPartsOrder(result);
            return retVal.SubmitPartsOrderResult;
        }
        
        /// <summary>
        /// inValues[2] is cast back to OrderParts[]. A null array passes this cast, so no null
        /// check happens before the request is built.
        /// </summary>
        private System.IAsyncResult OnBeginSubmitPartsOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long taskId = ((long)(inValues[0]));
            long userId = ((long)(inValues[1]));
            OrderParts[] listOrderParts = ((OrderParts[])(inValues[2]));
            return this.BeginSubmitPartsOrder(taskId, userId, listOrderParts, callback, asyncState);
        }
        
        /// <summary>
        /// The byte array result becomes element 0 of the results array.
        /// </summary>
        private object[] OnEndSubmitPartsOrder(System.IAsyncResult result) {
            byte[] retVal = this.EndSubmitPartsOrder(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises SubmitPartsOrderCompleted with the results, error, cancelled flag and userState
        /// from the posted state.
        /// </summary>
        private void OnSubmitPartsOrderCompleted(object state) {
            if ((this.SubmitPartsOrderCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SubmitPartsOrderCompleted(this, new SubmitPartsOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void SubmitPartsOrderAsync(long taskId, long userId, OrderParts[] listOrderParts) {
            this.SubmitPartsOrderAsync(taskId, userId, listOrderParts, null);
        }
        
        /// <summary>
        /// Lazy creation of the three delegates, reused on later calls.
        /// </summary>
        public void SubmitPartsOrderAsync(long taskId, long userId, OrderParts[] listOrderParts, object userState) {
            if ((this.onBeginSubmitPartsOrderDelegate == null)) {
                this.onBeginSubmitPartsOrderDelegate = new BeginOperationDelegate(this.OnBeginSubmitPartsOrder);
            }
            if ((this.onEndSubmitPartsOrderDelegate == null)) {
                this.onEndSubmitPartsOrderDelegate = new EndOperationDelegate(this.OnEndSubmitPartsOrder);
            }
            if ((this.onSubmitPartsOrderCompletedDelegate == null)) {
                this.onSubmitPartsOrderCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSubmitPartsOrderCompleted);
            }
            // Array order is taskId, userId, listOrderParts; the two leading longs must stay in
            // this order to match OnBeginSubmitPartsOrder.
            base.InvokeAsync(this.onBeginSubmitPartsOrderDelegate, new object[] {
                        taskId,
                        userId,
                        listOrderParts}, this.onEndSubmitPartsOrderDelegate, this.onSubmitPartsOrderCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the template request message to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetJobLoggingTemplates(GetJobLoggingTemplatesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetJobLoggingTemplates(request, callback, asyncState);
        }
        
        /// <summary>
        /// The operation takes no arguments, so the request message is created empty and sent only
        /// because the contract expects a wrapped request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetJobLoggingTemplates(System.AsyncCallback callback, object asyncState) {
            GetJobLoggingTemplatesRequest inValue = new GetJobLoggingTemplatesRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetJobLoggingTemplates(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the full response for the private overload to unwrap.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobLoggingTemplatesResponse IPorterTrackingRestService.EndGetJobLoggingTemplates(System.IAsyncResult result) {
            return base.Channel.EndGetJobLoggingTemplates(result);
        }
        
        /// <summary>
        /// Returns GetJobLoggingTemplatesResult, an ArrayOfXElement, as received.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private ArrayOfXElement EndGetJobLoggingTemplates(System.IAsyncResult result) {
            GetJobLoggingTemplatesResponse retVal = ((IPorterTrackingRestService)(this)).EndGetJobLoggingTemplates(result);
            return retVal.GetJobLoggingTemplatesResult;
        }
        
        /// <summary>
        /// inValues is null here because GetJobLoggingTemplatesAsync passes null to InvokeAsync,
        /// and it is never read.
        /// </summary>
        private System.IAsyncResult OnBeginGetJobLoggingTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetJobLoggingTemplates(callback, asyncState);
        }
        
        /// <summary>
        /// The ArrayOfXElement goes into element 0 of the results array.
        /// </summary>
        private object[] OnEndGetJobLoggingTemplates(System.IAsyncResult result) {
            ArrayOfXElement retVal = this.EndGetJobLoggingTemplates(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Wraps the completion in GetJobLoggingTemplatesCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnGetJobLoggingTemplatesCompleted(object state) {
            if ((this.GetJobLoggingTemplatesCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetJobLoggingTemplatesCompleted(this, new GetJobLoggingTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetJobLoggingTemplatesAsync() {
            this.GetJobLoggingTemplatesAsync(null);
        }
        
        /// <summary>
        /// Creates the delegates once and keeps them for reuse.
        /// </summary>
        public void GetJobLoggingTemplatesAsync(object userState) {
            if ((this.onBeginGetJobLoggingTemplatesDelegate == null)) {
                this.onBeginGetJobLoggingTemplatesDelegate = new BeginOperationDelegate(this.OnBeginGetJobLoggingTemplates);
            }
            if ((this.onEndGetJobLoggingTemplatesDelegate == null)) {
                this.onEndGetJobLoggingTemplatesDelegate = new EndOperationDelegate(this.OnEndGetJobLoggingTemplates);
            }
            if ((this.onGetJobLoggingTemplatesCompletedDelegate == null)) {
                this.onGetJobLoggingTemplatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetJobLoggingTemplatesCompleted);
            }
            // Passes null in place of an argument array because the operation has no parameters.
            base.InvokeAsync(this.onBeginGetJobLoggingTemplatesDelegate, null, this.onEndGetJobLoggingTemplatesDelegate, this.onGetJobLoggingTemplatesCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Forwards the option-list request message to the channel unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetOptionLists(GetOptionListsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOptionLists(request, callback, asyncState);
        }
        
        /// <summary>
        /// No parameters, so an empty GetOptionListsRequest is sent.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetOptionLists(System.AsyncCallback callback, object asyncState) {
            GetOptionListsRequest inValue = new GetOptionListsRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetOptionLists(inValue, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the whole response message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOptionListsResponse IPorterTrackingRestService.EndGetOptionLists(System.IAsyncResult result) {
            return base.Channel.EndGetOptionLists(result);
        }
        
        /// <summary>
        /// Returns GetOptionListsResult, a jagged byte array, exactly as the service sent it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[][] EndGetOptionLists(System.IAsyncResult result) {
            GetOptionListsResponse retVal = ((IPorterTrackingRestService)(this)).EndGetOptionLists(result);
            return retVal.GetOptionListsResult;
        }
        
        /// <summary>
        /// inValues is null and ignored, as with the other parameterless operations.
        /// </summary>
        private System.IAsyncResult OnBeginGetOptionLists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetOptionLists(callback, asyncState);
        }
        
        /// <summary>
        /// The whole byte[][] is stored as one object in element 0, so consumers read a single
        /// result and not one result per inner array.
        /// </summary>
        private object[] OnEndGetOptionLists(System.IAsyncResult result) {
            byte[][] retVal = this.EndGetOptionLists(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Raises GetOptionListsCompleted with the posted results, error, cancelled flag and
        /// userState.
        /// </summary>
        private void OnGetOptionListsCompleted(object state) {
            if ((this.GetOptionListsCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOptionListsCompleted(this, new GetOptionListsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetOptionListsAsync() {
            this.GetOptionListsAsync(null);
        }
        
        /// <summary>
        /// The delegates are built on the first call and reused afterwards.
        /// </summary>
        public void GetOptionListsAsync(object userState) {
            if ((this.onBeginGetOptionListsDelegate == null)) {
                this.onBeginGetOptionListsDelegate = new BeginOperationDelegate(this.OnBeginGetOptionLists);
            }
            if ((this.onEndGetOptionListsDelegate == null)) {
                this.onEndGetOptionListsDelegate = new EndOperationDelegate(this.OnEndGetOptionLists);
            }
            if ((this.onGetOptionListsCompletedDelegate == null)) {
                this.onGetOptionListsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOptionListsCompleted);
            }
            // Sends a null argument array because the operation takes no parameters.
            base.InvokeAsync(this.onBeginGetOptionListsDelegate, null, this.onEndGetOptionListsDelegate, this.onGetOptionListsCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Opens the client asynchronously through ICommunicationObject, which ClientBase
        /// implements; inValues is null and ignored.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// Opening yields no value, so the results array is null once EndOpen returns.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        /// <summary>
        /// Uses plain AsyncCompletedEventArgs because there is no result to carry; only the error,
        /// the cancelled flag and userState are passed on.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <summary>
        /// Follows the same delegate caching and InvokeAsync path as the service operations.
        /// </summary>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            // No arguments are needed to open, so the array is null.
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Closes the client asynchronously through ICommunicationObject; inValues is ignored.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        /// <summary>
        /// Closing yields no value, so the results array is null.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        /// <summary>
        /// Raises CloseCompleted with only the error, the cancelled flag and userState, since there
        /// is no result.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// Caches the close delegates on first use, like the other async entry points.
        /// </summary>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            // Passes a null argument array because closing takes no parameters.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// Makes base.Channel, which every explicit interface method uses, an instance of the
        /// nested PorterTrackingRestServiceClientChannel.
        /// </summary>
        protected override IPorterTrackingRestService CreateChannel() {
            return new PorterTrackingRestServiceClientChannel(this);
        }
        
        /// <summary>
        /// Implements each contract Begin/End pair by naming the operation and passing its
        /// arguments to ChannelBase.BeginInvoke and EndInvoke. The name strings must match the
        /// contract's operation names exactly, and a misspelt name is not caught at compile time.
        /// </summary>
        private class PorterTrackingRestServiceClientChannel : System.ServiceModel.ClientBase<IPorterTrackingRestService>.ChannelBase<IPorterTrackingRestService>, IPorterTrackingRestService {
            
            /// <summary>
            /// Ties this channel to the owning client, whose channel factory and endpoint the
            /// invocations use.
            /// </summary>
            public PorterTrackingRestServiceClientChannel(System.ServiceModel.ClientBase<IPorterTrackingRestService> client) : 
                    base(client) {
            }
            
            /// <summary>
            /// Packs the single request message into the argument array that BeginInvoke expects;
            /// the array length and order follow the contract method's parameters.
            /// </summary>
            public System.IAsyncResult BeginInsertLoggedJob(InsertLoggedJobRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("InsertLoggedJob", _args, callback, asyncState);
            }
            
            /// <summary>
            /// EndInvoke gets an empty array because the operation has no out or ref parameters to
            /// fill. The returned object is cast to the response message type.
            /// </summary>
            public InsertLoggedJobResponse EndInsertLoggedJob(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((InsertLoggedJobResponse)(this.EndInvoke("InsertLoggedJob", _args, result)));
            }
            
            /// <summary>
            /// Starts SendInternalMessage with its request message as the only argument.
            /// </summary>
            public System.IAsyncResult BeginSendInternalMessage(SendInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SendInternalMessage", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SendInternalMessage and casts the result to its response type.
            /// </summary>
            public SendInternalMessageResponse EndSendInternalMessage(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SendInternalMessageResponse)(this.EndInvoke("SendInternalMessage", _args, result)));
            }
            
            /// <summary>
            /// Starts GetInternalMessagesForPorter with its request message as the only argument.
            /// </summary>
            public System.IAsyncResult BeginGetInternalMessagesForPorter(GetInternalMessagesForPorterRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetInternalMessagesForPorter", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetInternalMessagesForPorter and casts the result to its response type.
            /// </summary>
            public GetInternalMessagesForPorterResponse EndGetInternalMessagesForPorter(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetInternalMessagesForPorterResponse)(this.EndInvoke("GetInternalMessagesForPorter", _args, result)));
            }
            
            /// <summary>
            /// Starts CloseInternalMessage with its request message as the only argument.
            /// </summary>
            public System.IAsyncResult BeginCloseInternalMessage(CloseInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("CloseInternalMessage", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends CloseInternalMessage and casts the result to its response type.
            /// </summary>
            public CloseInternalMessageResponse EndCloseInternalMessage(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((CloseInternalMessageResponse)(this.EndInvoke("CloseInternalMessage", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobSignOff with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobSignOff(SetJobSignOffRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobSignOff", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobSignOff and casts the result to SetJobSignOffResponse.
            /// </summary>
            public SetJobSignOffResponse EndSetJobSignOff(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobSignOffResponse)(this.EndInvoke("SetJobSignOff", _args, result)));
            }
            
            /// <summary>
            /// Passes the resource id as a bare boxed long because this operation is not wrapped in
            /// a request message.
            /// </summary>
            public System.IAsyncResult BeginGetCurrentStatusForResource(long resourceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = resourceId;
                return this.BeginInvoke("GetCurrentStatusForResource", _args, callback, asyncState);
            }
            
            /// <summary>
            /// The returned object is unboxed straight to long; a boxed value of any other type
            /// would make the cast throw.
            /// </summary>
            public long EndGetCurrentStatusForResource(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((long)(this.EndInvoke("GetCurrentStatusForResource", _args, result)));
            }
            
            /// <summary>
            /// Starts GetPorterUsers with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetPorterUsers(GetPorterUsersRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetPorterUsers", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetPorterUsers and casts the result to GetPorterUsersResponse.
            /// </summary>
            public GetPorterUsersResponse EndGetPorterUsers(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetPorterUsersResponse)(this.EndInvoke("GetPorterUsers", _args, result)));
            }
            
            /// <summary>
            /// Starts GetTasksForResourceForDay with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetTasksForResourceForDay(GetTasksForResourceForDayRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetTasksForResourceForDay", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetTasksForResourceForDay and casts the result to its response type.
            /// </summary>
            public GetTasksForResourceForDayResponse EndGetTasksForResourceForDay(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetTasksForResourceForDayResponse)(this.EndInvoke("GetTasksForResourceForDay", _args, result)));
            }
            
            /// <summary>
            /// Another unwrapped operation: the resource id is the only argument, boxed as a long.
            /// </summary>
            public System.IAsyncResult BeginGetDefaultLocationForPorter(long resourceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = resourceId;
                return this.BeginInvoke("GetDefaultLocationForPorter", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Unboxes the returned value to long with no response message around it.
            /// </summary>
            public long EndGetDefaultLocationForPorter(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((long)(this.EndInvoke("GetDefaultLocationForPorter", _args, result)));
            }
            
            /// <summary>
            /// Starts SetDefaultLocationForResource with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetDefaultLocationForResource(SetDefaultLocationForResourceRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetDefaultLocationForResource", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetDefaultLocationForResource and casts the result to its response type.
            /// </summary>
            public SetDefaultLocationForResourceResponse EndSetDefaultLocationForResource(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetDefaultLocationForResourceResponse)(this.EndInvoke("SetDefaultLocationForResource", _args, result)));
            }
            
            /// <summary>
            /// Starts SetStatusForResource with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetStatusForResource(SetStatusForResourceRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetStatusForResource", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetStatusForResource and casts the result to its response type.
            /// </summary>
            public SetStatusForResourceResponse EndSetStatusForResource(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetStatusForResourceResponse)(this.EndInvoke("SetStatusForResource", _args, result)));
            }
            
            /// <summary>
            /// Starts AcceptJobAllocation with its request message.
            /// </summary>
            public System.IAsyncResult BeginAcceptJobAllocation(AcceptJobAllocationRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("AcceptJobAllocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends AcceptJobAllocation and casts the result to its response type.
            /// </summary>
            public AcceptJobAllocationResponse EndAcceptJobAllocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((AcceptJobAllocationResponse)(this.EndInvoke("AcceptJobAllocation", _args, result)));
            }
            
            /// <summary>
            /// Starts AcceptStackedJobAllocation with its request message.
            /// </summary>
            public System.IAsyncResult BeginAcceptStackedJobAllocation(AcceptStackedJobAllocationRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("AcceptStackedJobAllocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends AcceptStackedJobAllocation and casts the result to its response type.
            /// </summary>
            public AcceptStackedJobAllocationResponse EndAcceptStackedJobAllocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((AcceptStackedJobAllocationResponse)(this.EndInvoke("AcceptStackedJobAllocation", _args, result)));
            }
            
            /// <summary>
            /// Starts AcceptJobAllocationWithDelay with its request message.
            /// </summary>
            public System.IAsyncResult BeginAcceptJobAllocationWithDelay(AcceptJobAllocationWithDelayRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("AcceptJobAllocationWithDelay", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends AcceptJobAllocationWithDelay and casts the result to its response type.
            /// </summary>
            public AcceptJobAllocationWithDelayResponse EndAcceptJobAllocationWithDelay(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((AcceptJobAllocationWithDelayResponse)(this.EndInvoke("AcceptJobAllocationWithDelay", _args, result)));
            }
            
            /// <summary>
            /// Starts RejectJobAllocation with its request message.
            /// </summary>
            public System.IAsyncResult BeginRejectJobAllocation(RejectJobAllocationRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("RejectJobAllocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends RejectJobAllocation and casts the result to its response type.
            /// </summary>
            public RejectJobAllocationResponse EndRejectJobAllocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((RejectJobAllocationResponse)(this.EndInvoke("RejectJobAllocation", _args, result)));
            }
            
            /// <summary>
            /// Starts RejectStackedJobAllocation with its request message.
            /// </summary>
            public System.IAsyncResult BeginRejectStackedJobAllocation(RejectStackedJobAllocationRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("RejectStackedJobAllocation", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends RejectStackedJobAllocation and casts the result to its response type.
            /// </summary>
            public RejectStackedJobAllocationResponse EndRejectStackedJobAllocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((RejectStackedJobAllocationResponse)(this.EndInvoke("RejectStackedJobAllocation", _args, result)));
            }
            
            /// <summary>
            /// Starts GetDefaultLocations with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetDefaultLocations(GetDefaultLocationsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetDefaultLocations", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetDefaultLocations and casts the result to its response type.
            /// </summary>
            public GetDefaultLocationsResponse EndGetDefaultLocations(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetDefaultLocationsResponse)(this.EndInvoke("GetDefaultLocations", _args, result)));
            }
            
            /// <summary>
            /// Starts GetDelayReasons with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetDelayReasons(GetDelayReasonsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetDelayReasons", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetDelayReasons and casts the result to its response type.
            /// </summary>
            public GetDelayReasonsResponse EndGetDelayReasons(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetDelayReasonsResponse)(this.EndInvoke("GetDelayReasons", _args, result)));
            }
            
            /// <summary>
            /// Starts GetPostponeReasons with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetPostponeReasons(GetPostponeReasonsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetPostponeReasons", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetPostponeReasons and casts the result to its response type.
            /// </summary>
            public GetPostponeReasonsResponse EndGetPostponeReasons(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetPostponeReasonsResponse)(this.EndInvoke("GetPostponeReasons", _args, result)));
            }
            
            /// <summary>
            /// Starts GetResourceStatuses with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetResourceStatuses(GetResourceStatusesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetResourceStatuses", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetResourceStatuses and casts the result to its response type.
            /// </summary>
            public GetResourceStatusesResponse EndGetResourceStatuses(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetResourceStatusesResponse)(this.EndInvoke("GetResourceStatuses", _args, result)));
            }
            
            /// <summary>
            /// Starts GetTaskRejectReasons with its request message.
            /// </summary>
            public System.IAsyncResult BeginGetTaskRejectReasons(GetTaskRejectReasonsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetTaskRejectReasons", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends GetTaskRejectReasons and casts the result to its response type.
            /// </summary>
            public GetTaskRejectReasonsResponse EndGetTaskRejectReasons(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetTaskRejectReasonsResponse)(this.EndInvoke("GetTaskRejectReasons", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobStatus with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobStatus(SetJobStatusRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobStatus", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobStatus and casts the result to SetJobStatusResponse.
            /// </summary>
            public SetJobStatusResponse EndSetJobStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobStatusResponse)(this.EndInvoke("SetJobStatus", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobComplete with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobComplete(SetJobCompleteRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobComplete", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobComplete and casts the result to SetJobCompleteResponse.
            /// </summary>
            public SetJobCompleteResponse EndSetJobComplete(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobCompleteResponse)(this.EndInvoke("SetJobComplete", _args, result)));
            }
            
            /// <summary>
            /// Starts SetSecurityCheckJobComplete with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetSecurityCheckJobComplete(SetSecurityCheckJobCompleteRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetSecurityCheckJobComplete", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetSecurityCheckJobComplete and casts the result to its response type.
            /// </summary>
            public SetSecurityCheckJobCompleteResponse EndSetSecurityCheckJobComplete(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetSecurityCheckJobCompleteResponse)(this.EndInvoke("SetSecurityCheckJobComplete", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobStart with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobStart(SetJobStartRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobStart", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobStart and casts the result to SetJobStartResponse.
            /// </summary>
            public SetJobStartResponse EndSetJobStart(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobStartResponse)(this.EndInvoke("SetJobStart", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobStartWithDelay with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobStartWithDelay(SetJobStartWithDelayRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobStartWithDelay", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobStartWithDelay and casts the result to its response type.
            /// </summary>
            public SetJobStartWithDelayResponse EndSetJobStartWithDelay(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobStartWithDelayResponse)(this.EndInvoke("SetJobStartWithDelay", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobPostponed with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobPostponed(SetJobPostponedRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobPostponed", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobPostponed and casts the result to its response type.
            /// </summary>
            public SetJobPostponedResponse EndSetJobPostponed(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobPostponedResponse)(this.EndInvoke("SetJobPostponed", _args, result)));
            }
            
            /// <summary>
            /// Sends a CancelJobRequest. Its resourceId, taskId and cancelReasonId fields go into
            /// the CancelJob wrapper as body members 0, 1 and 2.
            /// </summary>
            public System.IAsyncResult BeginCancelJob(CancelJobRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("CancelJob", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends CancelJob and casts the result to CancelJobResponse.
            /// </summary>
            public CancelJobResponse EndCancelJob(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((CancelJobResponse)(this.EndInvoke("CancelJob", _args, result)));
            }
            
            /// <summary>
            /// Sends a CancelStackedJobRequest. It carries jobId where CancelJobRequest carries
            /// taskId, between resourceId and cancelReasonId, inside a CancelStackedJob wrapper.
            /// </summary>
            public System.IAsyncResult BeginCancelStackedJob(CancelStackedJobRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("CancelStackedJob", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends CancelStackedJob and casts the result to CancelStackedJobResponse.
            /// </summary>
            public CancelStackedJobResponse EndCancelStackedJob(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((CancelStackedJobResponse)(this.EndInvoke("CancelStackedJob", _args, result)));
            }
            
            /// <summary>
            /// Starts SetPorterArrived with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetPorterArrived(SetPorterArrivedRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetPorterArrived", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetPorterArrived and casts the result to its response type.
            /// </summary>
            public SetPorterArrivedResponse EndSetPorterArrived(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetPorterArrivedResponse)(this.EndInvoke("SetPorterArrived", _args, result)));
            }
            
            /// <summary>
            /// Starts UpdateResourceFMCToken with its request message.
            /// </summary>
            public System.IAsyncResult BeginUpdateResourceFMCToken(UpdateResourceFMCTokenRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("UpdateResourceFMCToken", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends UpdateResourceFMCToken and casts the result to its response type.
            /// </summary>
            public UpdateResourceFMCTokenResponse EndUpdateResourceFMCToken(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((UpdateResourceFMCTokenResponse)(this.EndInvoke("UpdateResourceFMCToken", _args, result)));
            }
            
            /// <summary>
            /// Starts UpdateResourceDeviceName with its request message.
            /// </summary>
            public System.IAsyncResult BeginUpdateResourceDeviceName(UpdateResourceDeviceNameRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("UpdateResourceDeviceName", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends UpdateResourceDeviceName and casts the result to its response type.
            /// </summary>
            public UpdateResourceDeviceNameResponse EndUpdateResourceDeviceName(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((UpdateResourceDeviceNameResponse)(this.EndInvoke("UpdateResourceDeviceName", _args, result)));
            }
            
            /// <summary>
            /// Starts RequestAdditionalPorter with its request message.
            /// </summary>
            public System.IAsyncResult BeginRequestAdditionalPorter(RequestAdditionalPorterRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("RequestAdditionalPorter", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends RequestAdditionalPorter and casts the result to its response type.
            /// </summary>
            public RequestAdditionalPorterResponse EndRequestAdditionalPorter(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((RequestAdditionalPorterResponse)(this.EndInvoke("RequestAdditionalPorter", _args, result)));
            }
            
            /// <summary>
            /// Starts DeallocatePorter with its request message.
            /// </summary>
            public System.IAsyncResult BeginDeallocatePorter(DeallocatePorterRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("DeallocatePorter", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends DeallocatePorter and casts the result to DeallocatePorterResponse.
            /// </summary>
            public DeallocatePorterResponse EndDeallocatePorter(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((DeallocatePorterResponse)(this.EndInvoke("DeallocatePorter", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobOnHold with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobOnHold(SetJobOnHoldRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobOnHold", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Ends SetJobOnHold and casts the result to SetJobOnHoldResponse.
            /// </summary>
            public SetJobOnHoldResponse EndSetJobOnHold(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobOnHoldResponse)(this.EndInvoke("SetJobOnHold", _args, result)));
            }
            
            /// <summary>
            /// Starts SetJobResume with its request message.
            /// </summary>
            public System.IAsyncResult BeginSetJobResume(SetJobResumeRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobResume", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the SetJobResume response message as a whole; unwrapping its byte array
            /// result is left to the client side.
            /// </summary>
            public SetJobResumeResponse EndSetJobResume(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobResumeResponse)(this.EndInvoke("SetJobResume", _args, result)));
            }
            
            /// <summary>
            /// Receives the request built by the client's flattening wrapper and passes it on as
            /// the single argument.
            /// </summary>
            public System.IAsyncResult BeginSetJobSelectedManually(SetJobSelectedManuallyRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobSelectedManually", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the full response; the client's private EndSetJobSelectedManually reads the
            /// result out of it.
            /// </summary>
            public SetJobSelectedManuallyResponse EndSetJobSelectedManually(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SetJobSelectedManuallyResponse)(this.EndInvoke("SetJobSelectedManually", _args, result)));
            }
            
            /// <summary>
            /// Sends the GetPartsRequest carrying the optional lastSync value.
            /// </summary>
            public System.IAsyncResult BeginGetParts(GetPartsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetParts", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the whole GetPartsResponse for the client to unwrap.
            /// </summary>
            public GetPartsResponse EndGetParts(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetPartsResponse)(this.EndInvoke("GetParts", _args, result)));
            }
            
            /// <summary>
            /// Two bare arguments, partId at index 0 and taskId at index 1, in the order of the
            /// contract parameters.
            /// </summary>
            public System.IAsyncResult BeginCheckPartAvailability(long partId, long taskId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = partId;
                _args[1] = taskId;
                return this.BeginInvoke("CheckPartAvailability", _args, callback, asyncState);
            }
            
            /// <summary>
            /// The returned value is unboxed straight to decimal because no response message wraps
            /// it.
            /// </summary>
            public decimal EndCheckPartAvailability(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((decimal)(this.EndInvoke("CheckPartAvailability", _args, result)));
            }
            
            /// <summary>
            /// Sends the request holding the task id, the user id and the parts array.
            /// </summary>
            public System.IAsyncResult BeginSubmitPartsOrder(SubmitPartsOrderRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SubmitPartsOrder", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the whole response; the client extracts the byte array result from it.
            /// </summary>
            public SubmitPartsOrderResponse EndSubmitPartsOrder(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((SubmitPartsOrderResponse)(this.EndInvoke("SubmitPartsOrder", _args, result)));
            }
            
            /// <summary>
            /// Sends the empty template request.
            /// </summary>
            public System.IAsyncResult BeginGetJobLoggingTemplates(GetJobLoggingTemplatesRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetJobLoggingTemplates", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the response whose ArrayOfXElement the client extracts.
            /// </summary>
            public GetJobLoggingTemplatesResponse EndGetJobLoggingTemplates(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetJobLoggingTemplatesResponse)(this.EndInvoke("GetJobLoggingTemplates", _args, result)));
            }
            
            /// <summary>
            /// Sends the empty option-list request.
            /// </summary>
            public System.IAsyncResult BeginGetOptionLists(GetOptionListsRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetOptionLists", _args, callback, asyncState);
            }
            
            /// <summary>
            /// Returns the response whose jagged byte array the client extracts.
            /// </summary>
            public GetOptionListsResponse EndGetOptionLists(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((GetOptionListsResponse)(this.EndInvoke("GetOptionLists", _args, result)));
            }
        }
    }

#pragma warning restore 1591
