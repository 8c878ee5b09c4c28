// Replacement for the porter-tracking web service: the operations of IPorterTrackingRestService and the
// in-memory state they work on (porters, reference tables, jobs, parts and orders, logged jobs, message
// tickets), seeded from seed.xml. Actions answer a raw-deflate JSON {"Status":[...]} echoing the id that was
// sent; lists answer DataSet-shaped XML (diffgram > NewDataSet > Table). Records are kept as XElements whose
// child elements are the columns the app reads and whose attributes are server-only values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;

namespace PorterTrackingService
{
    public class PorterService
    {
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Xs = "http://www.w3.org/2001/XMLSchema";
        static readonly XNamespace Diffgr = "urn:schemas-microsoft-com:xml-diffgram-v1";
        static readonly XNamespace Msdata = "urn:schemas-microsoft-com:xml-msdata";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        // Seed attributes that stay on the server (never sent as columns).
        static readonly string[] ServerOnly = { "resource", "stock", "password", "statusId", "defaultLocationId" };
        // Logged-job template parameters -> job columns (id column, text column from the field's option list).
        static readonly Dictionary<string, string[]> LoggedColumns = new Dictionary<string, string[]>
        {
            ["jobTypeID"] = new[] { "fkJobTypeId", "JobType" },
            ["startLocationID"] = new[] { "fkPickUpFromId", "PickupFromLocation" },
            ["endLocationID"] = new[] { "fkDeliverToId", "DeliverToLocation" },
            ["phone"] = new[] { "bookerPhoneNumber" },
            ["comments"] = new[] { "comments" },
        };
        const int NotStarted = 2, InProgress = 3, Delayed = 4, Cancelled = 5, OnHold = 6, Completed = 7, AcceptedNotStarted = 8, Unassigned = 1;

        readonly object sync = new object();
        readonly List<XElement> users, locations, statuses, delayReasons, rejectReasons, postponeReasons, parts, templates, optionLists, jobs, orders, tickets;
        readonly Dictionary<string, string[]> loggedJobs = new Dictionary<string, string[]>();
        XElement request;

        public PorterService(string seedPath)
        {
            var seed = XDocument.Load(seedPath).Root;
            List<XElement> Rows(string name) => (seed.Element(name)?.Elements() ?? Enumerable.Empty<XElement>()).Select(Record).ToList();
            users = Rows("Users");
            locations = Rows("Locations");
            statuses = Rows("Statuses");
            delayReasons = Rows("DelayReasons");
            rejectReasons = Rows("RejectReasons");
            postponeReasons = Rows("PostponeReasons");
            parts = Rows("Parts");
            templates = Rows("JobLoggingTemplates");
            jobs = Rows("Jobs");
            // A job that is not stacked is its own parent: the app tells a stacked job by the jobs sharing its parent.
            foreach (var j in jobs.Where(j => N(j, "fkParentJobId") == 0))
                Set(j, "fkParentJobId", N(j, "pkJobTaskId"));
            optionLists = seed.Element("OptionLists")?.Elements().ToList() ?? new List<XElement>();
            orders = seed.Element("PartsOrders")?.Elements().ToList() ?? new List<XElement>();
            tickets = seed.Element("Tickets")?.Elements().ToList() ?? new List<XElement>();
            foreach (var m in tickets.Elements())
                m.SetAttributeValue("DateOfMessage", Today((string)m.Attribute("DateOfMessage")));
            foreach (var p in parts)
                p.SetAttributeValue("modified", Fmt(DateTime.Now));
            // The app checks a password locally: Base64(SHA1(salt bytes + UTF-16LE password)) against the user's
            // Password, with PasswordSalt as Base64 (GeneralMethods.EncodePassword). The clear text stays here.
            foreach (var u in users)
            {
                var salt = RandomNumberGenerator.GetBytes(16);
                var pw = Encoding.Unicode.GetBytes((string)u.Attribute("password"));
                u.Element("UserName").AddAfterSelf(new XElement("Password", Convert.ToBase64String(SHA1.HashData(salt.Concat(pw).ToArray()))),
                      new XElement("PasswordSalt", Convert.ToBase64String(salt)));
                u.Attribute("password").Remove();
            }
            // The app HTML-decodes the template text before reading it.
            foreach (var t in templates)
                Set(t, "JobLoggingTemplateXML", WebUtility.HtmlEncode(V(t, "JobLoggingTemplateXML")));
        }

