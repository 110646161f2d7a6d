/*
 * Checks the note grid and the note image panel against NotedData built in memory. The grid test
 * fills five notes, removes three and calls UpdateView after each change, so the same DataGridView
 * object must pick up both changes. The panel tests run each conversion between client and image
 * coordinates both ways in stretch, centre and zoom modes, then through the scroll offset in
 * normal mode.
 */
using System.Drawing;
using System.Windows.Forms;
using Bririrex.Data;
using Bririrex.UI;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SellaTra.Tests
{
    public class NoteControlsTests
    {
        [Fact]
        public void UpdateViewFillsOneRowPerNoteAndTrimsRemovedOnes()
        {
            var data = new NotedData();
            for (int i = 0; i < 5; i++)
            {
                data.Notes.Add(new Note { Name = "n" + i, Position = new Point(i, 2 * i) });
            }
            var view = new NotedDataGridView { Data = data };
            // The grid is taken as the view's first child control, so the test depends on it being
            // added first.
            var grid = (DataGridView)view.Controls[0];

            view.UpdateView();
            Assert.Equal(6, grid.Rows.Count); // five notes and the new-row placeholder
            // Each row's Tag holds the very Note it shows, checked by reference.
            Assert.Same(data.Notes[4], grid.Rows[4].Tag);
            // Cells read the name, an empty second column, then X and Y as text: note 4 sits at
            // (4, 8).
            Assert.Equal(new object[] { "n4", null, "4", "8" }, CellValues(grid.Rows[4]));

            // Removing notes 1 to 3 leaves n0 and n4, so n4 moves from row 4 to row 1 and the
            // surplus rows must go.
            data.Notes.RemoveRange(1, 3);
            view.UpdateView();
            Assert.Equal(3, grid.Rows.Count);
            Assert.Same(data.Notes[1], grid.Rows[1].Tag);
            Assert.Equal(new object[] { "n4", null, "4", "8" }, CellValues(grid.Rows[1]));
            Assert.True(grid.Rows[2].IsNewRow);
        }

        static object[] CellValues(DataGridViewRow row)
        {
            var values = new object[row.Cells.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = row.Cells[i].Value;
            }
            return values;
        }

        /// <summary>
        /// Stretch scales each axis apart: 400/200 and 300/100 turn (50, 20) into (100, 60). Centre
        /// shifts by half the spare room, (100, 200)/2, so (60, 160) becomes (10, 60). Zoom scales
        /// by the smaller ratio, 2, and centres the other axis, leaving an offset of 100 in both
        /// zoom rows.
        /// </summary>
        [Theory]
        // control size, image size, a client point, the image point it shows
        [InlineData(PictureBoxSizeMode.StretchImage, 200, 100, 400, 300, 50, 20, 100, 60)]
        [InlineData(PictureBoxSizeMode.CenterImage, 300, 300, 200, 100, 60, 160, 10, 60)]
        [InlineData(PictureBoxSizeMode.Zoom, 400, 200, 100, 100, 200, 100, 50, 50)]   // fills the height
        [InlineData(PictureBoxSizeMode.Zoom, 200, 400, 100, 100, 100, 200, 50, 50)]   // fills the width
        public void ClientAndLocalMapEachOtherInEachSizeMode(PictureBoxSizeMode mode,
            int width, int height, int imageWidth, int imageHeight, int clientX, int clientY, int localX, int localY)
        {
            var panel = new NotedDataImagePanel
            {
                Size = new Size(width, height),
                SizeMode = mode,
                Data = new NotedData { Image = new Bitmap(imageWidth, imageHeight) },
            };

            Assert.Equal(localX, panel.ClientToLocalX(clientX));
            Assert.Equal(localY, panel.ClientToLocalY(clientY));
            Assert.Equal(clientX, panel.LocalToClientX(localX));
            Assert.Equal(clientY, panel.LocalToClientY(localY));
            // Converting a size to client units and back must give it unchanged; with these
            // whole-number ratios no rounding creeps in.
            Assert.Equal(imageWidth, panel.ClientToLocalWidth(panel.LocalToClientWidth(imageWidth)));
            Assert.Equal(imageHeight, panel.ClientToLocalHeight(panel.LocalToClientHeight(imageHeight)));
        }

        [Fact]
        public void NormalModeMapsThroughTheScrollOffset()
        {
            var form = new Form { ClientSize = new Size(100, 100) };
            var panel = new NotedDataImagePanel
            {
                Dock = DockStyle.Fill,
                Data = new NotedData { Image = new Bitmap(400, 300) },
                AutoScrollMinSize = new Size(400, 300),
            };
            form.Controls.Add(panel);
            form.Show();
            // The panel fills the 100 by 100 form, smaller than its 400 by 300 scroll size, so it
            // can scroll; AutoScrollPosition is set with positive offsets, which add (30, 20) when
            // mapping client to image.
            panel.AutoScrollPosition = new Point(30, 20);

            Assert.Equal(40, panel.ClientToLocalX(10));
            Assert.Equal(30, panel.ClientToLocalY(10));
            Assert.Equal(10, panel.LocalToClientX(40));
            form.Close();
        }
    }
}
