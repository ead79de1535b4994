/*
 * A tool window owned by the main form that shows the full Text of the list's selected
 * ClipBoardItem and copies the opacity spinner's value. Both handlers are subscribed and then run
 * once so the window starts in sync; a user close only hides it, so the one instance is reused.
 */
using System;
using System.Windows.Forms;
using ClipboardExtender;

namespace ClipBoardViewer {
    /// <summary>
    /// Shows every line of the list's selected entry. It follows the selection and the opacity
    /// spinner of its owner, and a user close only hides it.
    /// </summary>
    class AllLineViewForm : Form {
        private TextBox textBox = new TextBox();

        public AllLineViewForm( Form owner, ListBox listBox, ToolStripNumericUpDown opacityNumericUpDown ) {
            Owner = owner;
            Text = "全文表示";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            // Manual lets the bounds set by the owner take effect.
            StartPosition = FormStartPosition.Manual;
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            textBox.Dock = DockStyle.Fill;
            Controls.Add( textBox );

            EventHandler showSelected = ( sender, e ) => {
                // With no selection the box is emptied.
                textBox.Text = listBox.SelectedItem == null ? "" : ((ClipBoardItem)listBox.SelectedItem).Text;
            };
            EventHandler followOpacity = ( sender, e ) => {
                Opacity = (double)opacityNumericUpDown.NumericUpDown.Value;
            };
            listBox.SelectedIndexChanged += showSelected;
            opacityNumericUpDown.NumericUpDown.ValueChanged += followOpacity;
            showSelected( null, EventArgs.Empty );
            followOpacity( null, EventArgs.Empty );

            FormClosing += ( sender, e ) => {
                // Other reasons, such as the application exiting, close the window for real.
                if ( e.CloseReason == CloseReason.UserClosing ) {
                    Hide();
                    e.Cancel = true;
                }
            };
        }
    }
}
