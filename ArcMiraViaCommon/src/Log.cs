using System.Diagnostics;

namespace ArcMiraViaTools
{
    /// <summary>
    /// Writes messages to the Windows Application event log under the MiraVia source. Logging
    /// failures are swallowed so they never break the calling tool.
    /// </summary>
    public static class Log
    {
        private static string LOG_NAME = "MiraVia";
        private static EventLog _log = null;

        static Log()
        {
            //If the event source doesnt exist create it
            try
            {
                // Creating an event source needs administrative rights. If it fails, _log stays
                // null and every later write is silently ignored.
                if (!EventLog.SourceExists(LOG_NAME))
                {
                    EventLog.CreateEventSource(LOG_NAME, "Application");
                }
                _log = new EventLog();
                _log.Source = LOG_NAME;
            }
            catch { }
        }

        public static void AddEntry(string entry)
        {
            try
            {
                _log.WriteEntry(entry);
            }
            catch { }
        }
    }
}
