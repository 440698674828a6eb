using System;
using System.IO;

/// <summary>
/// A temporary folder for the files the tests write. test.sh gives the test run its own HOME and
/// XDG_DATA_HOME, so settings and trial files stay out of the real user's folders.
/// </summary>
static class Sandbox
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>Writes the trial start time that TrialPeriod.Init reads for the product code.</summary>
    public static void SetTrialStart(string productCode, DateTime? start)
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DorteTro");
        Directory.CreateDirectory(folder);
        string file = Path.Combine(folder, productCode + ".trial");
        if (start == null)
            File.Delete(file);
        else
            File.WriteAllText(file, start.Value.ToBinary().ToString());
    }
}

/// <summary>
/// Runs Windows Forms code on one long-lived UI thread, which owns the shared rendering timer,
/// and pumps its message loop.
/// </summary>
static class Ui
{
    static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

    static Ui()
    {
        var thread = new System.Threading.Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
    }

    public static void Run(Action action)
    {
        Exception error = null;
        var done = new System.Threading.ManualResetEventSlim();
        work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
        done.Wait();
        if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>
    /// Runs the action from the control's message loop after that loop has dispatched another
    /// message and checked whether its dialog has closed.
    /// </summary>
    public static void AfterLoopTurns(System.Windows.Forms.Control control, Action action)
    {
        control.BeginInvoke((Action)(() => control.BeginInvoke(action)));
    }

    /// <summary>Pumps messages until the condition holds or the time runs out; returns the condition.</summary>
    public static bool PumpUntil(Func<bool> condition, int timeoutMs = 5000)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < timeoutMs)
        {
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
        return condition();
    }
}

/// <summary>Reaches the private members of the program's forms.</summary>
static class Member
{
    const System.Reflection.BindingFlags All = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static
        | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

    public static T Get<T>(object target, string name)
    {
        return (T)target.GetType().GetField(name, All).GetValue(target);
    }

    public static object Call(object target, string name, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        return type.GetMethod(name, All).Invoke(target is Type ? null : target, args);
    }

    /// <summary>Raises a control's protected event method, such as OnClick or OnMouseDown.</summary>
    public static void Raise(System.Windows.Forms.Control control, string method, EventArgs args)
    {
        typeof(System.Windows.Forms.Control).GetMethod(method, All).Invoke(control, new object[] { args });
    }
}

static class Modal
{
    /// <summary>
    /// Once a form whose type name is typeName opens (a modal dialog started later on this thread),
    /// runs the action on it.
    /// </summary>
    public static void WhenShown(string typeName, Action<System.Windows.Forms.Form> action)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
            {
                if (form.GetType().Name == typeName && form.Visible)
                {
                    timer.Stop();
                    action(form);
                    return;
                }
            }
        };
        timer.Start();
    }
}
