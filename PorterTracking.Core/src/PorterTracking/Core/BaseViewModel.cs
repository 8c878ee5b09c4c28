namespace PorterTracking.Core
{
    using System;

    /// <summary>
    /// Base of the view models: the shared DataManager, the busy flag the screens show a progress
    /// indicator for, and the synchronisation and connectivity state.
    /// </summary>
    public class BaseViewModel
    {
        private bool isBusy;

        public event EventHandler IsBusyChanged;

        public DataManager DM
        {
            get { return DataManager.Instance; }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy != value)
                {
                    isBusy = value;
                    IsBusyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsSynchronising
        {
            get { return DM.mSynch.IsSynchronising; }
        }

        public bool GetOnlineStatus()
        {
            return DM.HasConnectivity();
        }
    }
}
