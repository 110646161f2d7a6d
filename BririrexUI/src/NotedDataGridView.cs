/*
 * Shows the notes of a NotedData in a four-column grid (name, description, X, Y) and writes the
 * user's edits back into the same Note objects. UpdateView pushes the list into the rows and
 * stores each Note in its row's Tag. The grid's edit, add, delete, key and paint handlers then
 * find notes through those tags. Every change to the list or to a note ends in DataChanged, and
 * notes created by adding a row or pressing Insert go to BeforeDataAdd handlers first. Assigning
 * Data does not refresh the grid, so UpdateView must be called afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Bririrex.Data;

namespace Bririrex.UI
{
    /// <summary>
    /// メモを表示するDataGridViewコンポーネント。
    /// </summary>
    public class NotedDataGridView : UserControl
    {
        /// <summary>
        /// NotedDataGridView コンポーネントを初期化します。
        /// </summary>
        public NotedDataGridView()
        {
            // InitializeComponent builds the grid and its columns and attaches the handlers below;
            // the grid shows no notes until UpdateView runs.
            InitializeComponent();
        }

        /// <summary>
        /// 表示するデータを取得または設定します。
        /// </summary>
        public NotedData Data { get; set; }

        /// <summary>
        /// データの内容に変化があったときに発生するイベント。
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// 新規のデータを追加する前に発生するイベント。
        /// </summary>
        public event EventHandler<BeforeDataAddEventArgs> BeforeDataAdd;

        /// <summary>
        /// 現在のデータでビューを更新します。
        /// </summary>
        public void UpdateView()
        {
            // The edit handlers below also return early while Data is null, so edits made in this
            // state change no notes.
            if (Data == null)
            {
                // データが無いなら、からっぽにして終わり。
                dataGridView.Rows.Clear();
                return;
            }

            // index walks rows and notes together, so after the loop row i shows Notes[i] and
            // carries it in its Tag.
            int index = 0;
            foreach (var note in Data.Notes)
            {
                // Rows grow four at a time whenever the next row is missing or is the placeholder
                // for a new entry, and the loop at the end removes the rows left unused. Example:
                // five notes and an empty grid add four rows at note 0 and four more at note 4,
                // giving eight rows, of which rows 5 to 7 are then removed.
                if (dataGridView.Rows.Count <= index ||
                    dataGridView.Rows[index].IsNewRow)
                {
                    // 足りなくなったら行を追加する。
                    dataGridView.Rows.Add(4);
                }

                // SetCell skips cells whose text already matches, so reused rows are only
                // overwritten where the note differs.
                SetCell(index, ColumnName, note.Name);
                SetCell(index, ColumnDescription, note.Description);
                SetCell(index, ColumnPositionX, note.Position.X);
                SetCell(index, ColumnPositionY, note.Position.Y);

                // The Tag is reset here even for reused rows, because every handler below finds a
                // row's note only through it.
                dataGridView.Rows[index].Tag = note;
                index++;
            }

            // あまった行を削除する
            while (!dataGridView.Rows[Data.Notes.Count].IsNewRow)
            {
                // Removes rows at position Notes.Count until that position holds the placeholder.
                // Example: three notes, rows 0 to 5 and the placeholder at 6 take three removals.
                dataGridView.Rows.RemoveAt(Data.Notes.Count);
            }
        }
        /// <summary>
        /// Writes the value as text, with null kept as null and anything else passed through
        /// ToString, so X = 12 is stored as "12". Cells therefore hold strings, which the (string)
        /// casts in this class rely on.
        /// </summary>
        private void SetCell(int row, DataGridViewColumn column, object value)
        {
            string valueStr = value == null ? null : value.ToString();
            if ((string)dataGridView.Rows[row].Cells[column.Name].Value != valueStr)
            {
                dataGridView.Rows[row].Cells[column.Name].Value = valueStr;
            }
        }

        /// <summary>
        /// Copies the row's cell texts into the note, assigning each property only when its value
        /// differs.
        /// </summary>
        private void SyncNoteToRow(Note note, DataGridViewRow row)
        {
            if (note.Name != (string)row.Cells[ColumnName.Name].Value)
            {
                note.Name = (string)row.Cells[ColumnName.Name].Value;
            }
            if (note.Description != (string)row.Cells[ColumnDescription.Name].Value)
            {
                note.Description = (string)row.Cells[ColumnDescription.Name].Value;
            }
            // Position is rebuilt only when either cell text differs from the note's coordinate as
            // text. A cell that does not parse, including an empty one, yields 0 because TryParse
            // sets its out value to 0 on failure, e.g. X "" and Y "7" give (0, 7).
            if ((string)row.Cells[ColumnPositionX.Name].Value != note.Position.X.ToString() ||
                (string)row.Cells[ColumnPositionY.Name].Value != note.Position.Y.ToString())
            {
                int x = 0, y = 0;
                int.TryParse((string)row.Cells[ColumnPositionX.Name].Value, out x);
                int.TryParse((string)row.Cells[ColumnPositionY.Name].Value, out y);
                var position = new Point(x, y);
                if (note.Position != position)
                {
                    note.Position = position;
                }
            }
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

        /// <summary>
        /// BeforeDataAdd イベントを発生させます。
        /// </summary>
        /// <param name="note">新規のデータ</param>
        protected virtual void OnBeforeDataAdd(Note note)
        {
            // Handlers run synchronously before the caller inserts the note into Data.Notes, so
            // they can still change its properties.
            if (BeforeDataAdd != null)
            {
                BeforeDataAdd(this, new BeforeDataAddEventArgs(note));
            }
        }

        #region イベントハンドラ

        /// <summary>
        /// Runs after a cell edit is committed. A row with no Tag has no note yet, so one is
        /// created and inserted into Data.Notes at the row's index before the cells are copied into
        /// it.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (Data == null)
            {
                return;
            }
            var row = dataGridView.Rows[e.RowIndex];
            if (row.IsNewRow)
            {
                return;
            }
            if (row.Tag == null)
            {
                var note = new Note();
                row.Tag = note;
                Data.Notes.Insert(e.RowIndex, note);
            }
            // Reads the note through the row's Tag, which still holds after the user sorts the rows.
            SyncNoteToRow((Note)row.Tag, row);
            // Raised after every committed edit, even when no value actually changed.
            OnDataChanged();
        }

        /// <summary>
        /// Runs when the user starts typing into the placeholder, which then becomes an ordinary
        /// row without a Tag. The scan handles the first untagged row only: it tags it, copies its
        /// cells, passes the note to BeforeDataAdd and inserts it at the row's index.
        /// </summary>
        private void dataGridView_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (Data == null)
            {
                return;
            }
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (!row.IsNewRow && row.Tag == null)
                {
                    var note = new Note();
                    row.Tag = note;
                    SyncNoteToRow(note, row);
                    OnBeforeDataAdd(note);
                    Data.Notes.Insert(row.Index, note);
                    break;
                }
            }
            // Raised even when the scan found no untagged row.
            OnDataChanged();
        }

        /// <summary>
        /// After the note is removed, UpdateView realigns the remaining rows and their tags with
        /// the list.
        /// </summary>
        private void dataGridView_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (Data == null)
            {
                return;
            }
            Data.Notes.Remove((Note)e.Row.Tag);
            UpdateView();
            OnDataChanged();
        }

        /// <summary>
        /// Keeps the user in an X or Y cell until its text parses as an int: "12" and "-3" pass,
        /// while "1.5", "abc" and an empty cell set Cancel. The placeholder row is not checked.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (dataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            if (dataGridView.Columns[e.ColumnIndex] == ColumnPositionX ||
                dataGridView.Columns[e.ColumnIndex] == ColumnPositionY)
            {
                if (e.FormattedValue == null)
                {
                    e.Cancel = true;
                    return;
                }
                int value;
                if (!int.TryParse(e.FormattedValue.ToString(), out value))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// e.KeyData includes modifier keys, so these cases match only Insert and Delete pressed
        /// alone.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Insert:
                    if (Control.ModifierKeys == Keys.None)
                    {
                        // 選択された行の上に挿入
                        if (dataGridView.SelectedRows.Count == 0)
                        {
                            return;
                        }
                        if (Data == null)
                        {
                            return;
                        }
                        // SelectedRows is empty unless whole rows are selected, for example
                        // through the row header; in that case Insert does nothing. The note goes
                        // into the list before the selected row's note (at the end for the
                        // placeholder), also after the user sorts the rows, and UpdateView then
                        // fills the row's cells.
                        var selectedRow = dataGridView.SelectedRows[0];
                        int row = selectedRow.IsNewRow ? Data.Notes.Count : Data.Notes.IndexOf((Note)selectedRow.Tag);
                        var note = new Note();
                        OnBeforeDataAdd(note);
                        // The list and the grid receive the new entry at the same index, and the
                        // new row is tagged at once with the note just inserted.
                        Data.Notes.Insert(row, note);
                        dataGridView.Rows.Insert(row, 1);
                        dataGridView.Rows[row].Tag = Data.Notes[row];
                        UpdateView();
                        OnDataChanged();
                    }
                    break;
                case Keys.Delete:
                    // Mono's DataGridView deletes the selected rows without raising
                    // UserDeletedRow, so their notes go here; UserDeletedRow then finds them gone.
                    if (Data == null)
                    {
                        return;
                    }
                    foreach (DataGridViewRow selected in dataGridView.SelectedRows)
                    {
                        Data.Notes.Remove((Note)selected.Tag);
                    }
                    OnDataChanged();
                    break;
            }
        }

        /// <summary>
        /// Paints row-header cells (column index -1) of real rows, skipping the column header row
        /// (row index -1) and the placeholder. After default painting it adds the 1-based row index
        /// inside a 2-pixel inset, e.g. row 0 shows "1". The number follows the row's position in
        /// the grid, not in the list.
        /// </summary>
        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            if (dataGridView.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            // 一番左にインデックスを表示する
            Rectangle rect = e.CellBounds;
            rect.Inflate(-2, -2);
            TextRenderer.DrawText(
                e.Graphics,
                (e.RowIndex + 1).ToString(),
                this.Font,
                rect,
                (e.State & DataGridViewElementStates.Selected) == 0
                    ? e.CellStyle.ForeColor
                    : e.CellStyle.SelectionForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
            // Setting Handled stops the grid from painting the header again over the number.
            e.Handled = true;
        }

        #endregion

        /// <summary>
        /// 新規のデータを追加する前に発生するイベントのイベント データを提供します。
        /// </summary>
        public class BeforeDataAddEventArgs : EventArgs
        {
            /// <summary>
            /// 新規のデータを取得します。
            /// </summary>
            public Note Note { get; private set; }

            /// <summary>
            /// BeforeDataAddEventArgs クラスを初期化します。
            /// </summary>
            /// <param name="note">新規のデータ</param>
            public BeforeDataAddEventArgs(Note note)
            {
                // Note has a private setter, so handlers can change the new note's properties but
                // cannot replace the object.
                Note = note;
            }
        }

        #region コンポーネントデザイナで生成されたコード

        /// <summary>
        /// InitializeComponent never assigns this, so Dispose finds it null and only the base
        /// disposal runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// Each column's Name is the key SetCell and SyncNoteToRow use to reach its cells. The fill
        /// weights 200, 300, 50 and 50 share the grid's width in the ratio 4:6:1:1.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPositionX;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPositionY;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false です。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The grid is in Controls, so base.Dispose disposes it together with the other child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPositionX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPositionY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnDescription,
            this.ColumnPositionX,
            this.ColumnPositionY});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.Size = new System.Drawing.Size(547, 288);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView_UserAddedRow);
            this.dataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView_UserDeletedRow);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView_CellPainting);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            // 
            // ColumnName
            // 
            this.ColumnName.FillWeight = 200F;
            this.ColumnName.HeaderText = "名称";
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnDescription
            // 
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDescription.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnDescription.FillWeight = 300F;
            this.ColumnDescription.HeaderText = "説明";
            this.ColumnDescription.Name = "ColumnDescription";
            // 
            // ColumnPositionX
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnPositionX.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnPositionX.FillWeight = 50F;
            this.ColumnPositionX.HeaderText = "X";
            this.ColumnPositionX.Name = "ColumnPositionX";
            // 
            // ColumnPositionY
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ColumnPositionY.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnPositionY.FillWeight = 50F;
            this.ColumnPositionY.HeaderText = "Y";
            this.ColumnPositionY.Name = "ColumnPositionY";
            // 
            // NotedDataGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "NotedDataGridView";
            this.Size = new System.Drawing.Size(547, 288);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