        /// <summary>Runs one operation on the request wrapper; the result is byte[], byte[][], a number or XML nodes.</summary>
        public object Invoke(string op, XElement wrapper)
        {
            lock (sync)
            {
                request = wrapper;
                try
                {
                    return Dispatch(op);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    throw new SoapFault("Bad value in " + op + ": " + ex.Message);
                }
            }
        }

        object Dispatch(string op)
        {
            switch (op)
            {
                // reference and configuration downloads
                case "GetPorterUsers":
                    return users.Select(u => new XElement(Tempuri + "User", u.Elements().Select(c => new XElement(Tempuri + c.Name.LocalName, c.Value)))).ToList();
                case "GetDefaultLocations": return DataSet(locations);
                case "GetResourceStatuses": return DataSet(statuses);
                case "GetDelayReasons": return DataSet(delayReasons);
                case "GetTaskRejectReasons": return DataSet(rejectReasons);
                case "GetPostponeReasons": return DataSet(postponeReasons);
                case "GetJobLoggingTemplates": return DataSet(templates);
                case "GetOptionLists": return optionLists.Select(l => Deflate(l.ToString(SaveOptions.DisableFormatting))).ToArray();
                case "GetParts":
                    {
                        var since = Date("lastSync");
                        return DataSet(parts.Where(p => since == null || DateTime.Parse((string)p.Attribute("modified"), Inv) > since));
                    }

                // the porter's own data
                case "GetTasksForResourceForDay":
                    {
                        long resource = Porter(L("resourceId"));
                        var day = XmlConvert.ToDateTimeOffset(S("dayTime")).Date;   // local midnight tagged UTC: the date as written
                        return DataSet(jobs.Where(j => Owner(j) == resource && N(j, "fkTaskStatusId") != Cancelled && N(j, "fkTaskStatusId") != Completed
                                                       && DateTime.Parse(V(j, "taskStartTime"), Inv).Date == day));
                    }
                case "GetDefaultLocationForPorter": return (long?)User(Porter(L("resourceId"))).Attribute("defaultLocationId") ?? -1;   // -1: none
                case "GetCurrentStatusForResource":
                    {
                        long status = N(User(Porter(L("resourceId"))), "statusId", true);
                        return status != 0 ? status : N(statuses.First(s => V(s, "description") == "Offline"), "pkStatusId");
                    }
                case "GetInternalMessagesForPorter":
                    {
                        long resource = Porter(L("resourceId"));
                        return DataSet(tickets.Where(t => (long)t.Attribute("fkResourceId") == resource && (string)t.Attribute("isClosed") != "true")
                            .SelectMany(t => t.Elements("Message").Select(m => new XElement("Table", t.Attributes().Concat(m.Attributes()).Select(a => new XElement(a.Name.LocalName, a.Value)),
                                new XElement("fkInternalMessageHeaderId", (string)t.Attribute("pkInternalMessageHeaderId")), new XElement("Message", m.Value)))));
                    }

                // porter status, location and device
                case "SetStatusForResource":
                    {
                        var user = User(L("resourceId"));
                        long status = L("statusId");
                        if (user == null) return Ack("Failed", "Unknown porter " + L("resourceId"));
                        if (!statuses.Any(s => N(s, "pkStatusId") == status)) return Ack("Failed", "Unknown status " + status);
                        user.SetAttributeValue("statusId", status);
                        user.SetAttributeValue("statusTime", Fmt(Date("timestamp") ?? DateTime.Now));
                        return Ack("Success", status);
                    }
                case "SetDefaultLocationForResource":
                    {
                        var user = User(L("resourceId"));
                        long location = L("defaultLocationId");   // -1: none chosen
                        if (user == null) return Ack("Failed", "Unknown porter " + L("resourceId"));
                        if (location != -1 && !locations.Any(l => N(l, "pkSiteZoneId") == location)) return Ack("Failed", "Unknown location " + location);
                        user.SetAttributeValue("defaultLocationId", location);
                        return Ack("Success", location);
                    }
                case "UpdateResourceFMCToken": return SetOnPorter("fmcToken");
                case "UpdateResourceDeviceName": return SetOnPorter("deviceName");

                // job actions: Ack with the task id that was sent
                case "AcceptJobAllocation":
                    return OnJob(false, null, j => { Set(j, "acceptedTask", true); if (N(j, "fkTaskStatusId") <= NotStarted) Set(j, "fkTaskStatusId", NotStarted); });
                case "AcceptJobAllocationWithDelay":
                    return OnJob(false, null, j =>
                    {
                        Set(j, "acceptedTask", true);
                        if (N(j, "fkTaskStatusId") <= NotStarted) Set(j, "fkTaskStatusId", Delayed);
                        Note(j, "delayReasonId", "delayMinutes");
                    });
                case "RejectJobAllocation": return OnJob(true, null, j => { Release(j); Note(j, "rejectReasonId", "customRejectReason"); });
                case "SetJobStart": return OnJob(false, null, Start);
                case "SetJobStartWithDelay": return OnJob(false, null, j => { Start(j); Note(j, "delayReasonId", "delayMinutes"); });
                case "SetPorterArrived": return OnJob(false, null, j => Set(j, "arrived", true));
                case "SetJobPostponed": return OnJob(true, null, j => { Release(j); Note(j, "postponeReasonId", "postponeComments", "TimeSpent"); });
                case "SetJobOnHold":
                    return OnJob(false, j => B(j, "allowOnHold") ? null : "This job cannot be put on hold",
                                 j => { Set(j, "onHold", true); Set(j, "fkTaskStatusId", OnHold); Set(j, "SelectedManually", false); });
                case "SetJobResume":
                    return OnJob(false, null, j => { Set(j, "onHold", false); Set(j, "fkTaskStatusId", B(j, "JobStarted") ? InProgress : AcceptedNotStarted); Set(j, "SelectedManually", true); });
                case "SetJobSelectedManually": return OnJob(false, null, j => Set(j, "SelectedManually", Flag("selectedManually")));
                case "CancelJob":
                    return OnJob(false, j => B(j, "allowsCancellation") ? null : "This job cannot be cancelled",
                                 j => { Set(j, "fkTaskStatusId", Cancelled); Set(j, "droppedTask", true); Note(j, "cancelReasonId"); });
                case "DeallocatePorter": return OnJob(true, null, Release);
                case "RequestAdditionalPorter":
                    return OnJob(false, j => B(j, "allowRequestPorter") || j.Attribute("helperJob") != null ? null : "An additional porter cannot be requested for this job",
                                 RequestHelper);
                case "SetJobStatus":
                    {
                        long taskId = L("taskId");
                        var job = Job(taskId);
                        if (job == null) return Ack("Failed", "Unknown job " + taskId);
                        Set(job, "fkTaskStatusId", L("statusId"));
                        return Ack("Success", taskId);
                    }

                // stacked jobs: Ack with the parent job id that was sent
                case "AcceptStackedJobAllocation": return OnStacked(false, null, j => { Set(j, "acceptedTask", true); if (N(j, "fkTaskStatusId") <= NotStarted) Set(j, "fkTaskStatusId", NotStarted); });
                case "RejectStackedJobAllocation": return OnStacked(true, null, j => { Release(j); Note(j, "rejectReasonId", "customRejectReason"); });
                case "CancelStackedJob":
                    return OnStacked(false, j => B(j, "allowsCancellation") ? null : "Job " + V(j, "pkJobTaskId") + " cannot be cancelled",
                                     j => { Set(j, "fkTaskStatusId", Cancelled); Set(j, "droppedTask", true); Note(j, "cancelReasonId"); });

                // uploads: deflate(XML) decoded to a UTF-8 string
                case "SetJobComplete": return Upload("completedJob", "CompletedTaskDetails");
                case "SetSecurityCheckJobComplete": return Upload("completedJob", "CheckListLocations");
                case "SetJobSignOff": return Upload("signedOffJob", "SignedOffTaskDetails");

                // parts
                case "CheckPartAvailability":
                    {
                        var part = Part(L("partId"));
                        return part == null ? 0m : Stock(part);
                    }
                case "SubmitPartsOrder": return SubmitPartsOrder();

                // logged jobs and messages
                case "InsertLoggedJob": return InsertLoggedJob();
                case "SendInternalMessage": return SendInternalMessage();
                case "CloseInternalMessage":
                    {
                        var ticket = tickets.FirstOrDefault(t => (string)t.Attribute("ticketGuid") == S("ticketGuid"));
                        if (ticket == null) return Ack("Failed", "Unknown ticket " + S("ticketGuid"));
                        ticket.SetAttributeValue("isClosed", "true");
                        return Ack("Success", (string)ticket.Attribute("pkInternalMessageHeaderId"));
                    }
                default:
                    throw new SoapFault("Unknown action '" + op + "'");
            }
        }

