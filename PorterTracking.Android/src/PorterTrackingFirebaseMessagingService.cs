/*
 * Handles Firebase push messages on Android by logging the sender and any notification body, then
 * either fetching internal porter messages or running a full porter sync. The fetch runs only when
 * the porter-messages flag is set and the payload's "appname" is "PorterTrackingMessage". Every
 * other message falls through to the full sync, including one whose handling threw.
 */
using System;
using Android.App;
using Android.Util;
using Firebase.Messaging;
using PorterTracking.Core;
using static PorterTracking.Core.AppConfig;

namespace PorterTracking.Android
{
	/// <summary>
	/// The IntentFilter on the messaging event action routes Firebase messages to this service.
	/// </summary>
	[Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    class PorterTrackingFirebaseMessagingService : FirebaseMessagingService
    {
        public const string TAG = "PorterTrackingFirebaseMessagingService";

        public override void OnMessageReceived(RemoteMessage message)
        {
            base.OnMessageReceived(message);
            bool hasConnection = false;
            try
            {
                LoggingHelper.Log($"New Message Received From: {message.From}", LoggingHelper.Type.Info);
                var notification = message.GetNotification();
                if (notification != null)
                {
                    LoggingHelper.Log($"Notification Message Body: {notification.Body}", LoggingHelper.Type.Info);
                }
                try
                {
                    if (AppFlags.HasFlag(PorterTrackingFlags.UsePorterMessages))
                    {
                        // Payloads without "appname" skip the lookup below and end in the full
                        // sync.
                        bool hasData = message.Data != null && message.Data.ContainsKey("appname");
                        if (hasData)
                        {
                            string appname = message.Data["appname"];
                            if (appname == "PorterTrackingMessage")
                            {
                                hasConnection = DataManager.Instance.HasConnectivity();
                                var userId = DataManager.Instance.Session.pkUserId;
                                DataManager.Instance.mSynch.GetInternalMessagesForPorter_Async(hasConnection, userId);
                                // Returning here skips the full sync, so a porter message triggers
                                // only the message fetch.
                                return;
                            }
                        }
                    }
                }
                catch (Exception exx)
                {
                    LoggingHelper.Log(exx, LoggingHelper.Type.Exception);
                }

            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            // Connectivity is read again because the early-return path is the only one that sets
            // it.
            hasConnection = DataManager.Instance.HasConnectivity();
            DataManager.Instance.InvokePorterSynch(hasConnection, true);
        }
    }
}
