/*
 * Drop-down list whose item positions map straight onto EImageSizeMode values, so item N must
 * stand for enum value N.
 */
using System.Windows.Forms;
using Bririrex.Data;

namespace SellaTra
{
    public class ImageHtmlSizeModeComboBox : ComboBox
    {
        EImageSizeMode m_sizeModeValue = EImageSizeMode.Tile;

        public ImageHtmlSizeModeComboBox()
            : base()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // With no items yet, setting SelectedIndex throws and is swallowed, so only the stored
            // Tile value remains.
            this.SizeModeValue = EImageSizeMode.Tile;
        }

        public EImageSizeMode SizeModeValue
        {
            // The user's choice is the selected index; with nothing selected the stored value stands.
            get { return this.SelectedIndex < 0 ? m_sizeModeValue : (EImageSizeMode)this.SelectedIndex; }
            set
            {
                // The value is stored first so that the getter can return it while nothing is
                // selected.
                m_sizeModeValue = value;
                try
                {
                    this.SelectedIndex = (int)value;
                }
                catch { }
            }
        }
    }
}
