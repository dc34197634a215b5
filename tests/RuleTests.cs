/*
 * Checks the rules that turn configuration enums into device text and list entries, the private
 * dotted-quad address check, and the XML output of TDAProxy. The XML test changes four settings on
 * a fresh proxy, then walks the output in one forward pass, so both the values and their sequence
 * are asserted.
 */
using System;
using System.Linq;
using System.Reflection;
using RbaCommunicationConfiguration;
using Xunit;
using static RbaCommunicationConfiguration.TDAProxy.Comm.SerialSettings;
using static RbaCommunicationConfiguration.TDAProxy.Config;

namespace RbaCommunicationConfiguration.Tests
{
	public class RuleTests
	{
		[Fact]
		public void GetTdaValueGivesTheTdaValueElseTheDescription()
		{
			// The cast to Enum makes the call bind to the GetTdaValue extension on Enum; expected
			// strings such as "Serial(MB)" differ from the member names.
			Assert.Equal("USB-CDC", ((Enum)CommunicationTypeValues.USB_CDC).GetTdaValue());
			Assert.Equal("Serial(MB)", ((Enum)CommunicationTypeValues.MagicBoxSerial).GetTdaValue());
			Assert.Equal("HARD", ((Enum)FlowControlValues.Hardware).GetTdaValue());
			Assert.Equal("2", ((Enum)DownloadTypeValues.PINPadAgent).GetTdaValue());
		}

		[Fact]
		public void EnumListKeepsDeclarationOrderAndShowsDisplayElseTdaValue()
		{
			var baud = EnumList.Of<BaudRateValues>();
			// Keys are compared as an array, so the list must come back in declaration order,
			// highest rate first.
			Assert.Equal(new[] { BaudRateValues.br115200, BaudRateValues.br57600, BaudRateValues.br38400, BaudRateValues.br19200, BaudRateValues.br9600 }, baud.Select(i => i.Key).ToArray());
			Assert.Equal(new[] { "115200", "57600", "38400", "19200", "9600" }, baud.Select(i => i.Value));

			var parity = EnumList.Of<ParityValues>();
			Assert.Equal(new[] { "None", "Odd", "Even" }, parity.Select(i => i.Value));
			Assert.Equal(ParityValues.Even, parity[2].Key);
			Assert.Equal(new[] { "None", "Hardware" }, EnumList.Of<FlowControlValues>().Select(i => i.Value));
			Assert.Equal(new[] { "0", "1", "2" }, EnumList.Of<DownloadTypeValues>().Select(i => i.Value));
		}

		[Theory]
		[InlineData("192.168.1.10", true)]
		[InlineData("0.0.0.0", true)]
		[InlineData("255.255.255.255", true)]
		[InlineData("256.1.1.1", false)]
		[InlineData("01.1.1.1", false)]
		[InlineData("000.000.000.000", false)]
		[InlineData("+1.1.1.1", false)]
		[InlineData("-1.1.1.1", false)]
		[InlineData("1.1.1", false)]
		[InlineData("1.1.1.1.1", false)]
		[InlineData("a.b.c.d", false)]
		[InlineData("", false)]
		public void IsIPv4AddressStringAcceptsOnlyPlainDottedQuads(string value, bool expected)
		{
			// The method is private static, so it is reached by reflection; if it is renamed, m is
			// null and the Invoke below throws instead of failing an assertion.
			MethodInfo m = typeof(FormRbaCommunicationConfig).GetMethod("IsIPv4AddressString", BindingFlags.Static | BindingFlags.NonPublic);
			Assert.Equal(expected, (bool)m.Invoke(null, new object[] { value }));
		}

		[Fact]
		public void ToXmlWritesTheSettingsInFileOrder()
		{
			var p = new TDAProxy();
			// Only these four values change; the rest of the expected list holds defaults such as
			// IPPORT 12000, while IsEthernetClient true is written as SERVER "0" and the false
			// display flag as IPDISPLAYINFO "NO".
			p.Configuration.CommunicationType = CommunicationTypeValues.Ethernet;
			p.Communication.Ethernet.IsEthernetClient = true;
			p.Communication.Ethernet.DisplayIpAddressOnSplashScreen = false;
			p.Communication.Serial.Parity = ParityValues.Odd;

			string xml = p.ToXml();

			Assert.StartsWith("<?xml version=\"1.0\"?>\r\n<APP>", xml);
			string[] order = { "<Configuration>", "DOWNLOADTYPE\" value=\"0\"", "MANUFACTUREID\" value=\"INGNAR\"", "COMMTYPE\" value=\"Ethernet\"",
				"<Comm>", "<Ethernet>", "TMUPDATED\" value=\"1\"", "IPPORT\" value=\"12000\"", "SERVER\" value=\"0\"", "IPDISPLAYINFO\" value=\"NO\"",
				"<Serial>", "BAUDRATE\" value=\"115200\"", "PARITY\" value=\"ODD\"", "<Tailgate>", "TGADDRESS\" value=\"64h\"", "<Bluetooth>", "BLUETOOTHPIN\" value=\"\"", "</APP>" };
			int at = 0;
			foreach (string part in order)
			{
				// Searching from the previous match makes order matter: if PARITY were written
				// before BAUDRATE, its search would start past it and return -1.
				int next = xml.IndexOf(part, at, StringComparison.Ordinal);
				Assert.True(next >= 0, part + " missing or out of order");
				at = next;
			}
		}
	}
}
