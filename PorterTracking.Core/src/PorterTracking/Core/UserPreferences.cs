/*
 * Stores notification preferences as an entity whose Id is excluded from SQLite and passes
 * straight through to the base key. Each preference setter raises a change notification only when
 * the value actually differs, so bound views refresh once per real change. The two tone names
 * start as empty strings and the two flags start as false.
 */
using SQLite;
using System;

namespace PorterTracking.Core
{
    // Notifications preference
    public class UserPreferences : EntityBase<Int64>
    {
        [Ignore()]
        public override Int64 Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        private string notificationTone = "";
        public string NotificationTone
        {
            get
            {
                return notificationTone;
            }
            set
            {
                // This is ordinal string equality, so a tone name that differs only in case still
                // counts as a change.
                if (notificationTone != value)
                {
                    notificationTone = value;
                    // The names passed to OnPropertyChanged must match the property names exactly,
                    // or bindings on that property will not refresh.
                    OnPropertyChanged("NotificationTone");
                }
            }
        }

        private string alertTone = "";
        public string AlertTone
        {
            get
            {
                return alertTone;
            }
            set
            {
                if (alertTone != value)
                {
                    alertTone = value;
                    OnPropertyChanged("AlertTone");
                }
            }
        }

        private bool vibrateOnTask;

        public bool VibrateOnTask
        {
            get
            {
                return vibrateOnTask;
            }
            set
            {
                if (vibrateOnTask != value)
                {
                    vibrateOnTask = value;
                    OnPropertyChanged("VibrateOnTask");
                }
            }
        }

        private bool isIgnoringBatteryOptimizations;

        public bool IsIgnoringBatteryOptimizations
        {
            get
            {
                return isIgnoringBatteryOptimizations;
            }

            set
            {
                if (isIgnoringBatteryOptimizations != value)
                {
                    isIgnoringBatteryOptimizations = value;
                    OnPropertyChanged("IsIgnoringBatteryOptimizations");
                }
            }
        }
    }
}