        #region Job actions

        /// <summary>
        /// Applies an action to the job taskId of porter resourceId. A release (reject, postpone, deallocate)
        /// repeated by the porter who released the job answers Success again without a change.
        /// </summary>
        byte[] OnJob(bool release, Func<XElement, string> refuse, Action<XElement> apply)
        {
            long resource = L("resourceId"), taskId = L("taskId");
            var job = Job(taskId);
            if (job == null) return Ack("Failed", "Unknown job " + taskId);
            if (Owner(job) != resource)
                return release && (long?)job.Attribute("releasedBy") == resource ? Ack("Success", taskId) : Ack("Failed", "Job " + taskId + " is not assigned to porter " + resource);
            if (Finished(job)) return Ack("Success", taskId);   // a late or repeated action on a cancelled or completed job changes nothing
            string why = refuse?.Invoke(job);
            if (why != null) return Ack("Failed", why);
            apply(job);
            return Ack("Success", taskId);
        }

        byte[] OnStacked(bool release, Func<XElement, string> refuse, Action<XElement> apply)
        {
            long resource = L("resourceId"), parent = L("jobId");
            var children = jobs.Where(j => parent != 0 && N(j, "fkParentJobId") == parent).ToList();
            var own = children.Where(j => Owner(j) == resource).ToList();
            if (!own.Any())
                return release && children.Any(j => (long?)j.Attribute("releasedBy") == resource) ? Ack("Success", parent) : Ack("Failed", "No stacked jobs of " + parent + " for porter " + resource);
            own.RemoveAll(Finished);
            string why = refuse == null ? null : own.Select(refuse).FirstOrDefault(x => x != null);
            if (why != null) return Ack("Failed", why);
            own.ForEach(apply);
            return Ack("Success", parent);
        }

