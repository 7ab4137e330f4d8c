using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Notatnik
{
    public partial class NotatnikLockedTab : UserControl
    {
        private NotatnikLockedTabUnlockClickedEvent m_UnlockClicked;

        /// <summary>
        /// Lock-free add and remove. Delegates are immutable, so each pass builds a new combined
        /// delegate. The swap only succeeds if the field still holds the value read, and otherwise
        /// the pass retries with the newer value.
        /// </summary>
        public event NotatnikLockedTabUnlockClickedEvent UnlockClicked
        {
            add
            {
                NotatnikLockedTabUnlockClickedEvent old;
                NotatnikLockedTabUnlockClickedEvent comb;
                do
                {
                    old = m_UnlockClicked;
                    comb = (NotatnikLockedTabUnlockClickedEvent)Delegate.Combine(old, value);
                } while (System.Threading.Interlocked.CompareExchange<NotatnikLockedTabUnlockClickedEvent>
                    (ref m_UnlockClicked, comb, old) != old);
            }
            remove
            {
                NotatnikLockedTabUnlockClickedEvent old;
                NotatnikLockedTabUnlockClickedEvent comb;
                do
                {
                    old = m_UnlockClicked;
                    comb = (NotatnikLockedTabUnlockClickedEvent)Delegate.Remove(old, value);
                } while (System.Threading.Interlocked.CompareExchange<NotatnikLockedTabUnlockClickedEvent>
                    (ref m_UnlockClicked, comb, old) != old);
            }
        }

        public NotatnikLockedTab()
        {
            InitializeComponent();
        }

        private void lOpen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_UnlockClicked != null)
            {
                m_UnlockClicked(this);
            }
        }

        /// <summary>
        /// Keeps the message panel vertically centred. For example, a height of 268 and a panel of
        /// 105 gives a Top of 81, since integer division drops the half.
        /// </summary>
        private void pMain_Resize(object sender, EventArgs e)
        {
            int Y = (this.Height - this.pMessageAndButton.Height) / 2;
            pMessageAndButton.Top = Y;
        }
    }
}
