/*
 * Feeds pad messages to a connected window by dropping files into the stub's in/ folder, then
 * checks the form's replies and parse output in RBA.log. Deliver waits for one expected log line
 * and returns the log from the test's start. Each expected line therefore marks where the form's
 * handling is done, and later asserts on the same text rely on their lines coming before it. Two
 * tests call private parsers directly with records laid out as the constants' comments describe,
 * including encrypted layouts, a bad name length and a source that logs nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RbaCommunicationConfiguration.Tests
{
	/// <summary>
	/// The pad's own messages, as the stand-in delivers them from its in/ folder to the form's
	/// pinpadHandler, and the parsing rules that the handler rests on.
	/// </summary>
	public class PadMessageTests
	{
		// Manual entry, not encrypted: first 6, last 4, PAN length 16, mod 10 flag, expiry, service
		// code, language, encrypted flag 0, then 5 characters of card data and the extended language.
		private const string ManualRecord = "41111111111612512101E005ABCDEF";
		// MSD: the same up to the language, then a 10 character cardholder name, encrypted flag 0,
		// track 1 and track 2 with their lengths, and the extended language.
		private const string MsdRecord = "41111111111612512101E10JOHN SMITH005T1DAT04T2DAF";

		/// <summary>
		/// Gives a window already connected over Ethernet. The caller must dispose it, which closes
		/// the form and deletes the pad folder.
		/// </summary>
		private static FormDriver Connected()
		{
			var d = new FormDriver();
			d.ConnectEthernet();
			return d;
		}

		[Fact]
		public void ReaderStatusLogsTheCardActivity()
		{
			using (var d = Connected())
			{
				d.Deliver("IN_09_READER_STATUS\nP09_RES_READER=02\nP09_RES_STATUS=I\n", "**Card inserted");
				string log = d.Deliver("IN_09_READER_STATUS\nP09_RES_READER=01\nP09_RES_STATUS=P\n", "**Unknown problem with Card Insertion / Removal");
				Assert.Contains("Unsolicited Received Message ID: IN_09_READER_STATUS", log);
			}
		}

		[Fact]
		public void AccountDataRepliesByServiceCode()
		{
			using (var d = Connected())
			{
				// In this message VAR 000413 is 201 and track 2 has the ;...= form, and the reply
				// is expected to carry result code -. The next message, with 101 and a manual
				// record, expects code 9.
				string log = d.Deliver("IN_19_READ_ACCOUNT_DATA\nP19_REQ_COUNTER=7\nP19_REQ_ACCOUNT_NUMBER=4111111111111111\nP19_REQ_TRACK2_DATA=;4111=2512?\nVAR 000413=201\n",
					"19.- response sent to RBA");
				// The stub traces every SetParam since the last ProcessMessage in call order, so
				// this line also fixes the order in which the form sets result code, counter and
				// account number.
				Assert.Contains("ProcessMessage OUT_19_SEND_ACCOUNT_DATA P19_RES_RESULT_CODE=- P19_RES_COUNTER=7 P19_RES_ACCOUNT_NUMBER=4111111111111111", log);

				// The stub does nothing on OUT_61, so the P61_RES_RESULT_CODE the form reads after
				// sending it has to be put in the table here, with the rest of the message.
				log = d.Deliver("IN_19_READ_ACCOUNT_DATA\nP19_REQ_ACCOUNT_DATA_ORIGIN=H\nP19_REQ_COUNTER=8\nP19_REQ_ACCOUNT_NUMBER=4111111111111111\nP19_REQ_TRACK2_DATA="
					+ ManualRecord + "\nP61_RES_RESULT_CODE=2\nVAR 000413=101\n", "Extended Language Code: F");
				Assert.Contains("Service Code: 101", log);
				Assert.Contains("ProcessMessage OUT_19_SEND_ACCOUNT_DATA P19_RES_RESULT_CODE=9 P19_RES_COUNTER=8", log);
				Assert.Contains("19.9 response sent to RBA", log);
				Assert.Contains("ProcessMessage OUT_61_RDTAB P61_DATA_ID=91 P61_REQUEST_TYPE=1", log);
				Assert.Contains("Parsed OnGuard Manually entered Data", log);
				// Traced through ManualRecord: after language E come encrypted flag 0 and length
				// 05, so the card data is ABCDE and the final F is the extended language.
				Assert.Contains("Card Data: ABCDE", log);
			}
		}

		[Fact]
		public void CardDataIsParsedBySourceAndABadRecordShowsAMessage()
		{
			using (var d = Connected())
			{
				// The card data starts with %, and the test expects the logged value to show it
				// without that sign.
				string log = d.Deliver("IN_87_CARD_DATA\nP87_RES_CARD_SOURCE=H\nP87_RES_CARD_DATA=%" + ManualRecord + "\n", "Extended Language Code: F");
				Assert.Contains("P87_RES_CARD_DATA: " + ManualRecord, log);
				Assert.Contains("Parsed OnGuard Manually entered Data", log);
				Assert.Contains("Encrypted Flag: 0", log);

				log = d.Deliver("IN_87_CARD_DATA\nP87_RES_CARD_SOURCE=M\nP87_RES_CARD_DATA=%" + MsdRecord + "\n", "Track 2 Data: T2DA");
				Assert.Contains("Parsed OnGuard MSD Data", log);
				Assert.Contains("Cardholder Name: JOHN SMITH", log);
				Assert.Contains("Track 1 Data: T1DAT", log);

				bool shown = false;
				using (FormDriver.WhenShown(FormDriver.Answer(DialogResult.OK, c => shown = true)))
				{
					// The record 4111 is too short to parse, so the form is expected to show a
					// message box. Answer presses OK on it, and WaitFor holds until the box has
					// been seen.
					d.Deliver("IN_87_CARD_DATA\nP87_RES_CARD_SOURCE=H\nP87_RES_CARD_DATA=%4111\n", "P87_RES_CARD_DATA: 4111");
					FormDriver.WaitFor(() => shown);
				}
				// A later message still being handled shows that the box did not stop the form
				// from taking pad messages.
				d.Deliver("IN_09_READER_STATUS\nP09_RES_READER=02\nP09_RES_STATUS=R\n", "**Card Removed");
			}
		}

		[Fact]
		public void EmvStatusLogsEachFlagThatChanged()
		{
			using (var d = Connected())
			{
				// Builds 30 flag lines with flag 1 at I, flag 3 at A and every other flag at -.
				// Only the two set flags may log a line, so a - gives none.
				string flags = string.Concat(Enumerable.Range(1, 30).Select(n => "P33_01_RES_STATUS_FLAG_" + n + "=" + (n == 1 ? "I" : n == 3 ? "A" : "-") + "\n"));
				string log = d.Deliver("IN_33_01_EMV_STATUS\nP33_01_RES_TRANSACTION_CODE=01\n" + flags, "Flag 3 - A EMV process completed with approval");
				Assert.Contains("Flag 1 - I Chip Card inserted", log);
				Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("Flag ")));
			}
		}

		[Fact]
		public void TagMessagesLogEachTagInHex()
		{
			using (var d = Connected())
			{
				// The stub turns each TAG line's hex into bytes, so 12 digits give 6 bytes and 14
				// give 7. The log is expected to show each ID in hex with its length in bytes.
				string log = d.Deliver("IN_102_RDTAG\nTAG 9F02=000000001000\nTAG 84=A0000000031010\n", "TAG ID = 84 Tag Param Length = 7 TagData = A0000000031010");
				Assert.Contains("TAG ID = 9F02 Tag Param Length = 6 TagData = 000000001000", log);
				// After the tags the form is expected to clear every stub parameter with
				// ResetParam P_ALL_PARAMS.
				FormDriver.WaitFor(() => d.Log().Contains("ResetParam P_ALL_PARAMS"));
			}
		}

		[Fact]
		public void SignatureBlocksAreRead()
		{
			// The test puts sig.bmp in the application's startup folder, copying it from the test
			// output when it is missing there.
			string sig = Path.Combine(Application.StartupPath, "sig.bmp");
			if (!File.Exists(sig))
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sig.bmp"), sig);
			}
			using (var d = Connected())
			{
				// The stub answers OUT_29 from the VAR lines. Reading 000712 gives 2, then the
				// reads of 000700 and 000701 give ABCDEF and 123456, each expected on the line
				// after its heading.
				string log = d.Deliver("IN_20_SIGNATURE_DATA\nP20_RES_STATUS=0\nVAR 000712=2\nVAR 000700=ABCDEF\nVAR 000701=123456\n", "P29_RES_VARIABLE_DATA for 000701:");
				Assert.Contains("P29_RES_VARIABLE_DATA: 2", log);
				Assert.Contains("P29_RES_VARIABLE_DATA for 000700:" + Environment.NewLine + "ABCDEF", log);
				FormDriver.WaitFor(() => d.Log().Contains(Environment.NewLine + "123456"));
				d.Deliver("IN_09_READER_STATUS\nP09_RES_READER=02\nP09_RES_STATUS=I\n", "**Card inserted");
				// The stub traces a failed message or file write with " failed: ", so none may
				// appear.
				Assert.DoesNotContain(" failed: ", d.Log());
			}
		}

		[Fact]
		public void PosCommunicationIsApprovedAndBatteryIsLoggedOnce()
		{
			using (var d = new FormDriver())
			{
				// An empty address leaves the form not connected; each attempt registers the handler.
				d.ConnectEthernet("");
				d.ConnectEthernet();
				// The reply is expected to echo the pad serial number and transaction number,
				// approved with a fixed code and today's date in yyMMdd form.
				string log = d.Deliver("IN_50_POS_COMMUNICATION\nP50_REQ_PIN_PAD_SERIAL_NUM=SN77\nP50_REQ_POS_TRANSACTION_NUM=T42\nP50_REQ_TRANSACTION_AMOUNT=1000\n", "50. response sent!");
				Assert.Contains("ProcessMessage OUT_50_POS_COMMUNICATION P50_RES_PIN_PAD_SERIAL_NUM=SN77 P50_RES_POS_TRANS_NUM=T42 P50_RES_TRANSACTION_STATUS=AA"
					+ " P50_RES_RESPONSE_TEXT=Approved P50_RES_HOST_APPROVAL_CODE=100001 P50_RES_TRANSMISSION_DATE_TIME=" + DateTime.Now.ToString("yyMMdd"), log);
				Assert.Contains("P50_REQ_TRANSACTION_AMOUNT: 1000", log);

				d.Click("buttonDisconnect_Click");
				d.ConnectEthernet();
				const string battery = "Battery level: 25, state: DISCHARGING, level state: LOW";
				d.Deliver("BATTERY 25 DISCHARGING LOW\n", battery);
				// Assert.Single fails if a handler registered by an earlier connect also logs the
				// battery line.
				Assert.Single(d.Log().Split('\n'), l => l.TrimEnd('\r') == battery);
			}
		}

		[Fact]
		public void OnGuardEncryptedLayoutsAndBadRecordsFollowTheirOffsets()
		{
			using (var d = new FormDriver())
			{
				const string encrypted = "5FFFF9876543210E00001ABCD04ABCD03XYZ02LSF";
				// Both calls share the same encrypted tail. One record has encrypted flag 1 right
				// after the language. The other has name length 10 and the name before that flag.
				d.Call("ParseOnGuardData", "41111111111612512101E1" + encrypted, "T");
				d.Call("ParseOnGuardData", "41111111111612512101E10JOHN SMITH1" + encrypted, "C");
				string log = d.Log();
				foreach (string line in new[] { "First 6: 411111", "Last 4: 1111", "PAN Length: 16", "Mod10 check flag: 1", "Expiry: 2512", "Service Code: 101", "Language Code: E",
					"Encryption Format: 5", "KSN + 4-digit Extension: FFFF9876543210E00001ABCD", "IC Encrypted Data Length: 4", "IC Encrypted Data (Encrypted Track 2): ABCD",
					"AES Pan Length: 3", "AES PAN: XYZ", "LS Encrypted Data Length: 2", "LS Encrypted Data: LS", "Extended Language Code: F" })
				{
					// The tail splits as format 5 and a 24-character KSN with extension, then
					// length-prefixed fields 04 ABCD, 03 XYZ and 02 LS, with the last F as
					// extended language. Each line comes once per call, so twice.
					Assert.Equal(2, log.Split('\n').Count(l => l.TrimEnd('\r') == line));
				}
				Assert.Contains("Parsed OnGuard Manually entered Data", log);
				Assert.Contains("Cardholder Name Length: 10", log);

				// XX stands where the two-digit name length belongs, which makes the parser log
				// that no valid name length was found.
				d.Call("ParseOnGuardData", "41111111111612512101EXXJOHN", "");
				Assert.Contains("Could not find valid Name length", d.Log());

				int logged = d.Log().Length;
				// Source S is expected to log nothing, so the log's length must not change.
				d.Call("ParseOnGuardData", ManualRecord, "S");
				Assert.Equal(logged, d.Log().Length);
			}
		}

		[Fact]
		public void EachEmvFlagHasItsText()
		{
			var expected = new[]
			{
				"Flag 1 - I Chip Card inserted", "Flag 2 - S EMV Process started", "Flag 3 - C EMV process completed",
				"Flag 4 - M Language manually selected", "Flag 5 - M Application manually selected", "Flag 6 - A Application confirmation accepted",
				"Flag 7 - R Rewards request is received", "Flag 8 - R Payment type request is received", "Flag 9 - A Amount confirmation accepted",
				"Flag 10  - L This is the last PIN try", "Flag 11 - P PIN is entered", "Flag 12 - C Checking account type is selected",
				"Flag 13 - S Authorization request is sent", "Flag 14 - R Authorization response is received", "Flag 15 - S Confirmation response is sent",
				"Flag 16 - C Transaction is cancelled", "Flag 17 - I Card data invalid but fallback is allowed", "Flag 18 - B Card or application block is detected",
				"Flag 19 - F Fatal error is detected", "Flag 20 - R Premature card removal detected", "Flag 21 - N Card is not supported",
				"Flag 22 - P MAC verification passed", "Flag 23 - S Post confirmation wait has started", "Flag 24 - S Signature request detected and started",
				"Flag 25 - S Transaction preparation response sent", "Flag 26 - 1 EMV flow is suspended", "Flag 27 - R Online pin entry request",
				"Flag 28 - Z - Current EMV Step", "Flag 29 - 0 Contactless transaction is stopped", "Flag 30 - C Collision was detected",
			};
			using (var d = new FormDriver())
			{
				// Each flag's letter is cut from its expected text, between the first and second
				// -, and the 30 letters are passed as 30 separate arguments.
				d.Call("ParseStatusEventFlags", expected.Select(e => (object)e.Split('-')[1].Trim().Substring(0, 1)).ToArray());
				// The second call sets only flags 3 and 14, to other letters, which should give
				// their other texts, while the - flags give no line.
				d.Call("ParseStatusEventFlags", Enumerable.Range(1, 30).Select(n => (object)(n == 3 ? "X" : n == 14 ? "T" : "-")).ToArray());
				string[] lines = d.Log().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("Flag ")).ToArray();

				Assert.Equal(expected.Concat(new[] { "Flag 3 - X EMV process not completed", "Flag 14 - T Internal device timeout on Auth Response" }), lines);
			}
		}
	}
}
