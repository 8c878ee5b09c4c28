/*
 * Loads stored log entries through the data manager on a background task, either all of them or
 * only those of one log type. Both async loaders set IsBusy while they run, log any exception and
 * return null instead of throwing.
 */
using PorterTracking.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace PorterTracking.Core
{
    // Application Log Container View Model
    public class ApplicationLogsViewModel : BaseViewModel
    {
        private IEnumerable<LogContainer> GetLogs()
        {
            return this.DM.GetItems<LogContainer, Guid>();
        }


        public async Task<IEnumerable<LogContainer>> GetLogs_Async(int LogType)
        {
            IsBusy = true;
            try
            {
                return await Task.Run(() => {
                    // Only GetItems runs on the background task; the Where filter is deferred
                    // until the caller enumerates the result.
                    return DM.GetItems<LogContainer, Guid>().Where(x => x.LogType == LogType);
                });
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }
            return null;
        }


        public async Task<IEnumerable<LogContainer>> GetLogs_Async()
        {
            IsBusy = true;
            try
            {
                return await Task.Run(() =>
                {
                    return DM.GetItems<LogContainer, Guid>();
                });
            }
            catch (Exception ex)
            {
                LoggingHelper.Log(ex, LoggingHelper.Type.Exception);
            }
            finally
            {
                IsBusy = false;
            }
            return null;
        }
    }
}
