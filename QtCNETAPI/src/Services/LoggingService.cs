using System;
using System.IO;
using System.Text.Json;
using Microsoft.Extensions.Logging;


namespace QtCNETAPI.Services;

/// <summary>
/// Logger that appends timestamped lines to one file per instance, opened at construction.
/// </summary>
public class LoggingService : IDisposable, ILogger {

    /// <summary>
    /// The time at which this log file was created.
    /// </summary>
    private DateTime LogDate { get; set; }

    /// <summary>
    /// The filepath of this log file.
    /// </summary>
    private string LogFilePath { get; set; }

    /// <summary>
    /// The file used to store the log information.
    /// </summary>
    private TextWriter LogFile { get; set; }

    public LoggingService() {
        LogDate = DateTime.Now;
        LogFilePath = $"./Logs/QtCClientLog_{LogDate:ddMMyyy-HHmm}.log";
        if (!Directory.Exists("./Logs")) { Directory.CreateDirectory("./Logs"); }
        // File.Create overwrites any file already at this path.
        // The API services and the client's event handlers log from several threads at once.
        LogFile = TextWriter.Synchronized(new StreamWriter(File.Create(LogFilePath)));
    }

    /// <summary>
    /// Writes a log to the log file.
    /// </summary>
    public void LogString(string message) {
        try {
            // A write after Dispose throws ObjectDisposedException, which is caught so late
            // messages are dropped instead of failing the caller.
            LogFile.WriteLine($"({DateTime.Now.ToLocalTime():hh:mm}) {message}");
        } catch (ObjectDisposedException) {
            //Means we are closing the log file.
        }
    }

    public void LogModel<T>(T model) {
        try {
            // Indented output spans several lines, and only the first line carries the timestamp.
            string serialized = JsonSerializer.Serialize<T>(model, new JsonSerializerOptions() { WriteIndented = true });
            LogFile.WriteLine($"({DateTime.Now.ToLocalTime():hh:mm}) {serialized}");
        } catch (ObjectDisposedException) {
            //Means we are closing the log file.
        }
    }

    public void Dispose() {
        // The marker must be written before Close, or it never reaches the file.
        LogFile.WriteLine("--- END OF LOG ---");
        LogFile.Close();
        LogFile.Dispose();
    }

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) {
        try {
            string logString = $"({DateTime.Now.ToLocalTime():hh:mm}) [{logLevel}] {formatter(state, exception)}";
            LogFile.WriteLine(logString);
        } catch (ObjectDisposedException) {
            //Means the log file is closed.
        }
    }

    /// <summary>
    /// Every level is written, so no entry is filtered out.
    /// </summary>
    public bool IsEnabled(LogLevel logLevel) {
        return true;
    }

    public IDisposable BeginScope<TState>(TState state) {
        return null;
    }
}
