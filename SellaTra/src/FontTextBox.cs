/*
 * A read-only text box shows a font's family and point size, and double-clicking it opens a font
 * dialog seeded with the current font. Choosing OK, or pressing Apply while the dialog is open,
 * stores the dialog's font through TargetFont, whose setter also rewrites the shown text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaTra
{
    public class FontTextBox : TextBox
    {
        private FontDialog m_fontDialog;
        private Font m_targetFont;

        public Font TargetFont
        {
            get
            {
                return m_targetFont;
            }

            set
            {
                m_targetFont = value;
                // Shows family and size, e.g. "Arial, 12pt"; a null font clears the text.
                this.Text =
                 m_targetFont == null ? "" :
                String.Format("{0}, {1}pt", m_targetFont.FontFamily.Name, m_targetFont.SizeInPoints);
            }
        }

        public FontTextBox()
            : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_fontDialog = new System.Windows.Forms.FontDialog();
            this.SuspendLayout();

            this.m_fontDialog.ShowApply = true;
            this.m_fontDialog.Apply += new EventHandler(m_fontDialog_Apply);
            this.ReadOnly = true;
            this.DoubleClick += FontTextBox_DoubleClick;

            this.ResumeLayout(false);
        }

        void FontTextBox_DoubleClick(object sender, EventArgs e)
        {
            m_fontDialog.Font = this.TargetFont;
            // Cancelling leaves both the font and its text unchanged.
            if (m_fontDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            this.TargetFont = m_fontDialog.Font;
        }

        /// <summary>
        /// Apply updates the box while the dialog is still open.
        /// </summary>
        void m_fontDialog_Apply(object sender, EventArgs e)
        {
            this.TargetFont = m_fontDialog.Font;
        }
    }
}