        void Start(XElement job)
        {
            Set(job, "acceptedTask", true);
            if (B(job, "JobStarted")) return;
            Set(job, "fkTaskStatusId", InProgress);
            Set(job, "JobStarted", true);
            job.SetAttributeValue("actualStart", Fmt(DateTime.Now));
        }

        /// <summary>The job goes back to the pool: it is no longer returned to the porter.</summary>
        void Release(XElement job)
        {
            job.SetAttributeValue("releasedBy", Owner(job));
            job.SetAttributeValue("resource", null);
            Set(job, "acceptedTask", false);
            Set(job, "fkTaskStatusId", Unassigned);
        }

        /// <summary>A copy of the job for a second porter: the first other porter who is on an available status, else the pool.</summary>
        void RequestHelper(XElement job)
        {
            Set(job, "allowRequestPorter", false);
            if (job.Attribute("helperJob") != null) return;
            var helper = new XElement(job);
            foreach (var a in helper.Attributes().ToList()) a.Remove();
            long id = NextJobId();
            Set(helper, "pkJobTaskId", id);
            if (N(helper, "fkParentJobId") == N(job, "pkJobTaskId")) Set(helper, "fkParentJobId", id);
            Set(helper, "acceptedTask", false);
            Set(helper, "fkTaskStatusId", NotStarted);
            Set(helper, "isAdditionalPorter", true);
            Set(helper, "primary", false);
            Set(helper, "JobStarted", false);
            Set(helper, "arrived", false);
            var free = users.FirstOrDefault(u => N(u, "pkUserID") != Owner(job) &&
                statuses.Any(s => N(s, "pkStatusId") == N(u, "statusId", true) && B(s, "availableStatus")));
            if (free != null) helper.SetAttributeValue("resource", N(free, "pkUserID"));
            jobs.Add(helper);
            job.SetAttributeValue("helperJob", id);
        }

