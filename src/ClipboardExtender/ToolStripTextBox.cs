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
        /// The hosted TextBox's menu, so right-clicks inside the TextBox show this menu.
        /// </summary>
        public ContextMenuStrip ContextMenuStrip
        {
            get { return Control.ContextMenuStrip; }
            set { Control.ContextMenuStrip = value; }
        }
    }
}
