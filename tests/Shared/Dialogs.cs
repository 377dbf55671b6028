// Test helpers: answer the modal windows that the code under test opens, and reach the forms'
// private controls and handlers as a user's clicks would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVIMEX.ES.SWAT.Tests
{
    internal static class Dialogs
    {
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Runs action on this thread. Each window it opens meanwhile (a message box or a dialog) is
        /// handed once to respond, from a timer that the modal loop keeps running.
        /// </summary>
        public static void Run(Action action, Action<Form> respond)
        {
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            HashSet<Form> handled = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!before.Contains(f) && f.Visible && handled.Add(f))
                        {
                            respond(f);
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs action, closes every message box it shows with answer and returns their texts.</summary>
        public static List<string> Messages(Action action, DialogResult answer = DialogResult.Cancel)
        {
            List<string> texts = new List<string>();
            Run(action, f =>
            {
                if (f.GetType().Name != "MessageBoxForm")
                {
                    return;
                }
                texts.Add((string)f.GetType().GetField("msgbox_text", ANY).GetValue(f));
                // Mono's message box buttons are told apart by their English texts.
                Button button = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer.ToString());
                if (button != null)
                {
                    button.PerformClick();
                }
                else
                {
                    f.Close();
                }
            });
            return texts;
        }

        /// <summary>A private field of a form, such as one of its controls.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, ANY);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a private method, such as an event handler, and returns its result.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(name, ANY);
                if (method != null)
                {
                    try
                    {
                        return method.Invoke(owner, args);
                    }
                    catch (TargetInvocationException ex)
                    {
                        ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                        throw;
                    }
                }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>A counter window's weekday boxes, Sunday first, as "1" (ticked) or "0".</summary>
        public static string Weekdays(Form form)
        {
            return string.Concat(new[] { "checkSun", "checkMon", "checkTue", "checkWed", "checkThu", "checkFri", "checkSat" }
                .Select(n => Field<CheckBox>(form, n).Checked ? "1" : "0"));
        }

        /// <summary>A counter window's time window as "H:MM-H:MM".</summary>
        public static string TimeWindow(Form form)
        {
            return Field<ComboBox>(form, "cmbstrH").Text + ":" + Field<ComboBox>(form, "cmbstrM").Text
                + "-" + Field<ComboBox>(form, "cmbendH").Text + ":" + Field<ComboBox>(form, "cmbendM").Text;
        }

        /// <summary>Calls a private click handler as the button would.</summary>
        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }
    }
}
