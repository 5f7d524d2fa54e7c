/*
 * Reflection and message-loop helpers for tests that drive the program's windows. Get and Call
 * reach members by name, private ones included, on the object's type or any base type, and
 * PumpUntil runs the message loop until a condition holds. DialogAnswerer polls the open forms on
 * a timer and closes each modal one, so a test does not hang on a shown dialog.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// Drives the program's windows in tests: reads and calls their private members, pumps the
// message loop until a condition holds, and answers the message boxes and dialogs they show.
static class FormDriver
{
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static T Get<T>(object target, string name)
    {
        // This walks up the base types because a search on the derived type does not return a base
        // class's private members; on each type a field is tried before a property.
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, All);
            if (field != null) return (T)field.GetValue(target);
            PropertyInfo property = type.GetProperty(name, All);
            if (property != null) return (T)property.GetValue(target);
        }
        throw new MissingMemberException(target.GetType().Name, name);
    }

    public static object Call(object target, string name, params object[] args)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            foreach (MethodInfo method in type.GetMethods(All))
            {
                // Methods are matched only by name and parameter count, so among overloads with
                // the same count the first one found is invoked.
                if (method.Name == name && method.GetParameters().Length == args.Length)
                {
                    // The exception the method threw is rethrown in place of the reflection
                    // wrapper, so a test can assert on its type.
                    try { return method.Invoke(target, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            }
        }
        throw new MissingMethodException(target.GetType().Name, name);
    }

    public static void PumpUntil(Func<bool> condition, int timeoutSeconds = 60)
    {
        DateTime limit = DateTime.Now.AddSeconds(timeoutSeconds);
        // The condition is checked first, so one that already holds returns at once; each pass
        // processes pending window messages, then sleeps 20 ms.
        while (!condition())
        {
            if (DateTime.Now > limit) throw new TimeoutException("condition not met");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }
}

// Answers every message box (recording its text) and hands every other modal dialog to Dialog.
class DialogAnswerer : IDisposable
{
    public readonly List<string> Messages = new List<string>();
    public Func<string, DialogResult> Answer = text => DialogResult.OK;
    public Action<Form> Dialog = form => form.DialogResult = DialogResult.Cancel;
    public int Delay;
    /// <summary>
    /// A Windows Forms timer ticks on the UI thread, including while a modal dialog runs its own
    /// message loop, and that is when dialogs get answered.
    /// </summary>
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
    readonly HashSet<Form> handled = new HashSet<Form>();
    /// <summary>
    /// This records when each modal form was first seen, and a form is answered only once Delay
    /// milliseconds have passed since then.
    /// </summary>
    readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();

    public DialogAnswerer()
    {
        timer.Interval = 50;
        timer.Tick += delegate
        {
            // The open forms are copied first because closing a form by setting DialogResult
            // changes the collection.
            foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!form.Visible || !form.Modal || handled.Contains(form)) continue;
                if (!seen.ContainsKey(form)) seen[form] = DateTime.Now;
                if (DateTime.Now < seen[form].AddMilliseconds(Delay)) continue;
                handled.Add(form);
                // Message boxes are recognised by their form type's name, and their text is read
                // from a private field.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Messages.Add(text);
                    form.DialogResult = Answer(text);
                }
                else
                {
                    Dialog(form);
                }
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        timer.Stop();
        timer.Dispose();
    }
}

static class FormCollectionExtensions
{
    /// <summary>
    /// FormCollection is not generic, so this yields typed forms; called without a type argument,
    /// it binds here rather than to LINQ's Cast&lt;T&gt;.
    /// </summary>
    public static IEnumerable<Form> Cast(this FormCollection forms)
    {
        foreach (Form form in forms) yield return form;
    }
}
