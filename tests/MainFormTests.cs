/*
 * xUnit tests that open MainForm the way Program does and drive its controls. They set controls
 * directly or raise their protected On* methods by reflection, then check the shared NotedData,
 * the grid, the panel and Settings.Default. Start deletes a settings folder owned by this process
 * and reloads the settings, so each test begins from the defaults. The static constructor points
 * Mono's settings at that folder before any test runs. The helpers convert picture coordinates to
 * panel client coordinates for drags, type text into grid cells, and list note names in list
 * order.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Bririrex.Data;
using SellaTra.Properties;
using Xunit;

namespace SellaTra.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The process ID in the folder name keeps concurrent test runs from sharing saved
        /// settings.
        /// </summary>
        static readonly string s_settingsFolder = Path.Combine(Path.GetTempPath(), "SellaTra.Tests." + Process.GetCurrentProcess().Id);

        /// <summary>
        /// A static constructor runs before the first use of this class, and so before any test
        /// touches Settings.Default.
        /// </summary>
        static MainFormTests()
        {
            // Mono keeps user settings under XDG_DATA_HOME: the tests keep theirs apart.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", s_settingsFolder);
        }

        /// <summary>
        /// Opens the main window on a green 400×300 picture with the given notes, as Program does,
        /// as on a first start: no settings saved yet.
        /// </summary>
        internal static MainForm Start(params Note[] notes)
        {
            if (Directory.Exists(s_settingsFolder))
            {
                Directory.Delete(s_settingsFolder, true);
            }
            // Reload discards the values already in memory, so settings saved by an earlier test's
            // Close are not seen.
            Settings.Default.Reload();
            var image = new Bitmap(400, 300);
            using (var g = Graphics.FromImage(image))
            {
                // The size mode test looks for this Lime colour away from the marker.
                g.Clear(Color.Lime);
            }
            var form = new MainForm(image);
            form.m_data.Notes.AddRange(notes);
            // The constructor filled the grid while the notes list was empty, so the grid is
            // filled again now that it holds the notes.
            form.m_gridView.UpdateView();
            // The form is shown so that a later Close goes through FormClosed and saves the
            // settings, which PickedHtmlImageSizeModeReachesTheSetting and
            // OptionsAreKeptAcrossStarts rely on.
            form.Show();
            return form;
        }

        internal static DataGridView Grid(MainForm form)
        {
            // Takes the view's first child control as its DataGridView; the cast throws if that
            // child is anything else.
            return (DataGridView)form.m_gridView.Controls[0];
        }

        /// <summary>
        /// Raises a control's protected On* method, as a user's mouse or key would.
        /// </summary>
        internal static void Raise(object control, string method, EventArgs e)
        {
            // Looks up a non-public instance method with one parameter of exactly e's runtime
            // type, such as OnKeyDown(KeyEventArgs). If no such method exists, GetMethod returns
            // null and the Invoke call throws NullReferenceException.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>
        /// from and to are picture coordinates; each one is converted to client coordinates as a
        /// mouse would report it.
        /// </summary>
        internal static void Drag(MainForm form, Point from, Point to)
        {
            var panel = form.m_imagePanel;
            Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, panel.LocalToClientX(from.X), panel.LocalToClientY(from.Y), 0));
            // A single move goes straight to the end point, with no steps in between.
            Raise(panel, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, panel.LocalToClientX(to.X), panel.LocalToClientY(to.Y), 0));
            Raise(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, panel.LocalToClientX(to.X), panel.LocalToClientY(to.Y), 0));
        }

        static void Type(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // Opens the editor with its text selected, so the assignment below replaces the whole
            // cell text.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // Marks the cell as changed, so that a later EndEdit parses and validates the typed
            // text.
            grid.NotifyCurrentCellDirty(true);
        }

        static string[] Names(MainForm form)
        {
            // Gives names in list order, not grid row order, so the sorting tests can tell row
            // order and list order apart.
            return form.m_data.Notes.ConvertAll(note => note.Name).ToArray();
        }

        [Fact]
        public void StartShowsThePictureAndTheNotesOnOneNotedData()
        {
            var form = Start(new Note { Name = "a" });

            Assert.Same(form.m_data, form.m_imagePanel.Data);
            Assert.Same(form.m_data, form.m_gridView.Data);
            Assert.Equal(new Size(400, 300), form.m_data.Image.Size);
            Assert.Equal("a", Grid(form).Rows[0].Cells[0].Value);
            Assert.Equal(Settings.Default.NoteItemBackgroundColor.ToArgb(), form.m_imagePanel.NoteItemBackgroundColor.ToArgb());
            form.Close();
        }

        /// <summary>
        /// Runs once for each PictureBoxSizeMode value the combo box offers.
        /// </summary>
        [Theory]
        [InlineData(PictureBoxSizeMode.Normal)]
        [InlineData(PictureBoxSizeMode.AutoSize)]
        [InlineData(PictureBoxSizeMode.StretchImage)]
        [InlineData(PictureBoxSizeMode.CenterImage)]
        [InlineData(PictureBoxSizeMode.Zoom)]
        public void EachSizeModeDrawsThePictureWithTheMarkerOnItsNote(PictureBoxSizeMode mode)
        {
            var form = Start(new Note { Position = new Point(200, 150) });
            form.m_sizeModeComboBox.SelectedIndex = (int)mode;
            var panel = form.m_imagePanel;
            var shot = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));

            // A marker's corner, clear of its number, and a spot of the picture away from it.
            var corner = shot.GetPixel(panel.LocalToClientX(200) - panel.NoteItemWidth / 2 + 2, panel.LocalToClientY(150) - panel.NoteItemHeight / 2 + 2);
            // The pixel checked sits 2 px inside the top-left corner of the marker centred on
            // (200,150). Picture point (100,75) is expected to stay Lime in every mode.
            Assert.Equal(panel.NoteItemBackgroundColor.ToArgb(), corner.ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(panel.LocalToClientX(100), panel.LocalToClientY(75)).ToArgb());
            form.Close();
        }

        [Fact]
        public void DraggingAMarkerMovesItsNoteInTheGrid()
        {
            var form = Start(new Note { Position = new Point(50, 50) });

            Drag(form, new Point(50, 50), new Point(123, 87));

            Assert.Equal(new Point(123, 87), form.m_data.Notes[0].Position);
            // Grid columns 2 and 3 hold X and Y as text.
            Assert.Equal("123", Grid(form).Rows[0].Cells[2].Value);
            Assert.Equal("87", Grid(form).Rows[0].Cells[3].Value);
            form.Close();
        }

        [Fact]
        public void EditingACellChangesTheNoteAndRepaintsThePanel()
        {
            // Sorting ascending by name puts "a", which is Notes[1], in row 0.
            var form = Start(new Note { Name = "b" }, new Note { Name = "a", Position = new Point(10, 20) });
            var grid = Grid(form);
            int paints = 0;
            // Handles pending paints from showing the form before the counter is attached, so only
            // later repaints are counted.
            Application.DoEvents();
            form.m_imagePanel.Paint += (s, e) => paints++;
            // Sorted by name, as a click on the header does: row 0 holds the second note.
            grid.Sort(grid.Columns[0], ListSortDirection.Ascending);

            Type(grid, 0, 2, "120");
            Assert.True(grid.EndEdit());
            Application.DoEvents();
            // Only the edited note changes. Sorting reorders rows but leaves the list as b, a.
            Assert.Equal(new Point(120, 20), form.m_data.Notes[1].Position);
            Assert.Equal(new[] { "b", "a" }, Names(form));
            Assert.True(paints > 0);

            // X that is not an integer keeps the editor open and the note where it was.
            Type(grid, 0, 2, "abc");
            // EndEdit returns false when the grid refuses the text.
            Assert.False(grid.EndEdit());
            Assert.True(grid.IsCurrentCellInEditMode);
            Assert.Equal(new Point(120, 20), form.m_data.Notes[1].Position);
            // Drops the refused edit before closing.
            grid.CancelEdit();
            form.Close();
        }

        [Fact]
        public void TypingIntoTheLastRowAddsANote()
        {
            var form = Start(new Note { Name = "a" });
            var grid = Grid(form);

            // With one note, row 1 is the grid's new-row line; typing into it appends Notes[1],
            // ties it to the row through Tag, and moves the new row down to row 2.
            Type(grid, 1, 0, "b");
            grid.EndEdit();

            Assert.Equal(new[] { "a", "b" }, Names(form));
            Assert.Same(form.m_data.Notes[1], grid.Rows[1].Tag);
            Assert.True(grid.Rows[2].IsNewRow);
            form.Close();
        }

        [Fact]
        public void InsertAndDeleteOnASelectedRowChangeTheNotes()
        {
            var form = Start(new Note { Name = "a" }, new Note { Name = "b" }, new Note { Name = "c" });
            var grid = Grid(form);

            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // Insert places a blank note, whose Name is null, at the selected row's index, so "b"
            // moves to Notes[2] and row 2.
            Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Insert));
            Assert.Equal(new[] { "a", null, "b", "c" }, Names(form));
            Assert.Same(form.m_data.Notes[2], grid.Rows[2].Tag);

            grid.ClearSelection();
            grid.Rows[2].Selected = true;
            Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal(new[] { "a", null, "c" }, Names(form));
            // Three notes plus the new-row line.
            Assert.Equal(4, grid.Rows.Count);
            Assert.Same(form.m_data.Notes[2], grid.Rows[2].Tag);

            // Sorted by name, row 0 holds "c": the blank note goes in above it.
            grid.Sort(grid.Columns[0], ListSortDirection.Descending);
            grid.ClearSelection();
            grid.Rows[0].Selected = true;
            Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Insert));
            // The descending sort gives "c", "a", then the blank note. Row 0 is "c", at list index
            // 2, so the new note goes in at index 2.
            Assert.Equal(new[] { "a", null, null, "c" }, Names(form));
            form.Close();
        }

        [Fact]
        public void ColourBoxesRepaintTheMarkers()
        {
            var form = Start();

            // Setting Text raises TextChanged, which applies the parsed colour to the panel at
            // once.
            form.m_backgroundColorTextBox.Text = "#112233";
            form.m_foregroundColorTextBox.Text = "Red";

            Assert.Equal(Color.FromArgb(0x11, 0x22, 0x33).ToArgb(), form.m_imagePanel.NoteItemBackgroundColor.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), form.m_imagePanel.NoteItemForegroundColor.ToArgb());
            form.Close();
        }

        [Fact]
        public void FontDialogApplyChangesTheBoxAndTheMarkerFont()
        {
            var form = Start();
            // Reads the box's private FontDialog to check that it offers Apply and to raise Apply
            // on it.
            var dialog = (FontDialog)typeof(FontTextBox).GetField("m_fontDialog", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(form.m_fontTextBox);
            Assert.True(dialog.ShowApply);

            dialog.Font = new Font(FontFamily.GenericSansSerif, 14);
            Raise(dialog, "OnApply", EventArgs.Empty);

            Assert.Equal(FontFamily.GenericSansSerif.Name + ", 14pt", form.m_fontTextBox.Text);
            // The panel's Font is the marker font, set through ApplyOptions.
            Assert.Equal(14, form.m_imagePanel.Font.SizeInPoints);
            form.Close();
        }

        [Fact]
        public void MarkerSizeAndSnapToGridFollowTheirControls()
        {
            var form = Start(new Note { Position = new Point(50, 50) });

            form.m_noteItemWidthUpDown.IntValue = 30;
            form.m_gridWidthUpDown.IntValue = 10;
            form.m_gridHeightUpDown.IntValue = 10;
            form.m_snapToGridCheckBox.Checked = true;
            Drag(form, new Point(50, 50), new Point(123, 87));

            Assert.Equal(30, form.m_imagePanel.NoteItemWidth);
            // With a 10 by 10 grid, the drop point (123,87) lands on (120,80), the grid lines at
            // or below it.
            Assert.Equal(new Point(120, 80), form.m_data.Notes[0].Position);

            // A grid of no height snaps nothing.
            form.m_imagePanel.GridHeight = 0;
            Drag(form, new Point(120, 80), new Point(133, 97));
            Assert.Equal(new Point(133, 97), form.m_data.Notes[0].Position);
            form.Close();
        }

        [Fact]
        public void PickedHtmlImageSizeModeReachesTheSetting()
        {
            var form = Start();
            // Percent is expected on a first start, as the default setting.
            Assert.Equal(EImageSizeMode.Percent, form.m_imageSizeModeComboBox.SizeModeValue);

            // The items Tile and Percent are listed in enum order, so an index is a value.
            form.m_imageSizeModeComboBox.SelectedIndex = (int)EImageSizeMode.Tile;
            Assert.Equal(EImageSizeMode.Tile, form.m_imageSizeModeComboBox.SizeModeValue);
            form.Close();
            Assert.Equal(EImageSizeMode.Tile, Settings.Default.ImageSizeMode);
        }

        [Fact]
        public void OptionsAreKeptAcrossStarts()
        {
            // First start: the defaults; closing with no change keeps them, colours included.
            Start().Close();
            // Reloads the defaults that the first Close just saved.
            Settings.Default.Reload();
            var form = new MainForm(null);
            Assert.Equal(Color.White.ToArgb(), form.m_foregroundColorTextBox.TargetColor.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), form.m_imagePanel.NoteItemBackgroundColor.ToArgb());

            form.m_noteItemHeightUpDown.IntValue = 30;
            form.m_sizeModeComboBox.SelectedIndex = (int)PictureBoxSizeMode.Zoom;
            // Three numbers are read as red, green and blue.
            form.m_backgroundColorTextBox.Text = "78,240,31";
            form.Show();
            // Closing a shown form runs StoreOptions and Save.
            form.Close();
            Settings.Default.Reload();

            form = new MainForm(null);
            Assert.Equal(30, form.m_imagePanel.NoteItemHeight);
            Assert.Equal(PictureBoxSizeMode.Zoom, form.m_imagePanel.SizeMode);
            Assert.Equal(Color.FromArgb(78, 240, 31).ToArgb(), form.m_imagePanel.NoteItemBackgroundColor.ToArgb());
            // The foreground colour was never touched in the second run, yet it is saved as White,
            // because StoreOptions assigns every option.
            Assert.Equal(Color.White.ToArgb(), form.m_imagePanel.NoteItemForegroundColor.ToArgb());
            form.Dispose();
        }
    }
}
