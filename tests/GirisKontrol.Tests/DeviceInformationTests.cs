/*
 * Tests the DeviceInformation form end to end. Each test writes a cihazlar.txt into a fresh temp
 * folder that the constructor makes current, builds the form and finds its controls by name with a
 * recursive search. The second test also runs a local TerminalServer and polls its open-connection
 * count.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Terminal;
using Xunit;

namespace GirisKontrol.Tests
{
    /// <summary>
    /// The form reads cihazlar.txt from the current directory, so each test runs in a temp folder of
    /// its own; the tests of this class run one at a time.
    /// </summary>
    public class DeviceInformationTests : IDisposable
    {
        #region Private Properties
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        #endregion Private Properties

        #region Constructors
        public DeviceInformationTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
        }
        #endregion Constructors

        #region Tests
        [Fact]
        public void Start_ListsDevicesSkippingShortLines()
        {
            // Only three of these lines reach the list: the empty line and the two-field line for
            // device 3 are dropped, and device 2 loses its fourth field, so the items are the
            // first three fields of devices 1, 2 and 4.
            File.WriteAllText("cihazlar.txt", "1,127.0.0.1,0\n2,127.0.0.2,1234,extra\n\n3,127.0.0.3\n4,127.0.0.4,9\n");

            using (var form = new DeviceInformation())
            {
                var devices = (ComboBox)form.Controls.Find("cmbox_devices", true)[0];
                Assert.Equal(new object[] { "1,127.0.0.1,0", "2,127.0.0.2,1234", "4,127.0.0.4,9" }, devices.Items.Cast<object>());
                Assert.NotNull(form.BackgroundImage);
            }
        }

        [Fact]
        public void Get_FillsTheNineBoxesAndKeepsOneConnectionUntilDispose()
        {
            var terminal = new TerminalServer(IPAddress.Loopback, 7, "4321", new uint[] { 11, 12, 13, 14, 15, 16, 17, 18, 19 });
            terminal.Start();
            try
            {
                File.WriteAllText("cihazlar.txt", "7,127.0.0.1,4321\n");
                using (var form = new DeviceInformation())
                {
                    form.Show();
                    ((ComboBox)form.Controls.Find("cmbox_devices", true)[0]).SelectedIndex = 0;
                    var get = (Button)form.Controls.Find("btn_SystemGet", true)[0];
                    get.PerformClick();
                    get.PerformClick();
                    // Two clicks but one open connection, so the second Get reuses the first
                    // socket; SpinUntil waits up to three seconds because Serve counts the
                    // connection on its own thread.
                    Assert.True(SpinWait.SpinUntil(() => terminal.OpenConnections == 1, 3000));

                    string[] boxes = { "txt_UserCount", "txt_AdminCount", "txt_FingerCount", "txt_CardCount", "txt_PwdCount",
                        "txt_ManageCount", "txt_ExitCount", "txt_HisManageCount", "txt_HisExitCount" };
                    for (int i = 0; i < boxes.Length; i++)
                    {
                        // The counts map in order, so box i shows 11 + i; for example,
                        // txt_PwdCount at index 4 must read 15.
                        Assert.Equal((11 + i).ToString(), form.Controls.Find(boxes[i], true)[0].Text);
                    }
                }
                // Disposing the form must close its socket, so that Serve reaches end of stream
                // and decrements the count.
                Assert.True(SpinWait.SpinUntil(() => terminal.OpenConnections == 0, 3000));
            }
            finally
            {
                // Stop runs even when an assert fails, freeing port 5500 for the next test.
                terminal.Stop();
            }
        }
        #endregion Tests
    }
}