        byte[] Upload(string param, params string[] roots)
        {
            XElement doc;
            try
            {
                doc = XDocument.Parse(Inflate(Bytes(param))).Root;   // the text declares utf-16 but the bytes are UTF-8
            }
            catch (Exception)
            {
                return Ack("Failed", "The uploaded job data could not be read");
            }
            if (!roots.Contains(doc.Name.LocalName)) return Ack("Failed", "Unexpected job data " + doc.Name.LocalName);
            long taskId = (long?)doc.Attribute("pkTaskId") ?? 0, user = (long?)doc.Attribute("UserId") ?? 0;
            var job = Job(taskId);
            if (job == null) return Ack("Failed", "Unknown job " + taskId);
            if (Owner(job) != user) return Ack("Failed", "Job " + taskId + " is not assigned to porter " + user);
            if (doc.Name.LocalName == "SignedOffTaskDetails")
            {
                job.SetAttributeValue("signOffTime", (string)doc.Attribute("SignOffTime"));
                job.SetAttributeValue("signOffTimeSpent", (string)doc.Attribute("TimeSpent"));
                Set(job, "fkTaskStatusId", Completed);   // a secondary porter's sign-off ends their part: the app has it Completed
                return Ack("Success", taskId);
            }
            Set(job, "fkTaskStatusId", Completed);
            Set(job, "taskCompletionTime", (DateTime?)doc.Attribute("CompletionTime") ?? DateTime.Now);
            job.SetAttributeValue("completion", doc.ToString(SaveOptions.DisableFormatting));   // comments, handover, signature, checklist answers
            return Ack("Success", taskId);
        }

        #endregion

        #region Parts, logged jobs, messages

