/*
 * Writes log lines to a file that InitLogFile names and empties first. HandleLog fits Unity's log
 * callback and writes nothing until a file is set.
 */
using System;
using System.IO;
using UnityEngine;

namespace XGameDll
{
    /// <summary>
    /// Writes the game's log lines to a file.
    /// </summary>
    public class XQDebug
    {
        private static string s_LogFile = null;

        public static void InitLogFile(string path)
        {
            s_LogFile = path;
            File.WriteAllText(s_LogFile, string.Empty);
        }

        public static void HandleLog(string condition, string stackTrace, LogType type)
        {
            if (s_LogFile != null)
            {
                // Each line holds the time as HH:mm:ss, the type in brackets, then the message;
                // the stack trace is dropped.
                File.AppendAllText(s_LogFile, DateTime.Now.ToString("HH:mm:ss") + " [" + type + "] " + condition + Environment.NewLine);
            }
        }
    }
}
