/*
 * Checks that ShowMessageDlg, with EXTDLG_DIR set to a fresh temp folder, returns a non-zero
 * handle and leaves one file there holding the caption and the message, each on its own line. It
 * then checks that HideMessageDlg removes that file.
 */
using System;
using System.IO;
using Xunit;
using ZenroTo.Wrapper.Native;

namespace ClientApps.Tests.WrapperNative
{
    public class ExtDlgTests
    {
        [Fact]
        public void ShowMessageDlg_OpensTheDialog_HideMessageDlgClosesIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "extdlg-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("EXTDLG_DIR", dir);
            try
            {
                IntPtr dlg = ExtDlg.ShowMessageDlg("ПК Связь", "Подождите, идёт проверка…", IntPtr.Zero);
                Assert.NotEqual(IntPtr.Zero, dlg);
                // Only one file is expected, so the first entry is read.
                Assert.Equal("ПК Связь\nПодождите, идёт проверка…\n", File.ReadAllText(Directory.GetFiles(dir)[0]));

                ExtDlg.HideMessageDlg(dlg);
                Assert.Empty(Directory.GetFiles(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