        byte[] SubmitPartsOrder()
        {
            long taskId = L("taskId"), userId = L("userId");
            var job = Job(taskId);
            if (job == null || Owner(job) != userId) return Ack("Failed", "Job " + taskId + " is not assigned to porter " + userId);
            if (B(job, "hasOrder")) return Ack("OrderExists", "An order (" + N(job, "OrderId") + ") already exists for this job.", N(job, "OrderId"));
            var lines = (Arg("listOrderParts")?.Elements() ?? Enumerable.Empty<XElement>()).Select(l => new
            {
                partId = long.Parse(Child(l, "partId") ?? "0", Inv),
                quantity = decimal.Parse(Child(l, "quantity") ?? "0", Inv),
                adhoc = Child(l, "isAdhoc") == "true",
                description = Child(l, "partDescription"),
            }).ToList();
            if (!lines.Any()) return Ack("Failed", "The order holds no parts");
            var unknown = lines.FirstOrDefault(l => !l.adhoc && Part(l.partId) == null);
            if (unknown != null) return Ack("Failed", "Unknown part " + unknown.partId);
            var missing = lines.Where(l => !l.adhoc && l.quantity > Stock(Part(l.partId))).Select(l => new { l.partId, quantity = Stock(Part(l.partId)) }).ToList();
            long postponeReason = N(job, "DefaultPostponeMissingItemsID");
            if (missing.Any() && postponeReason == 0) return Ack("FailedOrder", JsonSerializer.Serialize(missing, Json));

            long orderId = orders.Select(o => (long)o.Attribute("id")).DefaultIfEmpty(500).Max() + 1;
            orders.Add(new XElement("Order", new XAttribute("id", orderId), new XAttribute("taskId", taskId), new XAttribute("userId", userId),
                new XAttribute("status", missing.Any() ? "MissingParts" : "Placed"),
                lines.Select(l => new XElement("Line", new XAttribute("partId", l.partId), new XAttribute("quantity", l.quantity), new XAttribute("isAdhoc", l.adhoc), new XAttribute("partDescription", l.description ?? "")))));
            foreach (var l in lines.Where(l => !l.adhoc))
            {
                var part = Part(l.partId);
                part.SetAttributeValue("stock", Math.Max(0, Stock(part) - l.quantity).ToString(Inv));
            }
            Set(job, "hasOrder", true);
            Set(job, "OrderId", orderId);
            // The app postpones the job named by entry 1 with the reason in entry 3 (RequestPartsActivity.ConfirmOrder).
            return missing.Any() ? Ack("SuccessWithMissingParts", taskId, orderId, postponeReason, JsonSerializer.Serialize(missing, Json))
                                 : Ack("Success", taskId, orderId);
        }

        byte[] InsertLoggedJob()
        {
            string requestId = S("requestId") ?? "";
            if (loggedJobs.TryGetValue(requestId, out var earlier)) return Ack(earlier);
            long resource = L("resourceId");
            string[] status = LogJob(resource);
            if (status[0] == "Success") loggedJobs[requestId] = status;
            return Ack(status);
        }

        string[] LogJob(long resource)
        {
            if (User(resource) == null) return new[] { "Failed", "Unknown porter " + resource };
            XElement doc;
            try
            {
                doc = XDocument.Parse(Inflate(Bytes("jobData"))).Root;
            }
            catch (Exception)
            {
                return new[] { "Failed", "The job data could not be read" };
            }
            var fields = doc.Elements("Field").Where(f => !string.IsNullOrEmpty((string)f.Attribute("Conforms"))).ToList();
            long id = NextJobId();
            var job = new XElement("Table", new XAttribute("resource", resource), new XAttribute("loggedJob", doc.ToString(SaveOptions.DisableFormatting)));
            Set(job, "pkJobTaskId", id);
            Set(job, "TaskNumber", id);
            Set(job, "fkParentJobId", id);
            Set(job, "fkTaskStatusId", NotStarted);
            Set(job, "acceptedTask", false);
            Set(job, "allowsCancellation", true);
            Set(job, "taskStartTime", DateTime.Now);
            foreach (var f in fields)
            {
                string name = (string)f.Attribute("ParameterName"), value = (string)f.Attribute("Conforms");
                if (name == "startDateTime")
                {
                    if (!DateTime.TryParseExact(value, "dd MMMM yyyy hh:mm tt", Inv, DateTimeStyles.None, out var start) && !DateTime.TryParse(value, Inv, DateTimeStyles.None, out start))
                        return new[] { "Failed", "Start date not understood: " + value };
                    Set(job, "taskStartTime", start);
                }
                else if (LoggedColumns.TryGetValue(name, out var columns))
                {
                    Set(job, columns[0], value);
                    if (columns.Length > 1) Set(job, columns[1], OptionText(f, value));
                }
            }
            if (N(job, "fkJobTypeId") == 0) return new[] { "Failed", "A job type is required" };
            Set(job, "taskDescription", V(job, "JobType") + " (logged from device)");
            jobs.Add(job);
            return new[] { "Success", id.ToString(Inv) };
        }

