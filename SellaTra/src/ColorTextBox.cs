/*
 * Text box for editing a color as text. Typing a known color name, #rrggbb, 0xrrggbb or "r, g, b"
 * updates TargetColor. Setting TargetColor repaints the box and rewrites the text using
 * ColorTextFormat. The TextChanged handler and the TargetColor setter call each other, and each
 * stops once the parsed text already matches the color. Double-clicking opens a color dialog
 * seeded with the current color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace SellaTra
{
    class ColorTextBox : TextBox
    {
        private ColorDialog m_colorDialog;
        static readonly Regex s_htmlColorRegex = new Regex(@"^#([\da-fA-F]{6})$");
        static readonly Regex s_cColorRegex = new Regex(@"^0x([\da-fA-F]{6})$");
        /// <summary>
        /// Whitespace is allowed after each comma and at the end, but not before a comma; the digit
        /// runs are unbounded, so values above 255 still match here.
        /// </summary>
        static readonly Regex s_commaColorRegex = new Regex(@"^(\d+),\s*(\d+),\s*(\d+)\s*$");
        private Color m_targetColor;

        public Color TargetColor
        {
            get
            {
                return m_targetColor;
            }

            set
            {
                m_targetColor = value;

                this.BackColor = value;
                // Dark colors get white text: (100,100,100) sums to 300, below 384, so the text is
                // white.
                this.ForeColor = (value.R + value.G + value.B) < 128 * 3 ? Color.White : Color.Black;

                // Text is rewritten only when it no longer parses to this exact color, so "Red"
                // typed by the user stays "Red", and the TextChanged round trip ends.
                try
                {
                    Color curColor = GetColorFromText();
                    if (value.A != curColor.A || value.R != curColor.R || value.G != curColor.G || value.B != curColor.B)
                    {
                        this.Text = String.Format(ColorTextFormat, value.A, value.R, value.G, value.B);
                    }
                }
                catch
                {
                    // Unparsable text, such as the empty text at construction, is replaced by the
                    // formatted color.
                    this.Text = String.Format(ColorTextFormat, value.A, value.R, value.G, value.B);
                }
            }
        }

        public String ColorTextFormat { get; set; }

        public ColorTextBox()
            : base()
        {
            InitializeComponent();

            // Only R, G and B are written; alpha is passed as argument 0 but left out of the
            // default format.
            this.ColorTextFormat = "#{1:x2}{2:x2}{3:x2}";
            // Empty text fails to parse here, so this sets the colors and writes "#ffffff".
            this.TargetColor = Color.White;
        }

        private Color GetColorFromText()
        {
            Color retColor = Color.FromName(this.Text);
            if (retColor.IsKnownColor)
                return retColor;

            Match match;
            if ((match = s_htmlColorRegex.Match((this.Text))).Success)//#112233
            {
                // "#112233" parses to 0x112233, and the OR sets alpha to 255, giving 0xff112233.
                return Color.FromArgb((int)UInt32.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber) | unchecked((int)0xff000000));
            }
            else if ((match = s_cColorRegex.Match((this.Text))).Success)//0x112233
            {
                return Color.FromArgb((int)UInt32.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber) | unchecked((int)0xff000000));
            }
            else if ((match = s_commaColorRegex.Match((this.Text))).Success)//78,240,31
            {
                // A component above 255 makes FromArgb throw an ArgumentException, which callers
                // catch.
                return Color.FromArgb(255, Int32.Parse(match.Groups[1].Value), Int32.Parse(match.Groups[2].Value), Int32.Parse(match.Groups[3].Value));
            }
            else
            {
                throw new ArgumentException();
            }
        }

        private void InitializeComponent()
        {
            this.m_colorDialog = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();

            this.TextChanged += ColorTextBox_TextChanged;
            this.MouseDoubleClick += ColorTextBox_MouseDoubleClick;

            this.ResumeLayout(false);
        }

        void ColorTextBox_TextChanged(object sender, EventArgs e)
        {
            // Partial or invalid text while typing is ignored, and the last valid color is kept.
            try
            {
                Color curColor = GetColorFromText();
                if (this.TargetColor.A != curColor.A || this.TargetColor.R != curColor.R || this.TargetColor.G != curColor.G || this.TargetColor.B != curColor.B)
                {
                    this.TargetColor = curColor;
                }
            }
            catch { }
        }

        void ColorTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_colorDialog.Color = this.TargetColor;
            // Cancelling leaves TargetColor unchanged.
            if (m_colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

                this.TargetColor = m_colorDialog.Color;
        }
    }
}
