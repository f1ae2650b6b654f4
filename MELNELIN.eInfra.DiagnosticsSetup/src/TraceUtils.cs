using System;
using System.Diagnostics;

namespace MELNELIN.eInfra.DiagnosticsSetup
{
    /// <summary>
    /// Method-level tracing for the eSales layers. Each call goes to System.Diagnostics.Trace, so
    /// where it lands (file, console, nowhere) is set by the application's &lt;system.diagnostics&gt;
    /// listeners in Web.config. Tracing never breaks the caller: a failing listener is ignored.
    /// </summary>
    public static class TraceUtils
    {
        /// <summary>Marks the start of a method; the argument names it.</summary>
        public static void TraceMethodEntry(string methodName)
        {
            Write("Entering " + methodName, TraceEventType.Verbose);
        }

        /// <summary>Marks the end of a method; the argument names it.</summary>
        public static void TraceMethodExit(string methodName)
        {
            Write("Exiting " + methodName, TraceEventType.Verbose);
        }

        /// <summary>Writes an information entry (callers pass the method's parameters).</summary>
        public static void TraceInformation(string message)
        {
            Write(message, TraceEventType.Information);
        }

        /// <summary>Writes an error entry (callers pass the exception message).</summary>
        public static void TraceError(string message)
        {
            Write(message, TraceEventType.Error);
        }

        private static void Write(string message, TraceEventType type)
        {
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + type + "] " + message;
                if (type == TraceEventType.Error)
                    Trace.TraceError(line);
                else if (type == TraceEventType.Information)
                    Trace.TraceInformation(line);
                else
                    Trace.WriteLine(line);
            }
            catch (Exception)
            {
            }
        }
    }
}
