/*
 * Closes the modal forms that the code under test opens and records each one as title|text. A
 * timer takes a snapshot of Application.OpenForms every 300 ms on a thread-pool thread. It then
 * uses BeginInvoke, so each modal form is read and closed on its own UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ClientApps.Tests
{
    /// <summary>
    /// Закрывает модальные окна (MessageBox и диалоги), которые открывает проверяемый код,
    /// и запоминает их текст: "заголовок|сообщение".
    /// </summary>
    public sealed class ModalCloser : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        private readonly System.Threading.Timer _timer;

        public ModalCloser(DialogResult answer = DialogResult.OK)
        {
            _timer = new System.Threading.Timer(_ => CloseModal(answer), null, 300, 300);
        }

        private void CloseModal(DialogResult answer)
        {
            Form[] forms;
            // Enumeration can throw if forms open or close during it; that tick is skipped and the
            // next one tries again.
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch { return; }
            foreach (var f in forms.Where(f => f.Modal && f.IsHandleCreated))
                f.BeginInvoke((Action)(() =>
                {
                    if (f.IsDisposed || !f.Visible) return;
                    // The private field is read by reflection; forms without it give null, which
                    // leaves the part after '|' empty.
                    var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The list is locked because the UI thread adds to it while the test may be
                    // reading All.
                    lock (Shown) Shown.Add(f.Text + "|" + text?.GetValue(f));
                    // Setting DialogResult on a modal form closes it with that answer.
                    f.DialogResult = answer;
                }));
        }

        public string All { get { lock (Shown) return string.Join("\n", Shown); } }

        public void Dispose() { _timer.Dispose(); }
    }
}
