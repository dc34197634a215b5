/*
 * Shows the XML text of a TDAProxy, read once when the window is built, in a read-only monospace
 * box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RbaCommunicationConfiguration
{
	/// <summary>
	/// Shows the TDA.XML of the current new connection values, read-only, until closed.
	/// </summary>
	internal class FormCurrentTdaXml : Form
	{
		public FormCurrentTdaXml(TDAProxy tdaProxy)
		{
			Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			TextBox textBoxXml = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 9f),
				Text = tdaProxy.ToXml()
			};
			// The fill box is added before the bottom button because WinForms docks controls in
			// reverse order of adding: the button takes its strip first and the box fills the
			// rest.
			Controls.Add(textBoxXml);
			Controls.Add(buttonClose);
			// Enter and Esc both press Close, which ends the dialog with OK.
			AcceptButton = CancelButton = buttonClose;
			ActiveControl = buttonClose;
			Text = "TDA.XML";
			ClientSize = new Size(520, 560);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
		}
	}
}
