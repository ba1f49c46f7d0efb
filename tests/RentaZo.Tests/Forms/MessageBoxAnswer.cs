using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RentaZo.Tests.Forms
{
    /// <summary>
    /// While it lives, answers every message box the program shows as the user would: Yes to a
    /// question, OK to a notice. Keeps the caption of each one answered.
    /// </summary>
    internal sealed class MessageBoxAnswer : IDisposable
    {
        private readonly Timer Timer = new Timer { Interval = 50 };
        public readonly List<string> Captions = new List<string>();

        public MessageBoxAnswer()
        {
            Timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    Captions.Add(box.Text);
                    box.DialogResult = DialogResult.Yes;
                }
            };
            Timer.Start();
        }

        public void Dispose()
        {
            Timer.Dispose();
        }
    }
}
