/*
 * Turns messages and exceptions into Log records and stores them through DataManager.saveLogging,
 * swallowing any error so that logging never throws to its caller. An exception is recorded twice:
 * once as a formatted text record, then as a record carrying the exception itself, with
 * DataManager.ReportEvent called between the two.
 */
using System;
using System.Diagnostics;

namespace PorterTracking.Core
{
	public static class LoggingHelper
	{
		public enum Type
		{
			Info,
			Warning,
			Exception,
			Critical,
			Ignore
		};

		public static void Log(string message, Type logType = Type.Info)
		{
			try {
			    // Ignore returns before any record is built. In the exception overload it skips
			    // only the text record; the report and the exception record still follow.
			    if (logType == Type.Ignore) return;

				var newLog = CreateLog(message, logType);
			    if (newLog == null) return;

				saveLogToDB(newLog);
			}
			catch (Exception) {
				//We wont log a log' log'
			}
		}

		public static void Log(Exception exception, Type logType = Type.Exception)
		{
		    try
		    {
                // A null exception throws here and is swallowed, so nothing at all is recorded.
                Log(string.Format("{0} {1} {2} {3}", exception.Message, exception.Source, exception.StackTrace, exception.InnerException), logType);

                DataManager.Instance.ReportEvent(exception);
		        
		        var newLog = CreateLog(exception, logType);
		        if (newLog == null) return;

		        saveLogToDB(newLog);
		    }
		    catch (Exception)
		    {
		        //We wont log a log' log'
		    }
		}

		public static void WriteToConsole(Exception ex, bool ShouldBreak = true)
		{   
		}

		public static void WriteToConsole(String message, bool ShouldBreak = false)
		{
		}

		public static Log CreateLog(Exception exception, Type logType = Type.Exception)
		{
			if (exception == null) {
				return null;
			}

			return new Log {
				Message = exception.Message,
				Exception = exception,
				StackTrace = exception.StackTrace,
				Type = logType,
				Timestamp = DateTime.Now
			};
		}

		public static Log CreateLog(string message, Type logType = Type.Info)
		{
			if (message == null) {
				return null;
			}

			return new Log {
				Message = message,
				Type = logType,
				Timestamp = DateTime.Now
			};
		}

		static void saveLogToDB(Log newLog)
		{
			DataManager.Instance.saveLogging(newLog);
		}
	}
}
