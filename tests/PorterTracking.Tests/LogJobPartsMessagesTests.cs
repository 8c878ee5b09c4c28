/*
 * Exercises logging a job, ordering parts, messaging and the login settings on the device against
 * the web-service replacement, reading the results from the screen transcript and from service
 * calls. Scripts are built by joining login commands, fixed steps and AddPart's parts-dialog
 * sequence, and some include Actions that call the service between device steps to change data
 * under the app. After here matches a command prefix and returns only the first matching screen,
 * so a test that needs a later occurrence slices the transcript itself. TasksOnServer and
 * StockOnServer read server state back, as raw text or as a stock figure, once the device steps
 * are done.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace PorterTracking.Tests
{
    /// <summary>
    /// Logging a job, requesting parts, the Messages tab and the login screen's settings, used from the device
    /// against the web-service replacement. ElriZos offers parts requests (with postponing) and messages.
    /// </summary>
    public class LogJobPartsMessagesTests : Phone
    {
        /// <summary>
        /// The site for every test except the two settings tests, which choose their own at the
        /// start.
        /// </summary>
        const string Site = "ElriZos";

        /// <summary>Picks a part from the parts dialog by searching for it, checks the quantity and adds it.</summary>
        static string[] AddPart(string search, int quantity, string availability) => new[]
        {
            "row 0", "type searchview_parts " + search, "row 0", "tap button_chooose",
            "type QuantityEditText " + quantity, "tap CheckAvailability", "waitfor ServerResponseTextView: " + availability, "tap Add",
        };

        /// <summary>
        /// Joins the raw result nodes into one string, so tests can search for an element together
        /// with its value, such as the order id.
        /// </summary>
        string TasksOnServer(long porter) => string.Concat(Call<GetTasksForResourceForDayCompletedEventArgs>("GetTasksForResourceForDay",
            porter, DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Utc)).Result.Nodes);

        /// <summary>
        /// Asks the service for a part's stock, passing zero as the second argument.
        /// </summary>
        decimal StockOnServer(long part) => Call<CheckPartAvailabilityCompletedEventArgs>("CheckPartAvailability", part, 0L).Result;

        /// <summary>The screen printed after the first command that starts with `command`.</summary>
        static string After(string transcript, string command) => transcript.Split("\n> ").First(s => s.StartsWith(command));

        /// <summary>
        /// The logged job must reach porter3 as a new allocation with everything typed on the form.
        /// </summary>
        [Fact]
        public void PorterLogsAJobThatArrivesOnTheNextSync()
        {
            // Captured once, so the date picked on the device and the date expected on screen are
            // the same day.
            var today = DateTime.Today;
            // The picker is given the month counted from zero, hence today.Month - 1; the first
            // confirm, with Comments empty, is refused before the description is typed.
            var transcript = Run(Site, LoginAs("porter3").Concat(new[]
            {
                "tap jobawaitingallocation_logjob",
                "tapin 0 image_selectoption", "row 1", "tap ButtonChose",     // Job Type: Equipment delivery
                "tapin 1 text_selectoption", "row 2", "tap ButtonChose",      // Start Location: X-Ray
                "tapin 2 image_selectoption", "row 3", "tap ButtonChose",     // End Location: Pharmacy
                "tapin 3 image_calendar", $"picker {today.Year} {today.Month - 1} {today.Day}", "button OK", "picker 7 30", "button OK",
                "typein 4 edit_messageinput 01632960123",
                "tap confirmButton", "button OK",                              // Comments left empty
                "typein 5 edit_messageinput Two oxygen cylinders",
                "tap confirmButton", "tap submitButton", "waitfor Job created successfully.", "tap doneButton",
                "select toolbar_synch", "waitfor logged from device",
            }).ToArray());

            // After returns the first confirm, the one refused for an empty field.
            Assert.Contains("Please fill all items.", After(transcript, "tap confirmButton"));
            // The chosen date and 7:30 show on the form before the phone number is typed.
            Assert.Contains("text_datetime: " + today.ToString("dd MMMM yyyy") + " 07:30 AM", After(transcript, "typein 4"));
            Assert.Contains("responseTextView: Job created successfully.", After(transcript, "waitfor Job created"));
            // After the sync, porter3 receives the logged job as a new allocation showing its
            // locations, time and description.
            var screen = LastScreen(transcript);
            Assert.Contains("Equipment delivery (logged from device)", screen);
            Assert.Contains("cell_actions_name: X-Ray", screen);
            Assert.Contains("cell_actions_name: Pharmacy", screen);
            Assert.Contains("7:30:00", screen);
            Assert.Contains("Two oxygen cylinders", screen);
            Assert.Contains("btnAcceptAllocation (Accept)", screen);
            // The booker's phone number typed on the form is stored on the server's job.
            Assert.Contains("<bookerPhoneNumber>01632960123</bookerPhoneNumber>", TasksOnServer(3));
        }

        /// <summary>
        /// Covers refused quantities, an ad hoc item and an edit before the order is signed off and
        /// submitted.
        /// </summary>
        [Fact]
        public void PorterOrdersPartsAndAnAdHocItemForTheActiveJob()
        {
            // 1002 needs the time spent, asked for before the order is sent; quantities that are not numbers are refused
            Seed("1002 requirePorterJobTimeSpent=true");
            // AddPart skips its first four steps because the part is already chosen when the
            // refused quantity is corrected; the ad hoc item's word quantity and the edited zero
            // are each refused and then retyped.
            var transcript = Run(Site, LoginAsPorter1.Concat(new[]
            {
                "tap buttonRequestParts", "row 0", "type searchview_parts oxy", "row 0", "tap button_chooose",
                "type QuantityEditText .", "tap CheckAvailability", "button OK",
            }).Concat(AddPart("oxy", 1, "Available").Skip(4)).Concat(new[]
            {
                "row 0", "row 0", "type RequestPartsAdhoc_Description Spare mask", "type RequestPartsAdhoc_Quantity two", "tap button_ok", "button OK",
                "type RequestPartsAdhoc_Quantity 2", "tap button_ok",
                "tapin 2 bttn_editpart", "type QuantityEditText 0", "tap Add", "button OK", "type QuantityEditText 2", "tap Add",
                "tap JobTaskRecordsActivity_ConfirmBtn", "type orderSignoff_time_hours_edit_text 1", "type orderSignoff_time_minutes_edit_text 30", "tap orderSignoff_save_btn",
                "tap orderPartsResult_Submit_btn", "waitfor The order number is", "tap orderPartsResult_Done_btn",
            }).ToArray());

            Assert.DoesNotContain("CRASH", transcript);
            // The first availability check is the one with "." as the quantity.
            Assert.Contains("Enter a valid quantity number.", After(transcript, "tap CheckAvailability"));
            // The first OK in the ad hoc form is the one with a word as the quantity.
            Assert.Contains("Please enter the AdHoc item requested quantity", After(transcript, "tap button_ok"));
            // After would return AddPart's earlier "tap Add", so the transcript is skipped to the
            // edit command and the next add after it is taken.
            var edited = transcript.Split("\n> ").SkipWhile(s => !s.StartsWith("tapin 2 bttn_editpart")).First(s => s.StartsWith("tap Add"));
            Assert.Contains("Please enter the AdHoc item requested quantity.", edited);
            // Confirming the list asks for the time spent first, because 1002 requires it.
            Assert.Contains("orderSignoff_save_btn", After(transcript, "tap JobTaskRecordsActivity_ConfirmBtn"));
            var order = After(transcript, "tap JobTaskRecordsActivity_ConfirmBtn");
            // The summary lists the stock part with its unit and the ad hoc item with the quantity
            // typed.
            Assert.Contains("text_title: Oxygen cylinder (1 each)", order);
            Assert.Contains("text_title: Spare mask (2)", order);
            var answer = After(transcript, "waitfor The order number is");
            Assert.Contains("Your order has been accepted. Please collect the parts from the warehouse.", answer);
            Assert.Contains("The order number is: 502", answer);
            Assert.Contains("Note: AdHoc items may not be available.", answer);
            // the order id is kept on the job, which now waits for the parts to be collected
            var screen = LastScreen(transcript);
            Assert.Contains("Parts Order #", screen);
            Assert.Contains("The order number is: 502", screen);
            Assert.Contains("buttonStartTask (Start) (disabled)", screen);
            Assert.Contains("<OrderId>502</OrderId>", TasksOnServer(1));
            // Placing the order used up part 2's stock on the service.
            Assert.Equal(0m, StockOnServer(2));
        }

        /// <summary>
        /// Ordering more wheelchairs than are in stock postpones a job that has a missing-parts
        /// reason, while the next job, which lacks one, has its order refused.
        /// </summary>
        [Fact]
        public void ShortStockPostponesAJobWithAMissingPartsReasonAndIsRefusedForOneWithout()
        {
            // job 1002 postpones for missing parts (reason 2); the next active job, 1005, has no such reason
            var transcript = Run(Site, LoginAsPorter1.Concat(new[] { "tap buttonRequestParts" }).Concat(AddPart("wheel", 5, "Only 3 each")).Concat(new[]
            {
                "tap JobTaskRecordsActivity_ConfirmBtn", "button Yes", "tap orderPartsResult_Submit_btn", "waitfor will be postponed", "tap orderPartsResult_Done_btn",
                "tap buttonRequestParts",
            }).Concat(AddPart("wheel", 1, "Not Available")).Concat(new[]
            {
                "tap JobTaskRecordsActivity_ConfirmBtn", "button Yes", "tap orderPartsResult_Submit_btn", "waitfor not accepted",
            }).ToArray());

            // Confirming an order for five with three in stock warns that the job will be
            // postponed.
            Assert.Contains("will postpone the Job", After(transcript, "tap JobTaskRecordsActivity_ConfirmBtn"));
            var postponed = After(transcript, "waitfor will be postponed");
            Assert.Contains("Your order was accepted but the parts below have insufficient quantity available.", postponed);
            Assert.Contains("Missing parts:", postponed);
            Assert.Contains("Wheelchair", postponed);
            // The last screen is the second order, for the security check job, refused because no
            // stock is left.
            var refused = LastScreen(transcript);
            Assert.Contains("Job Type: Security check", refused);
            Assert.Contains("Your order was not accepted. Parts below have insufficient quantity.", refused);
            Assert.Contains("'Wheelchair' - Current Quantity: 0", refused);
            // Submit stays on the refused answer, so the order can be sent again.
            Assert.Contains("orderPartsResult_Submit_btn (Submit)", refused);
            // The postponed job has left porter1's server list.
            Assert.DoesNotContain("<pkJobTaskId>1002</pkJobTaskId>", TasksOnServer(1));
            // The first order took part 1's remaining stock, so the second found none.
            Assert.Equal(0m, StockOnServer(1));
        }

        /// <summary>
        /// The service changes data while the device is mid-order: first another order is placed
        /// for the same job, then the next job is taken away before its submit.
        /// </summary>
        [Fact]
        public void OrderIsAnsweredWithTheOrderPlacedMeanwhileAndRefusedForAJobTakenAway()
        {
            // Run takes strings, AddPart's arrays and Actions in order, each Action calling the
            // service between device steps; setting the Specified flags puts the part id and
            // quantity into the request.
            var transcript = Run(Site,
                LoginAsPorter1, "tap buttonRequestParts", AddPart("bed", 1, "Available"),
                (Action)(() => Call<SubmitPartsOrderCompletedEventArgs>("SubmitPartsOrder", 1002L, 1L,
                    new[] { new OrderParts { partId = 3, partIdSpecified = true, quantity = 1, quantitySpecified = true } })),
                "tap JobTaskRecordsActivity_ConfirmBtn", "tap orderPartsResult_Submit_btn", "waitfor already exists", "tap orderPartsResult_Done_btn",
                (Action)(() => Call<DeallocatePorterCompletedEventArgs>("DeallocatePorter", 1L, 1002L)),
                "select toolbar_synch", "waitfor textView: Main Entrance",
                "tap buttonRequestParts", AddPart("bed", 1, "Available"),
                (Action)(() => Call<DeallocatePorterCompletedEventArgs>("DeallocatePorter", 1L, 1005L)),
                "tap JobTaskRecordsActivity_ConfirmBtn", "tap orderPartsResult_Submit_btn", "wait 2000");

            // The device's submit for 1002 is answered with the order placed by the service call
            // just before it.
            Assert.Contains("An order (502) already exists for this job.", After(transcript, "waitfor already exists"));
            // the job now holds that order: no second request, and no start until the parts are collected
            var screen = After(transcript, "tap orderPartsResult_Done_btn");
            Assert.Contains("The order number is: 502", screen);
            // With an order already held, Request parts is no longer offered.
            Assert.DoesNotContain("buttonRequestParts", screen);
            Assert.Contains("buttonStartTask (Start) (disabled)", screen);
            // Failed: only logged by the app, the order stays to be submitted again or cancelled
            var failed = After(transcript, "wait 2000");
            // When 1005 is taken away before submitting, the screen stays waiting for an answer.
            Assert.Contains("Awaiting server response, please wait...", failed);
            // Submit is still enabled, as the newline right after its label shows, and Done is not
            // offered.
            Assert.Contains("orderPartsResult_Submit_btn (Submit)\n", failed);
            Assert.DoesNotContain("orderPartsResult_Done_btn", failed);
        }

        /// <summary>
        /// Sends a message in an existing ticket, opens a new ticket and closes it, then a reply
        /// from the desk arrives as a notification on sync.
        /// </summary>
        [Fact]
        public void PorterMessagesTheDeskClosesATicketAndIsToldOfAReply()
        {
            const string ticket = "6f1c2a3e-0b7d-4e55-9a61-2d4c8e9b1f10";   // the seed's open ticket about job 1001
            // The Action posts a reply to the seed ticket through the service after the new ticket
            // is closed, and the sync brings that reply to the device.
            var transcript = Run(Site,
                LoginAsPorter1, "tab 3", "row 1", "type newMessageEditText On my way with the oxygen", "tap sendButton", "back",
                "row 0", "button Yes", "row 0", "tap ButtonChose", "type newMessageEditText Lift 3 is out of order", "enter newMessageEditText", "back",
                "tapin 2 image_closeticket", "button Yes",
                (Action)(() => Call<SendInternalMessageCompletedEventArgs>("SendInternalMessage", ticket, 900L, null, "Oxygen is ready at Pharmacy")),
                "select toolbar_synch", "waitfor Last reply: Oxygen is ready");

            // The Messages tab lists the seed's open ticket.
            var tickets = After(transcript, "tab 3");
            Assert.Contains("title_textview: Ward A says the patient needs oxygen on the way.", tickets);
            var chat = After(transcript, "tap sendButton");
            // A ticket tied to a job shows the job's number and description above the chat.
            Assert.Contains("Ticket related to job:\n        5001 - Bed to X-Ray", chat);
            Assert.Contains("text: On my way with the oxygen", chat);
            // The ticket typed and sent with the enter key is listed before it is closed.
            Assert.Contains("title_textview: Lift 3 is out of order", After(transcript, "tapin 2 image_closeticket"));
            var screen = LastScreen(transcript);
            // Once closed, the new ticket is gone from the device list and from the service's
            // messages.
            Assert.DoesNotContain("Lift 3 is out of order", screen);
            // The reply raises the second notification, carrying the desk's text.
            Assert.Contains("notification #2: Help Desk Message: Oxygen is ready at Pharmacy", screen);
            // Reading the porter's messages from the service shows the first chat message kept and
            // the closed ticket gone.
            var onServer = string.Concat(Call<GetInternalMessagesForPorterCompletedEventArgs>("GetInternalMessagesForPorter", 1L).Result.Nodes);
            Assert.Contains("On my way with the oxygen", onServer);
            Assert.DoesNotContain("Lift 3 is out of order", onServer);
        }

        /// <summary>
        /// With no site configured, the app asks for one: an unknown id is refused, two sites are
        /// chosen in turn, the tones are set, the about link is opened and the logs are uploaded
        /// before porter2 logs in.
        /// </summary>
        [Fact]
        public void LoginSettingsConfigureTheSiteSoundsAboutAndUploadTheLogs()
        {
            // A fresh temporary folder, so the single upload can be counted.
            var uploads = Directory.CreateTempSubdirectory("porter-uploads-").FullName;
            // Set before Run, so the device starts with this uploads folder.
            DeviceSettings = new[] { "--uploads", uploads };
            // no device management: the app asks for its site
            var transcript = Run("",
                "waitfor Unconfigured client", "button OK", "type siteIdTextEdit Nowhere", "tap SoundConfigCancelButton", "button OK",
                "type siteIdTextEdit HelpDeskDemo", "tap SoundConfigCancelButton", "waitfor HelpDesk Dev Server",
                "select menu_settings", "row 1", "type siteIdTextEdit PorterDev", "tap SoundConfigCancelButton", "waitfor Renralia Dev Server",
                "select menu_settings", "row 0", "tap setAlertToneBtn", "answer content://media/internal/audio/media/42",
                "tap setNotificationToneBtn", "answer content://media/internal/audio/media/7", "tap setAlertToneBtn", "answer silent", "tap SoundConfigCancelButton",
                "row 3", "tap linkTextView", "back", "tap okButton", "row 2", "select action_show_trace", "select action_upload", "waitfor Upload complete", "button OK", "back",
                LoginAs("porter2"));

            // After returns the first cancel, when the unknown id was refused.
            Assert.Contains("Invalid Id", After(transcript, "tap SoundConfigCancelButton"));
            // Each accepted id connects to its own site's server, shown on the login screen.
            Assert.Contains("serverLbl: Connected To: HelpDesk Dev Server", After(transcript, "waitfor HelpDesk"));
            Assert.Contains("serverLbl: Connected To: Renralia Dev Server", After(transcript, "waitfor Renralia"));
            // Both chosen tones show after the second answer, read back from the sound settings.
            var sounds = After(transcript, "answer content://media/internal/audio/media/7");
            Assert.Contains("alertToneValue: 42", sounds);
            Assert.Contains("notificationToneValue: 7", sounds);
            Assert.Contains("alertToneValue: 42", After(transcript, "answer silent"));   // no sound picked: the tone stays
            // Settings row 3 opens the about screen, which is closed with its OK button.
            Assert.Contains("okButton (OK)", After(transcript, "row 3"));
            // Tapping the link hands it to a system viewer.
            Assert.Contains("system screen: android.intent.action.VIEW http://www.Renralia.example", After(transcript, "tap linkTextView"));
            // The trace view shows the app saving its porter users.
            Assert.Contains("Message: Successfully saved 3 objects of type PorterTracking.Core.PorterUser", After(transcript, "select action_show_trace"));
            Assert.Contains("-- dialog \"Help Desk\": Upload complete", After(transcript, "waitfor Upload complete"));
            // Exactly one database copy for the site is uploaded into the app's folder;
            // Assert.Single fails on none and on more than one.
            Assert.Single(Directory.GetFiles(Path.Combine(uploads, "PorterTracking"), "PorterTracking_PorterDev_*.db"));
            // porter2's new allocation rings with the chosen alert tone
            Assert.Contains("ringing: content://media/internal/audio/media/42", LastScreen(transcript));
        }

        /// <summary>
        /// A failed upload reports its error in a dialog, and the log screen's error filter then
        /// lists it.
        /// </summary>
        [Fact]
        public void FailedLogUploadShowsTheErrorWhichTheErrorFilterLists()
        {
            // A file stands where the uploads folder should be, so the app can't create its own
            // folder beneath it.
            var notAFolder = Path.Combine(Directory.CreateTempSubdirectory("porter-uploads-").FullName, "file");
            File.WriteAllText(notAFolder, "");
            DeviceSettings = new[] { "--uploads", notAFolder };
            // Settings row 2 opens the log screen, whose menu offers upload and the error filter.
            var transcript = Run("PorterDev", "waitfor Connected To", "select menu_settings", "row 2",
                "select action_upload", "waitfor Could not find", "button OK", "select action_show_error");

            // The dialog carries the path the app tried: the file's path followed by the app's
            // folder name.
            Assert.Contains("-- dialog \"Help Desk\": Could not find a part of the path '" + notAFolder + "/PorterTracking'.", After(transcript, "waitfor Could not find"));
            var errors = LastScreen(transcript);
            // The error filter leaves two rows, showing the exception and dropping plain trace
            // lines such as the version line.
            Assert.Contains("recyclerView list, 2 rows", errors);
            Assert.Contains("Exception: Could not find a part of the path", errors);
            Assert.DoesNotContain("Version 1.0", errors);
        }
    }
}
