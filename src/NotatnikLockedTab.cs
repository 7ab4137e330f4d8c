/*
 * Shows a placeholder for a password-protected note, keeps its message and Open link vertically
 * centred, and raises UnlockClicked when the link is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Notatnik
{
    public partial class NotatnikLockedTab : UserControl
    {
        public event NotatnikLockedTabUnlockClickedEvent UnlockClicked;

        public NotatnikLockedTab()
        {
            InitializeComponent();
        }

        private void lOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (UnlockClicked != null)
            {
                UnlockClicked(this);
            }
        }

        private void pMain_Resize(object sender, EventArgs e)
        {
            // Integer-division centring: with a height of 268 and a 105-high panel, Top becomes
            // (268 - 105) / 2 = 81.
            pMessageAndButton.Top = (this.Height - this.pMessageAndButton.Height) / 2;
        }
    }
}