        string OptionText(XElement field, string value)
        {
            var list = optionLists.FirstOrDefault(l => l.Name.LocalName == (string)field.Attribute("OptionList"));
            var option = list?.Elements().FirstOrDefault(o => (string)o.Attribute((string)field.Attribute("DataValue") ?? "") == value);
            return (string)option?.Attribute((string)field.Attribute("DataText") ?? "") ?? value;
        }

        byte[] SendInternalMessage()
        {
            long resource = L("resourceId");
            if (!Guid.TryParse(S("ticketGuid"), out var guid)) return Ack("Failed", "Bad ticket id " + S("ticketGuid"));
            var ticket = tickets.FirstOrDefault(t => Guid.Parse((string)t.Attribute("ticketGuid")) == guid);
            if (ticket != null && (string)ticket.Attribute("isClosed") == "true") return Ack("Failed", "The ticket is closed");
            if (ticket == null)
            {
                if (User(resource) == null) return Ack("Failed", "Unknown porter " + resource);
                long header = tickets.Select(t => (long)t.Attribute("pkInternalMessageHeaderId")).DefaultIfEmpty(0).Max() + 1;
                tickets.Add(ticket = new XElement("Ticket", new XAttribute("pkInternalMessageHeaderId", header), new XAttribute("ticketGuid", guid),
                    new XAttribute("fkResourceId", resource), new XAttribute("isClosed", "false")));
                if (LN("taskId") is long task) ticket.SetAttributeValue("fkTaskId", task);
            }
            // Anyone but the ticket's porter (the help desk, e.g. user 900 of the seed) writes a reply, not sent from the porter's device.
            bool fromDevice = (long)ticket.Attribute("fkResourceId") == resource;
            long id = tickets.Elements().Select(m => (long)m.Attribute("pkInternalMessageId")).DefaultIfEmpty(0).Max() + 1;
            ticket.Add(new XElement("Message", new XAttribute("pkInternalMessageId", id), new XAttribute("fkUserId", resource),
                new XAttribute("DateOfMessage", Fmt(DateTime.Now)), new XAttribute("IsRead", Fmt(fromDevice)), new XAttribute("fromDevice", Fmt(fromDevice)), S("message") ?? ""));
            return Ack("Success", id);
        }

        byte[] SetOnPorter(string name)
        {
            var user = User(L("resourceId"));
            if (user == null) return Ack("Failed", "Unknown porter " + L("resourceId"));
            user.SetAttributeValue(name, S(name));
            return Ack("Success", L("resourceId"));
        }

        #endregion

        #region State lookups

        /// <summary>A value kept for a porter that no operation answers (fmcToken, deviceName), for a look from outside.</summary>
        public string PorterValue(long porter, string name) { lock (sync) return (string)User(porter)?.Attribute(name); }

        XElement User(long id) => users.FirstOrDefault(u => N(u, "pkUserID") == id);
        XElement Job(long id) => jobs.FirstOrDefault(j => N(j, "pkJobTaskId") == id);
        XElement Part(long id) => parts.FirstOrDefault(p => N(p, "pkPartId") == id);
        static long Owner(XElement job) => (long?)job.Attribute("resource") ?? 0;
        static bool Finished(XElement job) => N(job, "fkTaskStatusId") == Cancelled || N(job, "fkTaskStatusId") == Completed;
        static decimal Stock(XElement part) => decimal.Parse((string)part.Attribute("stock") ?? "0", Inv);
        long NextJobId() => jobs.Max(j => N(j, "pkJobTaskId")) + 1;

        /// <summary>Reads fail with a fault for a porter the service does not know.</summary>
        long Porter(long id) => User(id) != null ? id : throw new SoapFault("Unknown porter " + id);

        /// <summary>Stores request values as server-only attributes of the job (reasons, minutes, comments).</summary>
        void Note(XElement job, params string[] names)
        {
            foreach (var n in names) job.SetAttributeValue(n, S(n));
        }

        #endregion

        #region Request values

        XElement Arg(string name)
        {
            var e = request.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e;
        }

