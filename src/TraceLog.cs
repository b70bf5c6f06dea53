/*
 * Static logging front end over System.Diagnostics.Trace, in which every message passes through
 * one private writer that prefixes a local timestamp and tags the line with a fixed category. A
 * TraceSwitch, whose level can come from application configuration under its name, gates the
 * level-specific methods, while LogNoFilter always writes. The level can be set directly, or
 * changed for a while with PushTraceLevel and restored with PopTraceLevel, called in matching
 * pairs. The compiler drops calls to the Conditional methods unless TRACE (DEBUG for LogDebug) is
 * defined where they are called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zentevik.LanmeBex.DataSDK
{
    /// <summary>
    /// a class provide trace-logging facility
    ///    It now outputs to debug output stream using System.Diagnostics.Trace.Write
    /// </summary>
    public sealed class TraceLog
    {
        private static System.Diagnostics.TraceSwitch sw = new System.Diagnostics.TraceSwitch("DataSDKTraceSwitch", "Control trace level of the DataSDK");
        /// <summary>
        /// Levels saved by PushTraceLevel, newest on top; it is locked during each push and pop.
        /// </summary>
        private static System.Collections.Stack traceLevelStack = new System.Collections.Stack();

        private TraceLog() { }

        public static System.Diagnostics.TraceLevel Level
        {
            set
            {
                // The change is written through the unfiltered writer before the switch is
                // updated, so every change is recorded whatever the old or new level.
                WriteLine("TraceLevel changing from {0} to {1} at {2}",
                          sw.Level, value, DateTime.Now);

                sw.Level = value;
            }
            get
            {
                return sw.Level;
            }
        }
        ///<summary>
        /// return a string identifying the category of trace output from this category.
        /// Other classes that output to the same trace stream may use this same category.
        ///</summary>
        public static string Category
        {
            get { return category; }
        }

        private const string category = "LanmeBexDataSDK";

        private static void WriteLine(string fmt, params object[] args)
        {
            // Prefixes the local time in yyMMddTHHmmss.fff form plus a space. string.Format throws
            // if fmt refers to more arguments than were passed.
            Trace.WriteLine(DateTime.Now.ToString("yyMMddTHHmmss.fff ") +
                            string.Format(fmt, args),
                            category);
        }


        ///<summary>
        /// Log currently tracing configuration to Trace output.
        /// </summary>
        internal static void LogCurrentLevel()
        {
            bool trace_on_flag = true;
            WriteLine("Trace flag is {0}. Current trace level is {1}",
                      trace_on_flag, Level);
        }


        ///<summary>
        /// Simple logging. Log the message if trace flag is on.
        ///</summary>
        public static void LogNoFilter(string fmt, params object[] args)
        {
            WriteLine(fmt, args);
        }


        [Conditional("TRACE")]
        public static void LogException(Exception ex)
        {
            // Passes through LogError, so an exception is written only when the switch lets errors
            // through.
            LogError("{0}", ex);
        }
            
        [Conditional("TRACE")]
        public static void LogError(string fmt, params object[] args)
        {
            if (sw.TraceError)
            {
                WriteLine(fmt, args);
            }
        }

        [Conditional("TRACE")]
        public static void LogWarning(string fmt, params object[] args)
        {
            if (sw.TraceWarning)
            {
                WriteLine(fmt, args);
            }
        }

        [Conditional("TRACE")]
        public static void LogInfo(string fmt, params object[] args)
        {
            if (sw.TraceInfo)
            {
                WriteLine(fmt, args);
            }
        }

        [Conditional("TRACE")]
        public static void LogVerbose(string fmt, params object[] args)
        {
            if (sw.TraceVerbose)
            {
                WriteLine(fmt, args);
            }
        }

        [Conditional("DEBUG")]
        public static void LogDebug(string fmt, params object[] args)
        {
            // Writes only if DEBUG is defined at the call site and, through LogVerbose, the switch
            // is at Verbose.
            LogVerbose(fmt, args);
        }

        [Conditional("TRACE")]
        public static void PushTraceLevel(TraceLevel lvl)
        {
            lock (traceLevelStack)
            {
                // The current level is saved before the setter runs, so the matching PopTraceLevel
                // restores exactly the level that held at this call.
                traceLevelStack.Push(Level);
            }
            Level = lvl;
        }

        [Conditional("TRACE")]
        public static void PopTraceLevel()
        {
            try
            {
                lock (traceLevelStack)
                {
                    // Popping an empty stack throws InvalidOperationException. It is caught and
                    // logged as an error instead of reaching the caller, and the level stays
                    // unchanged.
                    Level = (TraceLevel)traceLevelStack.Pop();
                }
            }
            catch (Exception ex)
            {
                LogError("LogTrace: trying to pop level stack {0}", ex);
            }
        }

        public static void Flush()
        {
            // flush the trace system
            Trace.Flush();

            // flush all registered system
            foreach (TraceListener prog in Trace.Listeners)
            {
                prog.Flush();
            }
        }
    }
}
