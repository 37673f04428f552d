/*
 * Tree view that drops the left-button double-click message 0x203, returning a zero result instead
 * of passing it to the base TreeView.
 */
using System.Windows.Forms;
using System;

namespace AdvancedSchedulePro
{
    public class CustomTreeView : TreeView
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x203)
            {
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
