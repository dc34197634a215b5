// Stand-in for the PIN pad and its SDK (RBA_SDK.RBA_API). It is not the maker's SDK and talks to
// no device: it keeps a table of parameters, a connected flag, and a folder that stands for the
// pad (the environment variable RBA_PAD_DIR, else the folder "pad" beside this DLL). The folder
// holds identity.txt (the pad's answer to OUT_07), receives the files written with OUT_62, and
// its in/ folder takes the messages that the pad sends by itself. Only the members that the
// program calls are here. README.md says how to use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RBA_SDK
{
	public enum ERROR_ID
	{
		E_RBA_INTEFACE_OK,
		E_RBA_INVALID_PARAMETERS,
		E_RBA_NOT_CONNECTED,
		E_RBA_NOT_INITIALIZED,
	}

	public enum CONNECTION_STATUS
	{
		RBA_CONNECTION_OFF,
		RBA_CONNECTION_ON,
	}

	public enum INTERFACE_ID
	{
		RBA_INTERFACE_COM_SERIAL,
		RBA_INTERFACE_COM_TCP,
	}

	public enum LOG_LEVEL
	{
		LOG_LEVEL_DATA,
	}

	public enum ATTRIBUTE_ID
	{
		ENABLE_BATTERY_NOTIFY,
	}

	public enum BATTERY_STATE
	{
		CHARGING,
		DISCHARGING,
	}

	public enum BATTERY_LEVEL_STATE
	{
		NORMAL,
		LOW,
		CRITICAL,
	}

	public struct SETTINGS_IP
	{
		public string IP;
		public string Port;
	}

	public struct SETTINGS_RS232
	{
		public string ComPort;
		public uint BaudRate;
		public uint DataBits;
		public uint Parity;
		public uint StopBits;
		public uint FlowControl;
	}

	public struct SETTINGS_COMMUNICATION
	{
		public uint interface_id;
		public SETTINGS_IP ip_config;
		public SETTINGS_RS232 rs232_config;
	}

	public struct SETTINGS_COMM_TIMEOUTS
	{
		public uint ReceiveTimeout;
		public uint SendTimeout;
		public uint ConnectTimeout;
	}

	public static class RBA_API
	{
		public static Action<string> logHandler;
		public static Action<MESSAGE_ID> pinpadHandler;
		public static Action<int, BATTERY_STATE, BATTERY_LEVEL_STATE> batterylevelHandler;

		private static readonly object sync = new object();
		private static readonly Dictionary<PARAMETER_ID, string> parameters = new Dictionary<PARAMETER_ID, string>();
		// Parameters set since the last ProcessMessage: traced with it.
		private static readonly List<string> parametersSet = new List<string>();
		// VAR and TAG lines of the message being handled.
		private static readonly Dictionary<string, string> variables = new Dictionary<string, string>();
		private static readonly Queue<KeyValuePair<int, byte[]>> tags = new Queue<KeyValuePair<int, byte[]>>();
		private static Action disconnectedCallback;
		private static bool initialized;
		private static volatile bool connected;
		private static int connection;

		private static string PadFolder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("RBA_PAD_DIR");
				return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetDirectoryName(typeof(RBA_API).Assembly.Location), "pad") : dir;
			}
		}

		private static void Trace(string line)
		{
			logHandler?.Invoke("RBA_SDK " + line);
		}

		public static ERROR_ID Initialize()
		{
			initialized = true;
			Trace("Initialize");
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		/// <summary>
		/// GetVersion gives fixed text plus this DLL's assembly version in this stub, where the SDK
		/// reports its own version.
		/// </summary>
		public static string GetVersion()
		{
			Trace("GetVersion");
			return "stand-in " + typeof(RBA_API).Assembly.GetName().Version;
		}

		public static ERROR_ID Shutdown()
		{
			Trace("Shutdown");
			if (!initialized)
			{
				return ERROR_ID.E_RBA_NOT_INITIALIZED;
			}
			initialized = false;
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		/// <summary>
		/// This method, SetCommTimeouts, SetAttribute and SetBatteryNotifyThreshold only trace
		/// their arguments in this stub and change nothing, whereas the SDK applies these settings.
		/// </summary>
		public static void SetDefaultLogLevel(LOG_LEVEL level)
		{
			Trace("SetDefaultLogLevel " + level);
		}

		public static void SetCommTimeouts(SETTINGS_COMM_TIMEOUTS timeouts)
		{
			Trace("SetCommTimeouts " + timeouts.ReceiveTimeout + "/" + timeouts.SendTimeout + "/" + timeouts.ConnectTimeout);
		}

		public static void SetAttribute(ATTRIBUTE_ID id, string value)
		{
			Trace("SetAttribute " + id + "=" + value);
		}

		public static void SetBatteryNotifyThreshold(int level)
		{
			Trace("SetBatteryNotifyThreshold " + level);
		}

		public static void SetNotifyRbaDisconnected(Action callback)
		{
			Trace("SetNotifyRbaDisconnected");
			disconnectedCallback = callback;
		}

		/// <summary>
		/// Success here rests only on the form of the settings. Any IPv4 address with a port from 1
		/// to 65535 connects, as does any named COM port with a nonzero rate, even with no pad
		/// there, where the SDK would fail to connect.
		/// </summary>
		public static ERROR_ID Connect(SETTINGS_COMMUNICATION settings)
		{
			bool valid;
			if (settings.interface_id == (uint)INTERFACE_ID.RBA_INTERFACE_COM_TCP)
			{
				IPAddress ip;
				int port;
				Trace("Connect TCP " + settings.ip_config.IP + ":" + settings.ip_config.Port);
				valid = IPAddress.TryParse(settings.ip_config.IP ?? "", out ip) && ip.AddressFamily == AddressFamily.InterNetwork
					&& int.TryParse(settings.ip_config.Port, out port) && port >= 1 && port <= 65535;
			}
			else
			{
				SETTINGS_RS232 s = settings.rs232_config;
				Trace("Connect serial " + s.ComPort + " " + s.BaudRate + " " + s.DataBits + " parity " + s.Parity + " stop " + s.StopBits + " flow " + s.FlowControl);
				valid = !string.IsNullOrEmpty(s.ComPort) && s.BaudRate > 0;
			}

			if (!valid)
			{
				Trace("Connect failed: invalid parameters");
				return ERROR_ID.E_RBA_INVALID_PARAMETERS;
			}

			connected = true;
			int current = Interlocked.Increment(ref connection);
			new Thread(() => ReadMessages(current)) { IsBackground = true, Name = "RBA_SDK messages" }.Start();
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		public static CONNECTION_STATUS GetConnectionStatus()
		{
			Trace("GetConnectionStatus " + (connected ? "on" : "off"));
			return connected ? CONNECTION_STATUS.RBA_CONNECTION_ON : CONNECTION_STATUS.RBA_CONNECTION_OFF;
		}

		public static ERROR_ID Disconnect()
		{
			Trace("Disconnect");
			if (!connected)
			{
				return ERROR_ID.E_RBA_NOT_CONNECTED;
			}
			connected = false;
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		public static ERROR_ID SetParam(PARAMETER_ID id, string value)
		{
			lock (sync)
			{
				parameters[id] = value;
				parametersSet.Add(id + "=" + value);
			}
			Trace("SetParam " + id + "=" + value);
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		public static string GetParam(PARAMETER_ID id)
		{
			string value;
			lock (sync)
			{
				parameters.TryGetValue(id, out value);
			}
			Trace("GetParam " + id + "=" + value);
			return value ?? "";
		}

		public static ERROR_ID ResetParam(PARAMETER_ID id)
		{
			lock (sync)
			{
				if (id == PARAMETER_ID.P_ALL_PARAMS)
				{
					parameters.Clear();
				}
				else
				{
					parameters.Remove(id);
				}
			}
			Trace("ResetParam " + id);
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		public static int GetTagParamLen(MESSAGE_ID msgID)
		{
			int length;
			lock (sync)
			{
				length = tags.Count > 0 ? tags.Peek().Value.Length : 0;
			}
			Trace("GetTagParamLen " + msgID + " " + length);
			return length;
		}

		public static int GetTagParam(MESSAGE_ID msgID, ref byte[] data)
		{
			KeyValuePair<int, byte[]> tag;
			lock (sync)
			{
				if (tags.Count == 0)
				{
					return 0;
				}
				tag = tags.Dequeue();
			}
			data = tag.Value;
			Trace("GetTagParam " + msgID + " " + tag.Key.ToString("X"));
			return tag.Key;
		}

		public static ERROR_ID ProcessMessage(MESSAGE_ID id)
		{
			string sent;
			lock (sync)
			{
				sent = string.Join(" ", parametersSet);
				parametersSet.Clear();
			}
			Trace("ProcessMessage " + id + " " + sent);
			if (!connected)
			{
				return ERROR_ID.E_RBA_NOT_CONNECTED;
			}

			// Any other message gives E_RBA_INTEFACE_OK and has no effect in this stub, so its
			// reply parameters must already be in the table, whereas the SDK sends each message to
			// the pad.
			switch (id)
			{
				case MESSAGE_ID.OUT_07_IDENTIFY_DEVICE:
					string identity = Path.Combine(PadFolder, "identity.txt");
					if (!File.Exists(identity))
					{
						return ERROR_ID.E_RBA_INVALID_PARAMETERS;
					}
					SetParameters(File.ReadAllLines(identity));
					break;
				case MESSAGE_ID.OUT_62_FILE_WRITE:
					WriteFile();
					break;
				case MESSAGE_ID.IN_97_RESET:
					connected = false;
					Trace("Pad rebooting: disconnected");
					disconnectedCallback?.Invoke();
					break;
				case MESSAGE_ID.OUT_29_EMV_IC_DATA:
					lock (sync)
					{
						string variableId, data;
						parameters.TryGetValue(PARAMETER_ID.P29_REQ_VARIABLE_ID, out variableId);
						bool found = variables.TryGetValue(variableId ?? "", out data);
						parameters[PARAMETER_ID.P29_RES_STATUS] = found ? "2" : "1";
						parameters[PARAMETER_ID.P29_RES_VARIABLE_ID] = variableId ?? "";
						parameters[PARAMETER_ID.P29_RES_VARIABLE_DATA] = data ?? "";
					}
					break;
			}
			return ERROR_ID.E_RBA_INTEFACE_OK;
		}

		/// <summary>
		/// Copies the file at P62_REQ_OS_FILE_NAME into the pad folder as P62_REQ_FILE_NAME.
		/// </summary>
		private static void WriteFile()
		{
			string source, target, status = "2", length = "";
			lock (sync)
			{
				parameters.TryGetValue(PARAMETER_ID.P62_REQ_OS_FILE_NAME, out source);
				parameters.TryGetValue(PARAMETER_ID.P62_REQ_FILE_NAME, out target);
			}
			try
			{
				byte[] content = File.ReadAllBytes(source);
				File.WriteAllBytes(Path.Combine(PadFolder, target), content);
				status = "0";
				length = content.Length.ToString(CultureInfo.InvariantCulture);
			}
			catch (Exception e)
			{
				Trace("File write failed: " + e.Message);
			}
			lock (sync)
			{
				parameters[PARAMETER_ID.P62_RES_STATUS] = status;
				parameters[PARAMETER_ID.P62_RES_FILE_LENGTH] = length;
			}
		}

		/// <summary>
		/// Puts lines "PARAMETER_ID member=value" into the table, and keeps the TAG and VAR lines of
		/// a message for GetTagParam and OUT_29.
		/// </summary>
		private static void SetParameters(IEnumerable<string> lines)
		{
			lock (sync)
			{
				foreach (string line in lines.Where(l => l.Contains("=")))
				{
					int eq = line.IndexOf('=');
					string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1);
					if (key.StartsWith("TAG "))
					{
						string hex = value.Trim();
						byte[] bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
						tags.Enqueue(new KeyValuePair<int, byte[]>(int.Parse(key.Substring(4).Trim(), NumberStyles.HexNumber), bytes));
					}
					else if (key.StartsWith("VAR "))
					{
						variables[key.Substring(4).Trim()] = value;
					}
					else
					{
						parameters[(PARAMETER_ID)Enum.Parse(typeof(PARAMETER_ID), key)] = value;
					}
				}
			}
		}

		/// <summary>
		/// While this connection lasts, looks into the pad folder's in/ about twice a second and
		/// delivers each file there as one message, in name order, then deletes it.
		/// </summary>
		private static void ReadMessages(int current)
		{
			while (connected && current == connection)
			{
				string inbox = Path.Combine(PadFolder, "in");
				if (Directory.Exists(inbox))
				{
					foreach (string file in Directory.GetFiles(inbox).OrderBy(f => f, StringComparer.Ordinal))
					{
						try
						{
							string[] lines = File.ReadAllLines(file);
							File.Delete(file);
							Deliver(lines);
						}
						catch (Exception e)
						{
							Trace("Message " + Path.GetFileName(file) + " failed: " + e);
						}
					}
				}
				Thread.Sleep(500);
			}
		}

		private static void Deliver(string[] lines)
		{
			string[] head = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (head[0] == "BATTERY")
			{
				Trace("Received BATTERY " + head[1] + " " + head[2] + " " + head[3]);
				batterylevelHandler?.Invoke(int.Parse(head[1]),
					(BATTERY_STATE)Enum.Parse(typeof(BATTERY_STATE), head[2]),
					(BATTERY_LEVEL_STATE)Enum.Parse(typeof(BATTERY_LEVEL_STATE), head[3]));
				return;
			}

			MESSAGE_ID id = (MESSAGE_ID)Enum.Parse(typeof(MESSAGE_ID), head[0]);
			lock (sync)
			{
				variables.Clear();
				tags.Clear();
			}
			SetParameters(lines.Skip(1));
			Trace("Received " + id);
			pinpadHandler?.Invoke(id);
		}
	}
}
