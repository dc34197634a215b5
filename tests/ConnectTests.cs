/*
 * Drives the configuration window through connecting over Ethernet and serial, choosing new
 * connection values, disconnecting and showing the log. The tests check its controls, the stub's
 * connection flag and the text added to RBA.log. Each test builds a FormDriver, which points the
 * stub at a fresh pad folder and reaches private controls and handlers by name, so renaming one of
 * them in the form breaks these tests at run time, not at compile time.
 */
using System.Linq;
using System.Windows.Forms;
using RBA_SDK;
using Xunit;

namespace RbaCommunicationConfiguration.Tests
{
	public class ConnectTests
	{
		[Fact]
		public void StartsNotConnectedWithThePortsListed()
		{
			using (var d = new FormDriver())
			{
				Assert.Equal("Not Connected", d.State);
				// DataSource must hold a string[] with the same names in the same order as
				// GetPortNames; any other list type makes the cast throw.
				Assert.Equal(System.IO.Ports.SerialPort.GetPortNames(), (string[])d.Get<ComboBox>("comboBoxComPort").DataSource);
				Assert.False(d.Get<GroupBox>("groupBoxNewConnectionValues").Enabled);
				Assert.False(d.Get<Button>("buttonDisconnect").Enabled);
				Assert.True(d.Get<Button>("buttonConnectEthernet").Enabled);
			}
		}

		[Fact]
		public void EthernetConnectShowsThePadsIdentity()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();

