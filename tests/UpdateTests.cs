/*
 * Drives the configuration form's update button against a device connected over Ethernet, then
 * checks the written TDA.XML, the log, the status text and the connection afterwards. Each test
 * opens a FormDriver, connects, picks new settings in the form's controls, and queues dialog
 * answers with WhenShown around the click. The answers decide the path: No at the first prompt
 * writes nothing, Yes then No writes and stays connected, and Yes then Yes also resets the device
 * and disconnects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RBA_SDK;
using Xunit;
using static RbaCommunicationConfiguration.TDAProxy.Comm.SerialSettings;

namespace RbaCommunicationConfiguration.Tests
{
	public class UpdateTests
	{
		/// <summary>
		/// Builds the exact element text, attribute order and the space before the slash included,
		/// so Assert.Contains matches only an item written with that name and value.
		/// </summary>
		private static string Item(string name, string value)
		{
			return "<Item name=\"" + name + "\" value=\"" + value + "\" />";
		}

		[Fact]
		public void UpdateWritesTheNewEthernetSettingsToThePad()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				d.Get<RadioButton>("radioButtonEthernet").Checked = true;
				d.Get<TextBox>("textBoxNewIpAddress").Text = "192.0.2.50";
				d.Get<TextBox>("textBoxNewPortNumber").Text = "12500";
				d.Get<TextBox>("textBoxNewSubnetMask").Text = "255.255.254.0";
				d.Get<TextBox>("textBoxNewGateway").Text = "192.0.2.1";
				d.Get<TextBox>("textBoxNewDns1").Text = "192.0.2.2";
				d.Get<TextBox>("textBoxNewDns2").Text = "192.0.2.3";
				string confirm = null, reboot = null;

				// The first answer goes to the confirmation and the second to the restart prompt,
				// as the captured captions asserted below show; declining the restart keeps the
				// connection open.
				using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.Yes, c => confirm = c), FormDriver.Answer(DialogResult.No, c => reboot = c)))
				{
					d.Click("buttonUpdateConnectedDevice_Click");
				}

				Assert.Equal("Confirm Action", confirm);
				Assert.Equal("Restart Required", reboot);
				Assert.Equal("Update - 0: Successful.", d.State);
				Assert.NotEqual(Color.Red, d.Get<TextBox>("textBoxState").ForeColor);
				string xml = File.ReadAllText(Path.Combine(d.PadFolder, "TDA.XML"));
				foreach (string item in new[] { Item("COMMTYPE", "Ethernet"), Item("TMUPDATED", "0"), Item("IPADDRESS", "192.0.2.50"), Item("IPPORT", "12500"),
					Item("IPSUBMASK", "255.255.254.0"), Item("IPGATEWAY", "192.0.2.1"), Item("IPDNS1", "192.0.2.2"), Item("IPDNS2", "192.0.2.3") })
				{
					Assert.Contains(item, xml);
				}
				string log = d.Log();
				Assert.Contains("P62_RES_STATUS 0: Successful.", log);
				// The logged length must equal the size of the file on disk, so the log reflects
				// what was actually written.
				Assert.Contains("P62_RES_FILE_LENGTH " + new FileInfo(Path.Combine(d.PadFolder, "TDA.XML")).Length, log);
				Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "iSC250_12345678")));
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_ON, RBA_API.GetConnectionStatus());
			}
		}

		[Fact]
		public void UpdateWritesTheNewSerialSettingsAndTheRebootDisconnects()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				d.Get<RadioButton>("radioButtonSerial").Checked = true;
				d.Get<ComboBox>("comboBoxNewBaudRate").SelectedValue = BaudRateValues.br57600;
				d.Get<ComboBox>("comboBoxNewParity").SelectedValue = ParityValues.Odd;
				d.Get<ComboBox>("comboBoxNewFlowControl").SelectedValue = FlowControlValues.Hardware;

				using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.Yes), FormDriver.Answer(DialogResult.Yes)))
				{
					d.Click("buttonUpdateConnectedDevice_Click");
				}

				string xml = File.ReadAllText(Path.Combine(d.PadFolder, "TDA.XML"));
				// Choosing Serial writes COMMTYPE USB-CDC with TMUPDATED 1, and BITSPERBYTE 8
				// appears although no control for it was set.
				foreach (string item in new[] { Item("COMMTYPE", "USB-CDC"), Item("TMUPDATED", "1"), Item("BAUDRATE", "57600"), Item("PARITY", "ODD"), Item("FLOWCONTROL", "HARD"), Item("BITSPERBYTE", "8") })
				{
					Assert.Contains(item, xml);
				}
				Assert.Contains("ProcessMessage IN_97_RESET", d.Log());
				Assert.Contains("Device disconnected!", d.Log());
				// Accepting the restart leaves the device off-line, so the form must fall back to
				// its disconnected state: serial connect enabled, update disabled.
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_OFF, RBA_API.GetConnectionStatus());
				Assert.Equal("Not Connected", d.State);
				Assert.True(d.Get<Button>("buttonConnectSerial").Enabled);
				Assert.False(d.Get<Button>("buttonUpdateConnectedDevice").Enabled);
			}
		}

		[Fact]
		public void AnsweringNoWritesNothing()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				d.Get<RadioButton>("radioButtonSerial").Checked = true;

				using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.No)))
				{
					d.Click("buttonUpdateConnectedDevice_Click");
				}

				// Declining the confirmation must stop before any file write message is logged and
				// leave the state text as it was.
				Assert.False(File.Exists(Path.Combine(d.PadFolder, "TDA.XML")));
				Assert.DoesNotContain("OUT_62_FILE_WRITE", d.Log());
				Assert.Equal("Connected!", d.State);
			}
		}

		[Fact]
		public void AFailedWriteIsShownInRedAndOffersNoReboot()
		{
			using (var d = new FormDriver())
			{
				d.ConnectEthernet();
				d.Get<RadioButton>("radioButtonSerial").Checked = true;
				// Pointing the pad folder variable at a directory that does not exist is expected
				// to make the write fail with status 2.
				Environment.SetEnvironmentVariable("RBA_PAD_DIR", Path.Combine(d.PadFolder, "missing"));
				bool rebootOffered = false;

				using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.Yes), FormDriver.Answer(DialogResult.No, c => rebootOffered = true)))
				{
					d.Click("buttonUpdateConnectedDevice_Click");
				}

				Assert.Equal("Update - 2: File input/output error.", d.State);
				Assert.Equal(Color.Red, d.Get<TextBox>("textBoxState").ForeColor);
				Assert.True(d.Get<TextBox>("textBoxState").Font.Bold);
				// After a failed write the restart prompt must not appear, so the second queued
				// answer stays unused.
				Assert.False(rebootOffered);
				Assert.Contains("P62_RES_STATUS 2: File input/output error.", d.Log());
				Assert.Equal(CONNECTION_STATUS.RBA_CONNECTION_ON, RBA_API.GetConnectionStatus());
			}
		}

		[Fact]
		public void EachOtherStatusHasItsErrorText()
		{
			using (var d = new FormDriver())
			{
				// Not connected: the write is refused and the status is whatever the SDK holds.
				var cases = new[]
				{
					new[] { "1", "Update - 1: Out of order message." },
					new[] { "3", "Update - 3: Data error." },
					new[] { "8", "Update - 8: Error unzipping file." },
					new[] { "9", "Update - 9: Abort current file." },
					new[] { "7", "Update - 7: Unknown error." },
					new[] { "", "Update - Uknown (Result Code E_RBA_NOT_CONNECTED)" },
				};
				foreach (string[] c in cases)
				{
					// Each case seeds the SDK's status value before the click; the empty value
					// makes the form show the result code text instead of a status message.
					RBA_API.SetParam(PARAMETER_ID.P62_RES_STATUS, c[0]);
					using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.Yes)))
					{
						d.Click("buttonUpdateConnectedDevice_Click");
					}
					Assert.Equal(c[1], d.State);
					Assert.Equal(Color.Red, d.Get<TextBox>("textBoxState").ForeColor);
				}
			}
		}
	}
}
