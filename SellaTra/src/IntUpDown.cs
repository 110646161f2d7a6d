/*
 * Exposes the decimal Value as an int; reading it truncates any fraction toward zero.
 */
using System.Windows.Forms;

namespace SellaTra
{
    public class IntUpDown : NumericUpDown
    {
        public int IntValue
        {
            get { return (int)this.Value; }
            set { this.Value = value; }
        }
    }
}
