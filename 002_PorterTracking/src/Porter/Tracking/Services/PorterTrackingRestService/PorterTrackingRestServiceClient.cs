#pragma warning disable 1591

namespace Porter.Tracking.Services.PorterTrackingRestService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {
        
        private System.IAsyncResult OnBeginSetJobResume(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return this.BeginSetJobResume(resourceId, taskId, callback, asyncState);
        }
        
        private object[] OnEndSetJobResume(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobResume(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetJobResumeCompleted(object state) {
            if ((this.SetJobResumeCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetJobResumeCompleted(this, new SetJobResumeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetJobResumeAsync(long resourceId, long taskId) {
            this.SetJobResumeAsync(resourceId, taskId, null);
        }
        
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
            base.InvokeAsync(this.onBeginSetJobResumeDelegate, new object[] {
                        resourceId,
                        taskId}, this.onEndSetJobResumeDelegate, this.onSetJobResumeCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSetJobSelectedManually(Porter.Tracking.Services.PorterTrackingRestService.SetJobSelectedManuallyRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetJobSelectedManually(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSetJobSelectedManually(long resourceId, long taskId, bool selectedManually, System.AsyncCallback callback, object asyncState) {
            Porter.Tracking.Services.PorterTrackingRestService.SetJobSelectedManuallyRequest inValue = new Porter.Tracking.Services.PorterTrackingRestService.SetJobSelectedManuallyRequest();
            inValue.resourceId = resourceId;
            inValue.taskId = taskId;
            inValue.selectedManually = selectedManually;
            return ((IPorterTrackingRestService)(this)).BeginSetJobSelectedManually(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Porter.Tracking.Services.PorterTrackingRestService.SetJobSelectedManuallyResponse IPorterTrackingRestService.EndSetJobSelectedManually(System.IAsyncResult result) {
            return base.Channel.EndSetJobSelectedManually(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSetJobSelectedManually(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.SetJobSelectedManuallyResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobSelectedManually(result);
            return retVal.SetJobSelectedManuallyResult;
        }
        
        private System.IAsyncResult OnBeginSetJobSelectedManually(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long resourceId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            bool selectedManually = ((bool)(inValues[2]));
            return this.BeginSetJobSelectedManually(resourceId, taskId, selectedManually, callback, asyncState);
        }
        
        private object[] OnEndSetJobSelectedManually(System.IAsyncResult result) {
            byte[] retVal = this.EndSetJobSelectedManually(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetJobSelectedManuallyCompleted(object state) {
            if ((this.SetJobSelectedManuallyCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SetJobSelectedManuallyCompleted(this, new SetJobSelectedManuallyCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetJobSelectedManuallyAsync(long resourceId, long taskId, bool selectedManually) {
            this.SetJobSelectedManuallyAsync(resourceId, taskId, selectedManually, null);
        }
        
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
            base.InvokeAsync(this.onBeginSetJobSelectedManuallyDelegate, new object[] {
                        resourceId,
                        taskId,
                        selectedManually}, this.onEndSetJobSelectedManuallyDelegate, this.onSetJobSelectedManuallyCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetParts(Porter.Tracking.Services.PorterTrackingRestService.GetPartsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetParts(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetParts(System.Nullable<System.DateTime> lastSync, System.AsyncCallback callback, object asyncState) {
            Porter.Tracking.Services.PorterTrackingRestService.GetPartsRequest inValue = new Porter.Tracking.Services.PorterTrackingRestService.GetPartsRequest();
            inValue.lastSync = lastSync;
            return ((IPorterTrackingRestService)(this)).BeginGetParts(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Porter.Tracking.Services.PorterTrackingRestService.GetPartsResponse IPorterTrackingRestService.EndGetParts(System.IAsyncResult result) {
            return base.Channel.EndGetParts(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Porter.Tracking.Services.PorterTrackingRestService.ArrayOfXElement EndGetParts(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.GetPartsResponse retVal = ((IPorterTrackingRestService)(this)).EndGetParts(result);
            return retVal.GetPartsResult;
        }
        
        private System.IAsyncResult OnBeginGetParts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> lastSync = ((System.Nullable<System.DateTime>)(inValues[0]));
            return this.BeginGetParts(lastSync, callback, asyncState);
        }
        
        private object[] OnEndGetParts(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.ArrayOfXElement retVal = this.EndGetParts(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPartsCompleted(object state) {
            if ((this.GetPartsCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPartsCompleted(this, new GetPartsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPartsAsync(System.Nullable<System.DateTime> lastSync) {
            this.GetPartsAsync(lastSync, null);
        }
        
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
            base.InvokeAsync(this.onBeginGetPartsDelegate, new object[] {
                        lastSync}, this.onEndGetPartsDelegate, this.onGetPartsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginCheckPartAvailability(long partId, long taskId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckPartAvailability(partId, taskId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        decimal IPorterTrackingRestService.EndCheckPartAvailability(System.IAsyncResult result) {
            return base.Channel.EndCheckPartAvailability(result);
        }
        
        private System.IAsyncResult OnBeginCheckPartAvailability(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long partId = ((long)(inValues[0]));
            long taskId = ((long)(inValues[1]));
            return ((IPorterTrackingRestService)(this)).BeginCheckPartAvailability(partId, taskId, callback, asyncState);
        }
        
        private object[] OnEndCheckPartAvailability(System.IAsyncResult result) {
            decimal retVal = ((IPorterTrackingRestService)(this)).EndCheckPartAvailability(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckPartAvailabilityCompleted(object state) {
            if ((this.CheckPartAvailabilityCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckPartAvailabilityCompleted(this, new CheckPartAvailabilityCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckPartAvailabilityAsync(long partId, long taskId) {
            this.CheckPartAvailabilityAsync(partId, taskId, null);
        }
        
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
            base.InvokeAsync(this.onBeginCheckPartAvailabilityDelegate, new object[] {
                        partId,
                        taskId}, this.onEndCheckPartAvailabilityDelegate, this.onCheckPartAvailabilityCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginSubmitPartsOrder(Porter.Tracking.Services.PorterTrackingRestService.SubmitPartsOrderRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSubmitPartsOrder(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginSubmitPartsOrder(long taskId, long userId, Porter.Tracking.Services.PorterTrackingRestService.OrderParts[] listOrderParts, System.AsyncCallback callback, object asyncState) {
            Porter.Tracking.Services.PorterTrackingRestService.SubmitPartsOrderRequest inValue = new Porter.Tracking.Services.PorterTrackingRestService.SubmitPartsOrderRequest();
            inValue.taskId = taskId;
            inValue.userId = userId;
            inValue.listOrderParts = listOrderParts;
            return ((IPorterTrackingRestService)(this)).BeginSubmitPartsOrder(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Porter.Tracking.Services.PorterTrackingRestService.SubmitPartsOrderResponse IPorterTrackingRestService.EndSubmitPartsOrder(System.IAsyncResult result) {
            return base.Channel.EndSubmitPartsOrder(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[] EndSubmitPartsOrder(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.SubmitPartsOrderResponse retVal = ((IPorterTrackingRestService)(this)).EndSubmitPartsOrder(result);
            return retVal.SubmitPartsOrderResult;
        }
        
        private System.IAsyncResult OnBeginSubmitPartsOrder(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long taskId = ((long)(inValues[0]));
            long userId = ((long)(inValues[1]));
            Porter.Tracking.Services.PorterTrackingRestService.OrderParts[] listOrderParts = ((Porter.Tracking.Services.PorterTrackingRestService.OrderParts[])(inValues[2]));
            return this.BeginSubmitPartsOrder(taskId, userId, listOrderParts, callback, asyncState);
        }
        
        private object[] OnEndSubmitPartsOrder(System.IAsyncResult result) {
            byte[] retVal = this.EndSubmitPartsOrder(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSubmitPartsOrderCompleted(object state) {
            if ((this.SubmitPartsOrderCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.SubmitPartsOrderCompleted(this, new SubmitPartsOrderCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SubmitPartsOrderAsync(long taskId, long userId, OrderParts[] listOrderParts) {
            this.SubmitPartsOrderAsync(taskId, userId, listOrderParts, null);
        }
        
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
            base.InvokeAsync(this.onBeginSubmitPartsOrderDelegate, new object[] {
                        taskId,
                        userId,
                        listOrderParts}, this.onEndSubmitPartsOrderDelegate, this.onSubmitPartsOrderCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetJobLoggingTemplates(Porter.Tracking.Services.PorterTrackingRestService.GetJobLoggingTemplatesRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetJobLoggingTemplates(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetJobLoggingTemplates(System.AsyncCallback callback, object asyncState) {
            Porter.Tracking.Services.PorterTrackingRestService.GetJobLoggingTemplatesRequest inValue = new Porter.Tracking.Services.PorterTrackingRestService.GetJobLoggingTemplatesRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetJobLoggingTemplates(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Porter.Tracking.Services.PorterTrackingRestService.GetJobLoggingTemplatesResponse IPorterTrackingRestService.EndGetJobLoggingTemplates(System.IAsyncResult result) {
            return base.Channel.EndGetJobLoggingTemplates(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private Porter.Tracking.Services.PorterTrackingRestService.ArrayOfXElement EndGetJobLoggingTemplates(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.GetJobLoggingTemplatesResponse retVal = ((IPorterTrackingRestService)(this)).EndGetJobLoggingTemplates(result);
            return retVal.GetJobLoggingTemplatesResult;
        }
        
        private System.IAsyncResult OnBeginGetJobLoggingTemplates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetJobLoggingTemplates(callback, asyncState);
        }
        
        private object[] OnEndGetJobLoggingTemplates(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.ArrayOfXElement retVal = this.EndGetJobLoggingTemplates(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetJobLoggingTemplatesCompleted(object state) {
            if ((this.GetJobLoggingTemplatesCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetJobLoggingTemplatesCompleted(this, new GetJobLoggingTemplatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetJobLoggingTemplatesAsync() {
            this.GetJobLoggingTemplatesAsync(null);
        }
        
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
            base.InvokeAsync(this.onBeginGetJobLoggingTemplatesDelegate, null, this.onEndGetJobLoggingTemplatesDelegate, this.onGetJobLoggingTemplatesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPorterTrackingRestService.BeginGetOptionLists(Porter.Tracking.Services.PorterTrackingRestService.GetOptionListsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetOptionLists(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private System.IAsyncResult BeginGetOptionLists(System.AsyncCallback callback, object asyncState) {
            Porter.Tracking.Services.PorterTrackingRestService.GetOptionListsRequest inValue = new Porter.Tracking.Services.PorterTrackingRestService.GetOptionListsRequest();
            return ((IPorterTrackingRestService)(this)).BeginGetOptionLists(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Porter.Tracking.Services.PorterTrackingRestService.GetOptionListsResponse IPorterTrackingRestService.EndGetOptionLists(System.IAsyncResult result) {
            return base.Channel.EndGetOptionLists(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        private byte[][] EndGetOptionLists(System.IAsyncResult result) {
            Porter.Tracking.Services.PorterTrackingRestService.GetOptionListsResponse retVal = ((IPorterTrackingRestService)(this)).EndGetOptionLists(result);
            return retVal.GetOptionListsResult;
        }
        
        private System.IAsyncResult OnBeginGetOptionLists(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginGetOptionLists(callback, asyncState);
        }
        
        private object[] OnEndGetOptionLists(System.IAsyncResult result) {
            byte[][] retVal = this.EndGetOptionLists(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetOptionListsCompleted(object state) {
            if ((this.GetOptionListsCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetOptionListsCompleted(this, new GetOptionListsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetOptionListsAsync() {
            this.GetOptionListsAsync(null);
        }
        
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
            base.InvokeAsync(this.onBeginGetOptionListsDelegate, null, this.onEndGetOptionListsDelegate, this.onGetOptionListsCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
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
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IPorterTrackingRestService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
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
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IPorterTrackingRestService CreateChannel() {
            return new PorterTrackingRestServiceClientChannel(this);
        }
        
        private class PorterTrackingRestServiceClientChannel : System.ServiceModel.ClientBase<IPorterTrackingRestService>.ChannelBase<IPorterTrackingRestService>, IPorterTrackingRestService {
            
            public PorterTrackingRestServiceClientChannel(System.ServiceModel.ClientBase<IPorterTrackingRestService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginInsertLoggedJob(Porter.Tracking.Services.PorterTrackingRestService.InsertLoggedJobRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("InsertLoggedJob", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.InsertLoggedJobResponse EndInsertLoggedJob(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.InsertLoggedJobResponse)(this.EndInvoke("InsertLoggedJob", _args, result)));
            }
            
            public System.IAsyncResult BeginSendInternalMessage(Porter.Tracking.Services.PorterTrackingRestService.SendInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SendInternalMessage", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.SendInternalMessageResponse EndSendInternalMessage(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.SendInternalMessageResponse)(this.EndInvoke("SendInternalMessage", _args, result)));
            }
            
            public System.IAsyncResult BeginGetInternalMessagesForPorter(Porter.Tracking.Services.PorterTrackingRestService.GetInternalMessagesForPorterRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetInternalMessagesForPorter", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.GetInternalMessagesForPorterResponse EndGetInternalMessagesForPorter(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.GetInternalMessagesForPorterResponse)(this.EndInvoke("GetInternalMessagesForPorter", _args, result)));
            }
            
            public System.IAsyncResult BeginCloseInternalMessage(Porter.Tracking.Services.PorterTrackingRestService.CloseInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("CloseInternalMessage", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.CloseInternalMessageResponse EndCloseInternalMessage(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.CloseInternalMessageResponse)(this.EndInvoke("CloseInternalMessage", _args, result)));
            }
            
            public System.IAsyncResult BeginSetJobSignOff(Porter.Tracking.Services.PorterTrackingRestService.SetJobSignOffRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("SetJobSignOff", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.SetJobSignOffResponse EndSetJobSignOff(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.SetJobSignOffResponse)(this.EndInvoke("SetJobSignOff", _args, result)));
            }
            
            public System.IAsyncResult BeginGetCurrentStatusForResource(long resourceId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = resourceId;
                return this.BeginInvoke("GetCurrentStatusForResource", _args, callback, asyncState);
            }
            
            public long EndGetCurrentStatusForResource(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((long)(this.EndInvoke("GetCurrentStatusForResource", _args, result)));
            }
            
            public System.IAsyncResult BeginGetPorterUsers(Porter.Tracking.Services.PorterTrackingRestService.GetPorterUsersRequest request, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = request;
                return this.BeginInvoke("GetPorterUsers", _args, callback, asyncState);
            }
            
            public Porter.Tracking.Services.PorterTrackingRestService.GetPorterUsersResponse EndGetPorterUsers(System.IAsyncResult result) {
                object[] _args = new object[0];
                return ((Porter.Tracking.Services.PorterTrackingRestService.GetPorterUsersResponse)(this.EndInvoke("GetPorterUsers", _args, result)));
            }
        }
    }
}

#pragma warning restore 1591
