/*
 * Builds the field list for the job logging form from the template stored for the signed-in user's
 * hospital group. GetCurrentTemplateFields decodes and deserializes the template XML and stamps
 * each field with the group id. It then loads each field's option list through
 * GetOptionListFromType into a per-instance cache keyed by list name. It also fills in the current
 * time for DateTime fields marked for a client default. GetOptionListFromTypeFromDictionnary hands
 * out fresh copies of cached items, so it returns an empty list for any name no earlier
 * GetCurrentTemplateFields call has loaded.
 */
using PorterTracking.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.Linq;

namespace PorterTracking.Core
{
    public class LogJobViewModel : BaseViewModel
    {
        /// <summary>
        /// This caches option items per list name. Only GetCurrentTemplateFields fills it and
        /// nothing clears it, so the first load for a name is kept for the lifetime of this
        /// instance.
        /// </summary>
        Dictionary<string, List<CheckBox_ListItem>> OptionLists_Dictionary = new Dictionary<string, List<CheckBox_ListItem>>();


        public LogJobViewModel()
        {
        }


        public List<JobLogField> GetCurrentTemplateFields()
        {
            List<JobLogField> CurrentTemplateFields = new List<JobLogField>();

            try
            {
                // Without a session there is no user or group to choose a template by, so an empty
                // list is returned.
                if(DM.Session == null)
                {
                    return CurrentTemplateFields;
                }

                var userid = DM.Session.pkUserId;
                var CurrentUser = DM.GetItem<PorterUser, Int64>(userid);
                // The first template whose group matches the user's group is used; if there is
                // none, the field list stays empty and the loop below does nothing.
                var CurrentTemplate = DataManager.Instance.GetItems<JobLoggingTemplateXML, Int64>().FirstOrDefault(x => x.fkHospitalGroupId == CurrentUser.fkHospitalGroupId);
                if (CurrentTemplate != null)
                {
                    if (CurrentTemplate.Data != null)
                    {
                        // HTML entities are decoded before deserializing, so for example &lt;Field
                        // becomes <Field.
                        String Xml = WebUtility.HtmlDecode(CurrentTemplate.Data);
                        var JobLogContainer = SerializationHelper.Instance.DeserializeXML<JobLoggingTemplate>(Xml);
                        if (JobLogContainer != null && JobLogContainer.Field.Any())
                        {
                            foreach (var field in JobLogContainer.Field)
                            {
                                field.fkHospitalGroupId = CurrentUser.fkHospitalGroupId;
                            }
                            CurrentTemplateFields.AddRange(JobLogContainer.Field);
                        }
                    }
                }

                // load the joblog fields options and default values
                foreach (var job_log_field in CurrentTemplateFields)
                {
                    if (!string.IsNullOrEmpty(job_log_field.OptionList))
                    {
                        // this is a controller that requires data bindings
                        var optionItems = GetOptionListFromType(job_log_field);
                        if (optionItems != null)
                        {
                            List<CheckBox_ListItem> existingList = null;
                            // GetOptionListFromType still runs for every field, but when two
                            // fields name the same list, as start and end location can, only the
                            // first result is stored.
                            if (!OptionLists_Dictionary.TryGetValue(job_log_field.OptionList, out existingList))
                            {
                                OptionLists_Dictionary.Add(job_log_field.OptionList, optionItems);
                            }
                        }
                    }

                    // Only fields without an option list get a default. A DateTime field gets the
                    // current local time as day, full month name, year and 12-hour time with
                    // AM/PM.
                    if (job_log_field.UseClientDefaultValue && string.IsNullOrEmpty(job_log_field.OptionList))
                    {
                        if (job_log_field.Type == "DateTime")
                        {
                            job_log_field.Conforms = DateTime.Now.ToString("dd MMMM yyyy hh:mm tt");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return CurrentTemplateFields;
        }


        public List<CheckBox_ListItem> GetOptionListFromTypeFromDictionnary(JobLogField LogField)
        {
            List<CheckBox_ListItem> cachedItems = null;
            if(OptionLists_Dictionary.TryGetValue(LogField.OptionList, out cachedItems))
            {
                // Each cached item is passed to the CheckBox_ListItem constructor, so the caller
                // receives new objects in a new list rather than the cached instances.
                return cachedItems.Select(x => new CheckBox_ListItem(x)).ToList();
            }
            return new List<CheckBox_ListItem>();
        }


        /// <summary>
        /// Returns the CheckBox_ListItem contents of a JobLog_OptionList XElement.
        /// </summary>
        /// <param name="LogField"></param>
        /// <returns></returns>
        public List<CheckBox_ListItem> GetOptionListFromType(JobLogField LogField)
        {
            Debug.WriteLine("Loading: " + LogField.OptionList);
            var optionList = DataManager.Instance.GetItem<JobLog_OptionList, string>(LogField.OptionList);
            var items = new List<CheckBox_ListItem>();

            try
            {
                if (optionList != null)
                {
                    if (!string.IsNullOrEmpty(optionList.OptionListData))
                    {
                        // Each child element of the stored XML becomes at most one item. Its value
                        // and text come from the attributes named by DataValue and DataText, and a
                        // missing attribute gives an empty string.
                        foreach (var el in XElement.Parse(optionList.OptionListData).Elements())
                        {
                            var value = el.Attribute(LogField.DataValue) == null ? string.Empty : el.Attribute(LogField.DataValue).Value;
                            var text = el.Attribute(LogField.DataText) == null ? string.Empty : el.Attribute(LogField.DataText).Value;
                            // read the attribute of fkHospitalGroupId
                            string hospitalGroupIdText = el.Attribute("fkHospitalGroupId") == null ? string.Empty : el.Attribute("fkHospitalGroupId").Value;
                            // if there is some values in the fkHospitalGroupID attribute, 
                            // then we have to select only the values for the current user's fkHospitalGroupId
                            Int64 currentHospitalGroupID = 0;
                            // An element with a parseable fkHospitalGroupId is kept only for the
                            // user's own group, while an element without one is kept for every
                            // group. For example, an element tagged "3" is skipped for a user in
                            // group 5.
                            if (Int64.TryParse(hospitalGroupIdText, out currentHospitalGroupID))
                            {
                                var userid = DM.Session.pkUserId;
                                var CurrentUser = DM.GetItem<PorterUser, Int64>(userid);
                                if (currentHospitalGroupID != CurrentUser.fkHospitalGroupId)
                                    continue; // Continue with next element
                            }
                            Int64 itemId = 0;
                            // An element whose value is not a whole number is dropped, and that
                            // includes an element with no value attribute.
                            if (Int64.TryParse(value, out itemId))
                            {
                                items.Add(new CheckBox_ListItem()
                                {
                                    pkItemId = itemId,
                                    Title = text
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed XML ends the loop, but items collected before the error are still
                // returned; a parse failure at the start gives an empty list.
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            return items;
        }


        /// <summary>
        /// This shows how fields are shaped. Option-list fields name the list and the attributes to
        /// read for value and text, and the start-time field asks for a client default.
        /// </summary>
        private List<JobLogField> GetDummyJobLogFieldData()
        {
            List<JobLogField> JobFields = new List<JobLogField>();
            JobFields.Add(new JobLogField() {
                HeaderName = "Job Type",
                ParameterName = "jobTypeID",
                Type = "Int64",
                OptionList = "JobTypes",
                DataValue = "pkTypeId",
                DataText = "description"
            });
            JobFields.Add(new JobLogField()
            {
                HeaderName = "Start Location",
                ParameterName = "startLocationID",
                Type = "Int64",
                OptionList = "JobLocations",
                DataValue = "LocationID",
                DataText = "LocationName"
            });
            JobFields.Add(new JobLogField()
            {
                HeaderName = "End Location",
                ParameterName = "endLocationID",
                Type = "Int64",
                OptionList = "JobLocations",
                DataValue = "LocationID",
                DataText = "LocationName"
            });
            JobFields.Add(new JobLogField()
            {
                HeaderName = "Start Date - Time",
                ParameterName = "startDateTime",
                Type = "DateTime",
                ReadOnly = true,
                UseClientDefaultValue = true
            });
            JobFields.Add(new JobLogField()
            {
                HeaderName = "Phone",
                ParameterName = "phone",
                Type = "Int64"
            });
            JobFields.Add(new JobLogField()
            {
                HeaderName = "Comments",
                ParameterName = "comments",
                Type = "String"
            });
            return JobFields;
        }
    }
}
