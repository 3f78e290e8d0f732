/*
 * Static log that passes each message to OnNewLogEntry subscribers and keeps the last 100 messages
 * for History.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SmartPlay
{
    /// <summary>
    /// Provides a automaticly updated log via Log.History and a event.
    /// </summary>
    class Log
    {
        public delegate void NewLogEntryEvent(String msg);
        /// <summary>
        /// Synchronized makes adding and removing handlers take a lock.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public static event NewLogEntryEvent OnNewLogEntry;

        static List<string> history = new List<String>();

        public static void Write(String msg)
        {
            // Copying the handler to a local means a concurrent unsubscribe cannot empty it
            // between the null check and the call. Handlers run on the writer's thread before the
            // message enters the history.
            NewLogEntryEvent handler = OnNewLogEntry;
            if (handler != null)
            {
                handler(msg);
            }
            lock (history)
            {
                history.Add(msg);
                // When the 101st message arrives the oldest is dropped, so the history never
                // exceeds 100 entries.
                if (history.Count > 100)
                    history.RemoveAt(0);
            }
        }

        public static String[] History
        {
            get
            {
                lock (history)
                    return history.ToArray();
            }
        }
    }
}
