using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalvoZa.BMXNet;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace GalvoZa.iCare.Tests
{
    /// <summary>
    /// Starts the stand-in server on a free loopback port, then the program itself through
    /// iCareDocumentManager.Main on its own UI thread, and signs on as the shipped manager user.
    /// Tests then act on the running program through its own windows.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public Process Server;
        public int Port;
        private Thread m_uiThread;

        public ProgramFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Server = StartServer(dir, out Port);
            File.WriteAllLines(Path.Combine(dir, "BMXNet.settings"), new[] { "Address=127.0.0.1", "Port=" + Port, "NameSpace=" });
            m_uiThread = new Thread(() => typeof(iCareDocumentManager).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            m_uiThread.SetApartmentState(ApartmentState.STA);
            m_uiThread.IsBackground = true;
            m_uiThread.Start();
            DLoginInfo login = WaitForForm<DLoginInfo>(120);
            Thread.Sleep(1500);
            OnUi(login, () => { login.AccessCode = "mary"; login.VerifyCode = "mary123"; login.DialogResult = DialogResult.OK; });
            WaitUntil(() => MainWindow.IsHandleCreated && OnUi(MainWindow, () => MainWindow.Visible), 120);
            // The start (PostLoadInit opens the first panel) ends before Application.Run; tests begin once its loop runs.
            WaitUntil(() => OnUi(MainWindow, () => new StackTrace().GetFrames().Any(f => f.GetMethod().DeclaringType == typeof(Application) && f.GetMethod().Name == "Run")), 120);
        }

        public static DiCareMain MainWindow
        {
            get { return iCareDocumentManager.DiCareMain; }
        }

        public static Process StartServer(string dir, out int port)
        {
            Process p = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "RpmsServer.exe") + "\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            });
            string line = p.StandardOutput.ReadLine() ?? "";
            port = int.Parse(line.Substring(line.LastIndexOf(' ') + 1));
            return p;
        }

        private static bool s_uiStuck;

        /// <summary>
        /// Runs f on the thread of control c and returns its result. A UI thread that doesn't
        /// answer within a minute fails the test, and every later call at once, instead of
        /// hanging the run.
        /// </summary>
        public static T OnUi<T>(Control c, Func<T> f)
        {
            if (s_uiStuck)
            {
                throw new TimeoutException("The program's UI thread stopped answering in an earlier test.");
            }
            IAsyncResult ar = c.BeginInvoke(f);
            if (!ar.AsyncWaitHandle.WaitOne(60000))
            {
                s_uiStuck = true;
                throw new TimeoutException("The program's UI thread did not answer; open forms: " + string.Join(", ", OpenForms().Select(x => x.GetType().Name)));
            }
            return (T)c.EndInvoke(ar);
        }

        public static void OnUi(Control c, Action a)
        {
            OnUi<object>(c, () => { a(); return null; });
        }

        public static T WaitForForm<T>(int seconds, Func<T, bool> match = null) where T : Form
        {
            T found = null;
            WaitUntil(() => (found = OpenForms().OfType<T>().FirstOrDefault(f => match == null || match(f))) != null, seconds);
            return found;
        }

        public static Form[] OpenForms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        /// <summary>Reads a field or property of o by name, private ones and those of base classes too.</summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>Sends an RPC through the program's own connection (on its UI thread).</summary>
        public static DataTable Rpc(string rpc)
        {
            return OnUi(MainWindow, () => iCareDocumentManager.Current.RPMSDataTable(rpc, "T"));
        }

        /// <summary>The headers of the grid's columns as the grid shows them.</summary>
        public static string[] Headers(Infragistics.Win.UltraWinGrid.UltraGrid g)
        {
            return OnUi(g, () => ((DataGridView)g.Controls[0]).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray());
        }

        /// <summary>The texts of a column in the grid's rows that its filters leave shown.</summary>
        public static string[] Column(Infragistics.Win.UltraWinGrid.UltraGrid g, string col)
        {
            return OnUi(g, () => g.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().Where(r => !r.IsFilteredOut).Select(r => r.Cells[col].Text).ToArray());
        }

        /// <summary>The items of every tool strip inside c, with their drop-down items.</summary>
        public static IEnumerable<ToolStripItem> Items(Control c)
        {
            foreach (Control child in c.Controls)
            {
                ToolStrip strip = child as ToolStrip;
                if (strip != null)
                {
                    foreach (ToolStripItem i in Items(strip.Items)) yield return i;
                }
                foreach (ToolStripItem i in Items(child)) yield return i;
            }
        }

        public static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                ToolStripDropDownItem dd = i as ToolStripDropDownItem;
                if (dd != null)
                {
                    foreach (ToolStripItem j in Items(dd.DropDownItems)) yield return j;
                }
            }
        }

        /// <summary>The message box (a form of Mono's message box class) that is open, or null.</summary>
        public static Form MessageBoxForm()
        {
            return OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        }

        public static string MessageText(Form box)
        {
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? "" : (string)text.GetValue(box);
        }

        /// <summary>Presses the button of the next message box and returns the box's message once it has closed.</summary>
        public static string Answer(string button)
        {
            Form box = null;
            WaitUntil(() => UiFailed() || (box = MessageBoxForm()) != null, 60);
            string msg = MessageText(box);
            AnswerMessageBox(button);
            WaitUntil(() => !OpenForms().Contains(box), 30);
            return msg;
        }

        /// <summary>Fails with the text of a message box the program put up unasked; false otherwise, so that it can lead a wait's condition.</summary>
        public static bool NoMessageBox()
        {
            Form box = MessageBoxForm();
            if (box != null)
            {
                string msg = MessageText(box);
                AnswerMessageBox("OK", 1);
                Assert.True(false, "Message box: " + msg);
            }
            return false;
        }

        /// <summary>Waits for a message box (any form of Mono's message box class) and presses the button whose caption is given.</summary>
        public static string AnswerMessageBox(string button, int seconds = 30)
        {
            Form box = WaitForForm<Form>(seconds, f => f.GetType().Name == "MessageBoxForm");
            return OnUi(box, () =>
            {
                string text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text));
                foreach (Button b in box.Controls.OfType<Button>())
                {
                    if (b.Text.Replace("&", "") == button)
                    {
                        b.PerformClick();
                    }
                }
                return text;
            });
        }

        private static Func<bool> s_begun;

        /// <summary>
        /// Starts an action on the UI thread without waiting for it (one that opens a modal
        /// dialog, answered from the test thread). The check returned says whether it has
        /// finished, and throws what it threw.
        /// </summary>
        public static Func<bool> Begin(Control c, Action a)
        {
            bool done = false;
            Exception error = null;
            c.BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    a();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                done = true;
            }));
            return s_begun = () =>
            {
                if (error != null) throw new Exception("UI action failed: " + error.Message, error);
                return done;
            };
        }

        /// <summary>Throws what the last action started by Begin threw; false otherwise, so that it can lead a wait's condition.</summary>
        public static bool UiFailed()
        {
            if (s_begun != null) s_begun();
            return false;
        }

        /// <summary>Clicks the toolbar or menu item built for the tool key, of the manager given if any (on the UI thread), as the stand-in's strips do.</summary>
        public static void Click(Control form, string key, UltraToolbarsManager utbm = null)
        {
            ToolStripItem[] items = Items(form).Where(i => i.Name == key && i.Tag is ToolBase
                && (utbm == null || utbm.Tools.Exists(key) && ((ToolBase)i.Tag).SharedProps == utbm.Tools[key].SharedProps)).ToArray();
            Assert.True(items.Length > 0, "No item for tool " + key);
            ToolStripItem item = items.FirstOrDefault(i => i.Enabled);
            Assert.True(item != null, "Tool " + key + " is disabled");
            item.PerformClick();
        }

        /// <summary>Presses a key on the focused control c: its key-down goes into the window system's queue (Mono's XplatUI), as a keyboard's does.</summary>
        public static void PressKey(Control c, Keys key)
        {
            OnUi(c, () =>
            {
                c.Focus();
                Post(c, 0x100, (int)key, 0);
            });
        }

        /// <summary>Puts the message (a key's or a mouse's) for the control c into the window system's queue (Mono's XplatUI), as the device does.</summary>
        public static void Post(Control c, int msg, int wParam, int lParam)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            MethodInfo post = xplat.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
            post.Invoke(null, new object[] { c.Handle, Enum.ToObject(xplat.Assembly.GetType("System.Windows.Forms.Msg"), msg), (IntPtr)wParam, (IntPtr)lParam });
        }

        /// <summary>Clicks the middle of the control c: the left button's press and release go into the window system's queue (Mono's XplatUI), as a mouse's do.</summary>
        public static void MouseClick(Control c)
        {
            foreach (int msg in new[] { 0x201, 0x202 }) Post(c, msg, 0x202 - msg, (c.Height / 2 << 16) | c.Width / 2);
        }

        /// <summary>
        /// Double-clicks the cell of the column in the grid's row showing the text there (on the UI thread): the pointer goes
        /// to the cell and the clicks into the window system's queue (Mono's XplatUI), as a mouse's do.
        /// </summary>
        public static void DoubleClick(Infragistics.Win.UltraWinGrid.UltraGrid g, string col, string text)
        {
            Mouse(g, col, text, 0x201, 0x202, 0x203, 0x202);
        }

        /// <summary>Puts the mouse's messages (a move, button presses) at the cell of the column in the grid's row showing the text there into the window system's queue, the pointer moved there (on the UI thread).</summary>
        public static void Mouse(Infragistics.Win.UltraWinGrid.UltraGrid g, string col, string text, params int[] msgs)
        {
            Mouse(g.Rows.Cast<Infragistics.Win.UltraWinGrid.UltraGridRow>().First(r => r.Cells[col].Text == text).Cells[col], msgs);
        }

        /// <summary>Puts the mouse's messages (a move, button presses) at the grid's cell into the window system's queue, the pointer moved there (on the UI thread).</summary>
        public static void Mouse(Infragistics.Win.UltraWinGrid.UltraGridCell cell, params int[] msgs)
        {
            Infragistics.Win.UIElement e = cell.GetUIElement();
            Control g = e.Control;
            System.Drawing.Point screen = g.PointToScreen(new System.Drawing.Point(e.Rect.X + e.Rect.Width / 2, e.Rect.Y + e.Rect.Height / 2));
            Control c = g.GetChildAtPoint(g.PointToClient(screen)) ?? g;
            System.Drawing.Point p = c.PointToClient(Cursor.Position = screen);
            foreach (int msg in msgs)
            {
                Post(c, msg, msg == 0x201 || msg == 0x203 ? 1 : 0, (p.Y << 16) | p.X);
            }
        }

        /// <summary>
        /// Opens a DValAddRemove picker by the action given, selects the Available rows whose text
        /// starts with one of the texts, presses Add, checks both lists as shown, then presses OK.
        /// </summary>
        public static void Pick(Control owner, Action open, params string[] texts)
        {
            Func<bool> done = Begin(owner, open);
            DValAddRemove dlg = WaitForForm<DValAddRemove>(30);
            WaitUntil(() => OnUi(dlg, () => dlg.Visible), 30);
            ListBox avail = Get<ListBox>(dlg, "lstAvailable"), chosen = Get<ListBox>(dlg, "lstSelected");
            OnUi(dlg, () =>
            {
                for (int i = 0; i < avail.Items.Count; i++) avail.SetSelected(i, texts.Any(t => avail.GetItemText(avail.Items[i]).StartsWith(t)));
                Get<Button>(dlg, "ubtnAdd").PerformClick();
                Application.DoEvents();
            });
            Func<ListBox, string[]> shown = l => OnUi(dlg, () => l.Items.Cast<object>().Select(o => l.GetItemText(o)).ToArray());
            Assert.All(texts, t => Assert.Contains(shown(chosen), c => c.StartsWith(t)));
            Assert.All(texts, t => Assert.DoesNotContain(shown(avail), c => c.StartsWith(t)));
            OnUi(dlg, () => Get<Button>(dlg, "ubtnOK").PerformClick());
            // The caller takes the picked rows after ShowDialog returns; the next step waits for that.
            WaitUntil(() => UiFailed() || done(), 30);
        }

        /// <summary>Starts a click that opens a modal dialog; the dialog is answered from the test thread.</summary>
        public static void BeginClick(Control form, string key, UltraToolbarsManager utbm = null)
        {
            Begin(form, () => Click(form, key, utbm));
        }

        /// <summary>The PDF the printer stand-in (stubs/printer.sh: cups-pdf, its PDFs in /var/spool/cups-pdf/iCare) made of a job printed since start that shows the text given.</summary>
        public static string Printed(DateTime start, string shows)
        {
            string pdf = null;
            WaitUntil(() => System.IO.Directory.Exists("/var/spool/cups-pdf/iCare") && (pdf = System.IO.Directory.GetFiles("/var/spool/cups-pdf/iCare", "*.pdf")
                .FirstOrDefault(f => System.IO.File.GetLastWriteTime(f) > start && PdfText(f).Contains(shows))) != null, 60);
            return pdf;
        }

        public static string PdfText(string pdf, string options = "")
        {
            return Tool("pdftotext", options + " \"" + pdf + "\" -");
        }

        /// <summary>What the command prints.</summary>
        public static string Tool(string command, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        public static void WaitUntil(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("Timed out; open forms: " + string.Join(", ", OpenForms().Select(f => f.GetType().Name + " '" + f.Text + "'")));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Ends the program's message loop without its exit path (which ends the whole process),
        /// then stops the server.
        /// </summary>
        public void Dispose()
        {
            try
            {
                foreach (Form box in OpenForms().Where(f => f.GetType().Name == "MessageBoxForm"))
                {
                    OnUi(box, () => box.Close());
                }
                // The poll thread is let finish first: an event it hands on after the windows
                // are gone would fail on a window without a handle and end the runner.
                OnUi(MainWindow, () => iCareDocumentManager.Current.ConnectInfo.EventPollingEnabled = false);
                Thread poll = Get<Thread>(iCareDocumentManager.Current.ConnectInfo, "m_pollThread");
                if (poll != null) poll.Join(10000);
                OnUi(MainWindow, () =>
                {
                    // A window that fails while closing must not leave the program's error box up.
                    Application.ThreadException -= (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler),
                        typeof(iCareDocumentManager).GetMethod("OnGuiUnhandedException", BindingFlags.NonPublic | BindingFlags.Static));
                    Application.ThreadException += (s, e) => { };
                    typeof(DiCareMain).GetField("m_DocManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MainWindow, null);
                    Application.ExitThread();
                });
            }
            catch (Exception)
            {
            }
            m_uiThread.Join(10000);
            try
            {
                Server.Kill();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