        string S(string name) => Arg(name)?.Value;
        long L(string name) => XmlConvert.ToInt64(S(name) ?? throw new SoapFault("Missing " + name));
        long? LN(string name) => S(name) is string s ? XmlConvert.ToInt64(s) : (long?)null;
        bool Flag(string name) => S(name) is string s && XmlConvert.ToBoolean(s);
        byte[] Bytes(string name) => Convert.FromBase64String(S(name) ?? "");
        DateTime? Date(string name) => S(name) is string s ? XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.Local) : (DateTime?)null;
        static string Child(XElement e, string name) => e.Elements().FirstOrDefault(x => x.Name.LocalName == name)?.Value;

        #endregion

        #region Records and formats

        /// <summary>A seed element becomes a record: attributes and child elements are columns ("today HH:mm" is resolved), server-only attributes stay attributes.</summary>
        static XElement Record(XElement seed)
        {
            var row = new XElement(seed.Name.LocalName);
            foreach (var a in seed.Attributes())
            {
                if (ServerOnly.Contains(a.Name.LocalName)) row.SetAttributeValue(a.Name.LocalName, a.Value);
                else row.Add(new XElement(a.Name.LocalName, Today(a.Value)));
            }
            foreach (var e in seed.Elements())
                row.Add(new XElement(e.Name.LocalName, e.HasElements ? e.Elements().First().ToString(SaveOptions.DisableFormatting) : e.Value));
            return row;
        }

        static string Today(string value) => value != null && value.StartsWith("today ") ? Fmt(DateTime.Today + TimeSpan.Parse(value.Substring(6), Inv)) : value;

        static string V(XElement r, string column) => r.Element(column)?.Value;
        static bool B(XElement r, string column) => V(r, column) == "true";
        static long N(XElement r, string column, bool attribute = false) => long.TryParse(attribute ? (string)r.Attribute(column) : V(r, column), NumberStyles.Integer, Inv, out var n) ? n : 0;
        static void Set(XElement r, string column, object value) => r.SetElementValue(column, value == null ? null : Fmt(value));

        static string Fmt(object value)
        {
            switch (value)
            {
                case bool b: return b ? "true" : "false";
                case DateTime d: return d.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", Inv);
                case IFormattable f: return f.ToString(null, Inv);
                default: return value.ToString();
            }
        }

        /// <summary>A DataSet as the app reads it: xs:schema + diffgr:diffgram > NewDataSet > Table, empty columns left out.</summary>
        static XNode[] DataSet(IEnumerable<XElement> rows)
        {
            int i = 0;
            return new XNode[]
            {
                new XElement(Xs + "schema", new XAttribute("id", "NewDataSet"), new XAttribute(XNamespace.Xmlns + "xs", Xs)),
                new XElement(Diffgr + "diffgram", new XAttribute(XNamespace.Xmlns + "diffgr", Diffgr), new XAttribute(XNamespace.Xmlns + "msdata", Msdata),
                    new XElement("NewDataSet", rows.ToList().Select(r => new XElement("Table",
                        new XAttribute(Diffgr + "id", "Table" + (++i)), new XAttribute(Msdata + "rowOrder", i - 1),
                        r.Elements().Where(c => c.Value.Length > 0).Select(c => new XElement(c.Name.LocalName, c.Value)))))),
            };
        }

        static byte[] Ack(params object[] status)
        {
            return Deflate(JsonSerializer.Serialize(new Dictionary<string, string[]> { ["Status"] = status.Select(Fmt).ToArray() }, Json));
        }

        static byte[] Deflate(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(output, CompressionMode.Compress))
                deflate.Write(Encoding.UTF8.GetBytes(text));
            return output.ToArray();
        }

        static string Inflate(byte[] data)
        {
            using var reader = new StreamReader(new DeflateStream(new MemoryStream(data), CompressionMode.Decompress), Encoding.UTF8);
            return reader.ReadToEnd();
        }

        #endregion
    }
}
