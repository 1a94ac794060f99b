using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DCmALink;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCmALink.Tests
{
    /// <summary>
    /// Starts MainForm as Program.Main does, and reaches the form's private members.
    /// HOME is a throw-away folder (README), so the settings live in HOME/DCmA.
    /// </summary>
    static class TestSupport
    {
        public static readonly string SettingDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DCmA");

        public static MainForm StartMainForm()
        {
            SettingData.LoadFromXmlFile();
            ResourceMng.Instance.setResourceManager();
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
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

        public static string Text(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }
    }
}
