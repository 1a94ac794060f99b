using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCmALink;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace DCmALink.Tests
{
    /// <summary>
    /// Starts MainForm as Program.Main does, and reaches the form's private members.
    /// HOME is a throw-away folder (README), so the settings live in HOME/DCmA.
    /// </summary>
    static class TestSupport
    {
        public static readonly string SettingDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DCmA");

        private static MainForm form;

        /// <summary>
        /// Where the main window stood and how big it was when it was loaded.
        /// </summary>
        public static System.Drawing.Rectangle StartBounds;

        /// <summary>
        /// The program's one main window: started on first use as Program.Main does, and given
        /// back to later tests with nothing shown (deleteData, answered OK).
        /// </summary>
        public static MainForm StartMainForm()
        {
            if (form == null)
            {
                SettingData.LoadFromXmlFile();
                ResourceMng.Instance.setResourceManager();
                form = new MainForm();
                form.Load += delegate { StartBounds = form.Bounds; };
                form.Show();
                Application.DoEvents();
            }
            AnswerMessageBoxes(DialogResult.OK, () => Call(form, "deleteData"));
            return form;
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Runs action and answers every MessageBox it shows with answer; gives the boxes' texts.
        /// </summary>
        public static List<string> AnswerMessageBoxes(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        /// <summary>
        /// Lets the form's threads and timer work until done() or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        public static string Text(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }
    }
}
