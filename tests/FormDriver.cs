using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RbaCommunicationConfiguration;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RbaCommunicationConfiguration.Tests
{
	/// <summary>
	/// Runs the main window as the program does, against a fresh copy of the stand-in's pad
	/// folder, and reaches its private handlers and controls by reflection.
	/// </summary>
	internal sealed class FormDriver : IDisposable
	{
		private static readonly string LogPath = Path.Combine(Application.StartupPath, "RBA.log");
		private readonly long logStart;

		public FormDriver()
		{
			PadFolder = Path.Combine(Path.GetTempPath(), "pad-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(PadFolder, "in"));
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pad", "identity.txt"), Path.Combine(PadFolder, "identity.txt"));
			Environment.SetEnvironmentVariable("RBA_PAD_DIR", PadFolder);
			logStart = File.Exists(LogPath) ? new FileInfo(LogPath).Length : 0;

			Form = new FormRbaCommunicationConfig();
			Form.Show();
			Pump();
		}

		public FormRbaCommunicationConfig Form { get; }

		public string PadFolder { get; }

		public T Get<T>(string field)
		{
			return (T)typeof(FormRbaCommunicationConfig).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		public object Call(string method, params object[] args)
		{
			MethodInfo m = typeof(FormRbaCommunicationConfig).GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
			try
			{
				return m.Invoke(m.IsStatic ? null : Form, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public void Click(string handler)
		{
			Call(handler, Form, EventArgs.Empty);
			Pump();
		}

		public string State => Get<TextBox>("textBoxState").Text;

		public void ConnectEthernet(string ip = "127.0.0.1", string port = "12000")
		{
			Get<TextBox>("textBoxIpAddress").Text = ip;
			Get<TextBox>("textBoxPortNumber").Text = port;
			Click("buttonConnectEthernet_Click");
		}

		/// <summary>
		/// The text that this test's run added to RBA.log.
		/// </summary>
		public string Log()
		{
			Pump();
			if (!File.Exists(LogPath))
			{
				return "";
			}
			using (var stream = new FileStream(LogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				stream.Seek(Math.Min(logStart, stream.Length), SeekOrigin.Begin);
				return new StreamReader(stream).ReadToEnd();
			}
		}

		/// <summary>
		/// Drops a message into the pad folder's in/ and waits until the log holds the expected
		/// line.
		/// </summary>
		public string Deliver(string message, string expected)
		{
			string file = Path.Combine(PadFolder, "in", Guid.NewGuid().ToString("N"));
			File.WriteAllText(file + ".tmp", message);
			File.Move(file + ".tmp", file);
			WaitFor(() => Log().Contains(expected));
			return Log();
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
			}
		}

		public static void WaitFor(Func<bool> condition, int milliseconds = 10000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Acts on the next windows that open (message boxes, dialogs) in order, as a user would,
		/// from a timer on the window's own thread. Disposing it stops acting.
		/// </summary>
		public static IDisposable WhenShown(params Func<Form, bool>[] actions)
		{
			var pending = new Queue<Func<Form, bool>>(actions);
			var seen = new HashSet<Form>();
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (pending.Count > 0 && f.Visible && !seen.Contains(f) && pending.Peek()(f))
					{
						seen.Add(f);
						pending.Dequeue();
					}
				}
				if (pending.Count == 0)
				{
					timer.Dispose();
				}
			};
			timer.Start();
			return timer;
		}

		/// <summary>
		/// Answers a message box, on whichever thread it runs, and hands its caption to read;
		/// false for any other window.
		/// </summary>
		public static Func<Form, bool> Answer(DialogResult answer, Action<string> read = null)
		{
			return f =>
			{
				if (f.GetType().Name != "MessageBoxForm")
				{
					return false;
				}
				read?.Invoke(f.Text);
				f.BeginInvoke(new MethodInvoker(() => f.DialogResult = answer));
				return true;
			};
		}

		public static IEnumerable<Control> Controls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		public static string AllText(Control parent)
		{
			return string.Join("\n", Controls(parent).Select(c => c.Text));
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
			Pump();
			Environment.SetEnvironmentVariable("RBA_PAD_DIR", null);
			Directory.Delete(PadFolder, true);
		}
	}
}
