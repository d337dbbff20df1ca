using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentManagement.XForms.Utils.Tests
{
    /// <summary>Answers the next modal dialog (Open, Save, MessageBox) as a person would.</summary>
    internal static class Dialog
    {
        /// <summary>Types fileName, when given, into the dialog's "File name:" box and clicks the button;
        /// the timer stops once it has answered.</summary>
        public static Timer Answer(string button, string fileName = null)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                if (Application.OpenForms.Count == 0)
                    return;
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                Control[] controls = dialog.Controls.Cast<Control>().ToArray();
                Button target = controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                if (target == null || !target.CanSelect)
                    return;
                timer.Stop();
                if (fileName != null)
                {
                    Label label = controls.OfType<Label>().First(l => l.Text == "File name:");
                    controls.OfType<ComboBox>().First(c => c.Top == label.Top).Text = fileName;
                }
                target.PerformClick();
            };
            timer.Start();
            return timer;
        }
    }
}
