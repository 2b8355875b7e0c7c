/*
 * Appends time-stamped lines to one log file a day (Log_yyyyMMdd.txt) in the folder it is given.
 */
using System;
using System.IO;

namespace Utils
{
    public static class Logger
    {
        private static readonly object locker = new object();

        public static void LogMessage(string message, string folder)
        {
            lock (locker)
            {
                File.AppendAllText(Path.Combine(folder, "Log_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
        }

        public static void LogException(Exception ex, string folder)
        {
            LogMessage(ex.ToString(), folder);
        }
    }
}
