using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace POS_Manager_v2.Tests
{
    /// <summary>
    /// Each test starts on an empty registry (MONO_REGISTRY_PATH points the run at a folder of its
    /// own) and drives the program's forms as a user would, answering modal forms from a timer.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected const string ServiceOPOS = @"HKEY_LOCAL_MACHINE\SOFTWARE\OLEforRetail\ServiceOPOS\";
        protected frmMain Main;

        protected ProgramTest()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\OLEforRetail", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Classes", false);
            Registry.ClassesRoot.DeleteSubKeyTree("CLSID", false);
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        protected static void Set(string key, string name, object value)
        {
            Registry.SetValue(ServiceOPOS + key, name, value);
        }

        protected static object Get(string key, string name)
        {
            return Registry.GetValue(ServiceOPOS + key, name, null);
        }

        protected frmMain StartMain()
        {
            Main = new frmMain();
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        protected TreeView Tree
        {
            get { return Controls<TreeView>(Main).Single(); }
        }

        protected uDeviceView View
        {
            get { return Controls<uDeviceView>(Main).Single(); }
        }

        /// <summary>
        /// The rows of the main window's log: description and result of each call.
        /// </summary>
        protected List<string> Log
        {
            get
            {
                ListView log = Controls<ListView>(Main).Single(l => l.Columns.Count == 5);
                return log.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text + " " + i.SubItems[3].Text + " " + i.SubItems[4].Text).ToList();
            }
        }

        protected string LastLog
        {
            get { return Log.Last(); }
        }

        /// <summary>
        /// Selects the node at a path such as "LineDisplay/ld1/LineDisplay1".
        /// </summary>
        protected TreeNode Select(string path)
        {
            TreeNodeCollection nodes = Tree.Nodes;
            TreeNode node = null;
            foreach (string name in path.Split('/'))
            {
                node = nodes[name];
                nodes = node.Nodes;
            }
            Tree.SelectedNode = node;
            return node;
        }

        protected void Click(string text)
        {
            // A check box has no PerformClick; the main window's boxes act on Click.
            Call(Controls<ButtonBase>(Main).Single(b => b.Text == text), "OnClick", System.EventArgs.Empty);
        }

        protected static IEnumerable<T> Controls<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Controls<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// Answers the next modal form of type T once it shows.
        /// </summary>
        protected static void WhenShown<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with the button of that text.
        /// </summary>
        protected static void AnswerMessage(string button)
        {
            WhenShown<Form>(f => Controls<Button>(f).First(b => b.Text.Replace("&", "") == button).PerformClick());
        }

        protected static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Runs a handler of the program's, such as a menu item's Click.
        /// </summary>
        protected static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic).Invoke(owner, args);
        }
    }
}
