/*
 * Drives the porter app through scripted device commands for each jobs-screen scenario, then
 * checks both what the screen printed and what the web-service replacement now holds. Each test
 * may reshape the seed, runs a command list through Use or Run, slices the transcript with After
 * and LastScreen, and reads the server back through Jobs, LocationOf or StatusOf. The transcript
 * is a run of chunks split by a newline and "> ", each starting with the echoed command, so After
 * can find the screen that followed a given command. Server checks come after a closing sync and
 * wait, so the device's changes have been sent before they are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace PorterTracking.Tests
{
    /// <summary>
    /// The jobs screen on the device against the replacement: allocations, the active job and the menu, as a
    /// porter uses them. A test that needs other jobs restarts the service on the seed with those jobs changed.
    /// </summary>
    public class JobsScreenTests : Phone
    {
        /// <summary>
        /// Scripts end with "wait 500", Sync, "wait 1500" so queued answers are pushed to the
        /// service before the test reads jobs back from it.
        /// </summary>
        const string Sync = "select toolbar_synch";

        /// <summary>Logs the porter in on the site, then types the commands; the device must not have refused any.</summary>
        string Use(string site, string porter, params string[] commands)
        {
            // LoginAs supplies the login commands, so every script starts from a logged-in jobs
            // screen; those commands include a "wait 1000", which is why tests read the first
            // allocation with After(t, "wait 1000").
            var transcript = Run(site, LoginAs(porter).Concat(commands).ToArray());
            // Both checks cover the whole transcript, so one refused or crashing step anywhere
            // fails the test even when every later assertion would pass.
            Assert.DoesNotContain("!!", transcript);
            Assert.DoesNotContain("CRASH", transcript);
            return transcript;
        }

        /// <summary>What the screen showed after the n-th (from 0) use of the command.</summary>
        static string After(string transcript, string command, int n = 0) =>
            transcript.Split("\n> ").Where(s => s.StartsWith(command + "\n")).ElementAt(n);

        /// <summary>The porter's jobs as the service gives them to the app now (GetTasksForResourceForDay), each row by job id.</summary>
        Dictionary<long, XElement> Jobs(long porter) =>
            Call<GetTasksForResourceForDayCompletedEventArgs>("GetTasksForResourceForDay", porter, DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Utc))
                .Result.Nodes.SelectMany(n => n.Descendants("Table")).ToDictionary(t => (long)t.Element("pkJobTaskId"), t => t);

        /// <summary>
        /// Reads the porter's default location straight from the service, for comparing with the
        /// location chosen on the device.
        /// </summary>
        long LocationOf(long porter) => Call<GetDefaultLocationForPorterCompletedEventArgs>("GetDefaultLocationForPorter", porter).Result;

        /// <summary>
        /// Takes the first allocation through the delay dialog, Collected, handover and comments,
        /// then the second through time spent, signature and delivery, and finally accepts the
        /// stacked pair with one tap before syncing.
        /// </summary>
        [Fact]
        public void AllocatedJobsAreAcceptedStartedCollectedAndCompleted()
        {
            // 1001 has an order number (so a Collected step), needs comments and a handover; 1002 needs time spent,
            // a signature and comments; both are new allocations, then the stacked pair 1003/1004 comes up
            Seed("-1005", "1001 RisOrderNumber=7001 requirePorterJobCompletionComments=true requiresHandoverOption=true",
                 "1002 acceptedTask=false fkTaskStatusId=2 signOffRequired=true requirePorterJobTimeSpent=true requirePorterJobCompletionComments=true");
            // Each "tap buttonSubmitDelay" answers the delay dialog that accepting or starting a
            // job opens; the second is sent after picking reason row 1 and 15 minutes, and the
            // command appears four times, so After needs its index.
            var t = Use("PorterDev", "porter1",
                "tap btnAcceptAllocation", "tap buttonSubmitDelay",
                "tap buttonStartTask", "tap checkBoxDelay", "row 1", "type TaskDelayMinutesEditText 15", "tap buttonSubmitDelay",
                "tap buttonArrived", "tap buttonComplete", "button No", "type editTextComments Ward sister away", "tap buttonDismissComments",
                "type editTextComments Delivered to bay 4", "tap buttonDismissComments",
                "tap btnAcceptAllocation", "tap buttonSubmitDelay", "tap buttonStartTask", "tap buttonSubmitDelay",
                "tap buttonComplete", "type editTextTimeSpentHours 1", "type editTextTimeSpentMinutes 75", "tap buttonSignOffTime",
                "tap signatureImageView", "sign Signature_Pad 10 10 50 40 90 10", "tap buttonDismissSignature", "type acceptedByEditText Sister Jones",
                "tap buttonProcessDelivery", "type editTextComments Oxygen handed over", "tap buttonDismissComments",
                "tap btnAcceptAllocation", "wait 500", Sync, "wait 1500");

            // After keeps only chunks whose first line is exactly the command, so After(t, "tap
            // buttonSubmitDelay", 1) is the screen after the second submit; an index past the last
            // match throws.
            var allocation = After(t, "wait 1000");
            Assert.Contains("cell_actions_name: 5001", allocation);
            // The new allocation rings with the system alarm tone until it is accepted.
            Assert.Contains("ringing: content://settings/system/alarm_alert", allocation);
            Assert.Contains("checkBoxDelay", After(t, "tap btnAcceptAllocation"));
            var accepted = After(t, "tap buttonSubmitDelay");
            // Sending the delay dialog after accepting stops the ringing.
            Assert.Contains("* sound stops", accepted);
            Assert.Contains("buttonStartTask (Start)", accepted);
            // Ticking the delay box opens the reason list before any minutes can be typed.
            Assert.Contains("ItemSelectionViewTitle: Select a delay reason", After(t, "tap checkBoxDelay"));
            // Because 1001 carries an order number, the second submit shows a Collected step ahead
            // of Complete.
            Assert.Contains("buttonArrived (COLLECTED)", After(t, "tap buttonSubmitDelay", 1));
            Assert.Contains("buttonComplete (Complete)", After(t, "tap buttonArrived"));
            // 1001 asks for a handover answer first; answering No opens a comments box for the
            // reason, and the next dismiss brings up the completion comments.
            Assert.Contains("Handover completed?", After(t, "tap buttonComplete"));
            Assert.Contains("Enter job completion comments", After(t, "tap buttonDismissComments"));
            // With 1001 done, the next allocation is on screen.
            Assert.Contains("cell_actions_name: 5002", After(t, "tap buttonDismissComments", 1));
            Assert.Contains("editTextTimeSpentMinutes: [59]", After(t, "type editTextTimeSpentMinutes 75"));   // clamped to 0-59
            // Signing off the time spent moves 1002 to the delivery step, where the signature and
            // the receiver's name are taken.
            Assert.Contains("buttonProcessDelivery (Process delivery)", After(t, "tap buttonSignOffTime"));
            // The captured signature shows as a bitmap once the pad is dismissed.
            Assert.Contains("signatureImageView <bitmap", After(t, "tap buttonDismissSignature"));
            // The third comments dismiss closes 1002's handover note, after which the stacked pair
            // comes up.
            Assert.Contains("Stacked Job: Bloods, bay 1", After(t, "tap buttonDismissComments", 2));
            var stacked = LastScreen(t);
            Assert.Contains("lblHeaderText: Stacked Job", stacked);
            // Splitting on the status text and subtracting one counts its occurrences: two rows
            // give three pieces, so 2.
            Assert.Equal(2, stacked.Split("text_status: Not Started").Length - 1);
            // Read only after the closing sync, so the completed 1001 and 1002 have already left
            // the porter's list while the stacked pair remains.
            var jobs = Jobs(1);
            Assert.DoesNotContain(1001, jobs.Keys);
            Assert.DoesNotContain(1002, jobs.Keys);
            // The single accept tap marks both stacked jobs accepted on the server; a missing key
            // here throws rather than failing an assertion.
            Assert.All(new[] { jobs[1003], jobs[1004] }, j => Assert.Equal("true", (string)j.Element("acceptedTask")));
        }

        /// <summary>
        /// Accepting with a delay reason and ten minutes must leave the job accepted and in the
        /// delayed status on the server.
        /// </summary>
        [Fact]
        public void AllocationAcceptedWithADelayIsDelayedOnTheServer()
        {
            // A leading minus in a Seed argument removes that job from the seed; the job accepted
            // here is 1001.
            Seed("-1002", "-1005");
            var t = Use("PorterDev", "porter1",
                "tap btnAcceptAllocation", "tap checkBoxDelay", "row 0", "type TaskDelayMinutesEditText 10", "tap buttonSubmitDelay", "wait 500", Sync, "wait 1500");

            // After the sync the accepted job waits to be started.
            Assert.Contains("buttonStartTask (Start)", LastScreen(t));
            var job = Jobs(1)[1001];
            // Comparing a tuple checks both fields in one assertion and reports both values on
            // failure.
            Assert.Equal(("true", "4"), ((string)job.Element("acceptedTask"), (string)job.Element("fkTaskStatusId")));   // 4: Delayed
        }

        /// <summary>
        /// Each allocation is switched or rejected in turn until none is left, and the porter then
        /// picks the scheduled job by hand.
        /// </summary>
        [Fact]
        public void SwitchedAndRejectedAllocationsLeaveThePorterWhoThenChoosesTheScheduledJob()
        {
            // 1002 is turned into an unaccepted allocation too, so the switch list can offer it.
            Seed("-1005", "1002 acceptedTask=false fkTaskStatusId=2");
            var t = Use("PorterDev", "porter1",
                // each answer is synced at once; the porter lets the screen settle before the next one
                "tap btnSwitchAllocation", "row 0", "tap ButtonChose", "wait 1500",
                "tap btnRejectAllocation", "row 2", "tap ButtonChose", "type inputCommentReason Wrong ward", "tap btnConfirmAllocationCustomReason", "wait 1500",
                "tap btnRejectAllocation", "row 0", "tap ButtonChose", "wait 1500",
                "tap btnRejectAllocation", "row 1", "tap ButtonChose", "wait 1500",
                "tap jobawaitingallocation_choosetaskbutton", "row 0", "tap ButtonChose", "wait 500", Sync, "wait 1500");

            Assert.Contains("cell_actions_name: 5001", After(t, "wait 1000"));
            // The switch dialog lists the other jobs the porter could take instead.
            var choice = After(t, "tap btnSwitchAllocation");
            Assert.Contains("Task Number: 5002", choice);
            Assert.Contains("Task Number: 5006", choice);
            // Switching to row 0 puts 5002 on screen as the current allocation.
            Assert.Contains("cell_actions_name: 5002", After(t, "tap ButtonChose"));
            Assert.Contains("inputCommentReason: [] (Enter reject reason)", After(t, "tap ButtonChose", 1));   // "Other" takes a text
            // Once the typed reason is confirmed, the screen shows 5001 again.
            Assert.Contains("cell_actions_name: 5001", After(t, "tap btnConfirmAllocationCustomReason"));
            // Later rejections are read by the index of ButtonChose: the third choice brings up
            // the stacked pair, the fourth leaves the porter awaiting allocation with a
            // choose-task button, and the fifth is the manual pick.
            Assert.Contains("Stacked Job: Bloods, bay 1", After(t, "tap ButtonChose", 2));
            Assert.Contains("jobawaitingallocation_choosetaskbutton (Choose task)", After(t, "tap ButtonChose", 3));
            Assert.Contains("The order number is: 501", After(t, "tap ButtonChose", 4));
            Assert.Contains("The order number is: 501", LastScreen(t));
            var jobs = Jobs(1);
            // Assert.Equal on the key sequence passes only when 1006 is the single job left.
            Assert.Equal(new long[] { 1006 }, jobs.Keys);
            // The server records that this job was chosen by hand rather than allocated.
            Assert.Equal("true", (string)jobs[1006].Element("SelectedManually"));
        }

        /// <summary>
        /// The security round's checklist can't be completed until every checkpoint is answered,
        /// and each scan must match its checkpoint's location.
        /// </summary>
        [Fact]
        public void SecurityRoundIsCompletedThroughItsChecklistWithTheScanner()
        {
            // Dropping 1001 and 1002 makes the security round the active job.
            Seed("-1001", "-1002");
            // Row 2 then row 0 opens a checkpoint's scan option; "answer allow" grants the camera,
            // a bare "answer" cancels the scanner, "button OK" dismisses the mismatch message, and
            // the final "row 1" steps answer the last checkpoint as not OK, which asks for a
            // comment.
            var t = Use("PorterDev", "porter1",
                "tap buttonStartTask", "tap buttonSubmitDelay",
                "row 2", "row 0", "answer allow", "row 2", "row 0", "answer",
                "row 2", "row 0", "answer {\"LocationID\":11,\"LocationType\":1}", "button OK",
                "row 2", "row 0", "answer {\"LocationID\":13,\"LocationType\":2}", "row 0", "row 0", "answer {\"LocationID\":10,\"LocationType\":1}",
                "row 1", "row 1", "type editTextComments Door jammed", "tap buttonDismissComments", "tap buttonComplete", "wait 500");

            // Starting opens the checklist with Complete disabled while checkpoints are still
            // open.
            Assert.Contains("buttonComplete (Complete) (disabled)", After(t, "tap buttonSubmitDelay"));
            Assert.Contains("Scan QR Code", After(t, "row 2"));
            // The first scan asks for the camera permission; the second, once it is granted, opens
            // the scanner itself.
            Assert.Contains("system screen: permission android.permission.CAMERA", After(t, "row 0"));
            Assert.Contains("system screen: barcode scanner", After(t, "row 0", 1));
            Assert.DoesNotContain("system screen", After(t, "answer"));   // cancelled: nothing changes
            // A code for another location is refused with a message and marks nothing.
            Assert.Contains("QR code doesnt match the current location.", After(t, "answer {\"LocationID\":11,\"LocationType\":1}"));
            // two scans back to back: each marks its checkpoint
            Assert.Equal(1, After(t, "answer {\"LocationID\":13,\"LocationType\":2}").Split("<Cp_Ok>").Length - 1);
            // Counting the OK marker after each scan gives one, then two checkpoints passed.
            Assert.Equal(2, After(t, "answer {\"LocationID\":10,\"LocationType\":1}").Split("<Cp_Ok>").Length - 1);
            var allAnswered = After(t, "tap buttonDismissComments");
            Assert.Contains("imageView <Cp_NOK>", allAnswered);
            // The newline right after the label shows the button is no longer followed by
            // "(disabled)".
            Assert.Contains("buttonComplete (Complete)\n", allAnswered);
            Assert.Contains("Stacked Job: Bloods, bay 1", LastScreen(t));
            // Completing the round removes 1005 from porter1's list on the server.
            Assert.DoesNotContain(1005, Jobs(1).Keys);
        }

        [Fact]
        public void ScheduledJobIsRejectedFromItsRowOnTheScheduledTab()
        {
            // "tapin 0" taps the named control inside row 0, here the reject button of the first
            // scheduled job.
            var t = Use("PorterDev", "porter1", "tab 1", "tapin 0 ScheduledTasks_reject", "row 0", "tap ButtonChose", "wait 1500");

            Assert.Contains("ScheduledTasks_reject: Reject", After(t, "tab 1"));
            // Rejecting with reason row 0 takes 1001 off porter1's list on the server.
            Assert.DoesNotContain(1001, Jobs(1).Keys);
        }

        /// <summary>
        /// porter1 releases itself from a job it only helps on, starts the next one and asks for
        /// another porter, calls the booker, then cancels that job.
        /// </summary>
        [Fact]
        public void PortersAreReleasedAndRequestedTheBookerCalledAndTheJobCancelled()
        {
            // porter1 helps on 1001 (not its primary porter); 1002 allows a second porter and cancelling
            Seed("1001 acceptedTask=true fkTaskStatusId=3 JobStarted=true primary=false", "1002 allowRequestPorter=true allowsCancellation=true");
            // Each "button OK" confirms a dialog, and After counts them by index: the third is the
            // cancel confirmation.
            var t = Use("PorterDev", "porter1",
                "tap buttonDeallocatePorter", "button OK", "wait 500",
                "tap buttonStartTask", "tap buttonSubmitDelay", "tap buttonRequestPorter", "button OK", "wait 500",
                "tap buttonCall", "back", "tap buttonCancelJob", "button OK", "row 1", "tap ButtonChose", "wait 500", Sync, "wait 1500");

            // At login porter1 only helps on 1001, so it may deallocate but is given no Complete
            // button.
            var helping = After(t, "wait 1000");
            Assert.Contains("buttonDeallocatePorter (Deallocate)", helping);
            Assert.DoesNotContain("buttonComplete", helping);
            Assert.Contains("This action will release you", After(t, "tap buttonDeallocatePorter"));
            // The screen after the release shows 1002 as the next job.
            Assert.Contains("Oxygen to Ward A", After(t, "wait 500"));
            Assert.Contains("buttonRequestPorter (Request porter)", After(t, "tap buttonSubmitDelay"));
            // Once the request is made, the screen after the second "wait 500" no longer offers
            // it.
            Assert.DoesNotContain("buttonRequestPorter", After(t, "wait 500", 1));
            // Call launches the phone's dialler, and "back" returns to the app.
            Assert.Contains("* start android.intent.action.DIAL", After(t, "tap buttonCall"));
            Assert.Contains("Select a cancel reason", After(t, "button OK", 2));
            Assert.Contains("Main Entrance", LastScreen(t));   // 1005, the security round, is next
            // Both the released job and the cancelled one are gone from porter1's server list.
            var jobs = Jobs(1);
            Assert.DoesNotContain(1001, jobs.Keys);
            Assert.DoesNotContain(1002, jobs.Keys);
            // the second porter: porter2, the one available
            Assert.Contains(Jobs(2).Values, j => (string)j.Element("isAdditionalPorter") == "true" && (string)j.Element("taskDescription") == "Oxygen to Ward A");
        }

        /// <summary>
        /// Putting the active job on hold frees the porter, the On Hold tab resumes it, and
        /// postponing it with a reason and a comment empties the porter's list.
        /// </summary>
        [Fact]
        public void JobPutOnHoldIsResumedFromTheOnHoldTabThenPostponed()
        {
            // ElriZos has on-hold (concurrent tasks) and postpone; porter1 keeps only 1002
            Seed("-1001", "-1003", "-1004", "-1005", "-1006");
            // The "wait 300" after confirming the hold gives the screen time to show the counts
            // that After then reads.
            var t = Use("ElriZos", "porter1",
                "tap buttonStartTask", "tap buttonSubmitDelay", "tap buttonSetOnHoldTask", "button OK", "wait 300",
                "tab 1", "tapin 0 ResumeTask", "button OK", "tab 0",
                "tap buttonPostponeJob", "button OK", "row 0", "tap ButtonChose", "type editTextComments Patient in theatre", "tap buttonDismissComments",
                "wait 500", Sync, "wait 1500");

            // While the job is held the porter awaits allocation and the On Hold tab counts one
            // job.
            var onHold = After(t, "wait 300");
            Assert.Contains("On Hold (1)", onHold);
            Assert.Contains("Awaiting job allocation", onHold);
            // The On Hold tab lists the held task, with its resume control in row 0.
            Assert.Contains("Task Number: 5002", After(t, "tab 1"));
            // Back on tab 0 after resuming, the hold count is zero and the job is active again
            // with Complete.
            var resumed = After(t, "tab 0");
            Assert.Contains("On Hold (0)", resumed);
            Assert.Contains("buttonComplete (Complete)", resumed);
            // The third confirmation, the one for postponing, opens the reason list.
            Assert.Contains("Select a postpone reason", After(t, "button OK", 2));
            Assert.Contains("Awaiting job allocation", After(t, "tap buttonDismissComments"));
            Assert.Contains("Awaiting job allocation", LastScreen(t));
            // The postponed job leaves the porter with no jobs at all on the server.
            Assert.Empty(Jobs(1));
        }

        [Fact]
        public void StatusAndLocationChosenFromTheMenuReachTheServer()
        {
            // The named values are what the service must return for porter3's status and location
            // after the two choices.
            const long OnTask = 3, XRay = 12;
            // Both choices end with "tap ButtonChose", so the first one's screen shows the new
            // status.
            var t = Use("PorterDev", "porter3",
                "tap porter_status_layout", "row 1", "tap ButtonChose", "select toolbar_location", "row 2", "tap ButtonChose", "wait 1000");

            // The status list offered to the porter has no Offline entry.
            Assert.DoesNotContain("textView: Offline", After(t, "tap porter_status_layout"));
            Assert.Contains("TxtStatus: On Task", After(t, "tap ButtonChose"));
            Assert.Contains("Select your Location", After(t, "select toolbar_location"));
            Assert.Contains("TxtLocationName: X-Ray", LastScreen(t));
            // StatusOf and LocationOf read porter3 back from the service after the final wait.
            Assert.Equal(OnTask, StatusOf(3));
            Assert.Equal(XRay, LocationOf(3));
        }

        [Fact]
        public void SignOffMadeWhileOfflineIsSentOnTheNextSync()
        {
            // porter1 helps on 1002, under way, and signs off the time spent; meanwhile the help desk takes 1006 away
            Seed("1002 fkTaskStatusId=3 JobStarted=true primary=false requirePorterJobTimeSpent=true");
            // Run is used instead of Use because the script includes an Action that calls the
            // service mid-run, which Use's string-only commands can't hold.
            var t = Run("PorterDev", LoginAsPorter1,
                "online off", "wait 5500", "tap buttonSignOffTime", "type editTextTimeSpentHours 0", "type editTextTimeSpentMinutes 45",
                "tap buttonSignOffTime", "wait 500", (Action)(() => Call<DeallocatePorterCompletedEventArgs>("DeallocatePorter", 1L, 1006L)),
                "online on", "wait 6000", "wait 1500");

            // Only refusals are checked here, across the whole transcript.
            Assert.DoesNotContain("!!", t);
            // After 5.5 seconds offline, the connectivity item shows its no-signal icon.
            Assert.Contains("toolbar_connectivity \"Connectivity\" <nosign1>", After(t, "wait 5500"));
            // The second sign-off tap saves the time while offline and takes 5002 off the screen
            // at once.
            Assert.DoesNotContain("5002", After(t, "tap buttonSignOffTime", 1));
            // Before reconnecting, the scheduled tab still counts two jobs, because the service's
            // removal of 1006 has not been seen yet.
            Assert.Contains("Scheduled (2)", After(t, "wait 500"));
            // the sync that sends the sign-off brings today's jobs too
            Assert.DoesNotContain("<nosign1>", LastScreen(t));
            // Once the sync is done, the job taken away on the server drops the count to one.
            Assert.Contains("Scheduled (1)", LastScreen(t));
            // The offline sign-off reached the server, which no longer lists 1002 for porter1.
            Assert.DoesNotContain(1002, Jobs(1).Keys);
        }
    }
}
