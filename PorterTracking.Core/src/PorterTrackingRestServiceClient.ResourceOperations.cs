/*
 * Wraps the porter-tracking service contract in three calling styles: raw Begin/End calls on the
 * WCF channel, typed Begin/End helpers, and event-based Async methods. Most operations have an
 * explicit interface member that forwards to base.Channel, a private Begin helper that packs plain
 * arguments into a request message object, and a private End helper that unpacks the result from
 * the response message. A public Async method hands On-prefixed adapters to
 * ClientBase.InvokeAsync, which starts the call with an object array of arguments and collects the
 * result as another object array. The outcome is raised as a typed Completed event. The arguments
 * in each Async array must be in the same positions that the matching OnBegin adapter reads them
 * from.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ServiceModel;

public partial class PorterTrackingRestServiceClient : System.ServiceModel.ClientBase<IPorterTrackingRestService>, IPorterTrackingRestService {
    /// <summary>
    /// Explicit interface member, so it can only be reached through an IPorterTrackingRestService
    /// reference; it returns the full response message from the channel, unchanged.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetInternalMessagesForPorterResponse IPorterTrackingRestService.EndGetInternalMessagesForPorter(System.IAsyncResult result) {
        return base.Channel.EndGetInternalMessagesForPorter(result);
    }

    /// <summary>
    /// Completes the call and unwraps the response, so callers get just the ArrayOfXElement payload
    /// instead of the message object.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private ArrayOfXElement EndGetInternalMessagesForPorter(System.IAsyncResult result) {
        // The cast is required: called as this.EndGetInternalMessagesForPorter(result), the same
        // IAsyncResult signature would bind to this private method and recurse until the stack
        // overflows, while the cast reaches the explicit interface member that talks to the
        // channel.
        GetInternalMessagesForPorterResponse retVal = ((IPorterTrackingRestService)(this)).EndGetInternalMessagesForPorter(result);
        return retVal.GetInternalMessagesForPorterResult;
    }

    /// <summary>
    /// Adapter for InvokeAsync: slot 0 of inValues must hold a boxed long, because the unboxing
    /// cast throws InvalidCastException for any other boxed type, including a boxed int.
    /// </summary>
    private System.IAsyncResult OnBeginGetInternalMessagesForPorter(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        return this.BeginGetInternalMessagesForPorter(resourceId, callback, asyncState);
    }

    /// <summary>
    /// Wraps the single payload in a one-element array, which InvokeAsync passes on as the Results
    /// of its completion arguments.
    /// </summary>
    private object[] OnEndGetInternalMessagesForPorter(System.IAsyncResult result) {
        ArrayOfXElement retVal = this.EndGetInternalMessagesForPorter(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Runs when InvokeAsync posts completion; with no subscriber the result and any error are
    /// dropped, and the null check avoids invoking an empty event.
    /// </summary>
    private void OnGetInternalMessagesForPorterCompleted(object state) {
        if ((this.GetInternalMessagesForPorterCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            // The generic InvokeAsyncCompletedEventArgs is re-wrapped in the operation-specific
            // args type, carrying over the results array, the error, the cancelled flag and the
            // caller's userState.
            this.GetInternalMessagesForPorterCompleted(this, new GetInternalMessagesForPorterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Convenience overload that starts the call with a null userState.
    /// </summary>
    public void GetInternalMessagesForPorterAsync(long resourceId) {
        this.GetInternalMessagesForPorterAsync(resourceId, null);
    }

    /// <summary>
    /// The three delegates are created on the first call and cached in fields, so later calls on
    /// this client reuse the same instances instead of allocating new ones.
    /// </summary>
    public void GetInternalMessagesForPorterAsync(long resourceId, object userState) {
        if ((this.onBeginGetInternalMessagesForPorterDelegate == null)) {
            this.onBeginGetInternalMessagesForPorterDelegate = new BeginOperationDelegate(this.OnBeginGetInternalMessagesForPorter);
        }
        if ((this.onEndGetInternalMessagesForPorterDelegate == null)) {
            this.onEndGetInternalMessagesForPorterDelegate = new EndOperationDelegate(this.OnEndGetInternalMessagesForPorter);
        }
        if ((this.onGetInternalMessagesForPorterCompletedDelegate == null)) {
            this.onGetInternalMessagesForPorterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetInternalMessagesForPorterCompleted);
        }
        // The single resourceId goes in slot 0, matching what OnBeginGetInternalMessagesForPorter
        // reads; userState travels with the call and comes back unchanged in the completed event.
        base.InvokeAsync(this.onBeginGetInternalMessagesForPorterDelegate, new object[] {
                resourceId}, this.onEndGetInternalMessagesForPorterDelegate, this.onGetInternalMessagesForPorterCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the wrapped request straight to the channel; it is explicit so it does not clash
    /// with the private overload that takes a plain string.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginCloseInternalMessage(CloseInternalMessageRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCloseInternalMessage(request, callback, asyncState);
    }

    /// <summary>
    /// Builds the request message from one string; the string is stored as given, with no check for
    /// null or format before it reaches the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginCloseInternalMessage(string ticketGuid, System.AsyncCallback callback, object asyncState) {
        CloseInternalMessageRequest inValue = new CloseInternalMessageRequest();
        inValue.ticketGuid = ticketGuid;
        // Explicitly implemented interface members cannot be called through this without a cast,
        // so the cast is how the helper hands the request to the channel-forwarding member.
        return ((IPorterTrackingRestService)(this)).BeginCloseInternalMessage(inValue, callback, asyncState);
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    CloseInternalMessageResponse IPorterTrackingRestService.EndCloseInternalMessage(System.IAsyncResult result) {
        return base.Channel.EndCloseInternalMessage(result);
    }

    /// <summary>
    /// Unwraps the byte array result from the response message; whatever the response's result
    /// field holds, null included, is returned as is.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private byte[] EndCloseInternalMessage(System.IAsyncResult result) {
        CloseInternalMessageResponse retVal = ((IPorterTrackingRestService)(this)).EndCloseInternalMessage(result);
        return retVal.CloseInternalMessageResult;
    }

    /// <summary>
    /// A null in slot 0 casts to a null string without error, so a null ticketGuid reaches the
    /// request unchanged.
    /// </summary>
    private System.IAsyncResult OnBeginCloseInternalMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string ticketGuid = ((string)(inValues[0]));
        return this.BeginCloseInternalMessage(ticketGuid, callback, asyncState);
    }

    private object[] OnEndCloseInternalMessage(System.IAsyncResult result) {
        byte[] retVal = this.EndCloseInternalMessage(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Raises CloseInternalMessageCompleted only when a handler is attached, in the same way as the
    /// other completion callbacks here.
    /// </summary>
    private void OnCloseInternalMessageCompleted(object state) {
        if ((this.CloseInternalMessageCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.CloseInternalMessageCompleted(this, new CloseInternalMessageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the close call with a null userState.
    /// </summary>
    public void CloseInternalMessageAsync(string ticketGuid) {
        this.CloseInternalMessageAsync(ticketGuid, null);
    }

    /// <summary>
    /// Same lazy delegate caching as the other Async methods; the callbacks stay bound to this
    /// client instance.
    /// </summary>
    public void CloseInternalMessageAsync(string ticketGuid, object userState) {
        if ((this.onBeginCloseInternalMessageDelegate == null)) {
            this.onBeginCloseInternalMessageDelegate = new BeginOperationDelegate(this.OnBeginCloseInternalMessage);
        }
        if ((this.onEndCloseInternalMessageDelegate == null)) {
            this.onEndCloseInternalMessageDelegate = new EndOperationDelegate(this.OnEndCloseInternalMessage);
        }
        if ((this.onCloseInternalMessageCompletedDelegate == null)) {
            this.onCloseInternalMessageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseInternalMessageCompleted);
        }
        // The ticketGuid is packed into slot 0, the only slot OnBeginCloseInternalMessage reads.
        base.InvokeAsync(this.onBeginCloseInternalMessageDelegate, new object[] {
                ticketGuid}, this.onEndCloseInternalMessageDelegate, this.onCloseInternalMessageCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the sign-off request message to the channel and returns the channel's IAsyncResult
    /// for the matching End call.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginSetJobSignOff(SetJobSignOffRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetJobSignOff(request, callback, asyncState);
    }

    /// <summary>
    /// Assigning the array to the request field stores the same array reference; no copy of the
    /// bytes is made at this step.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginSetJobSignOff(byte[] signedOffJob, System.AsyncCallback callback, object asyncState) {
        SetJobSignOffRequest inValue = new SetJobSignOffRequest();
        inValue.signedOffJob = signedOffJob;
        return ((IPorterTrackingRestService)(this)).BeginSetJobSignOff(inValue, callback, asyncState);
    }

    /// <summary>
    /// Returns the whole SetJobSignOffResponse; the private overload below extracts the payload
    /// from it.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SetJobSignOffResponse IPorterTrackingRestService.EndSetJobSignOff(System.IAsyncResult result) {
        return base.Channel.EndSetJobSignOff(result);
    }

    /// <summary>
    /// The reply payload is itself a byte array, taken from the response's result field.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private byte[] EndSetJobSignOff(System.IAsyncResult result) {
        SetJobSignOffResponse retVal = ((IPorterTrackingRestService)(this)).EndSetJobSignOff(result);
        return retVal.SetJobSignOffResult;
    }

    /// <summary>
    /// The unboxing cast requires slot 0 to hold a byte array or null; anything else throws
    /// InvalidCastException.
    /// </summary>
    private System.IAsyncResult OnBeginSetJobSignOff(object[] inValues, System.AsyncCallback callback, object asyncState) {
        byte[] signedOffJob = ((byte[])(inValues[0]));
        return this.BeginSetJobSignOff(signedOffJob, callback, asyncState);
    }

    /// <summary>
    /// The reply bytes become the single element of the results array.
    /// </summary>
    private object[] OnEndSetJobSignOff(System.IAsyncResult result) {
        byte[] retVal = this.EndSetJobSignOff(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Converts the posted state into SetJobSignOffCompletedEventArgs for subscribers.
    /// </summary>
    private void OnSetJobSignOffCompleted(object state) {
        if ((this.SetJobSignOffCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.SetJobSignOffCompleted(this, new SetJobSignOffCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the sign-off call with a null userState.
    /// </summary>
    public void SetJobSignOffAsync(byte[] signedOffJob) {
        this.SetJobSignOffAsync(signedOffJob, null);
    }

    /// <summary>
    /// Caches the begin, end and completed delegates on first use, then starts the call through
    /// InvokeAsync.
    /// </summary>
    public void SetJobSignOffAsync(byte[] signedOffJob, object userState) {
        if ((this.onBeginSetJobSignOffDelegate == null)) {
            this.onBeginSetJobSignOffDelegate = new BeginOperationDelegate(this.OnBeginSetJobSignOff);
        }
        if ((this.onEndSetJobSignOffDelegate == null)) {
            this.onEndSetJobSignOffDelegate = new EndOperationDelegate(this.OnEndSetJobSignOff);
        }
        if ((this.onSetJobSignOffCompletedDelegate == null)) {
            this.onSetJobSignOffCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetJobSignOffCompleted);
        }
        // The byte array is placed in slot 0 for OnBeginSetJobSignOff.
        base.InvokeAsync(this.onBeginSetJobSignOffDelegate, new object[] {
                signedOffJob}, this.onEndSetJobSignOffDelegate, this.onSetJobSignOffCompletedDelegate, userState);
    }

    /// <summary>
    /// This operation takes a plain long rather than a request message, so the interface call needs
    /// no packing step.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginGetCurrentStatusForResource(long resourceId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetCurrentStatusForResource(resourceId, callback, asyncState);
    }

    /// <summary>
    /// The reply is a bare long, returned directly from the channel with no response wrapper to
    /// unpack.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    long IPorterTrackingRestService.EndGetCurrentStatusForResource(System.IAsyncResult result) {
        return base.Channel.EndGetCurrentStatusForResource(result);
    }

    /// <summary>
    /// With no private Begin helper for this operation, the adapter calls the explicit interface
    /// member directly through the cast.
    /// </summary>
    private System.IAsyncResult OnBeginGetCurrentStatusForResource(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        return ((IPorterTrackingRestService)(this)).BeginGetCurrentStatusForResource(resourceId, callback, asyncState);
    }

    /// <summary>
    /// The long reply is boxed into a one-element results array.
    /// </summary>
    private object[] OnEndGetCurrentStatusForResource(System.IAsyncResult result) {
        long retVal = ((IPorterTrackingRestService)(this)).EndGetCurrentStatusForResource(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Forwards the completion to GetCurrentStatusForResourceCompleted subscribers, if any.
    /// </summary>
    private void OnGetCurrentStatusForResourceCompleted(object state) {
        if ((this.GetCurrentStatusForResourceCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetCurrentStatusForResourceCompleted(this, new GetCurrentStatusForResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the status query with a null userState.
    /// </summary>
    public void GetCurrentStatusForResourceAsync(long resourceId) {
        this.GetCurrentStatusForResourceAsync(resourceId, null);
    }

    /// <summary>
    /// Lazily creates and caches the three delegates for this operation before calling InvokeAsync.
    /// </summary>
    public void GetCurrentStatusForResourceAsync(long resourceId, object userState) {
        if ((this.onBeginGetCurrentStatusForResourceDelegate == null)) {
            this.onBeginGetCurrentStatusForResourceDelegate = new BeginOperationDelegate(this.OnBeginGetCurrentStatusForResource);
        }
        if ((this.onEndGetCurrentStatusForResourceDelegate == null)) {
            this.onEndGetCurrentStatusForResourceDelegate = new EndOperationDelegate(this.OnEndGetCurrentStatusForResource);
        }
        if ((this.onGetCurrentStatusForResourceCompletedDelegate == null)) {
            this.onGetCurrentStatusForResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCurrentStatusForResourceCompleted);
        }
        // resourceId is boxed as a long into slot 0, which is the type the OnBegin unboxing cast
        // expects.
        base.InvokeAsync(this.onBeginGetCurrentStatusForResourceDelegate, new object[] {
                resourceId}, this.onEndGetCurrentStatusForResourceDelegate, this.onGetCurrentStatusForResourceCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the empty request message to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginGetPorterUsers(GetPorterUsersRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetPorterUsers(request, callback, asyncState);
    }

    /// <summary>
    /// Builds a request message with no fields set, since this operation takes no arguments.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginGetPorterUsers(System.AsyncCallback callback, object asyncState) {
        GetPorterUsersRequest inValue = new GetPorterUsersRequest();
        return ((IPorterTrackingRestService)(this)).BeginGetPorterUsers(inValue, callback, asyncState);
    }

    /// <summary>
    /// Returns the full response message; the private End helper extracts the user array from it.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetPorterUsersResponse IPorterTrackingRestService.EndGetPorterUsers(System.IAsyncResult result) {
        return base.Channel.EndGetPorterUsers(result);
    }

    /// <summary>
    /// Returns the User array from the response's result field.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private User[] EndGetPorterUsers(System.IAsyncResult result) {
        GetPorterUsersResponse retVal = ((IPorterTrackingRestService)(this)).EndGetPorterUsers(result);
        return retVal.GetPorterUsersResult;
    }

    /// <summary>
    /// inValues is not read here, which is why GetPorterUsersAsync can pass a null argument array.
    /// </summary>
    private System.IAsyncResult OnBeginGetPorterUsers(object[] inValues, System.AsyncCallback callback, object asyncState) {
        return this.BeginGetPorterUsers(callback, asyncState);
    }

    /// <summary>
    /// The user array, or null if the response carries none, becomes the single results entry.
    /// </summary>
    private object[] OnEndGetPorterUsers(System.IAsyncResult result) {
        User[] retVal = this.EndGetPorterUsers(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Raises GetPorterUsersCompleted for attached handlers with the results, error, cancelled flag
    /// and userState.
    /// </summary>
    private void OnGetPorterUsersCompleted(object state) {
        if ((this.GetPorterUsersCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetPorterUsersCompleted(this, new GetPorterUsersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the user list call with a null userState.
    /// </summary>
    public void GetPorterUsersAsync() {
        this.GetPorterUsersAsync(null);
    }

    /// <summary>
    /// Same lazy delegate setup as the other operations; only the argument array differs.
    /// </summary>
    public void GetPorterUsersAsync(object userState) {
        if ((this.onBeginGetPorterUsersDelegate == null)) {
            this.onBeginGetPorterUsersDelegate = new BeginOperationDelegate(this.OnBeginGetPorterUsers);
        }
        if ((this.onEndGetPorterUsersDelegate == null)) {
            this.onEndGetPorterUsersDelegate = new EndOperationDelegate(this.OnEndGetPorterUsers);
        }
        if ((this.onGetPorterUsersCompletedDelegate == null)) {
            this.onGetPorterUsersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPorterUsersCompleted);
        }
        // Passes null instead of an argument array because the begin adapter ignores its inValues.
        base.InvokeAsync(this.onBeginGetPorterUsersDelegate, null, this.onEndGetPorterUsersDelegate, this.onGetPorterUsersCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the request message holding the resource id and the day to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginGetTasksForResourceForDay(GetTasksForResourceForDayRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetTasksForResourceForDay(request, callback, asyncState);
    }

    /// <summary>
    /// Packs both arguments into the request message; dayTime is passed through unchanged, with its
    /// Kind left as the caller set it.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginGetTasksForResourceForDay(long resourceId, System.DateTime dayTime, System.AsyncCallback callback, object asyncState) {
        GetTasksForResourceForDayRequest inValue = new GetTasksForResourceForDayRequest();
        inValue.resourceId = resourceId;
        inValue.dayTime = dayTime;
        return ((IPorterTrackingRestService)(this)).BeginGetTasksForResourceForDay(inValue, callback, asyncState);
    }

    /// <summary>
    /// Returns the full response message for the tasks query.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetTasksForResourceForDayResponse IPorterTrackingRestService.EndGetTasksForResourceForDay(System.IAsyncResult result) {
        return base.Channel.EndGetTasksForResourceForDay(result);
    }

    /// <summary>
    /// Extracts the ArrayOfXElement payload from the response.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private ArrayOfXElement EndGetTasksForResourceForDay(System.IAsyncResult result) {
        GetTasksForResourceForDayResponse retVal = ((IPorterTrackingRestService)(this)).EndGetTasksForResourceForDay(result);
        return retVal.GetTasksForResourceForDayResult;
    }

    /// <summary>
    /// The order of the slots matters: slot 0 must be the long and slot 1 the DateTime. If the
    /// Async method packed them as [dayTime, resourceId], the first unboxing cast would throw
    /// InvalidCastException before any request was sent.
    /// </summary>
    private System.IAsyncResult OnBeginGetTasksForResourceForDay(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        System.DateTime dayTime = ((System.DateTime)(inValues[1]));
        return this.BeginGetTasksForResourceForDay(resourceId, dayTime, callback, asyncState);
    }

    /// <summary>
    /// Wraps the task elements in a one-element results array.
    /// </summary>
    private object[] OnEndGetTasksForResourceForDay(System.IAsyncResult result) {
        ArrayOfXElement retVal = this.EndGetTasksForResourceForDay(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Converts the posted state into GetTasksForResourceForDayCompletedEventArgs for subscribers.
    /// </summary>
    private void OnGetTasksForResourceForDayCompleted(object state) {
        if ((this.GetTasksForResourceForDayCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetTasksForResourceForDayCompleted(this, new GetTasksForResourceForDayCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the tasks query with a null userState.
    /// </summary>
    public void GetTasksForResourceForDayAsync(long resourceId, System.DateTime dayTime) {
        this.GetTasksForResourceForDayAsync(resourceId, dayTime, null);
    }

    /// <summary>
    /// Caches this operation's delegates on first use and starts the call.
    /// </summary>
    public void GetTasksForResourceForDayAsync(long resourceId, System.DateTime dayTime, object userState) {
        if ((this.onBeginGetTasksForResourceForDayDelegate == null)) {
            this.onBeginGetTasksForResourceForDayDelegate = new BeginOperationDelegate(this.OnBeginGetTasksForResourceForDay);
        }
        if ((this.onEndGetTasksForResourceForDayDelegate == null)) {
            this.onEndGetTasksForResourceForDayDelegate = new EndOperationDelegate(this.OnEndGetTasksForResourceForDay);
        }
        if ((this.onGetTasksForResourceForDayCompletedDelegate == null)) {
            this.onGetTasksForResourceForDayCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTasksForResourceForDayCompleted);
        }
        // resourceId goes in slot 0 and dayTime in slot 1, matching the reads in
        // OnBeginGetTasksForResourceForDay.
        base.InvokeAsync(this.onBeginGetTasksForResourceForDayDelegate, new object[] {
                resourceId,
                dayTime}, this.onEndGetTasksForResourceForDayDelegate, this.onGetTasksForResourceForDayCompletedDelegate, userState);
    }

    /// <summary>
    /// Takes a bare long like the status query, with no request message.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginGetDefaultLocationForPorter(long resourceId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDefaultLocationForPorter(resourceId, callback, asyncState);
    }

    /// <summary>
    /// Returns the long reply straight from the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    long IPorterTrackingRestService.EndGetDefaultLocationForPorter(System.IAsyncResult result) {
        return base.Channel.EndGetDefaultLocationForPorter(result);
    }

    /// <summary>
    /// Calls the explicit interface member through the cast because this operation has no private
    /// Begin helper.
    /// </summary>
    private System.IAsyncResult OnBeginGetDefaultLocationForPorter(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        return ((IPorterTrackingRestService)(this)).BeginGetDefaultLocationForPorter(resourceId, callback, asyncState);
    }

    /// <summary>
    /// Boxes the long reply into the results array.
    /// </summary>
    private object[] OnEndGetDefaultLocationForPorter(System.IAsyncResult result) {
        long retVal = ((IPorterTrackingRestService)(this)).EndGetDefaultLocationForPorter(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Raises GetDefaultLocationForPorterCompleted only when a handler is attached.
    /// </summary>
    private void OnGetDefaultLocationForPorterCompleted(object state) {
        if ((this.GetDefaultLocationForPorterCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetDefaultLocationForPorterCompleted(this, new GetDefaultLocationForPorterCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the default-location query with a null userState.
    /// </summary>
    public void GetDefaultLocationForPorterAsync(long resourceId) {
        this.GetDefaultLocationForPorterAsync(resourceId, null);
    }

    /// <summary>
    /// Lazily caches the begin, end and completed delegates, then calls InvokeAsync.
    /// </summary>
    public void GetDefaultLocationForPorterAsync(long resourceId, object userState) {
        if ((this.onBeginGetDefaultLocationForPorterDelegate == null)) {
            this.onBeginGetDefaultLocationForPorterDelegate = new BeginOperationDelegate(this.OnBeginGetDefaultLocationForPorter);
        }
        if ((this.onEndGetDefaultLocationForPorterDelegate == null)) {
            this.onEndGetDefaultLocationForPorterDelegate = new EndOperationDelegate(this.OnEndGetDefaultLocationForPorter);
        }
        if ((this.onGetDefaultLocationForPorterCompletedDelegate == null)) {
            this.onGetDefaultLocationForPorterCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDefaultLocationForPorterCompleted);
        }
        // resourceId is boxed into slot 0 for the begin adapter.
        base.InvokeAsync(this.onBeginGetDefaultLocationForPorterDelegate, new object[] {
                resourceId}, this.onEndGetDefaultLocationForPorterDelegate, this.onGetDefaultLocationForPorterCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the request message that sets the default location.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginSetDefaultLocationForResource(SetDefaultLocationForResourceRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetDefaultLocationForResource(request, callback, asyncState);
    }

    /// <summary>
    /// Copies both ids into the request message's fields of the same names.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginSetDefaultLocationForResource(long resourceId, long defaultLocationId, System.AsyncCallback callback, object asyncState) {
        SetDefaultLocationForResourceRequest inValue = new SetDefaultLocationForResourceRequest();
        inValue.resourceId = resourceId;
        inValue.defaultLocationId = defaultLocationId;
        return ((IPorterTrackingRestService)(this)).BeginSetDefaultLocationForResource(inValue, callback, asyncState);
    }

    /// <summary>
    /// Returns the full response message for the update.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SetDefaultLocationForResourceResponse IPorterTrackingRestService.EndSetDefaultLocationForResource(System.IAsyncResult result) {
        return base.Channel.EndSetDefaultLocationForResource(result);
    }

    /// <summary>
    /// The reply is a byte array taken from the response's result field.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private byte[] EndSetDefaultLocationForResource(System.IAsyncResult result) {
        SetDefaultLocationForResourceResponse retVal = ((IPorterTrackingRestService)(this)).EndSetDefaultLocationForResource(result);
        return retVal.SetDefaultLocationForResourceResult;
    }

    /// <summary>
    /// Both slots hold longs, so a swapped order would not throw. With resourceId 5 and
    /// defaultLocationId 12 packed as [12, 5], the request would silently target resource 12 with
    /// location 5.
    /// </summary>
    private System.IAsyncResult OnBeginSetDefaultLocationForResource(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        long defaultLocationId = ((long)(inValues[1]));
        return this.BeginSetDefaultLocationForResource(resourceId, defaultLocationId, callback, asyncState);
    }

    /// <summary>
    /// Wraps the reply bytes in the results array.
    /// </summary>
    private object[] OnEndSetDefaultLocationForResource(System.IAsyncResult result) {
        byte[] retVal = this.EndSetDefaultLocationForResource(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Forwards the completion to SetDefaultLocationForResourceCompleted subscribers.
    /// </summary>
    private void OnSetDefaultLocationForResourceCompleted(object state) {
        if ((this.SetDefaultLocationForResourceCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.SetDefaultLocationForResourceCompleted(this, new SetDefaultLocationForResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Starts the default-location update with a null userState.
    /// </summary>
    public void SetDefaultLocationForResourceAsync(long resourceId, long defaultLocationId) {
        this.SetDefaultLocationForResourceAsync(resourceId, defaultLocationId, null);
    }

    /// <summary>
    /// Same lazy delegate caching pattern as the other operations here.
    /// </summary>
    public void SetDefaultLocationForResourceAsync(long resourceId, long defaultLocationId, object userState) {
        if ((this.onBeginSetDefaultLocationForResourceDelegate == null)) {
            this.onBeginSetDefaultLocationForResourceDelegate = new BeginOperationDelegate(this.OnBeginSetDefaultLocationForResource);
        }
        if ((this.onEndSetDefaultLocationForResourceDelegate == null)) {
            this.onEndSetDefaultLocationForResourceDelegate = new EndOperationDelegate(this.OnEndSetDefaultLocationForResource);
        }
        if ((this.onSetDefaultLocationForResourceCompletedDelegate == null)) {
            this.onSetDefaultLocationForResourceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetDefaultLocationForResourceCompleted);
        }
        // resourceId goes in slot 0 and defaultLocationId in slot 1; this order must match the
        // reads in OnBeginSetDefaultLocationForResource.
        base.InvokeAsync(this.onBeginSetDefaultLocationForResourceDelegate, new object[] {
                resourceId,
                defaultLocationId}, this.onEndSetDefaultLocationForResourceDelegate, this.onSetDefaultLocationForResourceCompletedDelegate, userState);
    }

    /// <summary>
    /// Forwards the status-change request message to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.IAsyncResult IPorterTrackingRestService.BeginSetStatusForResource(SetStatusForResourceRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetStatusForResource(request, callback, asyncState);
    }

    /// <summary>
    /// timestamp is nullable and is copied into the request as is, so a missing timestamp reaches
    /// the request as null rather than a default date.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private System.IAsyncResult BeginSetStatusForResource(long resourceId, long statusId, System.Nullable<DateTime> timestamp, System.AsyncCallback callback, object asyncState) {
        SetStatusForResourceRequest inValue = new SetStatusForResourceRequest();
        inValue.resourceId = resourceId;
        inValue.statusId = statusId;
        inValue.timestamp = timestamp;
        return ((IPorterTrackingRestService)(this)).BeginSetStatusForResource(inValue, callback, asyncState);
    }

    /// <summary>
    /// Returns the full response message for the status change.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SetStatusForResourceResponse IPorterTrackingRestService.EndSetStatusForResource(System.IAsyncResult result) {
        return base.Channel.EndSetStatusForResource(result);
    }

    /// <summary>
    /// Extracts the byte array payload from the status-change response.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    private byte[] EndSetStatusForResource(System.IAsyncResult result) {
        SetStatusForResourceResponse retVal = ((IPorterTrackingRestService)(this)).EndSetStatusForResource(result);
        return retVal.SetStatusForResourceResult;
    }

    /// <summary>
    /// Reads three positional arguments: two longs and then the optional timestamp.
    /// </summary>
    private System.IAsyncResult OnBeginSetStatusForResource(object[] inValues, System.AsyncCallback callback, object asyncState) {
        long resourceId = ((long)(inValues[0]));
        long statusId = ((long)(inValues[1]));
        // A null in slot 2 unboxes to a Nullable<DateTime> with no value, and a boxed DateTime
        // unboxes to one that has a value; any other type throws.
        System.Nullable<DateTime> timestamp = ((System.Nullable<DateTime>)(inValues[2]));
        return this.BeginSetStatusForResource(resourceId, statusId, timestamp, callback, asyncState);
    }

    /// <summary>
    /// Wraps the reply bytes as the single results entry.
    /// </summary>
    private object[] OnEndSetStatusForResource(System.IAsyncResult result) {
        byte[] retVal = this.EndSetStatusForResource(result);
        return new object[] {
                retVal};
    }

    /// <summary>
    /// Raises SetStatusForResourceCompleted for attached handlers with the posted results, error,
    /// cancelled flag and userState.
    /// </summary>
    private void OnSetStatusForResourceCompleted(object state) {
        if ((this.SetStatusForResourceCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.SetStatusForResourceCompleted(this, new SetStatusForResourceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    /// <summary>
    /// Convenience overload that forwards all three arguments with a null userState.
    /// </summary>
    public void SetStatusForResourceAsync(long resourceId, long statusId, System.Nullable<DateTime> timestamp) {
        this.SetStatusForResourceAsync(resourceId, statusId, timestamp, null);
    }
}
