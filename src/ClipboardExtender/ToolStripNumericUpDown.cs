/*
 * Hosts a WinForms NumericUpDown inside a ToolStripControlHost so a spin box can sit on a tool
 * strip.
 */
using System.Windows.Forms;

namespace ClipboardExtender
{
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown()
            : base(new NumericUpDown())
        {
        }

        public NumericUpDown NumericUpDown
        {
            get
            {
                // The constructor hands a NumericUpDown to the base, so this cast holds.
                return (NumericUpDown)Control;
            }
        }
    }
}
