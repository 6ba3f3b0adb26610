/*
 * Run resets the shared Common state, creates the forms on an STA thread, and starts a 50 ms Forms
 * timer. Because a modal dialog runs its own message loop on that thread, the timer keeps ticking
 * while a handler waits in ShowDialog. Each tick logs each new modal dialog once and answers it
 * with the next queued function, or with Cancel when the queue is empty. Field and Call reach
 * private members through reflection, and a failure on the UI thread is thrown again on the
 * caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DxfPosConverter;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Runs a test on its own UI thread with FrmMain created and shown as Program.Main does, and
    /// answers the modal dialogs that the handlers open, in the order the test queued them.
    /// </summary>
    internal sealed class Ui
    {
        public FrmMain Main;
        public FrmPosition Position;
        /// <summary>Each dialog met: its title, then its message where it is a message box.</summary>
        public readonly List<string> Dialogs = new List<string>();
        /// <summary>
        /// Each function receives the dialog form and returns its result; returning None leaves the
        /// dialog to close itself.
        /// </summary>
        private readonly Queue<Func<Form, DialogResult>> m_queAnswer = new Queue<Func<Form, DialogResult>>();

        public static void Run(Action<Ui> p_Body)
        {
            Exception exError = null;
            Thread thread = new Thread(() =>
            {
                Ui ui = new Ui();
                // A Forms timer ticks on the message loop of the thread that created it, and that
                // includes a modal dialog's nested loop.
                System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer { Interval = 50 };
                tmr.Tick += (s, e) => ui.AnswerDialogs();
                try
                {
                    // Common's state is static and shared between tests, so these fields are
                    // cleared before each test; the rest are left as they are.
                    Common.g_arrDxfData.Clear();
                    Common.g_arrPosPoint.Clear();
                    Common.g_arrHighLightIdx.Clear();
                    Common.g_ptCenter = new System.Drawing.PointF();
                    Common.g_strFilePath = "";
                    Common.g_bEdit = false;
                    tmr.Start();
                    ui.Main = new FrmMain();
                    ui.Main.Show();
                    // The position window is taken from the main form's private field, not created
                    // here.
                    ui.Position = Field<FrmPosition>(ui.Main, "m_frmPosition");
                    // DoEvents lets the pending show messages run before the test body starts.
                    Application.DoEvents();
                    p_Body(ui);
                    // A queued answer left over means that an expected dialog never appeared.
                    Assert(ui.m_queAnswer.Count == 0, "dialogs not met: " + ui.m_queAnswer.Count);
                }
                catch (Exception ex)
                {
                    exError = ex;
                }
                finally
                {
                    // The queue is emptied before Close, so any dialog that the close still opens
                    // is answered Cancel by the timer.
                    Common.g_bEdit = false;
                    ui.m_queAnswer.Clear();
                    if (ui.Main != null && !ui.Main.IsDisposed)
                    {
                        ui.Main.Close();
                        ui.Main.Dispose();
                    }
                    tmr.Stop();
                }
            });
            // Forms and the clipboard need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (exError != null)
            {
                // The original exception is kept as the inner exception, with its stack.
                throw new Exception(exError.Message, exError);
            }
        }

        /// <summary>Queues the answer to the next dialog.</summary>
        public void Answer(Func<Form, DialogResult> p_Answer)
        {
            m_queAnswer.Enqueue(p_Answer);
        }

        public void Answer(DialogResult p_Result)
        {
            Answer(f => p_Result);
        }

        /// <summary>Queues a file dialog's answer: the file name, then its Open or Save button.</summary>
        public void AnswerFile(string p_strPath)
        {
            Answer(f =>
            {
                // The file name box is found as a plain ComboBox (not a subclass) in drop-down
                // style among all the dialog's descendant controls.
                ComboBox cmb = All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
                cmb.Text = p_strPath;
                ((Button)f.AcceptButton).PerformClick();
                // Clicking the accept button closes the dialog itself, so None stops the tick from
                // setting a result.
                return DialogResult.None;
            });
        }

        /// <summary>Queues the start-No dialog's answer.</summary>
        public void AnswerStartNo(int p_nNo)
        {
            Answer(f =>
            {
                ((FrmExportStartPosNo)f).WriteIndex = p_nNo;
                return DialogResult.OK;
            });
        }

        private void AnswerDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // A dialog that is not modal, is the splash form, is hidden or is already marked
                // is skipped; the mark stops a dialog that is still open on a later tick from
                // being answered twice.
                if (!f.Modal || f is FrmSplash || !f.Visible || f.Tag as string == "answered")
                {
                    continue;
                }
                f.Tag = "answered";
                // Message boxes keep their text in a private msgbox_text field, and the log entry
                // becomes "title|message".
                FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Dialogs.Add(f.Text + (fi != null ? "|" + fi.GetValue(f) : ""));
                DialogResult result = (0 < m_queAnswer.Count) ? m_queAnswer.Dequeue()(f) : DialogResult.Cancel;
                if (result != DialogResult.None)
                {
                    f.DialogResult = result;
                }
            }
        }

        public static T Field<T>(object p_Obj, string p_strName)
        {
            // Only private and internal instance fields are searched.
            return (T)p_Obj.GetType().GetField(p_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p_Obj);
        }

        /// <summary>Calls a designer's private handler, as the control's event does.</summary>
        public static void Call(object p_Obj, string p_strName, params object[] p_arrArgs)
        {
            // The method is matched by name and argument count only, and the first match is
            // called.
            MethodInfo mi = p_Obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == p_strName && m.GetParameters().Length == p_arrArgs.Length);
            try
            {
                mi.Invoke(p_Obj, p_arrArgs);
            }
            catch (TargetInvocationException ex)
            {
                // The wrapper is removed so that the test sees the handler's own exception.
                throw ex.InnerException;
            }
        }

        public static IEnumerable<Control> All(Control p_Parent)
        {
            // Controls are yielded depth first, each parent before its children.
            foreach (Control c in p_Parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                {
                    yield return child;
                }
            }
        }

        private static void Assert(bool p_bOk, string p_strMsg)
        {
            if (!p_bOk)
            {
                throw new Exception(p_strMsg);
            }
        }
    }
}
