using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RbaCommunicationConfiguration
{
	/// <summary>
	/// Shows the text of a log file read-only. The file is read again each time the window is
	/// shown, and while it is visible the window follows the file as it grows.
	/// </summary>
	internal class FormLogWindow : Form
	{
		private readonly string path;
		private readonly TextBox textBoxLog;
		private readonly Timer followTimer = new Timer { Interval = 500 };
		private long shownLength = -1;

		public FormLogWindow(string path)
		{
			this.path = path;
			textBoxLog = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9f)
			};
			Controls.Add(textBoxLog);
			Text = "Log - " + Path.GetFileName(path);
			ClientSize = new Size(700, 450);
			ShowInTaskbar = false;
			followTimer.Tick += (sender, e) => ReadLog(false);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			followTimer.Enabled = Visible;
			if (Visible)
			{
				ReadLog(true);
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Reads the whole file into the window when forced or when its length has changed.
		/// </summary>
		private void ReadLog(bool force)
		{
			long length = File.Exists(path) ? new FileInfo(path).Length : 0;
			if (!force && length == shownLength)
			{
				return;
			}
			shownLength = length;
			if (length == 0)
			{
				textBoxLog.Text = "";
				return;
			}
			using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
			{
				textBoxLog.Text = reader.ReadToEnd();
			}
			textBoxLog.SelectionStart = textBoxLog.TextLength;
			textBoxLog.ScrollToCaret();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				followTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
