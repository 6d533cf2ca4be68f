/*
 * Exercises three helpers on real WinForms objects. The cross-thread extensions change a form,
 * button, progress bar and binding source from a worker thread. SetFieldVisible and SetSplitterPos
 * act on a PropertyGrid. WinRegMsg supplies registered window message ids.
 */
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZenroTo.Core.ReflectionHelper;
using ZenroTo.Core.UI.CrossThread;
using ZenroTo.Wrapper.Native;

namespace ClientApps.Tests.Core
{
    public class ControlsTests
    {
        public class Settings { public string Path { get; set; } public int Port { get; set; } }

        [Fact]
        public void CrossThreadHelpers_SetControlsFromWorkerThread()
        {
            using (var form = new Form())
            {
                var button = new Button();
                var bar = new ProgressBar();
                var source = new BindingSource { DataSource = new BindingList<string>() };
                form.Controls.AddRange(new Control[] { button, bar });
                form.Show();
                var worker = new Thread(() =>
                {
                    form.TextSetInvoke("из потока");
                    button.EnableSetInvoke(false);
                    bar.ValueSetInvoke(40);
                    source.AddInvoke(form, "a");
                    source.UpdateInvoke(form, "a", "b");
                    form.VisibleInvokeSet(false);
                });
                worker.Start();
                // DoEvents keeps the form's thread pumping messages until the worker ends, so
                // anything the helpers hand to that thread gets run. The asserts then read the
                // results on the UI thread.
                while (worker.IsAlive) { Application.DoEvents(); Thread.Sleep(10); }
                Assert.Equal("из потока", form.Text);
                Assert.False(button.Enabled);
                Assert.Equal(40, bar.Value);
                Assert.Equal("b", source[0]);
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void PropertyGridEx_HidesFieldAndMovesSplitter()
        {
            using (var form = new Form { Width = 400 })
            {
                var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = new Settings() };
                form.Controls.Add(grid);
                form.Show();
                grid.SetFieldVisible("Port", false);
                // Visibility is checked through TypeDescriptor for the Settings type, not on the
                // grid, and Port is made visible again right after.
                Assert.False(TypeDescriptor.GetProperties(typeof(Settings))["Port"].IsBrowsable);
                Assert.True(TypeDescriptor.GetProperties(typeof(Settings))["Path"].IsBrowsable);
                grid.SetFieldVisible("Port", true);
                grid.SetSplitterPos(150);
                const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
                // Reads the grid view's SplitterLocation through private reflection; the asserted
                // range allows five pixels either way of 150.
                var view = typeof(PropertyGrid).GetField("property_grid_view", any).GetValue(grid);
                Assert.InRange((int)view.GetType().GetProperty("SplitterLocation", any).GetValue(view), 145, 155);
            }
        }

        [Fact]
        public void WinRegMsg_GivesDistinctRegisteredIds()
        {
            // Windows gives registered messages ids from 0xC000 to 0xFFFF, so this range shows the
            // id was registered.
            Assert.InRange(WinRegMsg.ItsExistApp.Value, 0xC000u, 0xFFFFu);
            Assert.NotEqual(WinRegMsg.ItsExistApp.Value, WinRegMsg.ShowStateWorking.Value);
            // Registering the same string again returns the same id, so this ties ItsExistApp to
            // the name MsgITS_EXIST_APP.
            Assert.Equal(WinRegMsg.ItsExistApp.Value, ZenroTo.Wrapper.WinApi.MessagesNative.Register("MsgITS_EXIST_APP"));
        }
    }
}
