/*
 * Runs a desktop window that connects to a PIN pad through the RBA SDK over serial or TCP, shows
 * what the device reports about itself, and lets the user pick new communication settings and
 * write them to the device as a TDA.XML file. A connect button runs InitializeRba, then
 * InitializeCommunicationSettings, then Connect, which ends in either PostSuccessfulConnect or
 * ResetForDisconnectedState. The new-settings controls are data-bound to the shared tdaProxy
 * object, so the radio buttons, combo boxes and text boxes edit it directly, and the update button
 * writes its XML to the device. Messages the device sends on its own arrive in pinpadHandler,
 * which logs their parameters and answers some of them. Every SDK exchange sets parameters, then
 * processes a message, then reads parameters in that order. All logging goes through traceLogger
 * into RBA.log, marshalled to the UI thread.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Net;

using RBA_SDK;
using static RbaCommunicationConfiguration.TDAProxy.Config;

namespace RbaCommunicationConfiguration
{
	/// <summary>
	/// One form holds both the current-connection controls (left groups) and the new-settings
	/// controls (right group); enabling and disabling these groups is how the form shows whether a
	/// device is connected.
	/// </summary>
	public class FormRbaCommunicationConfig : Form
	{
		/// <summary>
		/// Holds the settings to be written to the device. The "New" controls are bound to its
		/// Communication.Serial and Communication.Ethernet objects, ResetForDisconnectedState
		/// restores its defaults, and buttonUpdateConnectedDevice_Click serializes it with ToXml.
		/// </summary>
		private TDAProxy tdaProxy = new TDAProxy();

		/// <summary>
		/// The same value is copied into the receive, send and connect timeouts in
		/// InitializeCommunicationSettings before every connect.
		/// </summary>
		uint commTimeouts = 5000;
		/// <summary>
		/// ControlHelpUpdate returns at once when this is false; nothing in this class sets it to
		/// false.
		/// </summary>
		bool showToolTipItemHelp = true;
		/// <summary>
		/// Starts as an invalid-parameters error and holds the SDK result of the last Connect call,
		/// so it reads as not connected until a connect succeeds.
		/// </summary>
		RBA_SDK.ERROR_ID connectResult = RBA_SDK.ERROR_ID.E_RBA_INVALID_PARAMETERS;

		/// <summary>
		/// Lets Connect toggle the spinner through Control.Invoke with a single bool argument.
		/// </summary>
		delegate void ProcessSpinner(bool show);
		ProcessSpinner ps;

		/// <summary>
		/// Created on the first "Show Log" click and set back to null only when the user closes the
		/// window, so hiding keeps the same instance.
		/// </summary>
		FormLogWindow logWindow;
		/// <summary>
		/// Built from labelState's font the first time SetStateText needs bold, then reused on
		/// every later bold call.
		/// </summary>
		Font stateBoldFont;

		/// <summary>
		/// InitializeComponent must run first because every later statement uses controls it
		/// creates. The left-hand combo boxes only display choices for connecting, while the "New"
		/// ones are also bound to tdaProxy.
		/// </summary>
		public FormRbaCommunicationConfig()
		{
			InitializeComponent();
			labelVersion.Text = @"v" + GetType().Assembly.GetName().Version.ToString();

			// Serial Settings
			comboBoxComPort.DataSource = System.IO.Ports.SerialPort.GetPortNames();
			// DisplayMember "Value" and ValueMember "Key" mean each list item exposes Key and
			// Value; the box shows Value, and SelectedValue returns Key, which is what
			// SetPortSettings and SetDefaultSerialSettings assign.
			comboBoxBaudRate.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.BaudRateValues>();
			comboBoxBaudRate.DisplayMember = "Value";
			comboBoxBaudRate.ValueMember = "Key";
			comboBoxDataBits.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.DataBitsValues>();
			comboBoxDataBits.DisplayMember = "Value";
			comboBoxDataBits.ValueMember = "Key";
			comboBoxFlowControl.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.FlowControlValues>();
			comboBoxFlowControl.DisplayMember = "Value";
			comboBoxFlowControl.ValueMember = "Key";
			comboBoxParity.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.ParityValues>();
			comboBoxParity.DisplayMember = "Value";
			comboBoxParity.ValueMember = "Key";
			comboBoxStopBits.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.StopBitsValues>();
			comboBoxStopBits.DisplayMember = "Value";
			comboBoxStopBits.ValueMember = "Key";
			// The new-settings baud list uses the same enum as the connect list, so
			// SetDefaultSerialSettings can copy SelectedValue straight across.
			comboBoxNewBaudRate.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.BaudRateValues>();
			comboBoxNewBaudRate.DisplayMember = "Value";
			comboBoxNewBaudRate.ValueMember = "Key";
			// Two-way binding with OnPropertyChanged writes tdaProxy.Communication.Serial.BaudRate
			// as soon as the selection changes, not only when focus leaves the box; the four
			// bindings below work the same way.
			comboBoxNewBaudRate.DataBindings.Add("SelectedValue", tdaProxy.Communication.Serial, "BaudRate", false, DataSourceUpdateMode.OnPropertyChanged);
			comboBoxNewDataBits.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.DataBitsValues>();
			comboBoxNewDataBits.DisplayMember = "Value";
			comboBoxNewDataBits.ValueMember = "Key";
			comboBoxNewDataBits.DataBindings.Add("SelectedValue", tdaProxy.Communication.Serial, "DataBits", false, DataSourceUpdateMode.OnPropertyChanged);
			comboBoxNewFlowControl.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.FlowControlValues>();
			comboBoxNewFlowControl.DisplayMember = "Value";
			comboBoxNewFlowControl.ValueMember = "Key";
			comboBoxNewFlowControl.DataBindings.Add("SelectedValue", tdaProxy.Communication.Serial, "FlowControl", false, DataSourceUpdateMode.OnPropertyChanged);
			comboBoxNewParity.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.ParityValues>();
			comboBoxNewParity.DisplayMember = "Value";
			comboBoxNewParity.ValueMember = "Key";
			comboBoxNewParity.DataBindings.Add("SelectedValue", tdaProxy.Communication.Serial, "Parity", false, DataSourceUpdateMode.OnPropertyChanged);
			comboBoxNewStopBits.DataSource = EnumList.Of<TDAProxy.Comm.SerialSettings.StopBitsValues>();
			comboBoxNewStopBits.DisplayMember = "Value";
			comboBoxNewStopBits.ValueMember = "Key";
			comboBoxNewStopBits.DataBindings.Add("SelectedValue", tdaProxy.Communication.Serial, "StopBits", false, DataSourceUpdateMode.OnPropertyChanged);

			// Ethernet Settings
			textBoxNewIpAddress.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "IpAddress", false, DataSourceUpdateMode.OnPropertyChanged);
			textBoxNewPortNumber.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "IpPort", false, DataSourceUpdateMode.OnPropertyChanged);
			textBoxNewSubnetMask.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "SubnetMask", false, DataSourceUpdateMode.OnPropertyChanged);
			textBoxNewGateway.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "Gateway", false, DataSourceUpdateMode.OnPropertyChanged);
			textBoxNewDns1.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "Dns1", false, DataSourceUpdateMode.OnPropertyChanged);
			textBoxNewDns2.DataBindings.Add("Text", tdaProxy.Communication.Ethernet, "Dns2", false, DataSourceUpdateMode.OnPropertyChanged);

			// Default connection method to nothing; disables, highlights group for this method
			radioButtonSerial.Checked = false;
			radioButtonEthernet.Checked = false;

			// Only direct children of the form are hooked. InitializeComponent adds only
			// tableLayoutPanel1 to the form, so the help text is cleared when the pointer leaves
			// that panel, not each inner control.
			foreach (Control c in Controls)
			{
				c.MouseLeave += Control_MouseLeave;
			}

			// Wraps ShowSpinner so Connect can pass it to Invoke.
			ps = new ProcessSpinner(ShowSpinner);
		}

		// *************************************************************
		// GUI EVENT HANDLERS
		// *************************************************************

		private	void FormRbaCommunicationConfig_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs once the window is first shown. The serial group is grayed because focus is then
		/// placed in its COM port box.
		/// </summary>
		private void FormRbaCommunicationConfig_Shown(object sender, EventArgs e)
		{
			// Initialize user interface settings
			groupBoxEthernetClient.BackColor = System.Windows.Forms.Control.DefaultBackColor;
			groupBoxSerial.BackColor = Color.LightGray;
			// Moving focus into the COM port box also raises groupBoxSerial's Enter event, which
			// keeps the gray highlight on that group.
			comboBoxComPort.Select();
			// SelectedItem is null when GetPortNames found no ports, so nothing is read in that
			// case.
			if (comboBoxComPort.SelectedItem != null)
			{
				SetPortSettings(comboBoxComPort.SelectedItem.ToString());
			}
		}

		/// <summary>
		/// Called even if no connection was made; CallDisconnect catches SDK exceptions and always
		/// resets the form, so closing does not fail on a never-connected SDK.
		/// </summary>
		private void FormRbaCommunicationConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			CallDisconnect();
		}

		/// <summary>
		/// Enter and Leave on the two connection groups gray whichever group holds keyboard focus
		/// and restore the default color when focus moves out.
		/// </summary>
		private void groupBoxEthernetClient_Enter(object sender, EventArgs e)
		{
			GroupBox gb = sender as GroupBox;
			if (gb != null)
			{
				gb.BackColor = Color.LightGray;
			}
		}

		private void groupBoxEthernetClient_Leave(object sender, EventArgs e)
		{
			GroupBox gb = sender as GroupBox;
			if (gb != null)
			{
				gb.BackColor = System.Windows.Forms.Control.DefaultBackColor;
			}
		}

		private void groupBoxSerial_Enter(object sender, EventArgs e)
		{
			GroupBox gb = sender as GroupBox;
			if (gb != null)
			{
				gb.BackColor = Color.LightGray;
			}
		}

		private void groupBoxSerial_Leave(object sender, EventArgs e)
		{
			GroupBox gb = sender as GroupBox;
			if (gb != null)
			{
				gb.BackColor = System.Windows.Forms.Control.DefaultBackColor;
			}
		}

		/// <summary>
		/// Each connect reinitializes the SDK before filling the settings. The IP and port come as
		/// raw text from the left-hand boxes, which have no Validating handler, so their format is
		/// not checked here.
		/// </summary>
		private void buttonConnectEthernet_Click(object sender, EventArgs e)
		{
			InitializeRba();
			InitializeCommunicationSettings();

			// Fill communication settings with desired values
			RBA_SDK.SETTINGS_COMMUNICATION communicationSettings = new RBA_SDK.SETTINGS_COMMUNICATION();
			// Selects the TCP interface, so only ip_config is filled and rs232_config stays at its
			// default.
			communicationSettings.interface_id = (uint)RBA_SDK.INTERFACE_ID.RBA_INTERFACE_COM_TCP;
			communicationSettings.ip_config.IP = textBoxIpAddress.Text;
			communicationSettings.ip_config.Port = textBoxPortNumber.Text;

			Connect(communicationSettings);
		}

		/// <summary>
		/// Like the Ethernet path, but fills rs232_config from the left-hand serial boxes.
		/// </summary>
		private void buttonConnectSerial_Click(object sender, EventArgs e)
		{
			InitializeRba();
			InitializeCommunicationSettings();

			// Fill communication settings with desired values
			RBA_SDK.SETTINGS_COMMUNICATION communicationSettings = new RBA_SDK.SETTINGS_COMMUNICATION();
			communicationSettings.interface_id = (uint)RBA_SDK.INTERFACE_ID.RBA_INTERFACE_COM_SERIAL;
			communicationSettings.rs232_config.ComPort = comboBoxComPort.Text;
			// Baud rate, data bits and stop bits are parsed from the displayed text, so the Value
			// shown for each item must be a plain number, for example "9600" giving 9600.
			communicationSettings.rs232_config.BaudRate = Convert.ToUInt32(comboBoxBaudRate.Text);
			communicationSettings.rs232_config.DataBits = Convert.ToUInt32(comboBoxDataBits.Text);
			// Parity and flow control send the list position instead of the value: the third entry
			// sends 2, so the order of the enum lists must match the SDK's numbering.
			communicationSettings.rs232_config.Parity = (uint)comboBoxParity.SelectedIndex;
			communicationSettings.rs232_config.StopBits = Convert.ToUInt32(comboBoxStopBits.Text);
			communicationSettings.rs232_config.FlowControl = (uint)comboBoxFlowControl.SelectedIndex;

			Connect(communicationSettings);
		}

		/// <summary>
		/// Reloads the serial defaults each time the user picks another COM port.
		/// </summary>
		private void comboBoxComPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox cb = sender as ComboBox;

			if (cb != null && !string.IsNullOrWhiteSpace(cb.SelectedItem.ToString()))
			{
				SetPortSettings(cb.SelectedItem.ToString());
			}
		}

		/// <summary>
		/// Creating a SerialPort object does not open the port, so its properties are the .NET
		/// defaults (9600 baud, 8 data bits, no parity, one stop bit, no handshake) for any port
		/// name. These values are then pushed into the connect boxes.
		/// </summary>
		private void SetPortSettings(string portName)
		{
			try
			{
				System.IO.Ports.SerialPort sp = new System.IO.Ports.SerialPort(portName);

				// Enum.Parse matches by name or by numeric text. "9600" maps to the BaudRateValues
				// value 9600, and StopBits "One" or Handshake "None" need members with those names
				// in the matching enums.
				comboBoxBaudRate.SelectedValue = Enum.Parse(typeof(TDAProxy.Comm.SerialSettings.BaudRateValues), sp.BaudRate.ToString());
				comboBoxDataBits.SelectedValue = Enum.Parse(typeof(TDAProxy.Comm.SerialSettings.DataBitsValues), sp.DataBits.ToString());
				comboBoxStopBits.SelectedValue = Enum.Parse(typeof(TDAProxy.Comm.SerialSettings.StopBitsValues), sp.StopBits.ToString());
				comboBoxParity.SelectedValue = Enum.Parse(typeof(TDAProxy.Comm.SerialSettings.ParityValues), sp.Parity.ToString());
				comboBoxFlowControl.SelectedValue = Enum.Parse(typeof(TDAProxy.Comm.SerialSettings.FlowControlValues), sp.Handshake.ToString());
			}
			catch (IOException)
			{
				// Only IOException is turned into this message box.
				MessageBox.Show(this, "The port is invalid or cannot be opened", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// CheckedChanged fires for both the button being checked and the one being unchecked, so
		/// each handler has a branch for each case.
		/// </summary>
		private void radioButtonEthernet_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Checked)
			{
				// Choosing Ethernet records the new method in tdaProxy, which in turn decides what
				// ToXml writes and whether the update path turns off UseTeliumManagerSettings.
				tdaProxy.Configuration.CommunicationType = CommunicationTypeValues.Ethernet;

				panelNewSerialSettings.Enabled = false;

				panelNewEthernetSettings.Enabled = true;
				buttonUpdateConnectedDevice.Enabled = true;

				// Fills the Ethernet boxes, and through the bindings tdaProxy, with suggested
				// values each time Ethernet is chosen.
				SetDefaultEthernetSettings();
			}
			else
			{
				// Unchecking Ethernet only disables its panel; the values typed there stay in the
				// boxes and in tdaProxy.
				panelNewEthernetSettings.Enabled = false;
			}
		}

		private void radioButtonSerial_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Checked)
			{
				// The serial choice is stored as USB_CDC, not as a plain serial type.
				tdaProxy.Configuration.CommunicationType = CommunicationTypeValues.USB_CDC;

				panelNewSerialSettings.Enabled = true;

				panelNewEthernetSettings.Enabled = false;
				buttonUpdateConnectedDevice.Enabled = true;

				// Copies the current connection's serial values into the new-settings boxes.
				SetDefaultSerialSettings();
			}
			else
			{
				panelNewSerialSettings.Enabled = false;
			}
		}

		/// <summary>
		/// Only parsing is checked: "12000" and "-5" let focus leave, while "" or "12a" keep focus
		/// in the box with no message shown.
		/// </summary>
		private void textBoxNewPortNumber_Validating(object sender, CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;
			int portval;

			if (tb != null && !Int32.TryParse(tb.Text, out portval))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Every suggestion is best-effort: a field is overwritten only when a value was found, and
		/// any exception is ignored, leaving whatever had been filled in up to that point.
		/// </summary>
		private void SetDefaultEthernetSettings()
		{
			// Suggest IP Address and Port, gateway, Subnet Mask and DNS Settings based on current connection and/or current device
			if (!string.IsNullOrWhiteSpace(textBoxIpAddress.Text))
			{

				// Reuses the address and port of the current connection as the new ones, since the
				// device is already reachable there.
				textBoxNewIpAddress.Text = textBoxIpAddress.Text;
				textBoxNewPortNumber.Text = textBoxPortNumber.Text;
			}

			try
			{
				// First, try ethernet
				NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up &&
																i.Supports(NetworkInterfaceComponent.IPv4) &&
																i.NetworkInterfaceType == NetworkInterfaceType.Ethernet).FirstOrDefault();
				// If Ethernet not found, check for wi-fi
				if (nic == null)
				{
					// Falls back to the first Wi-Fi adapter only when no wired adapter that is up
					// and supports IPv4 exists.
					nic = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up &&
																				i.Supports(NetworkInterfaceComponent.IPv4) &&
																				i.NetworkInterfaceType == NetworkInterfaceType.Wireless80211).FirstOrDefault();
				}

				if (nic != null)
				{
					// Takes the first gateway listed for the adapter; the null-conditional chain
					// yields null rather than throwing when the adapter has no gateways.
					string gateway = nic.GetIPProperties()?.GatewayAddresses?.FirstOrDefault()?.Address?.ToString();
					if (!string.IsNullOrWhiteSpace(gateway))
					{
						textBoxNewGateway.Text = gateway;
					}

					string subnetMask = nic.GetIPProperties().UnicastAddresses.Where(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).FirstOrDefault()?.IPv4Mask?.ToString();
					if (!string.IsNullOrWhiteSpace(subnetMask))
					{
						textBoxNewSubnetMask.Text = subnetMask;
					}

					// Keeps only IPv4 DNS servers. The first goes to DNS1 and the second, if any,
					// to DNS2, so with a single server DNS2 keeps its previous text.
					IEnumerable<IPAddress> dnsAddrs = nic.GetIPProperties()?.DnsAddresses?.Where(d => d.AddressFamily.Equals(System.Net.Sockets.AddressFamily.InterNetwork));
					if (dnsAddrs != null && dnsAddrs.Count() > 0)
					{
						string dns1 = dnsAddrs.First()?.ToString();
						if (!string.IsNullOrWhiteSpace(dns1))
						{
							textBoxNewDns1.Text = dns1;
						}

						string dns2 = dnsAddrs.Count() > 1 ? dnsAddrs.ElementAtOrDefault(1)?.ToString() : null;
						if (!string.IsNullOrWhiteSpace(dns2))
						{
							textBoxNewDns2.Text = dns2;
						}
					}
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Copies the connect-side serial choices into the new-settings boxes; the bindings then
		/// write them into tdaProxy.Communication.Serial.
		/// </summary>
		private void SetDefaultSerialSettings()
		{
			comboBoxNewBaudRate.SelectedValue = comboBoxBaudRate.SelectedValue;
			comboBoxNewDataBits.SelectedValue = comboBoxDataBits.SelectedValue;
			comboBoxNewParity.SelectedValue = comboBoxParity.SelectedValue;
			comboBoxNewStopBits.SelectedValue = comboBoxStopBits.SelectedValue;
			comboBoxNewFlowControl.SelectedValue = comboBoxFlowControl.SelectedValue;
		}

		/// <summary>
		/// The designer attaches this handler to the new IP, subnet mask, gateway, DNS1 and DNS2
		/// boxes, but not to textBoxIpAddress. Focus cannot leave any of those boxes, including
		/// DNS2, until it holds a dotted quad. An empty box also blocks. A disabled box is not
		/// checked: Mono validates every child, focused or not, when the window closes.
		/// </summary>
		private void textBoxIpAddress_Validating(object sender, CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;

			if (tb != null && tb.Enabled && !IsIPv4AddressString(tb.Text))
			{
				MessageBox.Show("Please enter a valid IP(v4) Address", "Invalid IP Address", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.Cancel = true;
			}
		}

		private static bool IsIPv4AddressString(string value)
		{
			var parts = value.Split('.');
			if (parts.Length != 4)
			{
				return false;
			}

			foreach (var s in parts)
			{
				int i;
				if (int.TryParse(s, out i))
				{
					// Comparing the length of the re-printed number with the input rejects leading
					// zeros and signs: "01" parses to 1, which prints as "1", so the lengths 2 and
					// 1 differ; "-0" and "+5" fail the same way.
					if (!i.ToString().Length.Equals(s.Length) || i < 0 || i > 255)
					{
						return false;
					}

					continue;
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Opens a modal view of the XML that tdaProxy would produce; the using block disposes the
		/// dialog when it closes.
		/// </summary>
		private void linkLabelShowTdaXml_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Show TDA.XML popup window for current refdata
			using (var dialog = new FormCurrentTdaXml(tdaProxy))
			{
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// Writes tdaProxy as TDA.XML to a temporary folder, sends it to the device with a
		/// file-write message, reports the status, offers a reboot, and then removes the folder.
		/// Nothing is sent unless the user answers Yes.
		/// </summary>
		private void buttonUpdateConnectedDevice_Click(object sender, EventArgs e)
		{
			// Write current TDA.XML details to the connected device now
			if (MessageBox.Show("You are about to overwrite the device's current configuration." 
				+ Environment.NewLine 
				+ "Are you sure you wish to continue?", 
				"Confirm Action", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Warning) != DialogResult.Yes)
			{
				return;
			}

			SetStateText("Updating...");

			if(tdaProxy.Configuration.CommunicationType.Equals(CommunicationTypeValues.Ethernet))
			{
				// Device will be restarted if CommunicationType = Ethernet; this prevents the .NET app from trying to send the 27 command THEN restart infinitely
				tdaProxy.Communication.Ethernet.UseTeliumManagerSettings = false;
			}

			// The folder name is the device type plus "_" (or a fixed prefix when the type is
			// empty), then the unit serial number or a random name. For example, type "iSC250" and
			// serial "123" give "iSC250_123".
			string sTempPath= System.IO.Path.GetTempPath();
			string tdaFolderName = "IngCommConfig_";
			if (!string.IsNullOrWhiteSpace(this.textBoxConnectedDeviceType.Text))
			{
				tdaFolderName = this.textBoxConnectedDeviceType.Text + "_";
			}
			if (!string.IsNullOrWhiteSpace(this.textBoxConnectedDeviceUnitSerialNumber.Text))
			{
				tdaFolderName = tdaFolderName + this.textBoxConnectedDeviceUnitSerialNumber.Text;
			}
			else
			{
				tdaFolderName += Path.GetRandomFileName();
			}

			string tdaPath = Path.Combine(sTempPath, tdaFolderName);

			if (!Directory.Exists(tdaPath))
			{
				Directory.CreateDirectory(tdaPath);
			}

			string tdaFileName = Path.Combine(tdaPath, @"TDA.XML");
			// Any old file of the same name is removed before the new XML is written.
			if (File.Exists(tdaFileName))
			{
				File.Delete(tdaFileName);
			}

			File.WriteAllText(tdaFileName, tdaProxy.ToXml());

			RBA_SDK.ERROR_ID rc = RBA_SDK.ERROR_ID.E_RBA_INVALID_PARAMETERS;
			// Takes the same lock that traceLogger uses, so log writes coming from other threads
			// wait until the parameters are set and the file-write message has completed.
			lock (this)
			{
				// File write process settings
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_RECORD_TYPE, "0");
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_ENCODING_FORMAT, "8");
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_UNPACK_FLAG, "1");
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_FAST_DOWNLOAD, "0");
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_OS_FILE_NAME, tdaFileName);
				rc = RBA_API.SetParam(PARAMETER_ID.P62_REQ_FILE_NAME, "TDA.XML");
				
				// Shows a wait cursor for as long as the blocking file transfer runs on the UI
				// thread.
				this.Cursor = Cursors.WaitCursor;
				rc = RBA_API.ProcessMessage(MESSAGE_ID.OUT_62_FILE_WRITE);
				this.Cursor = Cursors.Default;
			}
			// The status is read from the SDK's response parameters after the lock is released; an
			// empty string means the device set no status.
			string resultCode = RBA_API.GetParam(PARAMETER_ID.P62_RES_STATUS);
			bool isError = true;
			switch (resultCode)
			{
				case "0": // Successful
					resultCode += ": Successful.";
					isError = false;
					break;
				case "1": // Out of order message.
					resultCode += ": Out of order message.";
					break;
				case "2":
					resultCode += ": File input/output error.";
					break;
				case "3":
					resultCode += ": Data error.";
					break;
				case "8":
					resultCode += ": Error unzipping file.";
					break;
				case "9":
					resultCode += ": Abort current file.";
					break;
				case "": // Default - no data set from call
					// With no status text, the SDK return code from ProcessMessage is shown
					// instead so a failure is still visible.
					resultCode = "Uknown (Result Code " + rc.ToString() + ")";
					break;
				default:
					resultCode += ": Unknown error.";
					break;
			}

			// Bold in every case, red when isError is still true, which is every status except
			// "0".
			SetStateText("Update - " + resultCode, true, isError, false);

			pinpadLogger("P62_RES_STATUS " + resultCode);
			pinpadLogger("P62_RES_FILE_LENGTH " + RBA_API.GetParam(PARAMETER_ID.P62_RES_FILE_LENGTH));

			if (!isError)
			{
				// The reboot prompt is offered only after a successful write.
				if (MessageBox.Show("The new settings will not take effect until the device is rebooted." + Environment.NewLine + "Do you want to reboot the device now?", "Restart Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// After the reset message the device goes away, so the form returns to its
					// disconnected layout without calling Disconnect.
					rc = RBA_API.ProcessMessage(MESSAGE_ID.IN_97_RESET);
					ResetForDisconnectedState();
				}
			}

			// Reached after both success and failure, so the temporary folder and TDA.XML are
			// deleted on every path that gets this far.
			if (Directory.Exists(tdaPath))
			{
				Directory.Delete(tdaPath, true);
			}
		}

		/// <summary>
		/// Handlers are registered only after Initialize returns OK. A failed Initialize logs its
		/// error and leaves them unset, and Connect is still attempted afterwards.
		/// </summary>
		private void InitializeRba()
		{
			try
			{
				RBA_SDK.ERROR_ID err = RBA_API.Initialize();
				if (err == ERROR_ID.E_RBA_INTEFACE_OK)
				{
					String mversion = RBA_API.GetVersion();

					// The SDK log callback and the unsolicited-message callback both end in
					// traceLogger, which marshals to the UI thread itself, so the SDK may call
					// them from any thread.
					RBA_API.logHandler = traceLogger;
					RBA_API.SetDefaultLogLevel(LOG_LEVEL.LOG_LEVEL_DATA);
					RBA_API.pinpadHandler = pinpadHandler;

					pinpadLogger("Initialized!");
					pinpadLogger("RBA_SDK Version: " + mversion);

					// Registers the callback that runs CallDisconnect when the SDK reports the
					// device has dropped.
					RBA_API.SetNotifyRbaDisconnected(CallbackForDisconnection);
				}
				else
				{
					pinpadLogger(err.ToString());
				}

			}
			catch (Exception ex)
			{
				// Any exception from the SDK calls, such as a native library that cannot be
				// loaded, is shown in a message box instead of ending the application.
				MessageBox.Show("Exception Occured:" + Environment.NewLine + ex.ToString() + Environment.NewLine + Environment.NewLine + "Suggested Resolution:" + Environment.NewLine + "For 32-bit machine: Add directory path for the dll to environment variable PATH" + Environment.NewLine + "For 64-bit machine: Copy the dll to C:\\Windows\\SysWOW64");
			}
		}

		/// <summary>
		/// Routes to the connected or disconnected layout from the SDK's current connection status.
		/// </summary>
		private void CallbackForConnection()
		{
			// Check if we are connected
			if (RBA_API.GetConnectionStatus() != CONNECTION_STATUS.RBA_CONNECTION_ON)
			{
				ResetForDisconnectedState();
				return;
			}

			PostSuccessfulConnect();
		}

		/// <summary>
		/// Must run after InitializeRba and before Connect so the battery handler and timeouts
		/// apply to the new connection.
		/// </summary>
		private void InitializeCommunicationSettings()
		{
			// Optional calls:  If these are not configured, the RPE library will use default values
			RBA_API.batterylevelHandler = batterylevelHandler;
			// The threshold and the attribute value are passed to the SDK as given.
			RBA_API.SetBatteryNotifyThreshold(30);

			RBA_API.SetAttribute(ATTRIBUTE_ID.ENABLE_BATTERY_NOTIFY, "15");

			SETTINGS_COMM_TIMEOUTS timeouts;
			// The chained assignment sets all three timeouts to commTimeouts, 5000 unless changed.
			timeouts.ReceiveTimeout = timeouts.SendTimeout = timeouts.ConnectTimeout = commTimeouts;
			RBA_API.SetCommTimeouts(timeouts);
		}

		/// <summary>
		/// Runs the blocking SDK Connect on a thread-pool thread. ConfigureAwait(false) keeps the
		/// continuation off the UI thread, which Connect blocks with .Result; without it the
		/// continuation would wait for the blocked UI thread and never finish.
		/// </summary>
		private async Task<RBA_SDK.ERROR_ID> ExecuteConnect(RBA_SDK.SETTINGS_COMMUNICATION c)
		{
			return await Task.Run(() => RBA_API.Connect(c)).ConfigureAwait(false);
		}

		/// <summary>
		/// Blocks the UI thread until the SDK connect returns or times out, then switches the form
		/// to the connected or disconnected layout and returns whether the connect result was OK.
		/// </summary>
		private bool Connect(RBA_SDK.SETTINGS_COMMUNICATION communicationSettings)
		{
			// Perform the connection
			SetStateText("Connecting...");

			// Show spinner and perform connection asynchronously on separate thread
			Invoke(ps, true);

			// Connect synchronously, as the remainder of the application requires the PinPad to be connected

			connectResult = ExecuteConnect(communicationSettings).Result;
			// Only a result of E_RBA_INTEFACE_OK counts as connected; any other code resets the
			// form.
			if (connectResult == RBA_SDK.ERROR_ID.E_RBA_INTEFACE_OK)
			{
				pinpadLogger("Connect call successful");
				PostSuccessfulConnect();
			}
			else
			{
				ResetForDisconnectedState();
			}

			Invoke(ps, false);
			return (connectResult == RBA_SDK.ERROR_ID.E_RBA_INTEFACE_OK);
		}

		/// <summary>
		/// Locks the connection groups first, then confirms the link with a status message; if that
		/// message fails, CallDisconnect undoes everything and the rest is skipped.
		/// </summary>
		private void PostSuccessfulConnect()
		{
			// Set settings/connection sections
			groupBoxSerial.Enabled = false;
			groupBoxEthernetClient.Enabled = false;
			buttonConnectEthernet.Enabled = false;
			buttonConnectSerial.Enabled = false;
			
			// if the GET_CONNECTION_STATUS call is bombing restart the application and first change the settings and then do the 
			// GET_CONNECTION_STATUS call 
			if (RBA_API.ProcessMessage(MESSAGE_ID.OUT_11_GET_CONNECTION_STATUS) != RBA_SDK.ERROR_ID.E_RBA_INTEFACE_OK)
			{
				MessageBox.Show("Unable to connect!" + Environment.NewLine + "Please check to make sure your device is" + Environment.NewLine + "powered up, the cables properly secured, and" + Environment.NewLine +"your settings are correct, then try again", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				CallDisconnect();
				return;
			}

			// Else we are connected
			SetStateText("Connected!", true, false, true);

			// Disconnect, the device panel, the action links and the new-settings group are
			// enabled only after the status message succeeded.
			buttonDisconnect.Enabled = true;

			panelFooter.Enabled = true;
			panelActions.Enabled = true;
			groupBoxNewConnectionValues.Enabled = true;

			// Load device boot screen
			RBA_API.SetParam(PARAMETER_ID.P24_REQ_FORM_NAME, "BOOT.HTM");
			// Shows the device's boot form; the result of this request is not checked.
			RBA_API.ProcessMessage(MESSAGE_ID.OUT_24_FORM_ENTRY);

			// The identify reply fills the device type, unit serial number and application version
			// boxes. buttonUpdateConnectedDevice_Click later uses the type and serial number to
			// name its temporary folder.
			if (RBA_API.ProcessMessage(MESSAGE_ID.OUT_07_IDENTIFY_DEVICE) == RBA_SDK.ERROR_ID.E_RBA_INTEFACE_OK)
			{
				pinpadLogger("P07_RES_MANUFACTURE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_MANUFACTURE));

				String deviceType = RBA_API.GetParam(PARAMETER_ID.P07_RES_DEVICE);
				textBoxConnectedDeviceType.Text = deviceType;
				pinpadLogger("P07_RES_DEVICE: " + deviceType);

				String unitSn = RBA_API.GetParam(PARAMETER_ID.P07_RES_UNIT_SERIAL_NUMBER);
				textBoxConnectedDeviceUnitSerialNumber.Text = unitSn;
				pinpadLogger("P07_RES_UNIT_SERIAL_NUMBER: " + unitSn);

				String appVer = RBA_API.GetParam(PARAMETER_ID.P07_RES_APPLICATION_VERSION);
				textBoxConnectedDeviceApplicationVersion.Text = appVer;
				pinpadLogger("P07_RES_APPLICATION_VERSION: " + appVer);

				pinpadLogger("P07_RES_OS_VERSION: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_OS_VERSION));
				pinpadLogger("P07_RES_RAM_SIZE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_RAM_SIZE));
				pinpadLogger("P07_RES_FLASH_SIZE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_FLASH_SIZE));
				pinpadLogger("P07_RES_DIGITIZER_VERSION: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_DIGITIZER_VERSION));
				pinpadLogger("P07_RES_SECURITY_MODULE_VERSION: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_SECURITY_MODULE_VERSION));
				pinpadLogger("P07_RES_EFTL_VERSION: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_EFTL_VERSION));
				pinpadLogger("P07_RES_EFTP_VERSION: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_EFTP_VERSION));
				pinpadLogger("P07_RES_MANUFACTURING_SERIAL_NUMBER: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_MANUFACTURING_SERIAL_NUMBER));
				pinpadLogger("P07_RES_EMV_DC_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_EMV_DC_KERNEL_TYPE));
				pinpadLogger("P07_RES_EMV_ENGINE_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_EMV_ENGINE_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_DISCOVER_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_DISCOVER_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_EXPRESSPAY_V3_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_EXPRESSPAY_V3_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_EXPRESSPAY_V2_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_EXPRESSPAY_V2_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_PAYPASS_V3_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_PAYPASS_V3_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_PAYPASS_V3_APP_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_PAYPASS_V3_APP_TYPE));
				pinpadLogger("P07_RES_CLESS_VISA_PAYWAVE_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_VISA_PAYWAVE_KERNEL_TYPE));
				pinpadLogger("P07_RES_CLESS_INTERAC_KERNEL_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P07_RES_CLESS_INTERAC_KERNEL_TYPE));

				// Upper-casing makes the match case-insensitive: "iSC480i" becomes "ISC480I" and
				// gets the iSC480 picture. Any type not listed gets the default logo.
				switch (deviceType.ToUpper())
				{
					case "ISC250":
						pictureBoxDevice.Image = Properties.Resources.ProductImage_iSC250;
						pictureBoxDevice.Visible = true;
						break;
					case "ISC350":
						pictureBoxDevice.Image = Properties.Resources.ProductImage_iSC350;
						pictureBoxDevice.Visible = true;
						break;
					case "ISC480":
					case "ISC480A":
					case "ISC480AI":
					case "ISC480I":
						pictureBoxDevice.Image = Properties.Resources.ProductImage_iSC480;
						pictureBoxDevice.Visible = true;
						break;
					default:
						pictureBoxDevice.Image = Properties.Resources.IngenicoGroupLogo;
						pictureBoxDevice.Visible = true;
						break;
				}
			}
		}

		// *************************************************************

		private void buttonDisconnect_Click(object sender, EventArgs e)
		{
			CallDisconnect();
		}

		/// <summary>
		/// Called by the SDK through SetNotifyRbaDisconnected; the reset it leads to marshals each
		/// control change, so it can run off the UI thread.
		/// </summary>
		private void CallbackForDisconnection()
		{
			pinpadLogger("Device disconnected!");
			CallDisconnect();
		}


		/// <summary>
		/// Shutdown is tried only after a successful Disconnect. The finally block resets the form
		/// on every path, including an exception or a failed Disconnect.
		/// </summary>
		private void CallDisconnect()
		{
			try
			{
				// Disconnect from the device and cleanup
				RBA_SDK.ERROR_ID err = RBA_API.Disconnect();
				if (err == ERROR_ID.E_RBA_INTEFACE_OK)
				{
					pinpadLogger("Disconnected");
					err = RBA_API.Shutdown();
					if (err == ERROR_ID.E_RBA_INTEFACE_OK)
					{
						pinpadLogger("Shutdown");

					}

				}

			}
			catch (Exception ex)
			{
				MessageBox.Show("Exception Occured:" + Environment.NewLine + ex.ToString() + Environment.NewLine + Environment.NewLine + "Suggested Resolution:" + Environment.NewLine + "For 32-bit machine: Add directory path for the dll to Environment variable PATH" + Environment.NewLine + "For 64-bit machine: Copy the dll to C:\\Windows\\SysWOW64");


			}
			finally
			{
				ResetForDisconnectedState();
			}


		}

		/// <summary>
		/// Puts the form back into its not-connected layout. Each control is updated through Invoke
		/// when called off the UI thread, because the disconnect callback may arrive from an SDK
		/// thread.
		/// </summary>
		private void ResetForDisconnectedState()
		{
			if (tdaProxy != null)
			{
				// Restores tdaProxy to its defaults so values chosen for one device do not carry
				// over to the next connection.
				tdaProxy.SetDefaultValues();
			}

			if (groupBoxSerial.InvokeRequired)
			{
				groupBoxSerial.Invoke(new MethodInvoker(() =>
				{
					groupBoxSerial.Enabled = true;
				}));
			}
			else
			{
				groupBoxSerial.Enabled = true;
			}

			if (groupBoxEthernetClient.InvokeRequired)
			{
				groupBoxEthernetClient.Invoke(new MethodInvoker(() =>
				{
					groupBoxEthernetClient.Enabled = true;
				}));
			}
			else
			{
				groupBoxEthernetClient.Enabled = true;
			}

			if (buttonConnectEthernet.InvokeRequired)
			{
				buttonConnectEthernet.Invoke(new MethodInvoker(() =>
				{
					buttonConnectEthernet.Enabled = true;
				}));
			}
			else
			{
				buttonConnectEthernet.Enabled = true;
			}

			if (buttonConnectSerial.InvokeRequired)
			{
				buttonConnectSerial.Invoke(new MethodInvoker(() =>
				{
					buttonConnectSerial.Enabled = true;
				}));
			}
			else
			{
				buttonConnectSerial.Enabled = true;
			}

			if (buttonDisconnect.InvokeRequired)
			{
				buttonDisconnect.Invoke(new MethodInvoker(() =>
				{
					buttonDisconnect.Enabled = false;
				}));
			}
			else
			{
				buttonDisconnect.Enabled = false;
			}

			if (panelFooter.InvokeRequired)
			{
				panelFooter.Invoke(new MethodInvoker(() =>
				{
					panelFooter.Enabled = false;
				}));
			}
			else
			{
				panelFooter.Enabled = false;
			}

			if (groupBoxNewConnectionValues.InvokeRequired)
			{
				groupBoxNewConnectionValues.Invoke(new MethodInvoker(() =>
				{
					groupBoxNewConnectionValues.Enabled = false;
				}));
			}
			else
			{
				groupBoxNewConnectionValues.Enabled = false;
			}

			if (textBoxConnectedDeviceApplicationVersion.InvokeRequired)
			{
				textBoxConnectedDeviceApplicationVersion.Invoke(new MethodInvoker(() =>
				{
					textBoxConnectedDeviceApplicationVersion.Text = "";
				}));
			}
			else
			{
				textBoxConnectedDeviceApplicationVersion.Text = "";
			}

			if (textBoxConnectedDeviceType.InvokeRequired)
			{
				textBoxConnectedDeviceType.Invoke(new MethodInvoker(() =>
				{
					textBoxConnectedDeviceType.Text = "";
				}));
			}
			else
			{
				textBoxConnectedDeviceType.Text = "";
			}

			if (textBoxConnectedDeviceUnitSerialNumber.InvokeRequired)
			{
				textBoxConnectedDeviceUnitSerialNumber.Invoke(new MethodInvoker(() =>
				{
					textBoxConnectedDeviceUnitSerialNumber.Text = "";
				}));
			}
			else
			{
				textBoxConnectedDeviceUnitSerialNumber.Text = "";
			}

			// Unchecking a checked radio button raises its CheckedChanged handler, whose else
			// branch disables that button's new-settings panel.
			if (radioButtonEthernet.InvokeRequired)
			{
				radioButtonEthernet.Invoke(new MethodInvoker(() =>
				{
					radioButtonEthernet.Checked = false;
				}));
			}
			else
			{
				radioButtonEthernet.Checked = false;
			}

			if (radioButtonSerial.InvokeRequired)
			{
				radioButtonSerial.Invoke(new MethodInvoker(() =>
				{
					radioButtonSerial.Checked = false;
				}));
			}
			else
			{
				radioButtonSerial.Checked = false;
			}

			if (buttonUpdateConnectedDevice.InvokeRequired)
			{
				buttonUpdateConnectedDevice.Invoke(new MethodInvoker(() =>
				{
					buttonUpdateConnectedDevice.Enabled = false;
				}));
			}
			else
			{
				buttonUpdateConnectedDevice.Enabled = false;
			}

			if (pictureBoxDevice.InvokeRequired)
			{
				pictureBoxDevice.Invoke(new MethodInvoker(() =>
				{
					pictureBoxDevice.Image = null;
					pictureBoxDevice.Visible = false;
				}));
			}
			else
			{
				pictureBoxDevice.Image = null;
				pictureBoxDevice.Visible = false;
			}

			// Plain, non-bold text in labelState's own color.
			SetStateText("Not Connected", false, false, false);
		}

		/// <summary>
		/// Font and colour are taken from labelState on every call, so bold or colour from an
		/// earlier call does not carry over; the bold font is made from it once and reused.
		/// isError forces bold and red and takes precedence over isGreen.
		/// </summary>
		private void SetStateText(string text, bool bold = false, bool isError = false, bool isGreen = false)
		{
			Font stateFont = labelState.Font;
			Color stateForeColor = labelState.ForeColor;

			if (bold || isError)
			{
				stateFont = stateBoldFont ?? (stateBoldFont = new Font(stateFont, FontStyle.Bold));
			}

			if (isError)
			{
				stateForeColor = Color.Red;
			}
			else if (isGreen)
			{
				stateForeColor = Color.Green;
			}

			// Invoke waits for the UI thread to apply the font, color and text, so the status is
			// updated before the caller continues.
			if (textBoxState.InvokeRequired)
			{
				textBoxState.Invoke(new MethodInvoker(() =>
				{
					textBoxState.Font = stateFont;
					textBoxState.ForeColor = stateForeColor;
					textBoxState.Text = text;
				}));
			}
			else
			{
				textBoxState.Font = stateFont;
				textBoxState.ForeColor = stateForeColor;
				textBoxState.Text = text;
			}
		}

		/// <summary>
		/// Used by traceLogger to queue itself onto the UI thread.
		/// </summary>
		private delegate void SetTextCallback(string text);

		/// <summary>
		/// Called through the ps delegate from Connect, before and after the blocking connect.
		/// </summary>
		private void ShowSpinner(bool show)
		{
			if (show)
			{
				pictureBoxSpinner.Visible = true;
			}
			else
			{
				pictureBoxSpinner.Visible = false;
			}
		}

		/// <summary>
		/// Every log path ends in traceLogger, so all messages go to RBA.log in the same order and
		/// format.
		/// </summary>
		private void pinpadLogger(string v)
		{
			traceLogger(v);
		}

		/// <summary>
		/// Registered in InitializeCommunicationSettings; it only logs the level and states it
		/// receives.
		/// </summary>
		private void batterylevelHandler(int level, BATTERY_STATE btState, BATTERY_LEVEL_STATE btLevelState)
		{
			pinpadLogger("Battery level: " + level + ", state: " + btState + ", level state: " + btLevelState);
		}

		/// <summary>
		/// Registered as the SDK's unsolicited-message handler. Each case reads the response
		/// parameters for that message ID and, for some, sets reply parameters and sends an answer.
		/// Message IDs without a case get only the first log line.
		/// </summary>
		private void pinpadHandler(RBA_SDK.MESSAGE_ID msgID)
		{

			pinpadLogger("Unsolicited Received Message ID: " + msgID + "\n");
			switch (msgID)
			{

				case RBA_SDK.MESSAGE_ID.IN_00_REASON_CODE:
					pinpadLogger("Async-P00_RES_REASON_CODE: " + RBA_API.GetParam(PARAMETER_ID.P00_RES_REASON_CODE));
					break;

				case RBA_SDK.MESSAGE_ID.IN_09_READER_STATUS:

					String readerCode = RBA_API.GetParam(PARAMETER_ID.P09_RES_READER);
					String readerStatus = RBA_API.GetParam(PARAMETER_ID.P09_RES_STATUS);

					// A chip or combo reader with status "I" logs an insertion and "R" logs a
					// removal. Any other pair falls through: status "P" logs a problem, and
					// anything else, such as reader "01" with "I", logs unknown activity.
					if (readerCode == "02" || readerCode == "99") //0x02: CHIP CARD READER 0x99: COMBO READER
					{
						if (readerStatus == "I")
						{
							pinpadLogger("**Card inserted");
							break;
						}
					}

					if (readerCode == "02" || readerCode == "99") //0x02: CHIP CARD READER 0x99: COMBO READER
					{
						if (readerStatus == "R")
						{
							pinpadLogger("**Card Removed");
							break;
						}

					}

					if (readerStatus == "P")
					{
						pinpadLogger("**Unknown problem with Card Insertion / Removal");
					}
					else
					{
						pinpadLogger("**Unknown Card activity");
					}

					break;

				// Reads the account data, asks the device for a variable to get the service code,
				// and answers with one of two replies: an EMV reply when the code starts with '2'
				// or '6', otherwise a reply with result "9" and, when track 2 is present, a
				// further table read and parse.
				case RBA_SDK.MESSAGE_ID.IN_19_READ_ACCOUNT_DATA:
					String dataSource = RBA_API.GetParam(PARAMETER_ID.P19_REQ_ACCOUNT_DATA_ORIGIN);
					pinpadLogger("P19_REQ_ACCOUNT_DATA_ORIGIN: " + dataSource);
					pinpadLogger("P19_REQ_TRACK1_DATA_STATUS: " + RBA_API.GetParam(PARAMETER_ID.P19_REQ_TRACK1_DATA_STATUS));
					pinpadLogger("P19_REQ_TRACK2_DATA_STATUS: " + RBA_API.GetParam(PARAMETER_ID.P19_REQ_TRACK2_DATA_STATUS));
					String CounterValue = RBA_API.GetParam(PARAMETER_ID.P19_REQ_COUNTER);
					pinpadLogger("P19_REQ_COUNTER: " + CounterValue);
					String AccountNumber = RBA_API.GetParam(PARAMETER_ID.P19_REQ_ACCOUNT_NUMBER);
					pinpadLogger("P19_REQ_ACCOUNT_NUMBER: " + AccountNumber);
					pinpadLogger("P19_REQ_TRACK1_DATA: " + RBA_API.GetParam(PARAMETER_ID.P19_REQ_TRACK1_DATA));
					String track2 = RBA_API.GetParam(PARAMETER_ID.P19_REQ_TRACK2_DATA);
					pinpadLogger("P19_REQ_TRACK2_DATA: " + track2);

					String serviceCode = "";

					// The service code is fetched with its own request here, and a status of "2"
					// is the only case in which the variable data is taken as the code.
					RBA_API.SetParam(PARAMETER_ID.P29_REQ_VARIABLE_ID, "000413");
					RBA_API.ProcessMessage(MESSAGE_ID.OUT_29_EMV_IC_DATA);

					if (RBA_API.GetParam(PARAMETER_ID.P29_RES_STATUS) == "2")
					{
						serviceCode = RBA_API.GetParam(PARAMETER_ID.P29_RES_VARIABLE_DATA);
					}

					pinpadLogger("Service Code: " + serviceCode);

					// An empty service code, or one such as "101", skips the EMV reply and takes
					// the result-"9" path; "201" sends the EMV reply and ends the case.
					if (serviceCode != "")
					{
						if (serviceCode[0] == '2' || serviceCode[0] == '6') // EMV Card
						{
							RBA_API.SetParam(PARAMETER_ID.P19_RES_RESULT_CODE, "-"); // Slot within service code that indicates if it is an EMV card. "2" or "6" in this position indicate EMV card.
							RBA_API.SetParam(PARAMETER_ID.P19_RES_COUNTER, CounterValue);
							RBA_API.SetParam(PARAMETER_ID.P19_RES_ACCOUNT_NUMBER, AccountNumber); // Mask the PAN if desired.  This information should be passed to the PAYware POS for use with the PAYware Connect APIs
							RBA_API.ProcessMessage(MESSAGE_ID.OUT_19_SEND_ACCOUNT_DATA);

							pinpadLogger("EMV Card detected, 19.- response sent to RBA");

							break;
						}
					}

					// The result-"9" reply echoes the counter and account number that were read
					// above.
					String result = "9";

					this.Invoke(new MethodInvoker(() => {}));

					RBA_API.SetParam(PARAMETER_ID.P19_RES_RESULT_CODE, result);
					RBA_API.SetParam(PARAMETER_ID.P19_RES_COUNTER, CounterValue);
					RBA_API.SetParam(PARAMETER_ID.P19_RES_ACCOUNT_NUMBER, AccountNumber); // Mask the PAN if necessary.  This information should be passed to the PAYware POS for use in the PAYware Connect APIs
					RBA_API.ProcessMessage(MESSAGE_ID.OUT_19_SEND_ACCOUNT_DATA);

					pinpadLogger("19." + result + " response sent to RBA");

					// The extra table read runs only when track 2 is not empty, and parsing
					// happens only when that read reports "2"; dataSource chooses the layout in
					// ParseOnGuardData.
					if (track2.Length > 0)
					{
						RBA_API.SetParam(PARAMETER_ID.P61_DATA_ID, "91");  //91 - Specific ID requested as displayed in the documentation
						RBA_API.SetParam(PARAMETER_ID.P61_REQUEST_TYPE, "1");  //1: Get one time only
						RBA_API.ProcessMessage(MESSAGE_ID.OUT_61_RDTAB);
						if (RBA_API.GetParam(PARAMETER_ID.P61_RES_RESULT_CODE) == "2")
						{
							ParseOnGuardData(track2, dataSource);
						}
					}

					break;
				case RBA_SDK.MESSAGE_ID.IN_20_SIGNATURE_DATA:
					String resultKey = "";
					String reply = "";
					// Status "0" reads the signature blocks, "1" logs a cancellation, and any
					// other status logs nothing more.
					String result20 = RBA_API.GetParam(PARAMETER_ID.P20_RES_STATUS);
					pinpadLogger("P20_RES_STATUS: " + result20);
					if (result20 == "0")
					{
						RBA_API.SetParam(PARAMETER_ID.P29_REQ_VARIABLE_ID, "000712");
						RBA_API.ProcessMessage(MESSAGE_ID.OUT_29_EMV_IC_DATA);
						pinpadLogger("P29_RES_VARIABLE_ID: " + RBA_API.GetParam(PARAMETER_ID.P29_RES_VARIABLE_ID));
						pinpadLogger("P29_RES_STATUS: " + RBA_API.GetParam(PARAMETER_ID.P29_RES_STATUS));
						// Non-numeric text, including an empty string from a failed query, gives 0,
						// which skips the loop.
						int blockCount;
						Int32.TryParse(RBA_API.GetParam(PARAMETER_ID.P29_RES_VARIABLE_DATA), out blockCount);
						pinpadLogger("P29_RES_VARIABLE_DATA: " + blockCount);

						// Get signature data...
						for (int c = 0; c < blockCount; c++)
						{
							// The id is "0007" followed by the index as two decimal digits. c=3 gives
							// "000703" and c=10 gives "000710".
							String varid = "0007" + c.ToString("00");

							RBA_API.SetParam(PARAMETER_ID.P29_REQ_VARIABLE_ID, varid);
							RBA_API.ProcessMessage(MESSAGE_ID.OUT_29_EMV_IC_DATA);
							resultKey = RBA_API.GetParam(PARAMETER_ID.P29_RES_VARIABLE_DATA);
							// Blocks are concatenated in index order, so reply holds the signature
							// data from block 0 upward.
							reply += resultKey;
							pinpadLogger("P29_RES_VARIABLE_DATA for " + varid + ":" + Environment.NewLine + resultKey);
						}

						// When every block came back empty, the case stops after logging that no
						// data arrived.
						if (reply == string.Empty)
						{
							pinpadLogger("No signature data received");
							break;
						}

						var bytes = System.Text.Encoding.ASCII.GetBytes(reply);

						// At the moment, the data is returned from the RBA as digital signature information.  It MUST be converted to a normal
						// image like below to be saved and used...
						using (var bmp = new Bitmap(Path.Combine(Application.StartupPath, "sig.bmp")))
						{
						}
					}
					else if (result20 == "1")
					{
						pinpadLogger("Signature Cancelled by user");
					}

					break;
				// The selection, card info, key, data-input and PIN-block cases below only log
				// their response parameters and send nothing back.
				case RBA_SDK.MESSAGE_ID.IN_21_SELECTION_DATA:
					pinpadLogger("P21_RES_EXIT_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P21_RES_EXIT_TYPE));
					pinpadLogger("P21_RES_INPUT_DATA: " + RBA_API.GetParam(PARAMETER_ID.P21_RES_INPUT_DATA).ToString());
					break;
				case RBA_SDK.MESSAGE_ID.IN_23_MAG_CARD_INFO:

					pinpadLogger("P23_RES_EXIT_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P23_RES_EXIT_TYPE));
					pinpadLogger("P23_RES_TRACK1: " + RBA_API.GetParam(PARAMETER_ID.P23_RES_TRACK1));
					pinpadLogger("P23_RES_TRACK2: " + RBA_API.GetParam(PARAMETER_ID.P23_RES_TRACK2));
					pinpadLogger("P23_RES_TRACK3: " + RBA_API.GetParam(PARAMETER_ID.P23_RES_TRACK3));
					pinpadLogger("P23_RES_CARD_SOURCE: " + RBA_API.GetParam(PARAMETER_ID.P23_RES_CARD_SOURCE));
					break;

				case RBA_SDK.MESSAGE_ID.IN_24_SOFT_FUNCTION_KEYS:

					String exitType = RBA_API.GetParam(PARAMETER_ID.P24_RES_EXIT_TYPE);
					pinpadLogger("P24_RES_EXIT_TYPE: " + exitType);
					pinpadLogger("P24_RES_BUTTON_STATE: " + RBA_API.GetParam(PARAMETER_ID.P24_RES_BUTTON_STATE));
					String keyID = RBA_API.GetParam(PARAMETER_ID.P24_RES_KEYID);
					pinpadLogger("P24_RES_KEYID: " + keyID);
					break;

				case RBA_SDK.MESSAGE_ID.IN_25_HW_FUNCTION_KEYS:
					String accept = RBA_API.GetParam(PARAMETER_ID.P25_RES_SIGNATURE_ON_ACCEPT);
					pinpadLogger("P25_RES_SIGNATURE_ON_ACCEPT: " + accept);
					String key = RBA_API.GetParam(PARAMETER_ID.P25_RES_KEY_PRESSED);
					pinpadLogger("P25_RES_KEY_PRESSED: " + key);
					break;

				case RBA_SDK.MESSAGE_ID.IN_27_DATA_INPUT:
					pinpadLogger("P27_RES_EXIT_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P27_RES_EXIT_TYPE));
					pinpadLogger("P27_RES_DATA_INPUT: " + RBA_API.GetParam(PARAMETER_ID.P27_RES_DATA_INPUT));
					break;
				case RBA_SDK.MESSAGE_ID.IN_31_PIN_BLOCK:
					pinpadLogger("P31_RES_STATUS: " + RBA_API.GetParam(PARAMETER_ID.P31_RES_STATUS));
					pinpadLogger("P31_RES_PIN_DATA: " + RBA_API.GetParam(PARAMETER_ID.P31_RES_PIN_DATA));
					break;
				// Logs every field of the request, then always answers with the same fixed status,
				// text and approval code. Only the pad serial number and POS transaction number
				// are echoed from the request.
				case RBA_SDK.MESSAGE_ID.IN_50_POS_COMMUNICATION:

					pinpadLogger("P50_REQ_ACCQUIRING_BANK: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_ACCQUIRING_BANK));
					pinpadLogger("P50_REQ_MERCHANT_NUMBER: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_MERCHANT_NUMBER));
					pinpadLogger("P50_REQ_STORE: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_STORE));
					pinpadLogger("P50_REQ_PIN_PAD: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_PAD));
					pinpadLogger("P50_REQ_STANDARD_INDUSTRY_CLASSIFICAION: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_STANDARD_INDUSTRY_CLASSIFICAION));
					pinpadLogger("P50_REQ_CURRENCY_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_CURRENCY_TYPE));
					pinpadLogger("P50_REQ_ZIP_CODE: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_ZIP_CODE));
					pinpadLogger("P50_REQ_TIME_ZONE_DIFF_FROM_GMT: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_TIME_ZONE_DIFF_FROM_GMT));
					pinpadLogger("P50_REQ_TRANSACTION_CODE: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_TRANSACTION_CODE));
					String pinPadSerialNumber = RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_PAD_SERIAL_NUM);
					pinpadLogger("P50_REQ_PIN_PAD_SERIAL_NUM: " + pinPadSerialNumber);
					String posTransNumber = RBA_API.GetParam(PARAMETER_ID.P50_REQ_POS_TRANSACTION_NUM);
					pinpadLogger("P50_REQ_POS_TRANSACTION_NUM: " + posTransNumber);
					pinpadLogger("P50_REQ_ACC_DATA_SOURCE: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_ACC_DATA_SOURCE));
					pinpadLogger("P50_REQ_MAG_SWIPE_INFO: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_MAG_SWIPE_INFO));
					pinpadLogger("P50_REQ_PIN_LENGTH: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_LENGTH));
					pinpadLogger("P50_REQ_PIN_BLOCK: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_BLOCK));
					pinpadLogger("P50_REQ_PIN_KEY_SET_IDENTIFIER: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_KEY_SET_IDENTIFIER));
					pinpadLogger("P50_REQ_PIN_DEVICE_ID: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_DEVICE_ID));
					pinpadLogger("P50_REQ_PIN_ENCRYPTION_COUNTER: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_PIN_ENCRYPTION_COUNTER));
					pinpadLogger("P50_REQ_TRANSACTION_AMOUNT: " + RBA_API.GetParam(PARAMETER_ID.P50_REQ_TRANSACTION_AMOUNT));

					// At this point, handle the host transaction via Connect

					// Supply PINPad serial number and POS Transaction number
					RBA_API.SetParam(PARAMETER_ID.P50_RES_PIN_PAD_SERIAL_NUM, pinPadSerialNumber);
					RBA_API.SetParam(PARAMETER_ID.P50_RES_POS_TRANS_NUM, posTransNumber);
					RBA_API.SetParam(PARAMETER_ID.P50_RES_TRANSACTION_STATUS, "AA");
					RBA_API.SetParam(PARAMETER_ID.P50_RES_RESPONSE_TEXT, "Approved"); // May be required to be printed on a receipt
					RBA_API.SetParam(PARAMETER_ID.P50_RES_HOST_APPROVAL_CODE, "100001");
					DateTime now = DateTime.Now;
					// The "yyMMdd" pattern gives a two-digit year, month and day from the local
					// clock, with no time part.
					string isoDate = now.ToString("yyMMdd");
					RBA_API.SetParam(PARAMETER_ID.P50_RES_TRANSMISSION_DATE_TIME, isoDate);
					RBA_API.ProcessMessage(MESSAGE_ID.OUT_50_POS_COMMUNICATION);

					pinpadLogger("50. response sent!");

					break;
				// An empty card source is logged with the extra note and then reaches the default
				// branch of ParseOnGuardData, which parses the MSD layout that the note assumes.
				case RBA_SDK.MESSAGE_ID.IN_87_CARD_DATA:
					// Any exception in this case is shown in a message box and the case ends.
					try
					{
						// P87_RES_CARD_DATA is blank for certain payment types.  Call GetTagParam() to get the necessary tag data instead...
						String cardData = RBA_API.GetParam(PARAMETER_ID.P87_RES_CARD_DATA);

						// Trim special character needed to be ascii compliant. Blank card data has none.
						if (cardData.Length > 0)
						{
							cardData = cardData.Remove(0, 1);
						}

						// The card source is read before the exit type and passed on as the layout
						// key for parsing.
						String CardSource = RBA_API.GetParam(PARAMETER_ID.P87_RES_CARD_SOURCE);

						pinpadLogger("P87_RES_EXIT_TYPE: " + RBA_API.GetParam(PARAMETER_ID.P87_RES_EXIT_TYPE));

						if (!string.IsNullOrEmpty(CardSource))
						{
							pinpadLogger("P87_RES_CARD_SOURCE: " + CardSource);
						}
						else
						{
							pinpadLogger("P87_RES_CARD_SOURCE: " + CardSource);
							pinpadLogger("Could not detect card source, assuming source as MSD");
						}
						pinpadLogger("P87_RES_CARD_DATA: " + cardData);

						// Parsing is skipped for blank card data, which the code comment above
						// says happens for some payment types.
						if (cardData.Length > 0)
						{
							ParseOnGuardData(cardData, CardSource);
						}
					}
					catch (Exception e)
					{
						MessageBox.Show("Exception occurred" + e);
					}
					break;

				// Passes the thirty status flags in order; ParseStatusEventFlags matches each one
				// by its position.
				case RBA_SDK.MESSAGE_ID.IN_33_01_EMV_STATUS:
					pinpadLogger("P33_01_RES_TRANSACTION_CODE: " + RBA_API.GetParam(PARAMETER_ID.P33_01_RES_TRANSACTION_CODE));
					ParseStatusEventFlags(
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_1),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_2),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_3),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_4),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_5),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_6),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_7),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_8),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_9),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_10),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_11),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_12),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_13),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_14),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_15),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_16),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_17),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_18),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_19),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_20),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_21),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_22),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_23),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_24),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_25),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_26),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_27),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_28),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_29),
						RBA_API.GetParam(PARAMETER_ID.P33_01_RES_STATUS_FLAG_30));
					break;

				// The loop stops only when GetTagParamLen returns zero or less, so it relies on
				// each GetTagParam call moving the SDK to the next tag. The tag ID is logged in
				// hex: 0x84 prints as "84".
				case RBA_SDK.MESSAGE_ID.IN_102_RDTAG:
					String errorid = RBA_API.GetParam(PARAMETER_ID.P102_RES_ERROR_ID);

					byte[] Tag102Data = new byte[1];

					if (errorid == "E")
					{
						pinpadLogger(" ERROR RECEIVED");
					}

					while (true)
					{
						
						// The buffer is passed by ref, so the SDK can replace the one-byte array
						// with one sized for the tag.
						int tagParamLen = RBA_API.GetTagParamLen(msgID);
						
						if (tagParamLen <= 0)
						{
							break;
						}

						int tagpar;
						
						tagpar = RBA_API.GetTagParam(msgID, ref Tag102Data);

						pinpadLogger("TAG ID = " + tagpar.ToString("X") + " Tag Param Length = " + tagParamLen + " TagData = " + Tag102Data.ByteArrayToString());
					}

					// Clears all stored parameters after the tags are read, so the next message
					// starts with none left over.
					RBA_API.ResetParam(PARAMETER_ID.P_ALL_PARAMS);
					break;

				// Same tag loop and reset as the previous case, for this message ID.
				case RBA_SDK.MESSAGE_ID.IN_103_HWCYPHTAG:
					String errorid103 = RBA_API.GetParam(PARAMETER_ID.P103_RES_ERROR_ID);
					byte[] Tag103Data = new byte[1];

					if (errorid103 == "E")
					{
						pinpadLogger(" ERROR RECEIVED");
					}

					while (true)
					{

						int tagParamLen = RBA_API.GetTagParamLen(msgID);

						if (tagParamLen <= 0)
						{
							break;
						}

						int tagpar;

						tagpar = RBA_API.GetTagParam(msgID, ref Tag103Data);

						pinpadLogger("TAG ID = " + tagpar.ToString("X") + " Tag Param Length = " + tagParamLen + " TagData = " + Tag103Data.ByteArrayToString());
					}

					RBA_API.ResetParam(PARAMETER_ID.P_ALL_PARAMS);

					break;

				// Same tag loop and reset as the previous cases, for this message ID.
				case RBA_SDK.MESSAGE_ID.IN_105_DUKPT_TAG:
					String errorid105 = RBA_API.GetParam(PARAMETER_ID.P105_RES_ERROR_ID);
					byte[] Tag105Data = new byte[1];

					if (errorid105 == "E")
					{
						pinpadLogger(" ERROR RECEIVED");
					}

					while (true)
					{

						int tagParamLen = RBA_API.GetTagParamLen(msgID);

						if (tagParamLen <= 0)
						{
							break;
						}

						int tagpar;

						tagpar = RBA_API.GetTagParam(msgID, ref Tag105Data);

						pinpadLogger("TAG ID = " + tagpar.ToString("X") + " Tag Param Length = " + tagParamLen + " TagData = " + Tag105Data.ByteArrayToString());
					}

					RBA_API.ResetParam(PARAMETER_ID.P_ALL_PARAMS);

					break;

				// Same tag loop and reset as the previous cases, for this message ID.
				case RBA_SDK.MESSAGE_ID.IN_106_DUKPT_CAPABILITIES:
					String errorid106 = RBA_API.GetParam(PARAMETER_ID.P106_RES_ERROR_ID);
					byte[] Tag106Data = new byte[1];

					if (errorid106 == "E")
					{
						pinpadLogger(" ERROR RECEIVED");
					}

					while (true)
					{

						int tagParamLen = RBA_API.GetTagParamLen(msgID);

						if (tagParamLen <= 0)
						{
							break;
						}
						int tagpar;

						tagpar = RBA_API.GetTagParam(msgID, ref Tag106Data);

						pinpadLogger("TAG ID = " + tagpar.ToString("X") + " Tag Param Length = " + tagParamLen + " TagData = " + Tag106Data.ByteArrayToString());

						if (tagpar == 0x84)
						{
							this.Invoke(new MethodInvoker(() => { }));
						}
					}
					RBA_API.ResetParam(PARAMETER_ID.P_ALL_PARAMS);

					break;


				// A flag of "9" logs unencrypted data and reads the barcode type and length; any
				// other flag only logs that the data is encrypted.
				case RBA_SDK.MESSAGE_ID.IN_95_BARCODE_DATA:

					String EncryptedFlag = RBA_API.GetParam(PARAMETER_ID.P95_RES_ENCRYPTED_FLAG);

					if (EncryptedFlag.Equals("9")) //Barcode Data Not Encrypted
					{
						pinpadLogger("Barcode Data is Not Encrypted");

						String barcodeTypeName = RBA_API.GetParam(PARAMETER_ID.P95_RES_BARCODE_TYPE_NAME);
						int dataBarcodeLen = int.Parse(RBA_API.GetParam(PARAMETER_ID.P95_RES_BARCODE_DATA_LENGTH));
					}
					else  //Barcode Data Encrypted or Decrypted previously
					{
						pinpadLogger("Barcode Data is Encrypted...");
					}

					break;
			}
		}

		// Event Handler "pinpadHandler" helpers:
		//Utility function to log the events
		private void traceLogger(string line)
		{
			lock (this)
			{
				//Use Invoke function to access the UI thread for text box text updation
				if (this.InvokeRequired)
				{
					SetTextCallback d = new SetTextCallback(traceLogger);
					this.BeginInvoke(d, new object[] { line });
				}
				else
				{
					// The log lives next to the executable, the same file that the log window
					// opens. Each entry is the line plus "\n", and WriteLine adds its own line
					// break after that.
					if (!System.IO.File.Exists(Application.StartupPath + @"\RBA.log"))
					{
						using (StreamWriter sw = System.IO.File.CreateText(Application.StartupPath + @"\RBA.log"))
						{
							sw.WriteLine(line + "\n");
							sw.Close();
						}
					}
					else
					{
						using (StreamWriter sw = System.IO.File.AppendText(Application.StartupPath + @"\RBA.log"))
						{
							sw.WriteLine(line + "\n");
							sw.Close();
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads a fixed-width record field by field, moving an offset forward by each field's
		/// width. "H" and "T" select the manual-entry layout, "S" logs nothing, and any other
		/// source (including empty) selects the MSD layout. A record that is too short or has a
		/// non-numeric length throws, which the catch shows in a message box.
		/// </summary>
		private void ParseOnGuardData(string cardData, string CardSource)
		{
			try
			{
				string source = CardSource.ToString();

				switch (source)
				{
					case "H":
					case "T":
						pinpadLogger("**********************************************");
						pinpadLogger("Parsed OnGuard Manually entered Data");
						pinpadLogger("**********************************************");

						// Manual layout offsets: first six 0-5, last four 6-9, PAN length 10-11,
						// check flag 12, expiry 13-16, service code 17-19, language 20, encryption
						// flag 21. The variable part starts at 22.
						int count3 = 0;

						String F6_3 = cardData.Substring(count3, 6);
						pinpadLogger("First 6: " + F6_3);
						count3 = count3 + 6;

						String L4_3 = cardData.Substring(count3, 4);
						pinpadLogger("Last 4: " + L4_3);
						count3 = count3 + 4;

						String PanLen_3 = cardData.Substring(count3, 2);
						pinpadLogger("PAN Length: " + PanLen_3);
						count3 = count3 + 2;

						String Mod10Flag3 = cardData.Substring(count3, 1);
						pinpadLogger("Mod10 check flag: " + Mod10Flag3);
						count3 = count3 + 1;

						String exp_3 = cardData.Substring(count3, 4);
						pinpadLogger("Expiry: " + exp_3);
						count3 = count3 + 4;

						String svcode3 = cardData.Substring(count3, 3);
						pinpadLogger("Service Code: " + svcode3);
						count3 = count3 + 3;

						String lang3 = cardData.Substring(count3, 1);
						pinpadLogger("Language Code: " + lang3);
						count3 = count3 + 1;

						String ENCflag3 = cardData.Substring(count3, 1);
						pinpadLogger("Encrypted Flag: " + ENCflag3);
						count3 = count3 + 1;

						// Encrypted data has a 1-character format, a 24-character KSN, and then
						// three pieces, each preceded by its own two-digit length. For example, an
						// IC length of "40" takes the next 40 characters.
						if (ENCflag3.ToString() == "1")
						{
							String EncFormat3 = cardData.Substring(count3, 1);
							pinpadLogger("Encryption Format: " + EncFormat3);
							count3 = count3 + 1;

							String KSN3 = cardData.Substring(count3, 24);
							pinpadLogger("KSN + 4-digit Extension: " + KSN3);
							count3 = count3 + 24;

							int EncICLen3 = Convert.ToInt32(cardData.Substring(count3, 2));
							pinpadLogger("IC Encrypted Data Length: " + EncICLen3);
							count3 = count3 + 2;

							String EncIC3 = cardData.Substring(count3, EncICLen3);
							pinpadLogger("IC Encrypted Data (Encrypted Track 2): " + EncIC3);
							count3 = count3 + EncICLen3;

							int AESPanLen3 = Convert.ToInt32(cardData.Substring(count3, 2));
							pinpadLogger("AES Pan Length: " + AESPanLen3);
							count3 = count3 + 2;

							String AESPan3 = cardData.Substring(count3, AESPanLen3);
							pinpadLogger("AES PAN: " + AESPan3);
							count3 = count3 + AESPanLen3;

							int LSLen3 = Convert.ToInt32(cardData.Substring(count3, 2));
							pinpadLogger("LS Encrypted Data Length: " + LSLen3);
							count3 = count3 + 2;

							String LS3 = cardData.Substring(count3, LSLen3);
							pinpadLogger("LS Encrypted Data: " + LS3);
							count3 = count3 + LSLen3;

							String ExtLang3 = cardData.Substring(count3, 1);
							pinpadLogger("Extended Language Code: " + ExtLang3);
							count3 = count3 + 1;
							pinpadLogger("**********************************************");
						}

						// A flag other than "1" or "0" parses nothing past the flag and leaves the
						// rest of the record unread.
						if (ENCflag3.ToString() == "0")
						{
							int CardDataLen3 = Convert.ToInt32(cardData.Substring(count3, 2));
							pinpadLogger("Card Data Length: " + CardDataLen3);
							count3 = count3 + 2;

							String CardData3 = cardData.Substring(count3, CardDataLen3);

							if (!string.IsNullOrEmpty(CardData3))
							{
								pinpadLogger("Card Data: " + CardData3);
							}
							else
							{
								pinpadLogger("Card Data: Empty");
							}
							count3 = count3 + CardDataLen3;

							String ExtLang3 = cardData.Substring(count3, 1);
							pinpadLogger("Extended Language Code: " + ExtLang3);
							count3 = count3 + 1;
							pinpadLogger("**********************************************");
						}

						break;

					case "S":
						break;

					default:
						pinpadLogger("**********************************************");
						pinpadLogger("Parsed OnGuard MSD Data");
						pinpadLogger("**********************************************");

						// The MSD layout matches the manual one up to the language code at 20,
						// then has a two-digit cardholder name length at 21-22. A name length of
						// "10" puts the name at 23-32 and the encryption flag at 33.
						int counter = 0;

						String F6 = cardData.Substring(counter, 6);
						pinpadLogger("First 6: " + F6);
						counter = counter + 6;

						String L4 = cardData.Substring(counter, 4);
						pinpadLogger("Last 4: " + L4);
						counter = counter + 4;

						String PanLen = cardData.Substring(counter, 2);
						pinpadLogger("PAN Length: " + PanLen);
						counter = counter + 2;

						String Mod10Flag = cardData.Substring(counter, 1);
						pinpadLogger("Mod10 check flag: " + Mod10Flag);
						counter = counter + 1;

						String exp = cardData.Substring(counter, 4);
						pinpadLogger("Expiry: " + exp);
						counter = counter + 4;

						String svcode = cardData.Substring(counter, 3);
						pinpadLogger("Service Code: " + svcode);
						counter = counter + 3;

						String lang = cardData.Substring(counter, 1);
						pinpadLogger("Language Code: " + lang);
						counter = counter + 1;

						int NameLen;

						// TryParse lets a record whose name-length field is not a number, such as
						// manual data with no source set, end with a hint instead of an exception.
						if(int.TryParse(cardData.Substring(counter, 2), out NameLen))
						{
							pinpadLogger("Cardholder Name Length: " + NameLen);

							counter = counter + 2;

							String CardholderName = cardData.Substring(counter, NameLen);
							pinpadLogger("Cardholder Name: " + CardholderName);
							counter = counter + NameLen;

							String ENCflag = cardData.Substring(counter, 1);
							pinpadLogger("Encrypted Flag: " + ENCflag);
							counter = counter + 1;

							if (ENCflag.ToString() == "1")
							{
								String EncFormat = cardData.Substring(counter, 1);
								pinpadLogger("Encryption Format: " + EncFormat);
								counter = counter + 1;

								String KSN = cardData.Substring(counter, 24);
								pinpadLogger("KSN + 4-digit Extension: " + KSN);
								counter = counter + 24;

								int EncICLen = Convert.ToInt32(cardData.Substring(counter, 2));
								pinpadLogger("IC Encrypted Data Length: " + EncICLen);
								counter = counter + 2;

								String EncIC = cardData.Substring(counter, EncICLen);
								pinpadLogger("IC Encrypted Data (Encrypted Track 2): " + EncIC);
								counter = counter + EncICLen;

								int AESPanLen = Convert.ToInt32(cardData.Substring(counter, 2));
								pinpadLogger("AES Pan Length: " + AESPanLen);
								counter = counter + 2;

								String AESPan = cardData.Substring(counter, AESPanLen);
								pinpadLogger("AES PAN: " + AESPan);
								counter = counter + AESPanLen;

								int LSLen = Convert.ToInt32(cardData.Substring(counter, 2));
								pinpadLogger("LS Encrypted Data Length: " + LSLen);
								counter = counter + 2;

								String LS = cardData.Substring(counter, LSLen);
								pinpadLogger("LS Encrypted Data: " + LS);
								counter = counter + LSLen;

								String ExtLang = cardData.Substring(counter, 1);
								pinpadLogger("Extended Language Code: " + ExtLang);
								counter = counter + 1;

								pinpadLogger("**********************************************");
							}

							// Unencrypted MSD data holds track 1 and then track 2, each preceded
							// by a two-digit length, followed by a one-character extended language
							// code.
							if (ENCflag.ToString() == "0")
							{
								int Track1Len = Convert.ToInt32(cardData.Substring(counter, 2));
								pinpadLogger("Track 1 Length: " + Track1Len);
								counter = counter + 2;

								String Track1 = cardData.Substring(counter, Track1Len);

								if (!string.IsNullOrEmpty(Track1))
								{
									pinpadLogger("Track 1 Data: " + Track1);
								}
								else
								{
									pinpadLogger("Track 1 Data: Empty");
								}
								counter = counter + Track1Len;

								int Track2Len = Convert.ToInt32(cardData.Substring(counter, 2));
								pinpadLogger("Track 2 Length: " + Track2Len);
								counter = counter + 2;
								String Track2 = cardData.Substring(counter, Track2Len);

								if (!string.IsNullOrEmpty(Track2))
								{
									pinpadLogger("Track 2 Data: " + Track2);
								}
								else
								{
									pinpadLogger("Track 2 Data: Empty");
								}

								counter = counter + Track2Len;

								String ExtLang = cardData.Substring(counter, 1);
								pinpadLogger("Extended Language Code: " + ExtLang);
								counter = counter + 1;

								pinpadLogger("**********************************************");
							}
						}
						else
						{
							pinpadLogger("Could not find valid Name length, consider setting 0013_0014 = 1 to differentiate between MSD and Hand entry");
							pinpadLogger("**********************************************");
						}
						break;
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Exception occurred" + e.ToString());
			}
		}

		/// <summary>
		/// Logs one line per flag. "-" means no change and is skipped; each listed letter has its
		/// own text; any other value gets the flag's default text. For example, Flag3 "A" logs
		/// "Flag 3 - A EMV process completed with approval", and Flag3 "X" logs the not-completed
		/// text.
		/// </summary>
		private void ParseStatusEventFlags(string Flag1, string Flag2, string Flag3, string Flag4, string Flag5, string Flag6, string Flag7, string Flag8, string Flag9, string Flag10, string Flag11, string Flag12, string Flag13, string Flag14, string Flag15, string Flag16, string Flag17, string Flag18, string Flag19, string Flag20, string Flag21, string Flag22, string Flag23, string Flag24, string Flag25, string Flag26, string Flag27, string Flag28, string Flag29, string Flag30)
		{
			string noStatusChange = "-";

			pinpadLogger("**********************************************");
			pinpadLogger("Updated flags");
			pinpadLogger("**********************************************");

			// Each switch below picks the text by the flag's letter; the check against
			// noStatusChange is what stops a "-" value, which otherwise would reach the default
			// branch.
			switch (Flag1.ToString())
			{
				case "I":
					if (Flag1.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 1 - " + Flag1.ToString() + " Chip Card inserted");
					}

					break;
				case "R":
					if (Flag1.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 1 - " + Flag1.ToString() + " Chip Card removed");
					}
					break;
				default:
					if (Flag1.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 1 - " + Flag1.ToString() + " Chip Card is not inserted");
					}
					break;
			}

			switch (Flag2.ToString())
			{
				case "S":
					if (Flag2.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 2 - " + Flag2.ToString() + " EMV Process started");
					}
					break;
				default:
					if (Flag2.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 2 - " + Flag2.ToString() + " EMV process not started");
					}
					break;
			}

			switch (Flag3.ToString())
			{
				case "C":
					if (Flag3.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 3 - " + Flag3.ToString() + " EMV process completed");
					}
					break;
				case "A":
					if (Flag3.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 3 - " + Flag3.ToString() + " EMV process completed with approval");
					}
					break;
				case "D":
					if (Flag3.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 3 - " + Flag3.ToString() + " EMV process completed with decline");
					}
					break;
				case "E":
					if (Flag3.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 3 - " + Flag3.ToString() + " EMV process completed with error");
					}
					break;
				default:
					if (Flag3.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 3 - " + Flag3.ToString() + " EMV process not completed");
					}
					break;
			}

			switch (Flag4.ToString())
			{
				case "M":
					if (Flag4.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 4 - " + Flag4.ToString() + " Language manually selected");
					}
					break;
				case "A":
					if (Flag4.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 4 - " + Flag4.ToString() + " Language automatically selected");
					}
					break;
				default:
					if (Flag4.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 4 - " + Flag4.ToString() + " Language not selected");
					}
					break;
			}

			switch (Flag5.ToString())
			{
				case "M":
					if (Flag5.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 5 - " + Flag5.ToString() + " Application manually selected");
					}
					break;
				case "A":
					if (Flag5.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 5 - " + Flag5.ToString() + " Application automatically selected");
					}
					break;
				default:
					if (Flag5.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 5 - " + Flag5.ToString() + " Application not selected");
					}
					break;
			}

			switch (Flag6.ToString())
			{
				case "A":
					if (Flag6.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 6 - " + Flag6.ToString() + " Application confirmation accepted");
					}
					break;
				case "R":
					if (Flag6.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 6 - " + Flag6.ToString() + " Application confirmation rejected");
					}
					break;
				default:
					if (Flag6.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 6 - " + Flag6.ToString() + " Application not confirmed");
					}
					break;
			}

			switch (Flag7.ToString())
			{
				case "R":
					if (Flag7.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 7 - " + Flag7.ToString() + " Rewards request is received");
					}
					break;
				case "S":
					if (Flag7.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 7 - " + Flag7.ToString() + " Rewards response sent");
					}
					break;
				default:
					if (Flag7.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 7 - " + Flag7.ToString() + " Rewards request is not received");
					}
					break;
			}

			switch (Flag8.ToString())
			{
				case "R":
					if (Flag8.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 8 - " + Flag8.ToString() + " Payment type request is received");
					}
					break;
				case "S":
					if (Flag8.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 8 - " + Flag8.ToString() + " Payment type response is sent");
					}
					break;
				default:
					if (Flag8.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 8 - " + Flag8.ToString() + " Payment type request is not sent");
					}
					break;
			}

			switch (Flag9.ToString())
			{
				case "A":
					if (Flag9.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 9 - " + Flag9.ToString() + " Amount confirmation accepted");
					}
					break;
				case "R":
					if (Flag9.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 9 - " + Flag9.ToString() + " Amount confirmation rejected");
					}
					break;
				default:
					if (Flag9.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 9 - " + Flag9.ToString() + " Amount not confirmed");
					}
					break;
			}

			switch (Flag10.ToString())
			{
				case "L":
					if (Flag10.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 10  - " + Flag10.ToString() + " This is the last PIN try");
					}
					break;
				default:
					if (Flag10.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 10  - " + Flag10.ToString() + " This is not the last PIN try");
					}
					break;
			}

			switch (Flag11.ToString())
			{
				case "P":
					if (Flag11.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 11 - " + Flag11.ToString() + " PIN is entered");
					}
					break;
				default:
					if (Flag11.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 11 - " + Flag11.ToString() + " PIN is not entered");
					}
					break;
			}

			switch (Flag12.ToString())
			{
				case "C":
					if (Flag12.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 12 - " + Flag12.ToString() + " Checking account type is selected");
					}
					break;
				case "S":
					if (Flag12.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 12 - " + Flag12.ToString() + " Savings account type is selected");
					}
					break;
				default:
					if (Flag12.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 12 - " + Flag12.ToString() + " Account type is not selected");
					}
					break;
			}

			switch (Flag13.ToString())
			{
				case "S":
					if (Flag13.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 13 - " + Flag13.ToString() + " Authorization request is sent");
					}
					break;
				case "F":
					if (Flag13.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 13 - " + Flag13.ToString() + " Authorization request failed to be sent");
					}
					break;
				default:
					if (Flag13.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 13 - " + Flag13.ToString() + " Authorization request is not sent");
					}
					break;
			}

			switch (Flag14.ToString())
			{
				case "R":
					if (Flag14.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 14 - " + Flag14.ToString() + " Authorization response is received");
					}
					break;
				case "T":
					if (Flag14.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 14 - " + Flag14.ToString() + " Internal device timeout on Auth Response");
					}
					break;
				case "H":
					if (Flag14.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 14 - " + Flag14.ToString() + " Register indication of no host available");
					}
					break;
				default:
					if (Flag14.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 14 - " + Flag14.ToString() + " Authorization response is not received");
					}
					break;
			}

			switch (Flag15.ToString())
			{
				case "S":
					if (Flag15.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 15 - " + Flag15.ToString() + " Confirmation response is sent");
					}
					break;
				case "F":
					if (Flag15.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 15 - " + Flag15.ToString() + " Confirmation response failed to be sent");
					}
					break;
				default:
					if (Flag15.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 15 - " + Flag15.ToString() + " Confirmation response is not sent");
					}
					break;
			}

			switch (Flag16.ToString())
			{
				case "C":
					if (Flag16.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 16 - " + Flag16.ToString() + " Transaction is cancelled");
					}
					break;
				default:
					if (Flag16.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 16 - " + Flag16.ToString() + " Transaction is not cancelled");
					}
					break;
			}

			switch (Flag17.ToString())
			{
				case "I":
					if (Flag17.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 17 - " + Flag17.ToString() + " Card data invalid but fallback is allowed");
					}
					break;
				case "N":
					if (Flag17.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 17 - " + Flag17.ToString() + " Card data invalid, fallback not allowed");
					}
					break;
				default:
					if (Flag17.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 17 - " + Flag17.ToString() + " Card data is not invalid or is not detected");
					}
					break;
			}

			switch (Flag18.ToString())
			{
				case "B":
					if (Flag18.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 18 - " + Flag18.ToString() + " Card or application block is detected");
					}
					break;
				default:
					if (Flag18.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 18 - " + Flag18.ToString() + " Card or application block is not detected");
					}
					break;
			}

			switch (Flag19.ToString())
			{
				case "F":
					if (Flag19.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 19 - " + Flag19.ToString() + " Fatal error is detected");
					}
					break;
				case "K":
					if (Flag19.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 19 - " + Flag19.ToString() + " Track 2 data consistency failed");
					}
					break;
				case "O":
					if (Flag19.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 19 - " + Flag19.ToString() + " User interface timeout");
					}
					break;
				default:
					if (Flag19.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 19 - " + Flag19.ToString() + " No error is detected");
					}
					break;
			}

			switch (Flag20.ToString())
			{
				case "R":
					if (Flag20.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 20 - " + Flag20.ToString() + " Premature card removal detected");
					}
					break;
				default:
					if (Flag20.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 20 - " + Flag20.ToString() + " No Premature card removal detected");
					}
					break;
			}

			switch (Flag21.ToString())
			{
				case "N":
					if (Flag21.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 21 - " + Flag21.ToString() + " Card is not supported");
					}
					break;
				default:
					if (Flag21.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 21 - " + Flag21.ToString() + " No status available");
					}
					break;
			}

			switch (Flag22.ToString())
			{
				case "P":
					if (Flag22.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 22 - " + Flag22.ToString() + " MAC verification passed");
					}
					break;
				case "F":
					if (Flag22.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 22 - " + Flag22.ToString() + " MAC verification failed");
					}
					break;
				default:
					if (Flag22.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 22 - " + Flag22.ToString() + " No MAC verification performed");
					}
					break;
			}

			switch (Flag23.ToString())
			{
				case "S":
					if (Flag23.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 23 - " + Flag23.ToString() + " Post confirmation wait has started");
					}
					break;
				default:
					if (Flag23.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 23 - " + Flag23.ToString() + " Post confirmation wait has not been started");
					}
					break;
			}

			switch (Flag24.ToString())
			{
				case "S":
					if (Flag24.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 24 - " + Flag24.ToString() + " Signature request detected and started");
					}
					break;
				case "E":
					if (Flag24.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 24 - " + Flag24.ToString() + " Signature request has completed");
					}
					break;
				case "R":
					if (Flag24.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 24 - " + Flag24.ToString() + " Signature requested");
					}
					break;
				default:
					if (Flag24.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 24 - " + Flag24.ToString() + " No signature request detected");
					}
					break;
			}

			switch (Flag25.ToString())
			{
				case "S":
					if (Flag25.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 25 - " + Flag25.ToString() + " Transaction preparation response sent");
					}
					break;
				case "F":
					if (Flag25.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 25 - " + Flag25.ToString() + " Transaction preparation response failed to be sent");
					}
					break;
				default:
					if (Flag25.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 25 - " + Flag25.ToString() + " Transaction preparation response not sent");
					}
					break;
			}

			// Flag 26 uses digits: "1" means suspended, "0" means resumed, and any other value
			// other than "-" means no suspend happened.
			switch (Flag26.ToString())
			{
				case "1":
					if (Flag26.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 26 - " + Flag26.ToString() + " EMV flow is suspended");
					}
					break;
				case "0":
					if (Flag26.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 26 - " + Flag26.ToString() + " EMV flow is resumed");
					}
					break;
				default:
					if (Flag26.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 26 - " + Flag26.ToString() + " Suspend operation did not occur");
					}
					break;
			}

			switch (Flag27.ToString())
			{
				case "R":
					if (Flag27.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 27 - " + Flag27.ToString() + " Online pin entry request");
					}
					break;
				case "C":
					if (Flag27.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 27 - " + Flag27.ToString() + " Pin entry cancelled");
					}
					break;
				case "A":
					if (Flag27.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 27 - " + Flag27.ToString() + " Pin block accepted");
					}
					break;
				default:
					if (Flag27.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 27 - " + Flag27.ToString() + " No status change");
					}
					break;
			}

			// Flag 28 has no fixed letters; any value other than "-" is logged as the current EMV
			// step.
			switch (Flag28.ToString())
			{
				default:
					if (Flag28.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 28 - " + Flag28.ToString() + " - Current EMV Step");
					}
					break;
			}

			switch (Flag29.ToString())
			{
				case "0":
					if (Flag29.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 29 - " + Flag29.ToString() + " Contactless transaction is stopped");
					}
					break;
				case "1":
					if (Flag29.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 29 - " + Flag29.ToString() + " Contactless transaction has started.");
					}
					break;
				default:
					if (Flag29.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 29 - " + Flag29.ToString() + " No status change");
					}
					break;
			}

			switch (Flag30.ToString())
			{
				case "C":
					if (Flag30.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 30 - " + Flag30.ToString() + " Collision was detected");
					}
					break;
				case "R":
					if (Flag30.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 30 - " + Flag30.ToString() + " Re-tap is required..");
					}
					break;
				default:
					if (Flag30.ToString() != noStatusChange)
					{
						pinpadLogger("Flag 30 - " + Flag30.ToString() + " No status change");
					}
					break;
			}

			pinpadLogger("**********************************************");
		}

		/// <summary>
		/// Toggles one shared log window. Hiding keeps the instance and its position; setting Owner
		/// keeps it above this form and minimizes it along with it.
		/// </summary>
		private void linkLabelShowLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (logWindow == null)
			{
				logWindow = new FormLogWindow(Path.Combine(Application.StartupPath, "RBA.log"));
				logWindow.VisibleChanged += LogWindow_VisibleChanged;
				logWindow.FormClosed += LogWindow_FormClosed;
			}

			if (logWindow.Visible)
			{
				logWindow.Hide();
			}
			else
			{
				logWindow.Owner = this;
				logWindow.Show();
			}
		}

		/// <summary>
		/// Only a close by the user drops the reference, so the next click builds a fresh window;
		/// other close reasons keep the old reference.
		/// </summary>
		private void LogWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				logWindow = null;
				linkLabelShowLog.Text = "Show Log...";
			}
		}

		/// <summary>
		/// Keeps the link text in step with the window's visibility, whether it changed through the
		/// link or elsewhere.
		/// </summary>
		private void LogWindow_VisibleChanged(object sender, EventArgs e)
		{
			Form frm = sender as Form;
			if (frm != null)
			{
				linkLabelShowLog.Text = frm.Visible ? "Hide Log..." : "Show Log...";
			}
		}

		//Tooltips for feature explanation

		void ControlHelpUpdate(Control control, string toolTipText, string overrideTitle = null, bool showEvenIfControlDisabled = false)
		{
			// Help is shown only for enabled controls unless the caller allows disabled ones. A
			// null title or text falls back to the control's own Text, while an empty string
			// clears the label, as Control_MouseLeave does.
			if (!showToolTipItemHelp)
			{
				return;
			}

			if (!showEvenIfControlDisabled && !control.Enabled)
			{
				return;
			}

			string title = (overrideTitle == null) ? control.Text : overrideTitle;
			if (toolTipText == null)
			{
				toolTipText = control.Text;
			}

			fadeLabelHelpTitle.Text = title;
			fadeLabelHelpText.Text = toolTipText;
		}

		private void linkLabelShowLog_MouseHover(object sender, EventArgs e)
		{
			// Each hover handler passes its help text, and most also pass a fixed title;
			// InitializeComponent attaches one handler to a group's labels and inputs so they all
			// show the same help.
			ControlHelpUpdate(sender as Control, "Click here to show the current RBA API log. This log contains detailed information about the state and messaging between this application and the PIN pad.");
		}

		private void linkLabelShowTdaXml_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Click here to show the current TDA.XML file." + "This file contains the required data to change the PIN pad's communication parameters, and will be uploaded to the currently-connected device upon clicking the \"Update...\" button.");
		}

		private void buttonDisconnect_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Click here to release the currently-connected PIN pad.");
		}

		private void buttonUpdateConnectedDevice_MouseHover(object sender, EventArgs e)
		{
			// Passes true so this button's help is not blocked by the enabled check in
			// ControlHelpUpdate.
			ControlHelpUpdate(sender as Control, "Click here to update the currently-connected PIN pad. The selected communication method and its parameters will be uploaded to the PIN pad, after which you will be prompted to reboot the device so the settings can take effect.", "Updates the PIN Pad", true);
		}

		private void groupBoxSerial_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "The settings here are for connecting to your"
				+ "PIN pad when it is attached as a serial port via the USB->COM driver. Confirm the values are correct for the "
				+ "selected COM port, then click the \"Connect\" button to establish a connection to the PIN pad.", "Serial");
		}

		private void buttonConnectSerial_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Click here to connect to the PIN pad that is attached to the selected serial (COM) port using the given settings...", "Connect (Serial)");
		}

		private void buttonConnectEthernet_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Click here to connect to the PIN pad that is on your network at the given IP Address and Port...", "Connect (Ethernet)");
		}

		private void groupBoxEthernetClient_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "The settings here are for connecting to your " +
				"PIN pad when it is attached as a network device. Confirm these values are correct for the " +
				"PIN pad you wish to configure, then click on the \"Connect\" button to establish a connection to the device.", "Ethernet");
		}

		private void textBoxNewIpAddress_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Enter the IP Address for the PIN pad. This IP Address will be configured on the device as a STATIC address, so be sure" + " " + "the address has been reserved for this device on your network.", "IP Address");
		}

		private void labelNewPortNumber_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Enter the TCP Port number that the PIN pad will monitor for messages on the network. " + " For the Ingenico devices, this typically \"12000\"", "Port Number");
		}

		private void labelNewSubnetMask_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Enter the subnet mask for the device on the network.", "Subnet Mask");
		}

		private void labelNewGateway_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Enter the IP address of the default gateway on the network.", "Default Gateway");
		}

		private void labelDns1_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Enter the IP addresses of the domain name servers on the network.", "DNS1/DNS2 Addresses");
		}

		private void comboBoxNewBaudRate_MouseHover(object sender, EventArgs e)
		{
			// Shared by every label and combo box in the new serial settings panel.
			ControlHelpUpdate(sender as Control, "Enter the settings for this device when connected as a serial device (via USB->COM).", "Serial Settings");
		}

		private void labelNewConnectionMethod_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Select how the PIN pad will be connected, then modify the appropriate settings below." + Environment.NewLine + "Note: when selecting \"Ethernet\", the settings will default using values obtained from THIS computer. ", "Connection Method");
		}

		private void labelConnectedDeviceType_MouseHover(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "Device model, serial number, and RBA (Retail Base Application) version of the currently-connected device.", "Device Information");
		}

		/// <summary>
		/// Sends empty title and text, which blanks both help labels.
		/// </summary>
		void Control_MouseLeave(object sender, EventArgs e)
		{
			ControlHelpUpdate(sender as Control, "", "", false);
		}

		// *************************************************************
		// FORM LAYOUT
		// *************************************************************

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private GroupBox groupBoxNewConnectionValues;
		private GroupBox groupBoxSerial;
		private GroupBox groupBoxEthernetClient;
		private Button buttonConnectSerial;
		private Button buttonConnectEthernet;
		private Label labelIpAddress;
		/// <summary>
		/// The left-hand Ethernet boxes supply the address and port for connecting and the
		/// suggested values in SetDefaultEthernetSettings; they have no validation handler.
		/// </summary>
		private TextBox textBoxPortNumber;
		private TextBox textBoxIpAddress;
		private Label labelPortNumber;
		private ComboBox comboBoxFlowControl;
		private ComboBox comboBoxStopBits;
		private ComboBox comboBoxParity;
		private ComboBox comboBoxDataBits;
		private ComboBox comboBoxBaudRate;
		private ComboBox comboBoxComPort;
		private Label labelFlowControl;
		private Label labelStopBits;
		private Label labelParity;
		private Label labelDataBits;
		private Label labelBaudRate;
		private Label labelComPort;
		private RadioButton radioButtonEthernet;
		private RadioButton radioButtonSerial;
		/// <summary>
		/// Enabled only while the Ethernet radio button is checked; its IP, mask, gateway and DNS
		/// boxes run the IPv4 check on Validating.
		/// </summary>
		private Panel panelNewEthernetSettings;
		private Label labelNewDns2;
		private TextBox textBoxNewDns2;
		private Label labelDns1;
		private TextBox textBoxNewDns1;
		private Label labelNewGateway;
		private TextBox textBoxNewGateway;
		private Label labelNewSubnetMask;
		private TextBox textBoxNewSubnetMask;
		private Label labelNewPortNumber;
		private Label labelNewIpAddress;
		private TextBox textBoxNewPortNumber;
		private TextBox textBoxNewIpAddress;
		/// <summary>
		/// Enabled only while the serial radio button is checked.
		/// </summary>
		private Panel panelNewSerialSettings;
		private ComboBox comboBoxNewFlowControl;
		private Label labelNewFlowControl;
		private Label labelNewStopBits;
		private Label labelNewParity;
		private Label labelNewDataBits;
		private Label labelNewBaudRate;
		private ComboBox comboBoxNewStopBits;
		private ComboBox comboBoxNewParity;
		private ComboBox comboBoxNewDataBits;
		private ComboBox comboBoxNewBaudRate;
		private TableLayoutPanel tableLayoutPanel3;
		/// <summary>
		/// Holds the device details and the update and disconnect buttons; enabled after a
		/// successful connect and disabled by ResetForDisconnectedState.
		/// </summary>
		private Panel panelFooter;
		private Label labelNewConnectionMethod;
		private Panel panelActions;
		private LinkLabel linkLabelShowTdaXml;
		private LinkLabel linkLabelShowLog;
		private Button buttonDisconnect;
		private Panel panelHeader;
		private TextBox textBoxConnectedDeviceType;
		private TextBox textBoxConnectedDeviceUnitSerialNumber;
		private TextBox textBoxConnectedDeviceApplicationVersion;
		private Label labelConnectedDeviceApplicationVersion;
		private Label labelConnectedDeviceUnitSerialNumber;
		private Label labelConnectedDeviceType;
		private Button buttonUpdateConnectedDevice;
		/// <summary>
		/// The two fade labels are the help area written by ControlHelpUpdate.
		/// </summary>
		private FadeLabel fadeLabelHelpText;
		private FadeLabel fadeLabelHelpTitle;
		private PictureBox pictureBoxDevice;
		private PictureBox pictureBoxSpinner;
		/// <summary>
		/// Serves as the source of font and color for textBoxState in SetStateText.
		/// </summary>
		private Label labelState;
		private TextBox textBoxState;
		private Label labelTitle2;
		private Label labelTitle1;
		private Label labelVersion;

		/// <summary>
		/// Standard designer disposal: components is disposed if set, and base.Dispose also
		/// disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the control tree, applies the localized layout and text from the form's
		/// resources, and wires the event handlers. The wiring here decides, for example, which
		/// text boxes get the IPv4 and port checks and which controls share a hover handler. Layout
		/// is suspended during construction and resumed at the end so controls are laid out once.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRbaCommunicationConfig));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.groupBoxNewConnectionValues = new GroupBox();
			this.labelNewConnectionMethod = new Label();
			this.panelNewSerialSettings = new Panel();
			this.comboBoxNewFlowControl = new ComboBox();
			this.labelNewFlowControl = new Label();
			this.labelNewStopBits = new Label();
			this.labelNewParity = new Label();
			this.labelNewDataBits = new Label();
			this.labelNewBaudRate = new Label();
			this.comboBoxNewStopBits = new ComboBox();
			this.comboBoxNewParity = new ComboBox();
			this.comboBoxNewDataBits = new ComboBox();
			this.comboBoxNewBaudRate = new ComboBox();
			this.panelNewEthernetSettings = new Panel();
			this.labelNewDns2 = new Label();
			this.textBoxNewDns2 = new TextBox();
			this.labelDns1 = new Label();
			this.textBoxNewDns1 = new TextBox();
			this.labelNewGateway = new Label();
			this.textBoxNewGateway = new TextBox();
			this.labelNewSubnetMask = new Label();
			this.textBoxNewSubnetMask = new TextBox();
			this.labelNewPortNumber = new Label();
			this.labelNewIpAddress = new Label();
			this.textBoxNewPortNumber = new TextBox();
			this.textBoxNewIpAddress = new TextBox();
			this.radioButtonEthernet = new RadioButton();
			this.radioButtonSerial = new RadioButton();
			this.groupBoxSerial = new GroupBox();
			this.comboBoxFlowControl = new ComboBox();
			this.labelFlowControl = new Label();
			this.labelStopBits = new Label();
			this.labelParity = new Label();
			this.labelDataBits = new Label();
			this.labelBaudRate = new Label();
			this.labelComPort = new Label();
			this.comboBoxStopBits = new ComboBox();
			this.comboBoxParity = new ComboBox();
			this.comboBoxDataBits = new ComboBox();
			this.comboBoxBaudRate = new ComboBox();
			this.comboBoxComPort = new ComboBox();
			this.buttonConnectSerial = new Button();
			this.groupBoxEthernetClient = new GroupBox();
			this.labelPortNumber = new Label();
			this.labelIpAddress = new Label();
			this.textBoxPortNumber = new TextBox();
			this.textBoxIpAddress = new TextBox();
			this.buttonConnectEthernet = new Button();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.panelFooter = new Panel();
			this.buttonUpdateConnectedDevice = new Button();
			this.labelConnectedDeviceUnitSerialNumber = new Label();
			this.labelConnectedDeviceType = new Label();
			this.labelConnectedDeviceApplicationVersion = new Label();
			this.textBoxConnectedDeviceApplicationVersion = new TextBox();
			this.textBoxConnectedDeviceUnitSerialNumber = new TextBox();
			this.textBoxConnectedDeviceType = new TextBox();
			this.buttonDisconnect = new Button();
			this.panelActions = new Panel();
			this.linkLabelShowLog = new LinkLabel();
			this.linkLabelShowTdaXml = new LinkLabel();
			this.panelHeader = new Panel();
			this.textBoxState = new TextBox();
			this.labelState = new Label();
			this.pictureBoxDevice = new PictureBox();
			this.pictureBoxSpinner = new PictureBox();
			this.labelTitle1 = new Label();
			this.labelTitle2 = new Label();
			this.labelVersion = new Label();
			this.fadeLabelHelpText = new FadeLabel();
			this.fadeLabelHelpTitle = new FadeLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.groupBoxNewConnectionValues.SuspendLayout();
			this.panelNewSerialSettings.SuspendLayout();
			this.panelNewEthernetSettings.SuspendLayout();
			this.groupBoxSerial.SuspendLayout();
			this.groupBoxEthernetClient.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.panelFooter.SuspendLayout();
			this.panelActions.SuspendLayout();
			this.panelHeader.SuspendLayout();
			((ISupportInitialize)(this.pictureBoxDevice)).BeginInit();
			((ISupportInitialize)(this.pictureBoxSpinner)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.panelHeader, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.groupBoxNewConnectionValues, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBoxSerial, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.groupBoxEthernetClient, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// groupBoxNewConnectionValues
			// 
			resources.ApplyResources(this.groupBoxNewConnectionValues, "groupBoxNewConnectionValues");
			this.groupBoxNewConnectionValues.Controls.Add(this.labelNewConnectionMethod);
			this.groupBoxNewConnectionValues.Controls.Add(this.panelNewSerialSettings);
			this.groupBoxNewConnectionValues.Controls.Add(this.panelNewEthernetSettings);
			this.groupBoxNewConnectionValues.Controls.Add(this.radioButtonEthernet);
			this.groupBoxNewConnectionValues.Controls.Add(this.radioButtonSerial);
			this.groupBoxNewConnectionValues.Name = "groupBoxNewConnectionValues";
			this.groupBoxNewConnectionValues.TabStop = false;
			// 
			// labelNewConnectionMethod
			// 
			resources.ApplyResources(this.labelNewConnectionMethod, "labelNewConnectionMethod");
			this.labelNewConnectionMethod.Name = "labelNewConnectionMethod";
			this.labelNewConnectionMethod.MouseHover += new EventHandler(this.labelNewConnectionMethod_MouseHover);
			// 
			// panelNewSerialSettings
			// 
			this.panelNewSerialSettings.BorderStyle = BorderStyle.FixedSingle;
			this.panelNewSerialSettings.Controls.Add(this.comboBoxNewFlowControl);
			this.panelNewSerialSettings.Controls.Add(this.labelNewFlowControl);
			this.panelNewSerialSettings.Controls.Add(this.labelNewStopBits);
			this.panelNewSerialSettings.Controls.Add(this.labelNewParity);
			this.panelNewSerialSettings.Controls.Add(this.labelNewDataBits);
			this.panelNewSerialSettings.Controls.Add(this.labelNewBaudRate);
			this.panelNewSerialSettings.Controls.Add(this.comboBoxNewStopBits);
			this.panelNewSerialSettings.Controls.Add(this.comboBoxNewParity);
			this.panelNewSerialSettings.Controls.Add(this.comboBoxNewDataBits);
			this.panelNewSerialSettings.Controls.Add(this.comboBoxNewBaudRate);
			resources.ApplyResources(this.panelNewSerialSettings, "panelNewSerialSettings");
			this.panelNewSerialSettings.Name = "panelNewSerialSettings";
			// 
			// comboBoxNewFlowControl
			// 
			this.comboBoxNewFlowControl.BackColor = SystemColors.Window;
			this.comboBoxNewFlowControl.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxNewFlowControl, "comboBoxNewFlowControl");
			this.comboBoxNewFlowControl.FormattingEnabled = true;
			this.comboBoxNewFlowControl.Name = "comboBoxNewFlowControl";
			this.comboBoxNewFlowControl.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// labelNewFlowControl
			// 
			resources.ApplyResources(this.labelNewFlowControl, "labelNewFlowControl");
			this.labelNewFlowControl.Name = "labelNewFlowControl";
			this.labelNewFlowControl.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// labelNewStopBits
			// 
			resources.ApplyResources(this.labelNewStopBits, "labelNewStopBits");
			this.labelNewStopBits.Name = "labelNewStopBits";
			this.labelNewStopBits.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// labelNewParity
			// 
			resources.ApplyResources(this.labelNewParity, "labelNewParity");
			this.labelNewParity.Name = "labelNewParity";
			this.labelNewParity.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// labelNewDataBits
			// 
			resources.ApplyResources(this.labelNewDataBits, "labelNewDataBits");
			this.labelNewDataBits.Name = "labelNewDataBits";
			this.labelNewDataBits.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// labelNewBaudRate
			// 
			resources.ApplyResources(this.labelNewBaudRate, "labelNewBaudRate");
			this.labelNewBaudRate.Name = "labelNewBaudRate";
			this.labelNewBaudRate.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// comboBoxNewStopBits
			// 
			this.comboBoxNewStopBits.BackColor = SystemColors.Window;
			this.comboBoxNewStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxNewStopBits, "comboBoxNewStopBits");
			this.comboBoxNewStopBits.FormattingEnabled = true;
			this.comboBoxNewStopBits.Name = "comboBoxNewStopBits";
			this.comboBoxNewStopBits.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// comboBoxNewParity
			// 
			this.comboBoxNewParity.BackColor = SystemColors.Window;
			this.comboBoxNewParity.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxNewParity, "comboBoxNewParity");
			this.comboBoxNewParity.FormattingEnabled = true;
			this.comboBoxNewParity.Name = "comboBoxNewParity";
			this.comboBoxNewParity.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// comboBoxNewDataBits
			// 
			this.comboBoxNewDataBits.BackColor = SystemColors.Window;
			this.comboBoxNewDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxNewDataBits, "comboBoxNewDataBits");
			this.comboBoxNewDataBits.FormattingEnabled = true;
			this.comboBoxNewDataBits.Name = "comboBoxNewDataBits";
			this.comboBoxNewDataBits.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// comboBoxNewBaudRate
			// 
			this.comboBoxNewBaudRate.BackColor = SystemColors.Window;
			this.comboBoxNewBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxNewBaudRate, "comboBoxNewBaudRate");
			this.comboBoxNewBaudRate.FormattingEnabled = true;
			this.comboBoxNewBaudRate.Name = "comboBoxNewBaudRate";
			this.comboBoxNewBaudRate.MouseHover += new EventHandler(this.comboBoxNewBaudRate_MouseHover);
			// 
			// panelNewEthernetSettings
			// 
			this.panelNewEthernetSettings.BorderStyle = BorderStyle.FixedSingle;
			this.panelNewEthernetSettings.Controls.Add(this.labelNewDns2);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewDns2);
			this.panelNewEthernetSettings.Controls.Add(this.labelDns1);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewDns1);
			this.panelNewEthernetSettings.Controls.Add(this.labelNewGateway);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewGateway);
			this.panelNewEthernetSettings.Controls.Add(this.labelNewSubnetMask);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewSubnetMask);
			this.panelNewEthernetSettings.Controls.Add(this.labelNewPortNumber);
			this.panelNewEthernetSettings.Controls.Add(this.labelNewIpAddress);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewPortNumber);
			this.panelNewEthernetSettings.Controls.Add(this.textBoxNewIpAddress);
			resources.ApplyResources(this.panelNewEthernetSettings, "panelNewEthernetSettings");
			this.panelNewEthernetSettings.Name = "panelNewEthernetSettings";
			// 
			// labelNewDns2
			// 
			resources.ApplyResources(this.labelNewDns2, "labelNewDns2");
			this.labelNewDns2.Name = "labelNewDns2";
			this.labelNewDns2.MouseHover += new EventHandler(this.labelDns1_MouseHover);
			// 
			// textBoxNewDns2
			// 
			resources.ApplyResources(this.textBoxNewDns2, "textBoxNewDns2");
			this.textBoxNewDns2.Name = "textBoxNewDns2";
			this.textBoxNewDns2.MouseHover += new EventHandler(this.labelDns1_MouseHover);
			this.textBoxNewDns2.Validating += new CancelEventHandler(this.textBoxIpAddress_Validating);
			// 
			// labelDns1
			// 
			resources.ApplyResources(this.labelDns1, "labelDns1");
			this.labelDns1.Name = "labelDns1";
			this.labelDns1.MouseHover += new EventHandler(this.labelDns1_MouseHover);
			// 
			// textBoxNewDns1
			// 
			resources.ApplyResources(this.textBoxNewDns1, "textBoxNewDns1");
			this.textBoxNewDns1.Name = "textBoxNewDns1";
			this.textBoxNewDns1.MouseHover += new EventHandler(this.labelDns1_MouseHover);
			this.textBoxNewDns1.Validating += new CancelEventHandler(this.textBoxIpAddress_Validating);
			// 
			// labelNewGateway
			// 
			resources.ApplyResources(this.labelNewGateway, "labelNewGateway");
			this.labelNewGateway.Name = "labelNewGateway";
			this.labelNewGateway.MouseHover += new EventHandler(this.labelNewGateway_MouseHover);
			// 
			// textBoxNewGateway
			// 
			resources.ApplyResources(this.textBoxNewGateway, "textBoxNewGateway");
			this.textBoxNewGateway.Name = "textBoxNewGateway";
			this.textBoxNewGateway.MouseHover += new EventHandler(this.labelNewGateway_MouseHover);
			this.textBoxNewGateway.Validating += new CancelEventHandler(this.textBoxIpAddress_Validating);
			// 
			// labelNewSubnetMask
			// 
			resources.ApplyResources(this.labelNewSubnetMask, "labelNewSubnetMask");
			this.labelNewSubnetMask.Name = "labelNewSubnetMask";
			this.labelNewSubnetMask.MouseHover += new EventHandler(this.labelNewSubnetMask_MouseHover);
			// 
			// textBoxNewSubnetMask
			// 
			resources.ApplyResources(this.textBoxNewSubnetMask, "textBoxNewSubnetMask");
			this.textBoxNewSubnetMask.Name = "textBoxNewSubnetMask";
			this.textBoxNewSubnetMask.MouseHover += new EventHandler(this.labelNewSubnetMask_MouseHover);
			this.textBoxNewSubnetMask.Validating += new CancelEventHandler(this.textBoxIpAddress_Validating);
			// 
			// labelNewPortNumber
			// 
			resources.ApplyResources(this.labelNewPortNumber, "labelNewPortNumber");
			this.labelNewPortNumber.Name = "labelNewPortNumber";
			this.labelNewPortNumber.MouseHover += new EventHandler(this.labelNewPortNumber_MouseHover);
			// 
			// labelNewIpAddress
			// 
			resources.ApplyResources(this.labelNewIpAddress, "labelNewIpAddress");
			this.labelNewIpAddress.Name = "labelNewIpAddress";
			this.labelNewIpAddress.MouseHover += new EventHandler(this.textBoxNewIpAddress_MouseHover);
			// 
			// textBoxNewPortNumber
			// 
			resources.ApplyResources(this.textBoxNewPortNumber, "textBoxNewPortNumber");
			this.textBoxNewPortNumber.Name = "textBoxNewPortNumber";
			this.textBoxNewPortNumber.MouseHover += new EventHandler(this.labelNewPortNumber_MouseHover);
			this.textBoxNewPortNumber.Validating += new CancelEventHandler(this.textBoxNewPortNumber_Validating);
			// 
			// textBoxNewIpAddress
			// 
			resources.ApplyResources(this.textBoxNewIpAddress, "textBoxNewIpAddress");
			this.textBoxNewIpAddress.Name = "textBoxNewIpAddress";
			this.textBoxNewIpAddress.MouseHover += new EventHandler(this.textBoxNewIpAddress_MouseHover);
			this.textBoxNewIpAddress.Validating += new CancelEventHandler(this.textBoxIpAddress_Validating);
			// 
			// radioButtonEthernet
			// 
			resources.ApplyResources(this.radioButtonEthernet, "radioButtonEthernet");
			this.radioButtonEthernet.Name = "radioButtonEthernet";
			this.radioButtonEthernet.UseVisualStyleBackColor = true;
			this.radioButtonEthernet.CheckedChanged += new EventHandler(this.radioButtonEthernet_CheckedChanged);
			this.radioButtonEthernet.MouseHover += new EventHandler(this.labelNewConnectionMethod_MouseHover);
			// 
			// radioButtonSerial
			// 
			resources.ApplyResources(this.radioButtonSerial, "radioButtonSerial");
			this.radioButtonSerial.Name = "radioButtonSerial";
			this.radioButtonSerial.UseVisualStyleBackColor = true;
			this.radioButtonSerial.CheckedChanged += new EventHandler(this.radioButtonSerial_CheckedChanged);
			this.radioButtonSerial.MouseHover += new EventHandler(this.labelNewConnectionMethod_MouseHover);
			// 
			// groupBoxSerial
			// 
			this.groupBoxSerial.Controls.Add(this.comboBoxFlowControl);
			this.groupBoxSerial.Controls.Add(this.labelFlowControl);
			this.groupBoxSerial.Controls.Add(this.labelStopBits);
			this.groupBoxSerial.Controls.Add(this.labelParity);
			this.groupBoxSerial.Controls.Add(this.labelDataBits);
			this.groupBoxSerial.Controls.Add(this.labelBaudRate);
			this.groupBoxSerial.Controls.Add(this.labelComPort);
			this.groupBoxSerial.Controls.Add(this.comboBoxStopBits);
			this.groupBoxSerial.Controls.Add(this.comboBoxParity);
			this.groupBoxSerial.Controls.Add(this.comboBoxDataBits);
			this.groupBoxSerial.Controls.Add(this.comboBoxBaudRate);
			this.groupBoxSerial.Controls.Add(this.comboBoxComPort);
			this.groupBoxSerial.Controls.Add(this.buttonConnectSerial);
			resources.ApplyResources(this.groupBoxSerial, "groupBoxSerial");
			this.groupBoxSerial.Name = "groupBoxSerial";
			this.groupBoxSerial.TabStop = false;
			this.groupBoxSerial.Enter += new EventHandler(this.groupBoxSerial_Enter);
			this.groupBoxSerial.Leave += new EventHandler(this.groupBoxSerial_Leave);
			this.groupBoxSerial.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxFlowControl
			// 
			this.comboBoxFlowControl.BackColor = SystemColors.Window;
			this.comboBoxFlowControl.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxFlowControl, "comboBoxFlowControl");
			this.comboBoxFlowControl.FormattingEnabled = true;
			this.comboBoxFlowControl.Name = "comboBoxFlowControl";
			this.comboBoxFlowControl.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelFlowControl
			// 
			resources.ApplyResources(this.labelFlowControl, "labelFlowControl");
			this.labelFlowControl.Name = "labelFlowControl";
			this.labelFlowControl.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelStopBits
			// 
			resources.ApplyResources(this.labelStopBits, "labelStopBits");
			this.labelStopBits.Name = "labelStopBits";
			this.labelStopBits.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelParity
			// 
			resources.ApplyResources(this.labelParity, "labelParity");
			this.labelParity.Name = "labelParity";
			this.labelParity.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelDataBits
			// 
			resources.ApplyResources(this.labelDataBits, "labelDataBits");
			this.labelDataBits.Name = "labelDataBits";
			this.labelDataBits.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelBaudRate
			// 
			resources.ApplyResources(this.labelBaudRate, "labelBaudRate");
			this.labelBaudRate.Name = "labelBaudRate";
			this.labelBaudRate.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// labelComPort
			// 
			resources.ApplyResources(this.labelComPort, "labelComPort");
			this.labelComPort.Name = "labelComPort";
			this.labelComPort.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxStopBits
			// 
			this.comboBoxStopBits.BackColor = SystemColors.Window;
			this.comboBoxStopBits.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxStopBits, "comboBoxStopBits");
			this.comboBoxStopBits.FormattingEnabled = true;
			this.comboBoxStopBits.Name = "comboBoxStopBits";
			this.comboBoxStopBits.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxParity
			// 
			this.comboBoxParity.BackColor = SystemColors.Window;
			this.comboBoxParity.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxParity, "comboBoxParity");
			this.comboBoxParity.FormattingEnabled = true;
			this.comboBoxParity.Name = "comboBoxParity";
			this.comboBoxParity.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxDataBits
			// 
			this.comboBoxDataBits.BackColor = SystemColors.Window;
			this.comboBoxDataBits.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxDataBits, "comboBoxDataBits");
			this.comboBoxDataBits.FormattingEnabled = true;
			this.comboBoxDataBits.Name = "comboBoxDataBits";
			this.comboBoxDataBits.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxBaudRate
			// 
			this.comboBoxBaudRate.BackColor = SystemColors.Window;
			this.comboBoxBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxBaudRate, "comboBoxBaudRate");
			this.comboBoxBaudRate.FormattingEnabled = true;
			this.comboBoxBaudRate.Name = "comboBoxBaudRate";
			this.comboBoxBaudRate.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// comboBoxComPort
			// 
			this.comboBoxComPort.BackColor = SystemColors.Window;
			this.comboBoxComPort.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxComPort, "comboBoxComPort");
			this.comboBoxComPort.FormattingEnabled = true;
			this.comboBoxComPort.Name = "comboBoxComPort";
			this.comboBoxComPort.SelectedIndexChanged += new EventHandler(this.comboBoxComPort_SelectedIndexChanged);
			this.comboBoxComPort.MouseHover += new EventHandler(this.groupBoxSerial_MouseHover);
			// 
			// buttonConnectSerial
			// 
			resources.ApplyResources(this.buttonConnectSerial, "buttonConnectSerial");
			this.buttonConnectSerial.Name = "buttonConnectSerial";
			this.buttonConnectSerial.UseVisualStyleBackColor = true;
			this.buttonConnectSerial.Click += new EventHandler(this.buttonConnectSerial_Click);
			this.buttonConnectSerial.MouseHover += new EventHandler(this.buttonConnectSerial_MouseHover);
			// 
			// groupBoxEthernetClient
			// 
			this.groupBoxEthernetClient.Controls.Add(this.labelPortNumber);
			this.groupBoxEthernetClient.Controls.Add(this.labelIpAddress);
			this.groupBoxEthernetClient.Controls.Add(this.textBoxPortNumber);
			this.groupBoxEthernetClient.Controls.Add(this.textBoxIpAddress);
			this.groupBoxEthernetClient.Controls.Add(this.buttonConnectEthernet);
			resources.ApplyResources(this.groupBoxEthernetClient, "groupBoxEthernetClient");
			this.groupBoxEthernetClient.Name = "groupBoxEthernetClient";
			this.groupBoxEthernetClient.TabStop = false;
			this.groupBoxEthernetClient.Enter += new EventHandler(this.groupBoxEthernetClient_Enter);
			this.groupBoxEthernetClient.Leave += new EventHandler(this.groupBoxEthernetClient_Leave);
			this.groupBoxEthernetClient.MouseHover += new EventHandler(this.groupBoxEthernetClient_MouseHover);
			// 
			// labelPortNumber
			// 
			resources.ApplyResources(this.labelPortNumber, "labelPortNumber");
			this.labelPortNumber.Name = "labelPortNumber";
			this.labelPortNumber.MouseHover += new EventHandler(this.groupBoxEthernetClient_MouseHover);
			// 
			// labelIpAddress
			// 
			resources.ApplyResources(this.labelIpAddress, "labelIpAddress");
			this.labelIpAddress.Name = "labelIpAddress";
			this.labelIpAddress.MouseHover += new EventHandler(this.groupBoxEthernetClient_MouseHover);
			// 
			// textBoxPortNumber
			// 
			resources.ApplyResources(this.textBoxPortNumber, "textBoxPortNumber");
			this.textBoxPortNumber.Name = "textBoxPortNumber";
			this.textBoxPortNumber.MouseHover += new EventHandler(this.groupBoxEthernetClient_MouseHover);
			// 
			// textBoxIpAddress
			// 
			resources.ApplyResources(this.textBoxIpAddress, "textBoxIpAddress");
			this.textBoxIpAddress.Name = "textBoxIpAddress";
			this.textBoxIpAddress.MouseHover += new EventHandler(this.groupBoxEthernetClient_MouseHover);
			// 
			// buttonConnectEthernet
			// 
			resources.ApplyResources(this.buttonConnectEthernet, "buttonConnectEthernet");
			this.buttonConnectEthernet.Name = "buttonConnectEthernet";
			this.buttonConnectEthernet.UseVisualStyleBackColor = true;
			this.buttonConnectEthernet.Click += new EventHandler(this.buttonConnectEthernet_Click);
			this.buttonConnectEthernet.MouseHover += new EventHandler(this.buttonConnectEthernet_MouseHover);
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.panelFooter, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.panelActions, 1, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// panelFooter
			// 
			this.panelFooter.Controls.Add(this.pictureBoxDevice);
			this.panelFooter.Controls.Add(this.buttonUpdateConnectedDevice);
			this.panelFooter.Controls.Add(this.labelConnectedDeviceUnitSerialNumber);
			this.panelFooter.Controls.Add(this.labelConnectedDeviceType);
			this.panelFooter.Controls.Add(this.labelConnectedDeviceApplicationVersion);
			this.panelFooter.Controls.Add(this.textBoxConnectedDeviceApplicationVersion);
			this.panelFooter.Controls.Add(this.textBoxConnectedDeviceUnitSerialNumber);
			this.panelFooter.Controls.Add(this.textBoxConnectedDeviceType);
			this.panelFooter.Controls.Add(this.buttonDisconnect);
			resources.ApplyResources(this.panelFooter, "panelFooter");
			this.panelFooter.Name = "panelFooter";
			// 
			// buttonUpdateConnectedDevice
			// 
			resources.ApplyResources(this.buttonUpdateConnectedDevice, "buttonUpdateConnectedDevice");
			this.buttonUpdateConnectedDevice.Name = "buttonUpdateConnectedDevice";
			this.buttonUpdateConnectedDevice.TabStop = false;
			this.buttonUpdateConnectedDevice.UseVisualStyleBackColor = true;
			this.buttonUpdateConnectedDevice.Click += new EventHandler(this.buttonUpdateConnectedDevice_Click);
			this.buttonUpdateConnectedDevice.MouseHover += new EventHandler(this.buttonUpdateConnectedDevice_MouseHover);
			// 
			// labelConnectedDeviceUnitSerialNumber
			// 
			resources.ApplyResources(this.labelConnectedDeviceUnitSerialNumber, "labelConnectedDeviceUnitSerialNumber");
			this.labelConnectedDeviceUnitSerialNumber.Name = "labelConnectedDeviceUnitSerialNumber";
			this.labelConnectedDeviceUnitSerialNumber.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// labelConnectedDeviceType
			// 
			resources.ApplyResources(this.labelConnectedDeviceType, "labelConnectedDeviceType");
			this.labelConnectedDeviceType.Name = "labelConnectedDeviceType";
			this.labelConnectedDeviceType.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// labelConnectedDeviceApplicationVersion
			// 
			resources.ApplyResources(this.labelConnectedDeviceApplicationVersion, "labelConnectedDeviceApplicationVersion");
			this.labelConnectedDeviceApplicationVersion.Name = "labelConnectedDeviceApplicationVersion";
			this.labelConnectedDeviceApplicationVersion.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// textBoxConnectedDeviceApplicationVersion
			// 
			resources.ApplyResources(this.textBoxConnectedDeviceApplicationVersion, "textBoxConnectedDeviceApplicationVersion");
			this.textBoxConnectedDeviceApplicationVersion.Name = "textBoxConnectedDeviceApplicationVersion";
			this.textBoxConnectedDeviceApplicationVersion.ReadOnly = true;
			this.textBoxConnectedDeviceApplicationVersion.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// textBoxConnectedDeviceUnitSerialNumber
			// 
			resources.ApplyResources(this.textBoxConnectedDeviceUnitSerialNumber, "textBoxConnectedDeviceUnitSerialNumber");
			this.textBoxConnectedDeviceUnitSerialNumber.Name = "textBoxConnectedDeviceUnitSerialNumber";
			this.textBoxConnectedDeviceUnitSerialNumber.ReadOnly = true;
			this.textBoxConnectedDeviceUnitSerialNumber.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// textBoxConnectedDeviceType
			// 
			resources.ApplyResources(this.textBoxConnectedDeviceType, "textBoxConnectedDeviceType");
			this.textBoxConnectedDeviceType.Name = "textBoxConnectedDeviceType";
			this.textBoxConnectedDeviceType.ReadOnly = true;
			this.textBoxConnectedDeviceType.MouseHover += new EventHandler(this.labelConnectedDeviceType_MouseHover);
			// 
			// buttonDisconnect
			// 
			resources.ApplyResources(this.buttonDisconnect, "buttonDisconnect");
			this.buttonDisconnect.Name = "buttonDisconnect";
			this.buttonDisconnect.UseVisualStyleBackColor = true;
			this.buttonDisconnect.Click += new EventHandler(this.buttonDisconnect_Click);
			this.buttonDisconnect.MouseHover += new EventHandler(this.buttonDisconnect_MouseHover);
			// 
			// panelActions
			// 
			this.panelActions.Controls.Add(this.pictureBoxSpinner);
			this.panelActions.Controls.Add(this.linkLabelShowLog);
			this.panelActions.Controls.Add(this.linkLabelShowTdaXml);
			resources.ApplyResources(this.panelActions, "panelActions");
			this.panelActions.Name = "panelActions";
			// 
			// linkLabelShowLog
			// 
			resources.ApplyResources(this.linkLabelShowLog, "linkLabelShowLog");
			this.linkLabelShowLog.Name = "linkLabelShowLog";
			this.linkLabelShowLog.TabStop = true;
			this.linkLabelShowLog.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelShowLog_LinkClicked);
			this.linkLabelShowLog.MouseHover += new EventHandler(this.linkLabelShowLog_MouseHover);
			// 
			// linkLabelShowTdaXml
			// 
			resources.ApplyResources(this.linkLabelShowTdaXml, "linkLabelShowTdaXml");
			this.linkLabelShowTdaXml.Name = "linkLabelShowTdaXml";
			this.linkLabelShowTdaXml.TabStop = true;
			this.linkLabelShowTdaXml.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelShowTdaXml_LinkClicked);
			this.linkLabelShowTdaXml.MouseHover += new EventHandler(this.linkLabelShowTdaXml_MouseHover);
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add(this.labelVersion);
			this.panelHeader.Controls.Add(this.labelTitle2);
			this.panelHeader.Controls.Add(this.labelTitle1);
			this.panelHeader.Controls.Add(this.labelState);
			this.panelHeader.Controls.Add(this.textBoxState);
			this.panelHeader.Controls.Add(this.fadeLabelHelpText);
			this.panelHeader.Controls.Add(this.fadeLabelHelpTitle);
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Name = "panelHeader";
			// 
			// textBoxState
			// 
			this.textBoxState.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.textBoxState, "textBoxState");
			this.textBoxState.Name = "textBoxState";
			this.textBoxState.ReadOnly = true;
			this.textBoxState.TabStop = false;
			// 
			// labelState
			// 
			resources.ApplyResources(this.labelState, "labelState");
			this.labelState.Name = "labelState";
			// 
			// pictureBoxDevice
			// 
			resources.ApplyResources(this.pictureBoxDevice, "pictureBoxDevice");
			this.pictureBoxDevice.Name = "pictureBoxDevice";
			this.pictureBoxDevice.TabStop = false;
			// 
			// pictureBoxSpinner
			// 
			this.pictureBoxSpinner.Image = Properties.Resources.Image_WaitSpinner;
			resources.ApplyResources(this.pictureBoxSpinner, "pictureBoxSpinner");
			this.pictureBoxSpinner.Name = "pictureBoxSpinner";
			this.pictureBoxSpinner.TabStop = false;
			// 
			// labelTitle1
			// 
			resources.ApplyResources(this.labelTitle1, "labelTitle1");
			this.labelTitle1.Name = "labelTitle1";
			// 
			// labelTitle2
			// 
			resources.ApplyResources(this.labelTitle2, "labelTitle2");
			this.labelTitle2.Name = "labelTitle2";
			// 
			// labelVersion
			// 
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			// 
			// fadeLabelHelpText
			// 
			resources.ApplyResources(this.fadeLabelHelpText, "fadeLabelHelpText");
			this.fadeLabelHelpText.Name = "fadeLabelHelpText";
			// 
			// fadeLabelHelpTitle
			// 
			resources.ApplyResources(this.fadeLabelHelpTitle, "fadeLabelHelpTitle");
			this.fadeLabelHelpTitle.Name = "fadeLabelHelpTitle";
			// 
			// FormRbaCommunicationConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "FormRbaCommunicationConfig";
			this.FormClosing += new FormClosingEventHandler(this.FormRbaCommunicationConfig_FormClosing);
			this.Load += new EventHandler(this.FormRbaCommunicationConfig_Load);
			this.Shown += new EventHandler(this.FormRbaCommunicationConfig_Shown);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.groupBoxNewConnectionValues.ResumeLayout(false);
			this.panelNewSerialSettings.ResumeLayout(false);
			this.panelNewEthernetSettings.ResumeLayout(false);
			this.panelNewEthernetSettings.PerformLayout();
			this.groupBoxSerial.ResumeLayout(false);
			this.groupBoxEthernetClient.ResumeLayout(false);
			this.groupBoxEthernetClient.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.panelFooter.ResumeLayout(false);
			this.panelFooter.PerformLayout();
			this.panelActions.ResumeLayout(false);
			this.panelActions.PerformLayout();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((ISupportInitialize)(this.pictureBoxDevice)).EndInit();
			((ISupportInitialize)(this.pictureBoxSpinner)).EndInit();
			this.ResumeLayout(false);
		}
	}

}
