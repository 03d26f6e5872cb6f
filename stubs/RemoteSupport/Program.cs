// Stand-in for the remote-support program shipped beside the program (TeamViewerQS_nl-idc78a4mrc.exe
// in the program folder), which "Hulp op afstand starten" of the support dialog starts. There is no
// remote-support service here: it shows a window saying what it stands in for and that a
// remote-support session would start now, and ends when that window is closed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteSupport
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Form form = new Form
            {
                Text = "Hulp op afstand (stand-in)",
                ClientSize = new Size(460, 150),
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterScreen
            };
            Label text = new Label
            {
                Text = "Stand-in for the remote-support program shipped beside the program.\n\n" +
                       "A remote-support session would start now: the real program shows this computer's ID " +
                       "and password, which the support desk uses to connect. No connection is made here.",
                Location = new Point(12, 12),
                Size = new Size(436, 90)
            };
            Button close = new Button { Text = "Sluiten", DialogResult = DialogResult.OK, Location = new Point(373, 112), Size = new Size(75, 26) };
            form.Controls.Add(text);
            form.Controls.Add(close);
            form.AcceptButton = close;
            form.ShowDialog();
        }
    }
}
