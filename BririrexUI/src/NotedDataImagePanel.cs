/*
 * Draws a NotedData's image with each note as a small numbered square on top, and lets the user
 * drag notes to new positions with the mouse. Note positions are in image pixels ("local"), while
 * painting and mouse events use control pixels ("client"). The paired conversion methods map
 * between the two according to SizeMode, following the PictureBox size modes. OnPaint and
 * hit-testing both place notes through GetNoteRectangle, and a drag runs from MouseDown, which
 * stores the note in m_grabbedNote, through MouseMove, which rewrites its position, to MouseUp or
 * MouseLeave. Assigning Data does not repaint the panel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Bririrex.Data;

namespace Bririrex.UI
{
    /// <summary>
    /// メモを画像の上に表示するパネル コンポーネント。
    /// </summary>
    public class NotedDataImagePanel : UserControl
    {
        /// <summary>
        /// NotedDataImagePanel コンポーネントを初期化します。
        /// </summary>
        public NotedDataImagePanel()
        {
            // Defaults: 20 × 20 white-on-red squares, an unscaled scrolling image, snapping off,
            // and an 8 × 8 grid for when snapping is turned on.
            InitializeComponent();

            NoteItemWidth = 20;
            NoteItemHeight = 20;
            NoteItemForegroundColor = Color.White;
            NoteItemBackgroundColor = Color.Red;
            SizeMode = PictureBoxSizeMode.Normal;
            SnapToGrid = false;
            GridWidth = 8;
            GridHeight = 8;
        }

        /// <summary>
        /// 表示するデータを取得または設定します。
        /// </summary>
        public NotedData Data { get; set; }

        /// <summary>
        /// NoteItem の幅を取得または設定します。
        /// </summary>
        public int NoteItemWidth { get; set; }

        /// <summary>
        /// NoteItem の高さを取得または設定します。
        /// </summary>
        public int NoteItemHeight { get; set; }

        /// <summary>
        /// NoteItem の描画に使う文字色を取得または設定します。
        /// </summary>
        public Color NoteItemForegroundColor { get; set; }

        /// <summary>
        /// NoteItem の描画に使う背景色を取得または設定します。
        /// </summary>
        public Color NoteItemBackgroundColor { get; set; }

        /// <summary>
        /// 表示モードを取得または設定します。
        /// </summary>
        public PictureBoxSizeMode SizeMode { get; set; }

        /// <summary>
        /// グリッドにスナップさせるかどうかを取得または設定します。
        /// </summary>
        public bool SnapToGrid { get; set; }

        /// <summary>
        /// グリッドの幅を取得または設定します。
        /// </summary>
        public int GridWidth { get; set; }

        /// <summary>
        /// グリッドの高さを取得または設定します。
        /// </summary>
        public int GridHeight { get; set; }

        /// <summary>
        /// UserControlの内容に変化があったときに発生するイベント。
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// クライアントのＸ位置をローカルのＸ位置にします。
        /// </summary>
        /// <param name="clientX">クライアントのＸ位置</param>
        /// <returns>ローカルのＸ位置</returns>
        public int ClientToLocalX(int clientX)
        {
            // Without an image, positions pass through unchanged, so notes are placed and dragged
            // in control pixels.
            if (Data == null || Data.Image == null)
            {
                return clientX;
            }
            switch (SizeMode)
            {
                // The product is formed before the integer division, so ratios below 1 are not
                // lost. Example: a 200-pixel-wide image in a 400-pixel control maps client 100 to
                // local 50.
                case PictureBoxSizeMode.StretchImage:
                    return clientX * Data.Image.Width / Width;

                // Subtracts the left margin of the centered image, e.g. control 400, image 200:
                // the margin is 100, so client 150 becomes local 50. The margin is negative when
                // the image is wider than the control.
                case PictureBoxSizeMode.CenterImage:
                    return clientX - (Width - Data.Image.Width) / 2;

                case PictureBoxSizeMode.Zoom:
                    // rev is true when the control is at least as wide, relative to its height, as
                    // the image. Height then sets the scale and the image is centered
                    // horizontally, so the offset from the control's center is scaled by image
                    // height over control height and added to the image's center. Example: control
                    // 400 × 200, image 100 × 100, client 200 gives 0 × 100 / 200 + 50 = 50.
                    // Otherwise width sets the scale and the image starts at the left edge.
                    bool rev = Width * Data.Image.Height >= Height * Data.Image.Width;
                    return rev ? (clientX - Width / 2) * Data.Image.Height / Height + Data.Image.Width / 2 : clientX * Data.Image.Width / Width;

                // 以下、PictureBoxSizeMode.Normal 及び PictureBoxSizeMode.AutoSize

                default:
                    // AutoScrollPosition is zero or negative once scrolled, so subtracting it adds
                    // the scroll offset, e.g. scrolled 30 pixels right, client 10 becomes local
                    // 40.
                    return clientX - AutoScrollPosition.X;
            }
        }

        /// <summary>
        /// クライアントのＹ位置をローカルのＹ位置にします。
        /// </summary>
        /// <param name="clientY">クライアントのＹ位置</param>
        /// <returns>ローカルのＹ位置</returns>
        public int ClientToLocalY(int clientY)
        {
            if (Data == null || Data.Image == null)
            {
                return clientY;
            }
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return clientY * Data.Image.Height / Height;

                case PictureBoxSizeMode.CenterImage:
                    return clientY - (Height - Data.Image.Height) / 2;

                case PictureBoxSizeMode.Zoom:
                    // The test uses a strict > where ClientToLocalX uses >=, so with equal aspect
                    // ratios the X and Y axes take opposite branches. Both branches then use the
                    // same scale and differ only by integer rounding. When height sets the scale
                    // the image starts at the top; otherwise it is centered vertically.
                    bool rev = Width * Data.Image.Height > Height * Data.Image.Width;
                    return rev ? clientY * Data.Image.Height / Height : (clientY - Height / 2) * Data.Image.Width / Width + Data.Image.Height / 2;

                // 以下、PictureBoxSizeMode.Normal 及び PictureBoxSizeMode.AutoSize

                default:
                    return clientY - AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// クライアントのＷ位置をローカルのＷ位置にします。
        /// </summary>
        /// <param name="clientWidth">クライアントのＷ位置</param>
        /// <returns>ローカルのＷ位置</returns>
        public int ClientToLocalWidth(int clientWidth)
        {
            // The difference of two converted points cancels the offset terms and leaves only the
            // scale. In CenterImage a length is unchanged; in StretchImage with a 200-pixel image
            // in a 400-pixel control, a 100-pixel span becomes 50.
            return ClientToLocalX(clientWidth) - ClientToLocalX(0);
        }

        /// <summary>
        /// クライアントのＨ位置をローカルのＨ位置にします。
        /// </summary>
        /// <param name="clientHeight">クライアントのＨ位置</param>
        /// <returns>ローカルのＨ位置</returns>
        public int ClientToLocalHeight(int clientHeight)
        {
            // Same cancellation as ClientToLocalWidth, on the vertical axis.
            return ClientToLocalY(clientHeight) - ClientToLocalY(0);
        }

        /// <summary>
        /// ローカルのＸ位置をクライアントのＸ位置にします。
        /// </summary>
        /// <param name="localX">ローカルのＸ位置</param>
        /// <returns>クライアントのＸ位置</returns>
        public int LocalToClientX(int localX)
        {
            // Reverses ClientToLocalX mode by mode and is used for painting, e.g. StretchImage
            // with a 200-pixel image in a 400-pixel control maps local 50 to client 100. A round
            // trip can lose a pixel to integer division.
            if (Data == null || Data.Image == null)
            {
                return localX;
            }
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return localX * Width / Data.Image.Width;

                case PictureBoxSizeMode.CenterImage:
                    return localX + (Width - Data.Image.Width) / 2;

                case PictureBoxSizeMode.Zoom:
                    bool rev = Width * Data.Image.Height >= Height * Data.Image.Width;
                    // Uses the same branch test as ClientToLocalX, so the two directions agree on
                    // which dimension sets the scale. Example: control 400 × 200, image 100 × 100,
                    // local 50 gives 0 × 200 / 100 + 200 = 200.
                    return rev ? (localX - Data.Image.Width / 2) * Height / Data.Image.Height + Width / 2 : localX * Width / Data.Image.Width;

                // 以下、PictureBoxSizeMode.Normal 及び PictureBoxSizeMode.AutoSize

                default:
                    // Adding the non-positive scroll position shifts content left as the view
                    // scrolls right.
                    return localX + AutoScrollPosition.X;
            }
        }

        /// <summary>
        /// ローカルのＹ位置をクライアントのＹ位置にします。
        /// </summary>
        /// <param name="localY">ローカルのＹ位置</param>
        /// <returns>クライアントのＹ位置</returns>
        public int LocalToClientY(int localY)
        {
            if (Data == null || Data.Image == null)
            {
                return localY;
            }
            switch (SizeMode)
            {
                case PictureBoxSizeMode.StretchImage:
                    return localY * Height / Data.Image.Height;

                case PictureBoxSizeMode.CenterImage:
                    return localY + (Height - Data.Image.Height) / 2;

                case PictureBoxSizeMode.Zoom:
                    // Uses the strict > of ClientToLocalY, so the two vertical directions take the
                    // same branch.
                    bool rev = Width * Data.Image.Height > Height * Data.Image.Width;
                    return rev ? localY * Height / Data.Image.Height : (localY - Data.Image.Height / 2) * Width / Data.Image.Width + Height / 2;

                // 以下、PictureBoxSizeMode.Normal 及び PictureBoxSizeMode.AutoSize

                default:
                    return localY + AutoScrollPosition.Y;
            }
        }

        /// <summary>
        /// ローカルのＷ位置をクライアントのＷ位置にします。
        /// </summary>
        /// <param name="localWidth">ローカルのＷ位置</param>
        /// <returns>クライアントのＷ位置</returns>
        public int LocalToClientWidth(int localWidth)
        {
            // OnPaint uses this to size the drawn image, e.g. 200 image pixels become 400 in
            // StretchImage on a control twice as wide as the image.
            return LocalToClientX(localWidth) - LocalToClientX(0);
        }

        /// <summary>
        /// ローカルのＨ位置をクライアントのＨ位置にします。
        /// </summary>
        /// <param name="localHeight">ローカルのＨ位置</param>
        /// <returns>クライアントのＨ位置</returns>
        public int LocalToClientHeight(int localHeight)
        {
            return LocalToClientY(localHeight) - LocalToClientY(0);
        }

        /// <summary>
        /// Centers a square of NoteItemWidth × NoteItemHeight client pixels, the same at every
        /// zoom, on the note's converted position. Example: position (50, 50) in Normal mode
        /// without scrolling gives (40, 40, 20, 20). Painting and hit-testing both use it, so a
        /// note is grabbed where it is drawn.
        /// </summary>
        private Rectangle GetNoteRectangle(NotedData data, Note note)
        {
            // 原点位置
            int ox = LocalToClientX(note.Position.X) - NoteItemWidth / 2;
            int oy = LocalToClientY(note.Position.Y) - NoteItemHeight / 2;
            return new Rectangle(ox, oy, NoteItemWidth, NoteItemHeight);
        }

        /// <summary>
        /// DataChanged イベントを発生させます。
        /// </summary>
        protected virtual void OnDataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        #region オーバーライド

        #region 描画

        /// <summary>
        /// System.Windows.Forms.Control.Paint イベントを発生させます。
        /// </summary>
        /// <param name="e">描画のイベント データを格納している System.Windows.Forms.PaintEventArgs。</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // AutoScrollMinSize is recomputed on every paint from the current Data, image and
            // SizeMode.
            base.OnPaint(e);
            if (Data == null)
            {
                // A minimum scroll size equal to the control's own size needs no scrollbars.
                AutoScrollMinSize = this.Size;
                return;
            }
            if (Data.Image == null)
            {
                AutoScrollMinSize = this.Size;
            }
            else
            {
                switch (SizeMode)
                {
                    case PictureBoxSizeMode.Normal:
                        // Normal draws the image 1:1 offset by the scroll position, so a scroll
                        // range the size of the image lets every part of it be reached.
                        AutoScrollMinSize = Data.Image.Size;
                        break;
                    case PictureBoxSizeMode.AutoSize:
                        // AutoSize also resizes the control itself to the image size.
                        AutoScrollMinSize = Size = Data.Image.Size;
                        break;
                    default:
                        // The other modes map the image relative to the control's size and do not
                        // scroll.
                        AutoScrollMinSize = this.Size;
                        break;
                }
                // The image's origin and size go through the same conversions as the notes, so
                // notes stay on the same image pixels in every mode.
                e.Graphics.DrawImage(Data.Image,
                    LocalToClientX(0),
                    LocalToClientY(0),
                    LocalToClientWidth(Data.Image.Width),
                    LocalToClientHeight(Data.Image.Height));
            }
            // Brushes are created for each paint and disposed by the using blocks.
            using (Brush foreBrush = new SolidBrush(NoteItemForegroundColor))
            using (Brush backBrush = new SolidBrush(NoteItemBackgroundColor))
            {
                int index = 0;
                // Notes are drawn in list order, so later squares cover earlier ones. Each shows
                // its 1-based list position, which matches the grid's row numbers while its rows
                // stay in list order.
                foreach (var note in Data.Notes)
                {
                    index++;
                    Rectangle rect = GetNoteRectangle(Data, note);
                    e.Graphics.FillRectangle(backBrush, rect);
                    string strIndex = index.ToString();
                    // The measured text size centers the number in the square, e.g. text 14 pixels
                    // wide in a 20-pixel square starts 3 pixels in.
                    SizeF size = e.Graphics.MeasureString(strIndex, this.Font);
                    float x = rect.Left + (rect.Width - size.Width) / 2;
                    float y = rect.Top + (rect.Height - size.Height) / 2;
                    e.Graphics.DrawString(strIndex, this.Font, foreBrush, x, y);
                }
            }
        }

        #endregion

        #endregion

        #region マウス アクション

        /// <summary>
        /// Any mouse button starts a drag. The first note in list order whose square contains the
        /// pointer is kept, and a press outside every square grabs nothing.
        /// </summary>
        private void NotedDataImagePanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (Data == null)
            {
                return;
            }
            foreach (var note in Data.Notes)
            {
                if (GetNoteRectangle(Data, note).Contains(e.Location))
                {
                    m_grabbedNote = note;
                    break;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Leaving the control ends the drag, so moves after the pointer comes back do nothing
        /// until the next press.
        /// </summary>
        private void NotedDataImagePanel_MouseLeave(object sender, EventArgs e)
        {
            m_grabbedNote = null;
            Invalidate();
        }

        /// <summary>
        /// Places the grabbed note's center at the pointer; the offset between the press point and
        /// the note's center is not kept.
        /// </summary>
        private void NotedDataImagePanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_grabbedNote == null)
            {
                return;
            }
            int x = ClientToLocalX(e.X);
            int y = ClientToLocalY(e.Y);
            // Snapping truncates toward zero to a multiple of the grid size, e.g. x = 13 with
            // GridWidth 8 becomes 8 and x = -3 becomes 0. The zero checks avoid a division by
            // zero.
            if (SnapToGrid && GridWidth != 0 && GridHeight != 0)
            {
                x = x / GridWidth * GridWidth;
                y = y / GridHeight * GridHeight;
            }
            m_grabbedNote.Position = new Point(x, y);
            // DataChanged fires on every move during a drag, not once at release.
            OnDataChanged();
            Invalidate();
        }

        private void NotedDataImagePanel_MouseUp(object sender, MouseEventArgs e)
        {
            m_grabbedNote = null;
            Invalidate();
        }

        #endregion


        /// <summary>
        /// The note being dragged, or null when no drag is active; only MouseDown sets it, and
        /// MouseUp and MouseLeave clear it.
        /// </summary>
        private Note m_grabbedNote;
        #region コンポーネントデザイナで生成されたコード

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only runs the base disposal.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false です。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NotedDataImagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "NotedDataImagePanel";
            this.MouseLeave += new System.EventHandler(this.NotedDataImagePanel_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NotedDataImagePanel_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NotedDataImagePanel_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.NotedDataImagePanel_MouseUp);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
