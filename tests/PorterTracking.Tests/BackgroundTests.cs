/*
 * Each test drives the device with a command script, may change the server's state in process
 * through PorterService, and then checks the printed transcript and the service's stored values.
 * The device echoes each command as "> " plus the command, so Part can split the transcript into
 * one slice per command, holding the screen and the "* " event lines printed after it. Do builds a
 * request wrapper the same way a SOAP body would arrive: an element named after the operation,
 * with one child per argument.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Extensions.DependencyInjection;
using PorterTrackingService;
using Xunit;

namespace PorterTracking.Tests
{
    /// <summary>
    /// The background sync service, the boot receiver and the Firebase services, on the device against the
    /// replacement. `wait MS` lets that much time pass for the app's timers (sync every 3 minutes, breaks of 10
    /// and 30 minutes).
    /// </summary>
    public class BackgroundTests : Phone
    {
        /// <summary>
        /// Status ids that the tests pass to SetStatusForResource and compare with StatusOf.
        /// </summary>
        const long Available = 1, Offline = 2;

        /// <summary>
        /// Build registers the same PorterService instance that answers the device as a singleton,
        /// so changes and reads here act on the live state the app syncs with.
        /// </summary>
        PorterService Desk => Server.Services.GetRequiredService<PorterService>();

        /// <summary>A change the help desk makes on the server: an operation with its arguments.</summary>
        void Do(string op, params (string name, object value)[] args) =>
            Desk.Invoke(op, new XElement(op, args.Select(a => new XElement(a.name, a.value))));

        /// <summary>What the device printed from the first command starting with `from` up to the one starting with `to`.</summary>
        static string Part(string transcript, string from, string to = null)
        {
            // Example: "start\n> tap a\nS1\n> wait 5\nS2\n> back\nS3" splits into ["start", "tap
            // a\nS1", "wait 5\nS2", "back\nS3"].
            var parts = transcript.Split("\n> ").ToList();
            // This is a prefix match on the first occurrence only, so a command given twice in a
            // script is found at its first use.
            int i = parts.FindIndex(p => p.StartsWith(from));
            // The search for `to` starts at i, so it finds the first matching command after
            // `from`. If `from` matched nothing, i is -1 and this call throws.
            int j = to == null ? parts.Count : parts.FindIndex(i, p => p.StartsWith(to));
            // With from "wait 5" and to "back", i=2 and j=3, so one piece, "wait 5\nS2", is
            // rejoined. If `to` is not found, or is not given, the slice runs to the end of the
            // transcript.
            return string.Join("\n> ", parts.Skip(i).Take((j < 0 ? parts.Count : j) - i));
        }

        [Fact]
        public void TheSyncEveryThreeMinutesBringsANewJobThatRingsAndVibratesUntilAccepted()
        {
            // The vibrate checkbox is ticked in settings before porter3 logs in, so the ringing
            // checks below can expect vibration.
            var t = Run("PorterDev", new[]
                {
                    "tap loginButton", "answer allow",
                    "select menu_settings", "row 0", "tap vibrateOnTaskAlocationCheckBox", "tap SoundConfigCancelButton", "row 4",
                    "type usernameText porter3", "type passwordText porter3", "tap loginButton", "waitfor == DynamicJobsActivity", "wait 1000",
                },
                () =>
                {
                    // porter2 goes off, so a second porter asked for on job 1001 is porter3, the only one available
                    Do("SetStatusForResource", ("resourceId", 2), ("statusId", Offline));
                    // Porter2 has been set Offline, so porter3 is the only available porter left
                    // for this request.
                    Do("RequestAdditionalPorter", ("resourceId", 1), ("taskId", 1001));
                },
                "wait 170000", "wait 10000", "waitfor ringing:", "wait 3000", "tap btnAcceptAllocation", "tap buttonSubmitDelay", "wait 4000");

            // The device clock has advanced 170000 ms, just under the three-minute (180000 ms)
            // sync. This slice must still show no new job; the 10000 ms wait that follows crosses
            // the sync.
            var beforeSync = Part(t, "wait 170000", "wait 10000");
            Assert.Contains("Awaiting job allocation", beforeSync);
            Assert.DoesNotContain("sound plays", beforeSync);
            var ringing = Part(t, "wait 10000", "tap btnAcceptAllocation");
            Assert.Contains("foreground notification #1 Help Desk: New Job is available.", ringing);
            Assert.Contains("* sound plays content://settings/system/alarm_alert", ringing);
            Assert.Contains("* vibrates 1000 ms", ringing);
            Assert.Contains("btnAcceptAllocation (Accept)", ringing);
            // This slice has no end command, so it covers everything from the accept to the end of
            // the transcript.
            Assert.Contains("* sound stops", Part(t, "tap btnAcceptAllocation"));
            Assert.DoesNotContain("ringing:", LastScreen(t));
            Assert.DoesNotContain("vibrates", LastScreen(t));
            Assert.DoesNotContain("!!", t);
        }

        [Fact]
        public void LogoutStopsTheServiceAndItsNotification()
        {
            // The final 180000 ms wait is one full sync interval, so a service still running would
            // post its notification again before the last screen.
            var t = Run("PorterDev", LoginAsPorter1.Concat(new[] { "up", "button OK", "waitfor == LoginActivity", "wait 1000", "wait 180000" }).ToArray());

            Assert.Contains("notification #1: Help Desk: Help Desk running", Part(t, "up"));
            Assert.Contains("* wake lock PartialWakeLockTag released", Part(t, "button OK"));
            // stopped: no notification left, and none posted by a sync three minutes later
            Assert.DoesNotContain("notification #1", LastScreen(t));
            // Logging out leaves porter 1 Offline in the service's state.
            Assert.Equal(Offline, StatusOf(1));
        }

        [Fact]
        public void ComfortAndMealBreaksEndByThemselvesAndThePorterIsAvailableAgain()
        {
            // 580000 + 20000 ms is exactly the 10-minute comfort break. Splitting the wait lets
            // the first slice show the break still running; the same applies to the meal break,
            // with 1780000 ms before the 30-minute mark and 30000 ms after it.
            var t = Run("PorterDev", LoginAsPorter1.Concat(new[]
            {
                "tap porter_status_layout", "row 3", "tap ButtonChose", "button OK", "wait 580000", "wait 20000", "waitfor TxtStatus: Available",
                "tap porter_status_layout", "row 2", "tap ButtonChose", "button OK", "wait 1780000", "wait 30000", "waitfor TxtStatus: Available",
            }).ToArray());

            Assert.Contains("Comfort break duration is 10 minutes.", Part(t, "tap ButtonChose"));
            Assert.Contains("TxtStatus: Comfort Break", Part(t, "wait 580000", "wait 20000"));
            Assert.Contains("Meal break duration is 30 minutes.", Part(t, "row 2"));
            Assert.Contains("TxtStatus: Meal Break", Part(t, "wait 1780000", "wait 30000"));
            Assert.Contains("TxtStatus: Available", LastScreen(t));
            Assert.DoesNotContain("!!", t);
            Assert.Equal(Available, StatusOf(1));

            // HelpDeskDemo limits meal breaks: the help desk approves the request, and the approved break ends too
            t = Run("HelpDeskDemo", LoginAs("porter3").Concat(new[]
            {
                "tap porter_status_layout", "row 2", "tap ButtonChose", "tap button_done", "waitfor Meal Break approved", "tap button_cancel",
                "wait 1795000", "wait 10000", "waitfor TxtStatus: Available",
            }).ToArray());

            // 1795000 ms leaves the approved meal break just short of 30 minutes, and the
            // following 10000 ms passes its end.
            Assert.Contains("TxtStatus: Meal Break", Part(t, "tap button_cancel", "wait 10000"));
            Assert.Contains("TxtStatus: Available", LastScreen(t));
            Assert.DoesNotContain("!!", t);
            Assert.Equal(Available, StatusOf(3));
        }

        [Fact]
        public void TheBootBroadcastOpensTheLoginScreen()
        {
            // every site's flags (AppConfig.GetCurrentBuildFlags) hold AutostartAppOnBoot
            var t = Run("PorterDev", "back", "boot");

            // "back" from the first screen leaves no activity open, so the login screen that
            // follows can only come from the boot broadcast.
            Assert.Contains("(no activity: the app is in the background)", Part(t, "back", "boot"));
            var screen = LastScreen(t);
            Assert.Contains("* broadcast android.intent.action.BOOT_COMPLETED -> BootComplete", screen);
            Assert.Contains("== LoginActivity", screen);
            Assert.Contains("loginButton (Login)", screen);
        }

        /// <summary>After login the help desk writes to the porter and takes job 5002 (the current one) away.</summary>
        string PushAfterChanges(string site, params string[] then) => Run(site, LoginAsPorter1, () =>
        {
            Do("SendInternalMessage", ("ticketGuid", Guid.NewGuid()), ("resourceId", 1), ("message", "Please call the desk"));
            Do("DeallocatePorter", ("resourceId", 1), ("taskId", 1002));
        }, then);

        [Fact]
        public void APorterTrackingMessagePushFetchesOnlyTheMessagesAnyOtherPushRunsAFullSync()
        {
            // ElriZos uses porter messages
            var t = PushAfterChanges("ElriZos", "push appname=PorterTrackingMessage", "wait 1000", "push from=helpdesk", "wait 1000");

            // This slice covers the message-only push up to the generic push.
            var messagesOnly = Part(t, "push appname", "push from");
            Assert.Contains("Messages (2)", messagesOnly);
            Assert.Contains("Oxygen to Ward A", messagesOnly);
            // The last screen comes after the generic push and its full sync, and it no longer
            // shows this text.
            Assert.DoesNotContain("Oxygen to Ward A", LastScreen(t));
            Assert.Contains("Help Desk: New Job is available.", Part(t, "push from"));
        }

        [Fact]
        public void WithoutPorterMessagesEveryPushRunsAFullSync()
        {
            var t = PushAfterChanges("PorterDev", "push appname=PorterTrackingMessage", "wait 1000");

            Assert.DoesNotContain("Oxygen to Ward A", LastScreen(t));
        }

        [Fact]
        public void ANewPushTokenIsSentToTheServer()
        {
            Run("PorterDev", LoginAsPorter1.Append("token tok-42").Append("wait 1000").ToArray());

            // PorterValue reads the token the service stored for porter 1.
            Assert.Equal("tok-42", Desk.PorterValue(1, "fmcToken"));
        }
    }
}
