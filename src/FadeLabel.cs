using System;
using System.Drawing;
using System.Windows.Forms;

namespace RbaCommunicationConfiguration
{
	/// <summary>
	/// A Label whose new text fades in: the text starts in the back colour and reaches the fore
	/// colour in ten steps.
	/// </summary>
	public class FadeLabel : Label
	{
		private const int Steps = 10;
		private readonly Timer fadeTimer = new Timer { Interval = 30 };
		private Color textColor;
		private int step = Steps;

		public FadeLabel()
		{
			fadeTimer.Tick += FadeTimer_Tick;
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				if (step >= Steps)
				{
					textColor = ForeColor;
				}
				step = 0;
				ForeColor = BackColor;
				base.Text = value;
				fadeTimer.Start();
			}
		}

		private void FadeTimer_Tick(object sender, EventArgs e)
		{
			step++;
			ForeColor = Color.FromArgb(
				BackColor.R + (textColor.R - BackColor.R) * step / Steps,
				BackColor.G + (textColor.G - BackColor.G) * step / Steps,
				BackColor.B + (textColor.B - BackColor.B) * step / Steps);
			if (step >= Steps)
			{
				fadeTimer.Stop();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				fadeTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
