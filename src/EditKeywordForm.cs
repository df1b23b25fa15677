/*
 * Edits one keyword entry held as an XmlElement in a list item's Tag. Load reads the "rich"
 * attribute to choose plain or formatted mode, then fills the keyword and phrase boxes. OK writes
 * the keyword, mode and phrase back to the element, mirrors them into the list item's columns and
 * asks the owning MainForm to save. Plain phrases are stored with line breaks as {#crlf#}, and
 * formatted phrases are stored as RTF markup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace AutoText
{
    public partial class EditKeywordForm : Form
    {
        /// <summary>
        /// Must be set before the form is shown, and its Tag must be an XmlElement; otherwise
        /// _keywordXMLNode is null and Load throws.
        /// </summary>
        public ListViewItem EditedListItem { get; set; }
        private XmlElement _keywordXMLNode;

        public EditKeywordForm()
        {
            InitializeComponent();
        }

        private void EditKeywordForm_Load(object sender, EventArgs e)
        {
            _keywordXMLNode = EditedListItem.Tag as XmlElement;
            // Both radios start unchecked, so choosing rich mode raises no rbPlainText
            // CheckedChanged; the explicit SwitchRichText call below still sets which box is
            // visible.
            rbRichText.Checked = _keywordXMLNode.GetAttribute("rich") == "1";
            rbPlainText.Checked = !rbRichText.Checked;
            SwitchRichText();

            // Content is filled after the switch, because SwitchRichText copies text between the
            // boxes and would overwrite it.
            tbKeyword.Text = _keywordXMLNode.GetAttribute("value");
            if (rbPlainText.Checked)
            {
                // For example, "Hi{#crlf#}Bob" becomes "Hi\r\nBob".
                tbPhrase.Text = _keywordXMLNode.InnerText.Replace("{#crlf#}","\r\n");
            }
            else
            {
                richPhrase.Rtf = _keywordXMLNode.InnerText;
            }
            tbKeyword.SelectAll();
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the dialog closes after this handler. The Owner cast
        /// throws unless the dialog was shown with a MainForm owner.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _keywordXMLNode.SetAttribute("rich",(rbRichText.Checked?"1":"0"));
            _keywordXMLNode.SetAttribute("value",tbKeyword.Text);
            if (rbPlainText.Checked)
            {
                // This reverses the load mapping, so a plain phrase round-trips unchanged.
                _keywordXMLNode.InnerText = tbPhrase.Text.Replace("\r\n", "{#crlf#}");
            }
            else
            {
                _keywordXMLNode.InnerText = richPhrase.Rtf;
            }

            EditedListItem.Text = tbKeyword.Text;
            // The list column shows unformatted text in both modes; RTF codes are never displayed
            // there.
            string t = (rbPlainText.Checked ? tbPhrase.Text : richPhrase.Text);
            // An item with only its main text has one subitem, so the phrase column is added;
            // otherwise it is overwritten.
            if (EditedListItem.SubItems.Count<2)
            {
                EditedListItem.SubItems.Add(t);
            }
            else
            {
                EditedListItem.SubItems[1].Text = t;
            }

            ((MainForm) Owner).SaveXMLDoc();
        }

        private void lnkMacroHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(
                  "You can use macros in your phrase:\r\n" +
                  "\t\t\t\t\r\n" +
                  "{#crlf#} - new line\r\n" +
                  "%| - position cursor here once snippet is pasted\r\n" +
                  "\r\n" +
                  "%> - RIGHT key\r\n" +
                  "%< - LEFT key\r\n" +
                  "%^ - UP key\r\n" +
                  "%v - (letter v) DOWN key\r\n" +
                  "%t - TAB key\r\n" +
                  "\r\n" +
                  "(the above are useful for form filling - to navigate between fields, for example \"login%tpassword\")\r\n" +
                  "\r\n" +
                  "%Y - Year, 4 digits (2011)\r\n" +
                  "%B - Month, long name (January)\r\n" +
                  "%m - Month, 2 digits (01-12)\r\n" +
                  "%A - Day, long name (Monday)\r\n" +
                  "%d - Day, 2 digits (01-31)\r\n" +
                  "%1H - Hour, 24-hour clock, 1-2 digits (0-23)\r\n" +
                  "%1I - Hour, 12-hour clock, 1-2 digits (0-12)*\r\n" +
                  "%M - Minute, 2 digits (00-59)\r\n" +
                  "%S - Second, 2 digits (00-59)\r\n" +
                  "\r\n" +
                  "%date% - current date\r\n" +
                  "%juliandate% - Julian date (like \"2011.293\")\r\n" +
                  "%time% - current time\r\n" +
                  "%clipboard - insert text from clipboard\r\n" +
                  "\r\n" +
                  "Find more info in the HELP SECTION!!!", 
"Help", 
MessageBoxButtons.OK, 
MessageBoxIcon.Question);
        }

        private void rbPlainText_CheckedChanged(object sender, EventArgs e)
        {
            SwitchRichText();
        }

        /// <summary>
        /// Going from formatted to plain drops all formatting. The RichTextBox reports line breaks
        /// as "\n", so they are widened to "\r\n" for the TextBox.
        /// </summary>
        private void SwitchRichText()
        {
            tbPhrase.Visible = rbPlainText.Checked;
            richPhrase.Visible = !rbPlainText.Checked;
            if (rbPlainText.Checked)
            {
                tbPhrase.Text = richPhrase.Text.Replace("\n","\r\n");
            }
            else
            {
                richPhrase.Text = tbPhrase.Text;
            }
        }

        /// <summary>
        /// Modifiers must equal Control exactly, so Ctrl+Shift+B is not handled.
        /// </summary>
        private void richPhrase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                if (e.KeyCode == Keys.B)
                {
                    // SelectionFont is null when the selection mixes fonts; the control font is
                    // then used, so a partly bold selection becomes fully bold.
                    var f = richPhrase.SelectionFont ?? richPhrase.Font;
                    if (!f.Bold) richPhrase.SelectionFont =
                                                new Font(f, f.Style | FontStyle.Bold);
                    else richPhrase.SelectionFont = new Font(f, f.Style & ~FontStyle.Bold);
                    // This stops the keystroke from reaching the box as input after the style is
                    // toggled.
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.I)
                {
                    var f = richPhrase.SelectionFont ?? richPhrase.Font;
                    if (!f.Italic) richPhrase.SelectionFont =
                                               new Font(f, f.Style | FontStyle.Italic);
                    else richPhrase.SelectionFont = new Font(f, f.Style & ~FontStyle.Italic);
                    e.SuppressKeyPress = true;
                }
                else if (e.KeyCode == Keys.U)
                {
                    var f = richPhrase.SelectionFont ?? richPhrase.Font;
                    if (!f.Underline) richPhrase.SelectionFont =
                                                  new Font(f, f.Style | FontStyle.Underline);
                    else richPhrase.SelectionFont = new Font(f, f.Style & ~FontStyle.Underline);
                    e.SuppressKeyPress = true;
                }
            }
        }
    }
}
