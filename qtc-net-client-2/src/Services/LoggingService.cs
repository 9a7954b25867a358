/*
 * Writes timestamped lines to a per-session log file under ./Logs that the constructor opens.
 * Plain text goes through LogString, objects through LogModel as indented JSON, and Dispose
 * appends an end marker and closes the writer. Writes after Dispose are ignored.
 */
using System;
using System.IO;
using System.Text.Json;

namespace qtc_net_client_2.Services
{
    public class LoggingService : IDisposable
    {
        private DateTime LogDate { get; set; }

        private string LogFilePath { get; set; }

        private StreamWriter LogFile { get; set; }

        public LoggingService()
        {
            LogDate = DateTime.Now;
            // The file name carries the construction time down to the minute, so a second instance
            // in the same minute gets the same path, and File.Create truncates it.
            LogFilePath = "./Logs/QtCClientLog_" + LogDate.ToString("ddMMyyy-HHmm") + ".log";
            if (!Directory.Exists("./Logs"))
            {
                Directory.CreateDirectory("./Logs");
            }

            LogFile = new StreamWriter(File.Create(LogFilePath));
        }

        public void LogString(string message)
        {
            try
            {
                // "hh" is a 12-hour clock with no AM/PM marker.
                LogFile.WriteLine("(" + DateTime.Now.ToLocalTime().ToString("hh:mm") + ") " + message);
            }
            catch (ObjectDisposedException)
            {}
        }

        public void LogModel<T>(T model)
        {
            try
            {
                var message = JsonSerializer.Serialize(model, new JsonSerializerOptions() { WriteIndented = true });
                // With indented output a model spans several lines, and only the first carries the
                // time prefix.
                LogFile.WriteLine("(" + DateTime.Now.ToLocalTime().ToString("hh:mm") + ") " + message);
            }
            catch (ObjectDisposedException)
            {}
        }

        public void Dispose()
        {
            // The marker must be written before Close, because the writer rejects writes once
            // closed.
            LogFile.WriteLine("--- END OF LOG ---");
            LogFile.Close();
            LogFile.Dispose();
        }
    }
}
