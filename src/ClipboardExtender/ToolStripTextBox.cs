using System.Windows.Forms;

namespace ClipboardExtender
{
    internal class ToolStripTextBox : ToolStripControlHost
    {
        public ToolStripTextBox()
            : base(new TextBox())
        {
        }

        public TextBox TextBox
        {
            get
            {
                return (TextBox)Control;
            }
        }

        /// <summary>
        /// Hides the item's own menu so right-clicks inside the hosted TextBox show this menu
        /// instead.
        /// </summary>
        public new ContextMenuStrip ContextMenuStrip
        {
            get { return Control.ContextMenuStrip; }
            set { Control.ContextMenuStrip = value; }
        }
    }
}
