using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace AdvancedSchedulePro.Tests
{
    /// <summary>
    /// Reaches the program's private controls and handlers, pumps the message loop, and answers
    /// dialogs the way a user would.
    /// </summary>
    public static class UI
    {
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, ANY);
                if (field != null)
                {
                    return (T)field.GetValue(target is Type ? null : target);
                }
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(ANY).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(target is Type ? null : target, args);
        }

        public static void Click(object form, string buttonName)
        {
            Get<PNGButton>(form, buttonName).PerformClick();
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// What went wrong inside an answer; TestHome rethrows it when the test ends.
        /// </summary>
        public static Exception AnswerFailure;

        /// <summary>
        /// Runs the answer on the UI thread once a form of that type is open, for a modal dialog
        /// the code under test opens itself. A failing answer closes the dialog, so the test ends.
        /// </summary>
        public static void WhenOpen<TForm>(Action<TForm> answer) where TForm : Form
        {
            WhenOpen(f => f is TForm, f => answer((TForm)f));
        }

        /// <summary>
        /// Answers still waiting; TestHome drops them when the test ends.
        /// </summary>
        public static readonly List<System.Windows.Forms.Timer> Waiting = new List<System.Windows.Forms.Timer>();

        public static void WhenOpen(Func<Form, bool> which, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            Waiting.Add(timer);
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !(f is MainForm) && which(f));
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    Waiting.Remove(timer);
                    try
                    {
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        AnswerFailure = AnswerFailure ?? ex;
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Mono's MessageBox is a form of its own.
        /// </summary>
        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Creates the main window the way Program.Main does. The version check at its first show
        /// is off unless a test turns it on.
        /// </summary>
        public static MainForm NewMainForm(bool show = true)
        {
            MainForm mainForm = new MainForm();
            mainForm.Opacity = 1;
            if (show)
            {
                mainForm.Show();
                Pump(100);
            }
            return mainForm;
        }

        public static MainForm MainFormWith(params Task[] tasks)
        {
            MainForm mainForm = NewMainForm();
            mainForm.Tasks = tasks.ToList();
            return mainForm;
        }
    }
}
