/*
 * Formats a message with string.Format only when arguments are given, then prints it through
 * Unity's Debug as a log line, a warning or an error.
 */
using UnityEngine;

namespace TaldeDex
{
    /// <summary>
    /// TaldeDex logging: debug, warning, error and trace lines with format arguments, printed
    /// through Debug.
    /// </summary>
    public static class Log
    {
        public static void d(string format, params object[] args)
        {
            Debug.Log(Format(format, args));
        }

        public static void w(string format, params object[] args)
        {
            Debug.LogWarning(Format(format, args));
        }

        public static void e(string format, params object[] args)
        {
            Debug.LogError(Format(format, args));
        }

        /// <summary>
        /// Trace lines print exactly like debug lines.
        /// </summary>
        public static void t(string format, params object[] args)
        {
            Debug.Log(Format(format, args));
        }

        static string Format(string format, object[] args)
        {
            // Without arguments the format string is printed as it stands, so braces in it need no
            // escaping.
            return args == null || args.Length == 0 ? format : string.Format(format, args);
        }
    }
}
