/*
 * A Windows form that loads a device list from a text file into a combo box when it is built. When
 * the Get button is clicked, it connects to the selected device over TCP and shows nine record
 * counts in read-only text boxes. The device, its connection and the device wrapper are fields
 * shared by the click handler and Dispose. Each click closes the connection from the previous
 * click before it opens a new one, and Dispose closes the last connection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Riss.Devices;
using ZDC2911Demo.Entity;
namespace GirisKontrol
{
    public class DeviceInformation : Form
    {
        #region Private Properties
        /// <summary>
        /// Rebuilt on every Get click and passed by ref to CreateConnection and GetProperty, so
        /// either call may replace the instance.
        /// </summary>
        private Device device;
        /// <summary>
        /// Stays open after a click ends; it is closed by the next click or by Dispose.
        /// </summary>
        private DeviceConnection deviceConnection;
        /// <summary>
        /// Set only after Open succeeds, and it pairs the device with its open connection.
        /// </summary>
        private DeviceCommEty deviceEty;
        #endregion Private Properties

        #region Controls
        private ComboBox cmbox_devices;
        private GroupBox groupBox4;
        private Label label1;
        private Button btn_SystemGet;
        private TextBox txt_PwdCount;
        private TextBox txt_CardCount;
        private TextBox txt_HisManageCount;
        private TextBox txt_ManageCount;
        private TextBox txt_HisExitCount;
        private TextBox txt_ExitCount;
        private TextBox txt_AdminCount;
        private TextBox txt_FingerCount;
        private Label lbl_PwdCount;
        private Label lbl_CardCount;
        private Label lbl_HisManageCount;
        private Label lbl_HisExitCount;
        private Label lbl_ManageCount;
        private Label lbl_ExitCount;
        private TextBox txt_UserCount;
        private Label lbl_AdminCount;
        private Label lbl_FingerCount;
        private Label lbl_UserCount;
        private System.ComponentModel.IContainer components = null;
        #endregion Controls

        #region Constructors
        public DeviceInformation()
        {
            InitializeComponent();
            // The path is relative to the working directory; a missing file leaves the list empty.
            using (var sr = System.IO.File.Exists("cihazlar.txt")
                ? new System.IO.StreamReader("cihazlar.txt") : System.IO.StreamReader.Null)
            {
                // A read error ends loading early, and the lines already added stay in the list.
                try
                {
                    string strLine;
                    for (strLine = sr.ReadLine(); strLine != null; strLine = sr.ReadLine())
                    {
                        // Each line needs at least three comma-separated fields; only the first
                        // three are kept. A shorter line, such as a blank one, is skipped.
                        string[] fields = strLine.Split(',');
                        if (fields.Length < 3)
                        {
                            continue;
                        }

                        // The three fields are joined again so the click handler can split them
                        // back apart, e.g. "5,host,pw,x" is listed as "5,host,pw".
                        cmbox_devices.Items.Add(fields[0] + "," + fields[1] + "," + fields[2]);
                    }
                }
                catch
                {
                }
            }
        }
        #endregion Constructors

        #region Button Events

        //Get tıklanma olayı
        private void btn_SystemGet_Click_1(object sender, EventArgs e)
        {
            try
            {
                // PlatformInfo starts as a boxed long and is passed by ref; on success it comes
                // back as the uint[] that is cast below.
                object Info = new object();
                object PlatformInfo = 1L;

                // With nothing selected, SelectedItem is null, so ToString throws and the outer
                // catch shows the message.
                string yazi = cmbox_devices.SelectedItem.ToString();

                string[] fields = yazi.Split(',');
                try
                {
                    this.device = new Device();
                    this.device.Model = "ZDC2911";
                    this.device.ConnectionModel = 5;
                    // If the first field is not an integer, Convert throws here before the old
                    // connection is closed, and the inner catch reports it.
                    this.device.DN = Convert.ToInt32(fields[0]);
                    this.device.Password = fields[2];
                    // Closing the previous connection before the field is replaced keeps at most
                    // one connection held by the form.
                    this.deviceConnection?.Close();
                    this.deviceConnection = DeviceConnection.CreateConnection(ref device);

                    // Address and port are set after CreateConnection but before Open, and Trim
                    // drops spaces around the address, e.g. " host" becomes "host".
                    device.IpAddress = fields[1].Trim();
                    device.IpPort = 5500;
                    device.CommunicationType = CommunicationType.TCP;

                    // A zero or negative result is treated as failure, and deviceConnection is
                    // left holding the connection that did not open.
                    if (this.deviceConnection.Open() > 0)
                    {
                        this.deviceEty = new DeviceCommEty();
                        this.deviceEty.Device = device;
                        this.deviceEty.DeviceConnection = this.deviceConnection;
                    }
                    else
                    {
                        MessageBox.Show("Connect Device Fail" + fields[1] + "Hatali", "Prompt",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Reached only after Open succeeded; an exception here goes to the outer catch.
                bool success = deviceConnection.GetProperty(DeviceProperty.DevicePropertyRecord, Info, ref device, ref PlatformInfo);

                if (success)
                {
                    // Entries 0 to 8 fill the boxes in the order below. An array shorter than nine
                    // throws partway through, so the outer catch runs with only the earlier boxes
                    // updated.
                    uint[] count = (uint[])PlatformInfo;

                    txt_UserCount.Text = count[0].ToString();
                    txt_AdminCount.Text = count[1].ToString();
                    txt_FingerCount.Text = count[2].ToString();
                    txt_CardCount.Text = count[3].ToString();
                    txt_PwdCount.Text = count[4].ToString();
                    txt_ManageCount.Text = count[5].ToString();
                    txt_ExitCount.Text = count[6].ToString();
                    txt_HisManageCount.Text = count[7].ToString();
                    txt_HisExitCount.Text = count[8].ToString();

                }
                else
                {
                    MessageBox.Show("Get Log Information Fail", "Prompt", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion Button Events




        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The connection is closed on disposal even when components is null.
            if (disposing)
            {
                this.deviceConnection?.Close();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbox_devices = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_SystemGet = new System.Windows.Forms.Button();
            this.txt_PwdCount = new System.Windows.Forms.TextBox();
            this.txt_CardCount = new System.Windows.Forms.TextBox();
            this.txt_HisManageCount = new System.Windows.Forms.TextBox();
            this.txt_ManageCount = new System.Windows.Forms.TextBox();
            this.txt_HisExitCount = new System.Windows.Forms.TextBox();
            this.txt_ExitCount = new System.Windows.Forms.TextBox();
            this.txt_AdminCount = new System.Windows.Forms.TextBox();
            this.txt_FingerCount = new System.Windows.Forms.TextBox();
            this.lbl_PwdCount = new System.Windows.Forms.Label();
            this.lbl_CardCount = new System.Windows.Forms.Label();
            this.lbl_HisManageCount = new System.Windows.Forms.Label();
            this.lbl_HisExitCount = new System.Windows.Forms.Label();
            this.lbl_ManageCount = new System.Windows.Forms.Label();
            this.lbl_ExitCount = new System.Windows.Forms.Label();
            this.txt_UserCount = new System.Windows.Forms.TextBox();
            this.lbl_AdminCount = new System.Windows.Forms.Label();
            this.lbl_FingerCount = new System.Windows.Forms.Label();
            this.lbl_UserCount = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbox_devices
            // 
            this.cmbox_devices.FormattingEnabled = true;
            this.cmbox_devices.Location = new System.Drawing.Point(101, 45);
            this.cmbox_devices.Name = "cmbox_devices";
            this.cmbox_devices.Size = new System.Drawing.Size(241, 28);
            this.cmbox_devices.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.btn_SystemGet);
            this.groupBox4.Controls.Add(this.cmbox_devices);
            this.groupBox4.Controls.Add(this.txt_PwdCount);
            this.groupBox4.Controls.Add(this.txt_CardCount);
            this.groupBox4.Controls.Add(this.txt_HisManageCount);
            this.groupBox4.Controls.Add(this.txt_ManageCount);
            this.groupBox4.Controls.Add(this.txt_HisExitCount);
            this.groupBox4.Controls.Add(this.txt_ExitCount);
            this.groupBox4.Controls.Add(this.txt_AdminCount);
            this.groupBox4.Controls.Add(this.txt_FingerCount);
            this.groupBox4.Controls.Add(this.lbl_PwdCount);
            this.groupBox4.Controls.Add(this.lbl_CardCount);
            this.groupBox4.Controls.Add(this.lbl_HisManageCount);
            this.groupBox4.Controls.Add(this.lbl_HisExitCount);
            this.groupBox4.Controls.Add(this.lbl_ManageCount);
            this.groupBox4.Controls.Add(this.lbl_ExitCount);
            this.groupBox4.Controls.Add(this.txt_UserCount);
            this.groupBox4.Controls.Add(this.lbl_AdminCount);
            this.groupBox4.Controls.Add(this.lbl_FingerCount);
            this.groupBox4.Controls.Add(this.lbl_UserCount);
            this.groupBox4.Location = new System.Drawing.Point(13, 14);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.groupBox4.Size = new System.Drawing.Size(835, 412);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Device Record Information Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 19;
            this.label1.Text = "Devices";
            // 
            // btn_SystemGet
            // 
            this.btn_SystemGet.Location = new System.Drawing.Point(650, 292);
            this.btn_SystemGet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btn_SystemGet.Name = "btn_SystemGet";
            this.btn_SystemGet.Size = new System.Drawing.Size(112, 38);
            this.btn_SystemGet.TabIndex = 18;
            this.btn_SystemGet.Text = "Get";
            this.btn_SystemGet.UseVisualStyleBackColor = true;
            this.btn_SystemGet.Click += new System.EventHandler(this.btn_SystemGet_Click_1);
            // 
            // txt_PwdCount
            // 
            this.txt_PwdCount.BackColor = System.Drawing.Color.White;
            this.txt_PwdCount.Location = new System.Drawing.Point(613, 157);
            this.txt_PwdCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_PwdCount.Name = "txt_PwdCount";
            this.txt_PwdCount.ReadOnly = true;
            this.txt_PwdCount.Size = new System.Drawing.Size(148, 26);
            this.txt_PwdCount.TabIndex = 7;
            // 
            // txt_CardCount
            // 
            this.txt_CardCount.BackColor = System.Drawing.Color.White;
            this.txt_CardCount.Location = new System.Drawing.Point(194, 202);
            this.txt_CardCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_CardCount.Name = "txt_CardCount";
            this.txt_CardCount.ReadOnly = true;
            this.txt_CardCount.Size = new System.Drawing.Size(148, 26);
            this.txt_CardCount.TabIndex = 9;
            // 
            // txt_HisManageCount
            // 
            this.txt_HisManageCount.BackColor = System.Drawing.Color.White;
            this.txt_HisManageCount.Location = new System.Drawing.Point(194, 292);
            this.txt_HisManageCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_HisManageCount.Name = "txt_HisManageCount";
            this.txt_HisManageCount.ReadOnly = true;
            this.txt_HisManageCount.Size = new System.Drawing.Size(148, 26);
            this.txt_HisManageCount.TabIndex = 17;
            // 
            // txt_ManageCount
            // 
            this.txt_ManageCount.BackColor = System.Drawing.Color.White;
            this.txt_ManageCount.Location = new System.Drawing.Point(194, 247);
            this.txt_ManageCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_ManageCount.Name = "txt_ManageCount";
            this.txt_ManageCount.ReadOnly = true;
            this.txt_ManageCount.Size = new System.Drawing.Size(148, 26);
            this.txt_ManageCount.TabIndex = 13;
            // 
            // txt_HisExitCount
            // 
            this.txt_HisExitCount.BackColor = System.Drawing.Color.White;
            this.txt_HisExitCount.Location = new System.Drawing.Point(613, 244);
            this.txt_HisExitCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_HisExitCount.Name = "txt_HisExitCount";
            this.txt_HisExitCount.ReadOnly = true;
            this.txt_HisExitCount.Size = new System.Drawing.Size(148, 26);
            this.txt_HisExitCount.TabIndex = 15;
            // 
            // txt_ExitCount
            // 
            this.txt_ExitCount.BackColor = System.Drawing.Color.White;
            this.txt_ExitCount.Location = new System.Drawing.Point(613, 199);
            this.txt_ExitCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_ExitCount.Name = "txt_ExitCount";
            this.txt_ExitCount.ReadOnly = true;
            this.txt_ExitCount.Size = new System.Drawing.Size(148, 26);
            this.txt_ExitCount.TabIndex = 11;
            // 
            // txt_AdminCount
            // 
            this.txt_AdminCount.BackColor = System.Drawing.Color.White;
            this.txt_AdminCount.Location = new System.Drawing.Point(613, 112);
            this.txt_AdminCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_AdminCount.Name = "txt_AdminCount";
            this.txt_AdminCount.ReadOnly = true;
            this.txt_AdminCount.Size = new System.Drawing.Size(148, 26);
            this.txt_AdminCount.TabIndex = 3;
            // 
            // txt_FingerCount
            // 
            this.txt_FingerCount.BackColor = System.Drawing.Color.White;
            this.txt_FingerCount.Location = new System.Drawing.Point(194, 157);
            this.txt_FingerCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_FingerCount.Name = "txt_FingerCount";
            this.txt_FingerCount.ReadOnly = true;
            this.txt_FingerCount.Size = new System.Drawing.Size(148, 26);
            this.txt_FingerCount.TabIndex = 5;
            // 
            // lbl_PwdCount
            // 
            this.lbl_PwdCount.AutoSize = true;
            this.lbl_PwdCount.Location = new System.Drawing.Point(506, 162);
            this.lbl_PwdCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_PwdCount.Name = "lbl_PwdCount";
            this.lbl_PwdCount.Size = new System.Drawing.Size(97, 20);
            this.lbl_PwdCount.TabIndex = 6;
            this.lbl_PwdCount.Text = "PWD Count:";
            this.lbl_PwdCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_CardCount
            // 
            this.lbl_CardCount.AutoSize = true;
            this.lbl_CardCount.Location = new System.Drawing.Point(79, 207);
            this.lbl_CardCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_CardCount.Name = "lbl_CardCount";
            this.lbl_CardCount.Size = new System.Drawing.Size(94, 20);
            this.lbl_CardCount.TabIndex = 8;
            this.lbl_CardCount.Text = "Card Count:";
            this.lbl_CardCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_HisManageCount
            // 
            this.lbl_HisManageCount.AutoSize = true;
            this.lbl_HisManageCount.Location = new System.Drawing.Point(7, 297);
            this.lbl_HisManageCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_HisManageCount.Name = "lbl_HisManageCount";
            this.lbl_HisManageCount.Size = new System.Drawing.Size(151, 20);
            this.lbl_HisManageCount.TabIndex = 16;
            this.lbl_HisManageCount.Text = "History SLog Count:";
            this.lbl_HisManageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_HisExitCount
            // 
            this.lbl_HisExitCount.AutoSize = true;
            this.lbl_HisExitCount.Location = new System.Drawing.Point(426, 252);
            this.lbl_HisExitCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_HisExitCount.Name = "lbl_HisExitCount";
            this.lbl_HisExitCount.Size = new System.Drawing.Size(153, 20);
            this.lbl_HisExitCount.TabIndex = 14;
            this.lbl_HisExitCount.Text = "History GLog Count:";
            this.lbl_HisExitCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ManageCount
            // 
            this.lbl_ManageCount.AutoSize = true;
            this.lbl_ManageCount.Location = new System.Drawing.Point(79, 252);
            this.lbl_ManageCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ManageCount.Name = "lbl_ManageCount";
            this.lbl_ManageCount.Size = new System.Drawing.Size(98, 20);
            this.lbl_ManageCount.TabIndex = 12;
            this.lbl_ManageCount.Text = "SLog Count:";
            this.lbl_ManageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_ExitCount
            // 
            this.lbl_ExitCount.AutoSize = true;
            this.lbl_ExitCount.Location = new System.Drawing.Point(498, 207);
            this.lbl_ExitCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ExitCount.Name = "lbl_ExitCount";
            this.lbl_ExitCount.Size = new System.Drawing.Size(100, 20);
            this.lbl_ExitCount.TabIndex = 10;
            this.lbl_ExitCount.Text = "GLog Count:";
            this.lbl_ExitCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txt_UserCount
            // 
            this.txt_UserCount.BackColor = System.Drawing.Color.White;
            this.txt_UserCount.Location = new System.Drawing.Point(194, 112);
            this.txt_UserCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txt_UserCount.Name = "txt_UserCount";
            this.txt_UserCount.ReadOnly = true;
            this.txt_UserCount.Size = new System.Drawing.Size(148, 26);
            this.txt_UserCount.TabIndex = 1;
            // 
            // lbl_AdminCount
            // 
            this.lbl_AdminCount.AutoSize = true;
            this.lbl_AdminCount.Location = new System.Drawing.Point(524, 117);
            this.lbl_AdminCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_AdminCount.Name = "lbl_AdminCount";
            this.lbl_AdminCount.Size = new System.Drawing.Size(76, 20);
            this.lbl_AdminCount.TabIndex = 2;
            this.lbl_AdminCount.Text = "Manager:";
            this.lbl_AdminCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_FingerCount
            // 
            this.lbl_FingerCount.AutoSize = true;
            this.lbl_FingerCount.Location = new System.Drawing.Point(97, 162);
            this.lbl_FingerCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_FingerCount.Name = "lbl_FingerCount";
            this.lbl_FingerCount.Size = new System.Drawing.Size(80, 20);
            this.lbl_FingerCount.TabIndex = 4;
            this.lbl_FingerCount.Text = "FP Count:";
            this.lbl_FingerCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_UserCount
            // 
            this.lbl_UserCount.AutoSize = true;
            this.lbl_UserCount.Location = new System.Drawing.Point(133, 117);
            this.lbl_UserCount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_UserCount.Name = "lbl_UserCount";
            this.lbl_UserCount.Size = new System.Drawing.Size(47, 20);
            this.lbl_UserCount.TabIndex = 0;
            this.lbl_UserCount.Text = "User:";
            this.lbl_UserCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GirisKontrol.Properties.Resources.arka;
            this.ClientSize = new System.Drawing.Size(861, 483);
            this.Controls.Add(this.groupBox4);
            this.Name = "DeviceInformation";
            this.Text = "DeviceInformation";
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
