using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace FareBuilder.Tests
{
    /// <summary>
    /// Runs Fare Builder's form on a thread of its own with a message loop, against the HostAccess
    /// stand-in answering from a screens file; private members are reached by reflection.
    /// </summary>
    static class Ui
    {
        private static readonly string shippedScreens = Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "host-screens.txt");
        private const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly BlockingCollection<Action> work = startThread();

        /// <summary>
        /// All forms of the run live on one thread: Mono's WinForms posts every async
        /// continuation to the thread that made its first control.
        /// </summary>
        private static BlockingCollection<Action> startThread()
        {
            BlockingCollection<Action> queue = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());

                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void Run(Action body)
        {
            Exception error = null;

            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { body(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }

            if (error != null)
            {
                throw new Exception("On the form's thread: " + error.Message, error);
            }
        }

        /// <summary>
        /// Points the stand-in at a screens file with the given text (the shipped one when null)
        /// and a new journal, then shows the form as Program.Main does.
        /// </summary>
        public static FB_Form Open(string screensText = null)
        {
            string folder = Path.Combine(Path.GetTempPath(), "fb-tests-" + Guid.NewGuid().ToString("N"));
            string screens = Path.Combine(folder, "host-screens.txt");
            Directory.CreateDirectory(folder);
            File.WriteAllText(screens, screensText ?? File.ReadAllText(shippedScreens));
            Environment.SetEnvironmentVariable("HOSTACCESS_SCREENS", screens);
            Environment.SetEnvironmentVariable("HOSTACCESS_JOURNAL", Path.Combine(folder, "journal.txt"));
            FB_Form form = new FB_Form();
            form.Show();
            Pump(() => form.commsWindow.Text.Contains("Fare Builder Ready"));
            return form;
        }

        /// <summary>
        /// Gives the stand-in other screens from the next entry on.
        /// </summary>
        public static void Screens(string screensText)
        {
            File.WriteAllText(Environment.GetEnvironmentVariable("HOSTACCESS_SCREENS"), screensText);
        }

        public static string[] Journal()
        {
            string journal = Environment.GetEnvironmentVariable("HOSTACCESS_JOURNAL");
            return File.Exists(journal) ? File.ReadAllLines(journal) : new string[0];
        }

        public static void ClearJournal()
        {
            File.Delete(Environment.GetEnvironmentVariable("HOSTACCESS_JOURNAL"));
        }

        /// <summary>
        /// Closes the form without the Exit confirmation box.
        /// </summary>
        public static void Close(FB_Form form)
        {
            form.Hide();
            form.Dispose();
            typeof(FB_Form).Assembly.GetType("FareBuilder.Program").GetField("GUI").SetValue(null, null);
        }

        public static void Pump(Func<bool> until, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);

            while (!until())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("The form did not get there in " + seconds + " s");
                }

                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// A left click in the middle of a grid cell, through the grid's own mouse handlers in the
        /// order the window system raises them.
        /// </summary>
        public static void Click(DataGridView grid, int column, int row)
        {
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);

            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp", "OnClick", "OnMouseClick" })
            {
                Call(grid, handler, e);
            }
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethod(name, all);
            try { return method.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, all).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, all).SetValue(target, value);
        }

        public static FareData Data(FB_Form form)
        {
            return Get<FareData>(form, "fareData");
        }

        /// <summary>
        /// The Retrieve PNR steps of FB_Form.retrieveGalileoData in its order, without the PCC
        /// rights check, whose refusal (the stand-in always refuses) opens a modal box.
        /// </summary>
        public static string Retrieve(FB_Form form)
        {
            Call(form, "openSession");
            Call(form, "checkSeparator");
            string recloc = (string)Call(form, "getPnr");
            Call(form, "getFlights");
            Call(form, "bindFlightsDgv");
            Call(form, "checkSurface");
            Call(form, "paxDgvLoad", Call(form, "getPaxData"));
            Call(form, "disableFiled");
            return recloc;
        }
    }
}
