// Engine stand-in: the game's log; it keeps each line (the host prints them).
using System;
using System.Collections.Generic;

namespace VRage.Utils
{
    public enum MyLogSeverity
    {
        Debug,
        Info,
        Warning,
        Error,
    }

    public class MyLog
    {
        public static MyLog Default { get; set; } = new MyLog();

        public List<string> Lines { get; } = new List<string>();

        public void WriteLine(string message)
        {
            lock (Lines)
                Lines.Add(message);
        }

        public void WriteLine(Exception ex) => WriteLine(ex.ToString());

        public void Log(MyLogSeverity severity, string message) => WriteLine(severity + ": " + message);

        public void Warning(string message) => Log(MyLogSeverity.Warning, message);

        public void Error(string message) => Log(MyLogSeverity.Error, message);

        public void Info(string message) => Log(MyLogSeverity.Info, message);

        public void Error(string format, params object[] args) => Error(string.Format(format, args));

        /// <summary>A line that the engine also asserts on in debug builds; here it is only written.</summary>
        public void WriteToLogAndAssert(string message) => WriteLine(message);
    }
}