				Assert.Equal("Connected!", d.State);
				// These three values come from identity.txt, which FormDriver copies into the pad
				// folder and the stub loads into its parameters on OUT_07.
				Assert.Equal("iSC250", d.Get<TextBox>("textBoxConnectedDeviceType").Text);
				Assert.Equal("12345678", d.Get<TextBox>("textBoxConnectedDeviceUnitSerialNumber").Text);
				Assert.Equal("23.0.12", d.Get<TextBox>("textBoxConnectedDeviceApplicationVersion").Text);
				Assert.True(d.Get<PictureBox>("pictureBoxDevice").Visible);
				Assert.NotNull(d.Get<PictureBox>("pictureBoxDevice").Image);
				Assert.True(d.Get<GroupBox>("groupBoxNewConnectionValues").Enabled);
				Assert.True(d.Get<Button>("buttonDisconnect").Enabled);
				Assert.False(d.Get<Button>("buttonConnectEthernet").Enabled);
				// The stub's own Connect trace appearing in RBA.log shows that its logHandler
				// output reaches that file.
				Assert.Contains("Connect TCP 127.0.0.1:12000", d.Log());
			}
		}

		[Fact]
		public void EthernetConnectWithoutAnAddressFails()
		{
			using (var d = new FormDriver())
			{
				// An empty address fails IPAddress.TryParse in the stub's Connect, which returns
				// E_RBA_INVALID_PARAMETERS, so the form must stay in its first state.
				d.ConnectEthernet(ip: "");

				Assert.Equal("Not Connected", d.State);
				// GetConnectionStatus reads the stub's static flag, which all tests share; the
				// assembly-wide DisableTestParallelization keeps them from running at the same
				// time.
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_OFF, RBA_API.GetConnectionStatus());
				Assert.True(d.Get<Button>("buttonConnectEthernet").Enabled);
				Assert.Equal("", d.Get<TextBox>("textBoxConnectedDeviceType").Text);
			}
		}

		[Fact]
		public void SerialConnectSendsTheChosenLineSettings()
		{
			using (var d = new FormDriver())
			{
				ComboBox port = d.Get<ComboBox>("comboBoxComPort");
				// This test needs at least one serial port on the machine, since the form connects
				// on the selected port name.
				Assert.NotEmpty(port.Items);
				d.Get<ComboBox>("comboBoxBaudRate").SelectedValue = TDAProxy.Comm.SerialSettings.BaudRateValues.br19200;
				d.Get<ComboBox>("comboBoxParity").SelectedValue = TDAProxy.Comm.SerialSettings.ParityValues.Even;
				d.Get<ComboBox>("comboBoxStopBits").SelectedValue = TDAProxy.Comm.SerialSettings.StopBitsValues.Two;

				d.Click("buttonConnectSerial_Click");

				Assert.Equal("Connected!", d.State);
				Assert.Equal("iSC250", d.Get<TextBox>("textBoxConnectedDeviceType").Text);
				// The expected string is traced through the stub's serial trace. 19200 is the rate
				// and 8 the data bits, which the test left unset. Even is sent as parity 2, Two as
				// stop bits 2, and flow control is 0.
				Assert.Contains("Connect serial " + port.Text + " 19200 8 parity 2 stop 2 flow 0", d.Log());
			}
		}

		[Fact]
		public void ChoosingANewMethodFillsItsValuesAndTheTdaXml()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet("192.0.2.10", "12001");
				string xml = null;
				// The callback acts only on the TDA.XML window, copying every control's text and
				// closing it. It returns false for any other window, so that window stays pending.
				using (FormDriver.WhenShown(f =>
				{
					if (!(f is FormCurrentTdaXml))
					{
						return false;
					}
					xml = FormDriver.AllText(f);
					f.Close();
					return true;
				}))
				{
					// Checking Ethernet is expected to copy the address and port of the current
					// connection into the new-value fields and to enable only the Ethernet panel.
					d.Get<RadioButton>("radioButtonEthernet").Checked = true;
					Assert.Equal("192.0.2.10", d.Get<TextBox>("textBoxNewIpAddress").Text);
					Assert.Equal("12001", d.Get<TextBox>("textBoxNewPortNumber").Text);
					Assert.True(d.Get<Panel>("panelNewEthernetSettings").Enabled);
					Assert.False(d.Get<Panel>("panelNewSerialSettings").Enabled);
					d.Call("linkLabelShowTdaXml_LinkClicked", d.Form, null);
				}

				// Items are matched as exact text, so attribute order, quoting and the space
				// before /> in the XML all matter.
				Assert.Contains("<Item name=\"COMMTYPE\" value=\"Ethernet\" />", xml);
				Assert.Contains("<Item name=\"IPADDRESS\" value=\"192.0.2.10\" />", xml);
				Assert.Contains("<Item name=\"IPPORT\" value=\"12001\" />", xml);

				// The rate chosen in the connect combo box is expected to carry into the new value
				// when serial is chosen, with the communication type set to USB_CDC.
				d.Get<ComboBox>("comboBoxBaudRate").SelectedValue = TDAProxy.Comm.SerialSettings.BaudRateValues.br38400;
				d.Get<RadioButton>("radioButtonSerial").Checked = true;
				Assert.Equal(TDAProxy.Comm.SerialSettings.BaudRateValues.br38400, d.Get<ComboBox>("comboBoxNewBaudRate").SelectedValue);
				Assert.Equal(TDAProxy.Config.CommunicationTypeValues.USB_CDC, d.Get<TDAProxy>("tdaProxy").Configuration.CommunicationType);
				Assert.Contains("<Item name=\"BAUDRATE\" value=\"38400\" />", d.Get<TDAProxy>("tdaProxy").ToXml());
			}
		}

		[Fact]
		public void DisconnectAndClosingReturnToTheFirstState()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				// Serial is checked first so that the test can see disconnecting clear the choice.
				d.Get<RadioButton>("radioButtonSerial").Checked = true;

				d.Click("buttonDisconnect_Click");

				Assert.Equal("Not Connected", d.State);
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_OFF, RBA_API.GetConnectionStatus());
				Assert.False(d.Get<RadioButton>("radioButtonSerial").Checked);
				Assert.False(d.Get<GroupBox>("groupBoxNewConnectionValues").Enabled);
				Assert.False(d.Get<PictureBox>("pictureBoxDevice").Visible);
				Assert.Equal("", d.Get<TextBox>("textBoxConnectedDeviceUnitSerialNumber").Text);
				Assert.True(d.Get<Button>("buttonConnectSerial").Enabled);

				d.ConnectEthernet();
				// Closing the form while connected must dispose it, turn the stub's flag off and
				// write Disconnected to the log.
				d.Form.Close();
				Assert.True(d.Form.IsDisposed);
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_OFF, RBA_API.GetConnectionStatus());
				Assert.Contains("Disconnected", d.Log());
			}
		}

		[Fact]
		public void ShowLogTogglesTheLogWindow()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				LinkLabel link = d.Get<LinkLabel>("linkLabelShowLog");

				d.Call("linkLabelShowLog_LinkClicked", link, null);
				Form log = d.Get<Form>("logWindow");
				TextBox text = FormDriver.Controls(log).OfType<TextBox>().Single();
				Assert.True(log.Visible);
				Assert.Equal("Hide Log...", link.Text);
				// Lines written while connecting are already in the file, so they show as soon as
				// the window opens.
				Assert.Contains("Initialized!", text.Text);
				Assert.Contains("P07_RES_DEVICE: iSC250", text.Text);
				Assert.Contains("RBA_SDK ProcessMessage OUT_07_IDENTIFY_DEVICE", text.Text);

				d.Click("buttonDisconnect_Click");
				// The window's text can trail the file, so WaitFor keeps pumping messages until
				// the Disconnected line shows.
				FormDriver.WaitFor(() => text.Text.Contains("Disconnected"));

				d.Call("linkLabelShowLog_LinkClicked", link, null);
				Assert.False(log.Visible);
				Assert.Equal("Show Log...", link.Text);
			}
		}
	}
}
