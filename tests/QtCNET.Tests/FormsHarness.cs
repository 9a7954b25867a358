using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace QtCNET.Tests;

/// <summary>
/// Drives client forms on the test thread: pumps their messages, answers the dialogs they open and
/// reaches their private controls and handlers.
/// </summary>
public static class FormsHarness
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Async handlers continue on this thread's WinForms context, run by Pump.</summary>
    public static void UseFormsContext()
    {
        if (SynchronizationContext.Current is not WindowsFormsSynchronizationContext)
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
    }

    public static bool Pump(Func<bool> done, int ms = 15000)
    {
        var end = DateTime.Now.AddMilliseconds(ms);
        while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        return done();
    }

    public static void Until(Func<bool> done, string what, int ms = 15000) => Assert.True(Pump(done, ms), "timed out waiting for " + what);

    public static T Wait<T>(Task<T> task) { Wait((Task)task); return task.GetAwaiter().GetResult(); }

    public static void Wait(Task task) { Until(() => task.IsCompleted, "a task"); task.GetAwaiter().GetResult(); }

    public static T Get<T>(object o, string field) =>
        (T)(o.GetType().GetField(field, Any)?.GetValue(o) ?? o.GetType().GetProperty(field, Any)!.GetValue(o));

    public static void Call(object o, string method, params object?[] args) => o.GetType().GetMethod(method, Any)!.Invoke(o, args);

    public static void Click(object form, string button) => Get<Button>(form, button).PerformClick();

    public static T? Open<T>(Func<T, bool>? match = null) where T : Form =>
        Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => match == null || match(f));

    /// <summary>
    /// Answers the dialogs opened while it lives (also inside modal loops): a message box gets
    /// Answer and its text is recorded; any other modal form is passed to Other until it returns true.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new();
        public DialogResult Answer = DialogResult.OK;
        public Func<Form, bool>? Other;
        private readonly HashSet<Form> _seen = new();
        private readonly Timer _timer = new() { Interval = 200 };

        public Dialogs(DialogResult answer = DialogResult.OK, Func<Form, bool>? other = null)
        {
            (Answer, Other) = (answer, other);
            _timer.Tick += (_, _) =>
            {
                _timer.Stop();
                foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        Texts.Add((string)form.GetType().GetField("msgbox_text", Any)!.GetValue(form));
                        form.DialogResult = Answer;
                        form.Close();
                    }
                    else if (Other != null && form.Modal && !_seen.Contains(form) && Other(form))
                        _seen.Add(form);
                }
                _timer.Start();
            };
            _timer.Start();
        }

        public string Next(string what = "a message box") { Until(() => Texts.Count > 0, what); return Texts[0]; }

        public void Dispose() => _timer.Dispose();
    }
}
