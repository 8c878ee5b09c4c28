/*
 * Builds the title/value rows shown for one porter job and applies the actions a porter takes on
 * it: start, arrive, postpone, hold, cancel, complete, deallocate and request help. Most actions
 * follow one order: change fields on the PorterJob, mark it Modified, append a ModificationType,
 * save it locally through DM with locking, then pass it to DM.mSynch with the caller's
 * connectivity flag. Lookup methods read reason lists and stacked jobs from DM, and most of them
 * log a failure and return an empty list instead of throwing. Checklist methods work on two XML
 * strings on the job: CheckListLocationsXML holds the expected locations and
 * CheckListLocationsConforms holds the answers, matched on LocationID plus LocationType.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace PorterTracking.Core
{
	public class JobsActiveViewModel : BaseViewModel
	{
        /// <summary>
        /// Returns rows in a fixed display order. Optional rows appear only when their string is
        /// non-empty or their nullable value is set. Any exception is logged and the rows built so
        /// far are returned, so the caller can get a partial list. A null job throws on the first
        /// property read and yields an empty list.
        /// </summary>
        public List<JobActiveItem> GetActiveJobItems(PorterJob job)
        {
            var Results = new List<JobActiveItem>();

            try
            {
                // Additional-porter jobs get only the short row set and skip every row below.
                if (job.isAdditionalPorter)
                {
                    return GetItemsFromJobForAdditionalPorter(job);
                }
                else
                {
                    if (!string.IsNullOrEmpty(job.TaskWarning))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Warning",
                            Name = job.TaskWarning,
                            TextColor = ItemColor.Red
                        });
                    }

                    // The task number is preferred. With no TaskNumber and a pkJobTaskId of 42,
                    // the row reads "Task Id #" / "42".
                    if (!job.TaskNumber.HasValue)
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Task Id #",
                            Name = job.pkJobTaskId.ToString()
                        });
                    }
                    else
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Task Number #",
                            Name = job.TaskNumber.ToString()
                        });
                    }

                    // This row appears only while an order exists and has not been collected, and
                    // it is shown in red.
                    if (job.HasOrder && !job.OrderCollected)
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Parts Order #",
                            Name = $"Please collect the parts from the warehouse.\n\nThe order number is: {job.OrderId.ToString()}",
                            TextColor = ItemColor.Red
                        });
                    }

                    if (!string.IsNullOrEmpty(job.JobCategory))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Category",
                            Name = job.JobCategory
                        });
                    }

                    if (!string.IsNullOrEmpty(job.patientCovidStatus))
                    {
                        var color = ItemColor.Default;
                        // The status is lower-cased before comparing, so "Positive" gives Red and
                        // "PENDING" gives Amber. Any other non-empty value is still shown, with
                        // the Default colour.
                        if(job.patientCovidStatus.ToLower() == "positive")
                        {
                            color = ItemColor.Red;
                        }else if(job.patientCovidStatus.ToLower() == "pending")
                        {
                            color = ItemColor.Amber;
                        }
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Covid Status",
                            Name = job.patientCovidStatus,
                            TextColor = color
                        });
                    }

                    // The Description, Pickup, Time, Priority, Task Type and Delivery rows are
                    // added unconditionally, even when their values are null or empty.
                    Results.Add(new JobActiveItem()
                    {
                        Title = "Description",
                        Name = job.taskDescription
                    });

                    Results.Add(new JobActiveItem()
                    {
                        Title = "Pickup",
                        Name = job.PickupFromLocation
                    });

                    if (!string.IsNullOrEmpty(job.pickupBedNumber))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Pickup Bed Number",
                            Name = job.pickupBedNumber
                        });
                    }

                    // The format gives the full month name, a two-digit day and an unpadded
                    // 24-hour hour. A time of 9:05:03 shows as "9:05:03" after the month and day.
                    Results.Add(new JobActiveItem()
                    {
                        Title = "Time",
                        Name = job.taskStartTime.ToString("MMMM dd, H:mm:ss")
                    });

                    Results.Add(new JobActiveItem()
                    {
                        Title = "Priority",
                        Name = job.Priority
                    });

                    Results.Add(new JobActiveItem()
                    {
                        Title = "Task Type",
                        Name = job.JobType
                    });

                    Results.Add(new JobActiveItem()
                    {
                        Title = "Delivery",
                        Name = job.DeliverToLocation
                    });

                    if (!string.IsNullOrEmpty(job.JobEquipment))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Equipment",
                            Name = job.JobEquipment
                        });
                    }
                    if (!string.IsNullOrEmpty(job.SpecialEquipment))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Special Equipment",
                            Name = job.SpecialEquipment
                        });
                    }

                    if (!string.IsNullOrEmpty(job.Asset))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Asset",
                            Name = job.Asset
                        });
                    }

                    // Null is checked before Trim so that Trim cannot throw. Whitespace-only
                    // comments are skipped, while the row itself shows the untrimmed text.
                    if (job.Comments != null && !string.IsNullOrEmpty(job.Comments.Trim()))
                    {
                        Results.Add(new JobActiveItem
                        {
                            Title = "Comments",
                            Name = job.Comments
                        });
                    }

                    // This is the only row in the list that sets IsPopup.
                    if (!string.IsNullOrEmpty(job.JobInstructions))
                    {
                        Results.Add(new JobActiveItem
                        {
                            Title = "Instructions",
                            Name = job.JobInstructions,
                            IsPopup = true
                        });
                    }

                    // The requester number is shown only when a booker name is present as well.
                    if (!string.IsNullOrEmpty(job.BookerName))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Requester",
                            Name = job.BookerName
                        });

                        if (!string.IsNullOrEmpty(job.BookerPhoneNumber))
                        {
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Requester Number",
                                Name = job.BookerPhoneNumber
                            });
                        }
                    }

                    if (!string.IsNullOrEmpty(job.deliveryBedNumber))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = "Delivery Bed Number",
                            Name = job.deliveryBedNumber
                        });
                    }

                    // The hospital number, date of birth, ready time and address are all shown
                    // only when PatientName is set. The hospital number row is placed before the
                    // name.
                    if (!string.IsNullOrEmpty(job.PatientName))
                    {
                        if (!string.IsNullOrEmpty(job.NHS_Number))
                        {
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Hospital Number",
                                Name = job.NHS_Number
                            });
                        }

                        Results.Add(new JobActiveItem()
                        {
                            Title = "Patient Name",
                            Name = job.PatientName
                        });

                        if (job.DT_Date_Of_Birth.HasValue)
                        {
                            // Only the date part is shown, in day/month/year order.
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Date of Birth",
                                Name = job.DT_Date_Of_Birth.Value.Date.ToString("dd/MM/yyyy")
                            });
                        }

                        if (job.DT_PatientReadyTime.HasValue)
                        {
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Patient Ready Time",
                                Name = job.DT_PatientReadyTime.Value.ToString("MMMM dd, H:mm:ss")
                            });
                        }

                        if (!string.IsNullOrEmpty(job.address))
                        {
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Address",
                                Name = job.address
                            });
                        }

                    }

                    // The started time is shown only for in-progress jobs that are not offline. It
                    // also needs a real value: default(DateTime) means StartTask has not yet
                    // stamped TaskActualStartTime.
                    if (job.GetJobStatus() == JobStatus.In_Progress && !job.IsOfflineJob)
                    {
                        if (job.TaskActualStartTime != default(DateTime))
                        {
                            Results.Add(new JobActiveItem()
                            {
                                Title = "Task Started Time",
                                Name = job.TaskActualStartTime.ToString("MMMM dd, H:mm:ss")
                            });
                        }
                    }

                    // This row needs both a header and a text. The header becomes the row title.
                    if(!string.IsNullOrEmpty(job.CustomDetailsHeader) && !string.IsNullOrEmpty(job.CustomDetailsText))
                    {
                        Results.Add(new JobActiveItem()
                        {
                            Title = job.CustomDetailsHeader,
                            Name = job.CustomDetailsText
                        });
                    }

                }

            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. Results holds whatever rows were added
                // before the failure.
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return Results;
        }

        /// <summary>
        /// Returns a heading row with only a Title and no Name, then the task id or number, pickup
        /// and delivery rows. There is no try/catch here, so an exception goes to
        /// GetActiveJobItems, which then returns its own empty list.
        /// </summary>
        List<JobActiveItem> GetItemsFromJobForAdditionalPorter(PorterJob job, bool ReduceSpace = false)
        {
            var Results = new List<JobActiveItem>();

            Results.Add(new JobActiveItem()
            {
                Title = "Resource Assistance Required"
            });

            if (!job.TaskNumber.HasValue)
            {
                Results.Add(new JobActiveItem()
                {
                    Title = "Task Id #",
                    Name = job.pkJobTaskId.ToString()
                });
            }
            else
            {
                Results.Add(new JobActiveItem()
                {
                    Title = "Task Number #",
                    Name = job.TaskNumber.ToString()
                });
            }

            Results.Add(new JobActiveItem()
            {
                Title = "Pickup",
                Name = job.PickupFromLocation
            });

            Results.Add(new JobActiveItem()
            {
                Title = "Delivery",
                Name = job.DeliverToLocation
            });

            return Results;
        }

        /// <summary>
        /// Loads every stored DelayReason. A failure is logged and an empty list is returned.
        /// StartTask takes the chosen id.
        /// </summary>
        public List<DelayReason> GetDelayReasons()
        {
            var Results = new List<DelayReason>();
            try
            {
                Results.AddRange(DM.GetItems<DelayReason, int>());
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return Results;
        }

        /// <summary>
        /// Supplies the reasons whose id CancelTask and CancelStackedJob store as RejectReasonId.
        /// It follows the same catch-and-return-empty pattern.
        /// </summary>
        public List<TaskRejectReason> GetJobCancelReasons()
        {
            var Results = new List<TaskRejectReason>();
            try
            {
                Results.AddRange(DM.GetItems<TaskRejectReason, int>());
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return Results;
        }

        /// <summary>
        /// Unlike the async version, this method has no try/catch, so exceptions reach the caller.
        /// </summary>
        public List<PorterJob> GetStackedJobsItemsFromParentJobId(long fkParentJobId)
        {
            return DM.GetStackedJobsItemsFromParentJobId(fkParentJobId);
        }

        public async Task<List<PorterJob>> GetStackedJobsItemsFromParentJobIdAsync(long fkParentJobId)
        {
            var Result = new List<PorterJob>();

            try
            {
                // Runs the synchronous DM query on the thread pool. If it faults, the error is
                // logged and the empty list is returned.
                Result = await System.Threading.Tasks.Task.Factory.StartNew(() => { return DM.GetStackedJobsItemsFromParentJobId(fkParentJobId); });
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return Result;

        }

        /// <summary>
        /// A job counts as stacked only when its parent has more than one job; a single job under a
        /// parent returns false. Exceptions from DM propagate.
        /// </summary>
        public bool IsStackedJob(long fkParentJobId)
        {
            return DM.GetStackedJobsItemsFromParentJobId(fkParentJobId).Count > 1;
        }

        /// <summary>
        /// True while the job is still stored locally; a sync may have removed it.
        /// </summary>
        public bool JobExist(long Id)
        {
            return DM.GetItem<PorterJob, long>(Id) != null;
        }

        /// <summary>
        /// Supplies the reasons whose id PostponeTask stores, with the same catch-and-return-empty
        /// pattern.
        /// </summary>
        public List<PostponeReason> GetPostponeReason()
        {
            var Results = new List<PostponeReason>();
            try
            {
                Results.AddRange(DM.GetItems<PostponeReason, int>());
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            return Results;
        }

        /// <summary>
        /// Sets the arrived flag and saves locally before handing the job to sync, so the stored
        /// copy already shows the arrival when the sync call runs.
        /// </summary>
        public void TaskArrived(PorterJob currentJob, bool HasConnectivity)
        {
            var UserId = DM.Session.pkUserId;

            currentJob.arrived = true;
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.AppendModificationType(PorterJob.ModificationType.TaskArrived);
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.TaskArrived_Async(HasConnectivity, currentJob);
        }

        /// <summary>
        /// Clears StackedJobSelected on every other job under the same parent (compared by Id),
        /// then sets the chosen job true, or false when Reset is passed. Afterwards at most one job
        /// in the stack is selected. Example: for jobs A, B and C, selecting B saves A and C as
        /// false and B as true. Each job is saved on its own.
        /// </summary>
        public void SetStackedJobSelectedJob(PorterJob SelectedJob, bool Reset = false)
        {
            var fkParentJobId = SelectedJob.fkParentJobId;
            var oJobs = DM.GetStackedJobsItemsFromParentJobId(fkParentJobId);

            foreach (var oJob in oJobs)
            {
                if (oJob.Id != SelectedJob.Id)
                {
                    oJob.StackedJobSelected = false;
                    DM.SaveItem<PorterJob, long>(oJob, new ItemSaveConfigs() { ShouldLock = true }, true);
                }
            }

            if (!Reset)
            {
                SelectedJob.StackedJobSelected = true;
                DM.SaveItem<PorterJob, long>(SelectedJob, new ItemSaveConfigs() { ShouldLock = true }, true);
            }
            else
            {
                SelectedJob.StackedJobSelected = false;
                DM.SaveItem<PorterJob, long>(SelectedJob, new ItemSaveConfigs() { ShouldLock = true }, true);
            }
        }

        public void CompleteStackedTask(PorterJob currentJob, bool HasConnectivity)
        {

        }

        /// <summary>
        /// Marks every job under the parent as rejected, dropped and Cancelled with the given
        /// reason, and saves each one. Sync is told about the whole stack through the parent id and
        /// reason id, not through the individual jobs.
        /// </summary>
        public void CancelStackedJob(PorterJob currentJob, long RejectReasonId, bool HasConnectivity)
        {
            var UserId = DM.Session.pkUserId;
            var fkJobParentId = currentJob.fkParentJobId;

            var Jobs = GetStackedJobsItemsFromParentJobId(fkJobParentId);

            foreach (var job in Jobs)
            {
                var modType = PorterJob.ModificationType.CancelStackedJob;
                var newState = JobStatus.Cancelled;

                job.Rejected = true;
                job.droppedTask = true;
                job.RejectReasonId = RejectReasonId;

                // Only the first job in the list gets the Modified state and the CancelStackedJob
                // modification type. The others are saved with only their field and status
                // changes.
                if (Jobs.IndexOf(job) == 0)
                {
                    job.SetEntityState(ClientEntityState.Modified);
                    job.AppendModificationType(modType);
                }

                job.SetTaskStatus(newState);
                DM.SaveItem<PorterJob, long>(job, new ItemSaveConfigs() { ShouldLock = true }, true);
            }

            DM.mSynch.CancelStackedJob_Async(HasConnectivity, UserId, fkJobParentId, RejectReasonId);
        }

        /// <summary>
        /// Also clears StackedJobSelected, so a cancelled job is no longer the selected job in its
        /// stack.
        /// </summary>
        public void CancelTask(PorterJob currentJob, long RejectReasonId, bool HasConnectivity)
        {
            var UserId = DM.Session.pkUserId;

            currentJob.Rejected = true;
            currentJob.droppedTask = true;
            currentJob.RejectReasonId = RejectReasonId;
            currentJob.StackedJobSelected = false;
            currentJob.SetTaskStatus(JobStatus.Cancelled);
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.AppendModificationType(PorterJob.ModificationType.CancelJob);
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.CancelJob_Async(HasConnectivity, currentJob);
        }

        /// <summary>
        /// Unlike CancelTask, postponing sets Rejected but leaves droppedTask and the task status
        /// unchanged. The reason id and comment are sent with the job to sync.
        /// </summary>
        public void PostponeTask(PorterJob currentJob, long PostponeReasonId, string Comment, bool HasConnectivity)
        {
            var UserId = DM.Session.pkUserId;

            currentJob.Rejected = true;
            currentJob.PostponeReasonId = PostponeReasonId;
            currentJob.PostponeComment = Comment;
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.AppendModificationType(PorterJob.ModificationType.Postpone);
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.PostponeJob_Async(HasConnectivity, currentJob);
        }

        /// <summary>
        /// Works on the stored copy re-read by Id, not on the passed instance, so the caller's
        /// object keeps its old values. The job must exist locally: JobExist shows that GetItem
        /// returns null when it is missing. Two modification types are appended and two sync calls
        /// follow, one for the hold and one for clearing SelectedManually.
        /// </summary>
        public void SetTaskOnHold(PorterJob currentJob, bool HasConnectivity)
        {
            var SavedCurrentJob = DM.GetItem<PorterJob, long>(currentJob.Id);
            var UserId = DM.Session.pkUserId;

            SavedCurrentJob.OnHold = true;
            SavedCurrentJob.SelectedManually = false;
            SavedCurrentJob.SetTaskStatus(JobStatus.On_Hold);
            SavedCurrentJob.SetEntityState(ClientEntityState.Modified);
            SavedCurrentJob.AppendModificationType(PorterJob.ModificationType.SetJobOnHold);
            SavedCurrentJob.AppendModificationType(PorterJob.ModificationType.SelectedManually);
            DM.SaveItem<PorterJob, long>(SavedCurrentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.SetJobOnHold_Async(HasConnectivity, SavedCurrentJob);
            DM.mSynch.SetTaskSelectedManually_Async(HasConnectivity, SavedCurrentJob);
        }

        /// <summary>
        /// Saves the Completed status with the current local time before uploading. The upload path
        /// depends on modType: secondary sign-off sends only the time-spent data, the two
        /// security-finish types send the security payload, and every other type sends the standard
        /// payload.
        /// </summary>
        public void CompleteJob(PorterJob currentJob, PorterJob.ModificationType modType, bool HasConnectivity)
        {
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.AppendModificationType(modType);

            currentJob.SetTaskStatus(JobStatus.Completed);
            currentJob.taskCompletionTime = DateTime.Now;
            currentJob.StackedJobSelected = false;
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            if (modType == PorterJob.ModificationType.TaskFinishedSecondarySignOff)
            {
                PrepareJobTimeSpentForUpload(currentJob, HasConnectivity);
            }
            else if (modType == PorterJob.ModificationType.TaskSecurityFinished || modType == PorterJob.ModificationType.TaskSecurityFinishedWithSignOff)
            {
                var jobArray = DM.PrepareSecurityJobForUpload(currentJob);

                DM.mSynch.SetSecurityCheckJobCompleteAsync(HasConnectivity, jobArray);
            }
            else
            {
                var jobArray = DM.PrepareJobForUpload(currentJob);

                DM.mSynch.SetJobComplete_Async(HasConnectivity, jobArray);
            }
        }

        public void PrepareJobTimeSpentForUpload(PorterJob currentJob, bool HasConnectivity)
        {
            var jobArray = DM.PrepareJobTimeSpentForUpload(currentJob);

            DM.mSynch.SetJobSignOff_Async(HasConnectivity, jobArray);
        }

        /// <summary>
        /// The delay fields are stored whatever their values. minutes &gt; 0 selects
        /// TaskStartedWithDelay and its sync call. Example: with minutes 5, the delayed start is
        /// recorded; with the default 0, or a negative value, the plain TaskStarted is recorded.
        /// </summary>
        public void StartTask(PorterJob currentJob, bool HasConnectivity, long DelayReasonId = 0, short minutes = 0)
        {
            currentJob.SetEntityState(ClientEntityState.Modified);
            currentJob.TaskActualStartTime = DateTime.Now;
            currentJob.StartTaskDelayMinutes = minutes;
            currentJob.StartTaskDelayReasonId = DelayReasonId;
            currentJob.JobStarted = true;

            var modType = minutes > 0 ? PorterJob.ModificationType.TaskStartedWithDelay : PorterJob.ModificationType.TaskStarted;

            currentJob.AppendModificationType(modType);
            currentJob.SetTaskStatus(JobStatus.In_Progress);
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            if (modType == PorterJob.ModificationType.TaskStarted)
            {
                DM.mSynch.SetJobStart_Async(HasConnectivity, currentJob);
            }
            else if (modType == PorterJob.ModificationType.TaskStartedWithDelay)
            {
                DM.mSynch.SetJobStartWithDelay_Async(HasConnectivity, currentJob);
            }
        }

        /// <summary>
        /// allowRequestPorter is cleared as part of the saved request.
        /// </summary>
        public void RequestAdditionalPorter(PorterJob CurrentJob, bool HasConnectivity)
        {
            var modType = PorterJob.ModificationType.RequestAdditionalPorter;

            CurrentJob.SetEntityState(ClientEntityState.Modified);
            CurrentJob.AppendModificationType(modType);
            CurrentJob.allowRequestPorter = false;
            DM.SaveItem<PorterJob, long>(CurrentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.RequestAdditionalPorter_Async(HasConnectivity, CurrentJob);
        }

        /// <summary>
        /// Returns the job to Unassigned, saves it and then sends it to sync.
        /// </summary>
        public void DeallocatePorter(PorterJob CurrentJob, bool HasConnectivity)
        {
            var modType = PorterJob.ModificationType.DeallocatePorter;

            CurrentJob.SetEntityState(ClientEntityState.Modified);
            CurrentJob.AppendModificationType(modType);
            CurrentJob.SetTaskStatus(JobStatus.Unassigned);

            DM.SaveItem<PorterJob, long>(CurrentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            DM.mSynch.DeallocatePorter_Async(HasConnectivity, CurrentJob);
        }

        /// <summary>
        /// This is a local save only, with no modification type and no sync call. Comments defaults
        /// to null, so calling without it clears any earlier handover comments.
        /// </summary>
        public void SetJobHandoverCompleted(PorterJob CurrentJob, bool Completed, string Comments = null)
        {
            CurrentJob.HandoverCompleted = Completed;
            CurrentJob.HandoverComments = Comments;

            DM.SaveItem<PorterJob, long>(CurrentJob, new ItemSaveConfigs() { ShouldLock = true }, true);
        }

        /// <summary>
        /// This is a local save only and overwrites any earlier completion comment.
        /// </summary>
        public void SetJobComments(PorterJob CurrentJob, string comment)
        {
            CurrentJob.JobCompletionComments = comment;

            DM.SaveItem<PorterJob, long>(CurrentJob, new ItemSaveConfigs() { ShouldLock = true }, true);
        }

        /// <summary>
        /// Deserializes the expected locations, then overlays the saved answers. Each answer
        /// replaces the entry with the same LocationID and LocationType in place, keeping the
        /// order, and answers with no match are dropped. Example: expected [A, B, C] with answers
        /// [B'] gives [A, B', C]. Entries is never null on return.
        /// </summary>
        public Models.ChecklistLocations GetCheckListItems(PorterJob currentJob)
        {
            var items = new Models.ChecklistLocations();
            try
            {
            // If this throws, items stays as the freshly created instance.
            items = SerializationHelper.Instance.DeserializeXML<Models.ChecklistLocations>(currentJob.CheckListLocationsXML);
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }

            try
            {
                if (!string.IsNullOrEmpty(currentJob.CheckListLocationsConforms))
                {
                    var scannedItems = SerializationHelper.Instance.DeserializeXML<Models.ChecklistLocations>(currentJob.CheckListLocationsConforms);
                    if (items != null && items.Entries != null && scannedItems != null && scannedItems.Entries != null && scannedItems.Entries.Any())
                    {
                        var list = items.Entries.ToList();
                        foreach (var item in scannedItems.Entries)
                        {
                            // SingleOrDefault throws when two expected entries share a key. That
                            // is caught below.
                            var existingEntry = list.SingleOrDefault(x => x.LocationID == item.LocationID && x.LocationType == item.LocationType);
                            if (existingEntry != null)
                            {
                                var index = list.IndexOf(existingEntry);
                                list.RemoveAt(index);
                                list.Insert(index, item);
                            }
                        }
                        items.Entries = list.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                // Any failure while merging discards every entry, not just the answers.
                items.Entries = new Models.ChecklistLocation[0];
            }

            if (items.Entries == null)
                items.Entries = new Models.ChecklistLocation[0];

            return items;
        }

        /// <summary>
        /// Returns true only when the scanned location equals the selected one by ID and type, and
        /// that location also appears in the job's checklist XML. Empty or unreadable checklist XML
        /// gives false.
        /// </summary>
        public bool QRLocationExist(Models.ChecklistLocation scanned_loction, Models.ChecklistLocation selceted_location, PorterJob currentJob)
        {

            if (scanned_loction.LocationID != selceted_location.LocationID || scanned_loction.LocationType != selceted_location.LocationType)
                return false;

            var checklistXml = currentJob.CheckListLocationsXML;
            var items = new Models.ChecklistLocations();


            if (!string.IsNullOrEmpty(checklistXml))
            {
                try
                {
                    items = SerializationHelper.Instance.DeserializeXML<Models.ChecklistLocations>(checklistXml);
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                    items.Entries = new Models.ChecklistLocation[0];
                }
            }
            else
                items.Entries = new Models.ChecklistLocation[0];

            var matchingEntry = items.Entries.ToList().SingleOrDefault(x => x.LocationID == scanned_loction.LocationID && x.LocationType == scanned_loction.LocationType);
            if (matchingEntry != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes any earlier answer for the same LocationID and LocationType, then appends the
        /// model at the end, so each location has at most one answer and the latest is last.
        /// Unreadable existing answers are discarded, and the list starts fresh. The new XML is
        /// stored on the job, saved, and returned.
        /// </summary>
        public string CommitChecklistAnswer(Models.ChecklistLocation model, PorterJob currentJob)
        {
            var conformsXml = currentJob.CheckListLocationsConforms;
            var items = new Models.ChecklistLocations();

            if (!string.IsNullOrEmpty(conformsXml))
            {
                try
                {
                    items = SerializationHelper.Instance.DeserializeXML<Models.ChecklistLocations>(conformsXml);
                }
                catch (Exception ex)
                {
                    LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
                    items.Entries = new Models.ChecklistLocation[0];
                }
            }
            else
                items.Entries = new Models.ChecklistLocation[0];

            var entries = items.Entries.ToList();
            entries.RemoveAll(x => x.LocationID == model.LocationID && x.LocationType == model.LocationType);
            entries.Add(model);
            items.Entries = null;
            items.Entries = entries.ToArray();

            var XML = SerializationHelper.Instance.SerializeXML(items).ToString();
            currentJob.CheckListLocationsConforms = XML;
            DM.SaveItem<PorterJob, long>(currentJob, new ItemSaveConfigs() { ShouldLock = true }, true);

            return XML;
        }
    }
}
