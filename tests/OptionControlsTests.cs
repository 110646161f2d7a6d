/*
 * Checks how the colour and font text boxes turn text into a colour or font and back. Colour text
 * is read as a name, #RRGGBB, 0xRRGGBB or comma-separated decimal channels; setting a colour
 * rewrites the text and picks a readable text colour.
 */
using System.Drawing;
using Xunit;

namespace SellaTra.Tests
{
    public class OptionControlsTests
    {
        [Theory]
        [InlineData("Red", 255, 0, 0)]
        [InlineData("#112233", 0x11, 0x22, 0x33)]
        [InlineData("0x112233", 0x11, 0x22, 0x33)]
        [InlineData("78,240,31", 78, 240, 31)]
        public void ColorTextBoxTakesEachTextForm(string text, int r, int g, int b)
        {
            var box = new ColorTextBox();
            box.Text = text;
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), box.TargetColor.ToArgb());
            // The text stays as typed and is not rewritten into one form.
            Assert.Equal(text, box.Text);
        }

        [Fact]
        public void ColorTextBoxKeepsTheLastColourForTextThatIsNoColour()
        {
            var box = new ColorTextBox();
            box.Text = "#112233";

            // Text that is no colour, or a channel above 255 as in 300, leaves TargetColor at the
            // last good value.
            box.Text = "nonsense";
            Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33).ToArgb(), box.TargetColor.ToArgb());
            box.Text = "300,0,0";
            Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33).ToArgb(), box.TargetColor.ToArgb());
        }

        [Fact]
        public void ColorTextBoxWritesWhiteOnDarkAndBlackOnLight()
        {
            var box = new ColorTextBox();

            // Grey 100 counts as dark and gets white text, grey 200 as light and gets black.
            box.TargetColor = Color.FromArgb(100, 100, 100);
            Assert.Equal(Color.White, box.ForeColor);
            // Setting a colour writes it back as #RRGGBB hex; 100 is 0x64 in each channel.
            Assert.Equal("#646464", box.Text);
            box.TargetColor = Color.FromArgb(200, 200, 200);
            Assert.Equal(Color.Black, box.ForeColor);
        }

        [Fact]
        public void FontTextBoxShowsFamilyAndSizeOrNothing()
        {
            var box = new FontTextBox();

            box.TargetFont = new Font(FontFamily.GenericSerif, 12);
            // The text is the family name, a comma and the size in points; a null font clears it.
            Assert.Equal(FontFamily.GenericSerif.Name + ", 12pt", box.Text);
            box.TargetFont = null;
            Assert.Equal("", box.Text);
        }
    }
}
