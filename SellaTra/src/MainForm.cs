/*
 * Shows one NotedData in two views: an image panel that draws and drags note markers, and a grid
 * that lists and edits the notes. Above them sits a strip of option controls that set how the
 * panel looks. The constructor gives both views the same NotedData. LoadOptions then copies
 * Settings.Default into the option controls, and ApplyOptions pushes the controls' values to the
 * panel. A change in any option control except the HTML image size combo box runs ApplyOptions
 * again, and closing the form writes the controls back to the settings and saves them. Each view's
 * DataChanged event refreshes the other view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Bririrex.Data;
using SellaTra.Properties;

namespace SellaTra
{
    /// <summary>
    /// 画像とメモを表示するメイン ウィンドウ。
    /// </summary>
    class MainForm : Form
    {
        /// <summary>
        /// MainForm クラスを初期化します。
        /// </summary>
        /// <param name="image">表示する画像。無いときは null。</param>
        public MainForm(Image image)
        {
            // Must come first, because every later step reads or writes controls that it creates.
            InitializeComponent();

            // The panel and the grid show one NotedData, so a change made through either one is
            // the other's to show.
            m_data.Image = image;
            m_imagePanel.Data = m_data;
            m_gridView.Data = m_data;
            LoadOptions();
            // Called last, once the grid holds m_data, so it fills from the data it will edit.
            m_gridView.UpdateView();
        }

        /// <summary>
        /// 表示しているデータ。
        /// </summary>
        internal readonly NotedData m_data = new NotedData();

        /// <summary>
        /// Shows Settings.Default in the option controls and gives the panel its look from them.
        /// </summary>
        private void LoadOptions()
        {
            // Each assignment below can raise that control's change event and run ApplyOptions
            // while only some controls hold their stored values.
            Settings settings = Settings.Default;
            m_foregroundColorTextBox.TargetColor = settings.NoteItemForegroundColor;
            m_backgroundColorTextBox.TargetColor = settings.NoteItemBackgroundColor;
            m_fontTextBox.TargetFont = settings.NoteItemFont;
            m_noteItemWidthUpDown.IntValue = settings.NoteItemWidth;
            m_noteItemHeightUpDown.IntValue = settings.NoteItemHeight;
            m_snapToGridCheckBox.Checked = settings.SnapToGrid;
            m_gridWidthUpDown.IntValue = settings.GridWidth;
            m_gridHeightUpDown.IntValue = settings.GridHeight;
            // Both combo boxes hold their enum's values in order, so an index is a value.
            m_sizeModeComboBox.SelectedIndex = (int)settings.ImagePanelSizeMode;
            m_imageSizeModeComboBox.SizeModeValue = settings.ImageSizeMode;
            // Called explicitly as well, because an assignment that matched the control's current
            // value raised no event; this call leaves the panel matching every control.
            ApplyOptions();
        }

        /// <summary>
        /// Gives the panel the look chosen in the option controls and repaints it.
        /// </summary>
        private void ApplyOptions()
        {
            // Reads the controls rather than Settings.Default, so the panel follows the user's
            // edits before they are stored.
            m_imagePanel.NoteItemWidth = m_noteItemWidthUpDown.IntValue;
            m_imagePanel.NoteItemHeight = m_noteItemHeightUpDown.IntValue;
            m_imagePanel.NoteItemForegroundColor = m_foregroundColorTextBox.TargetColor;
            m_imagePanel.NoteItemBackgroundColor = m_backgroundColorTextBox.TargetColor;
            // Relies on the combo box items being listed in the order of the enum's values, 0 to
            // 4: for example, index 2 is AutoSize.
            m_imagePanel.SizeMode = (PictureBoxSizeMode)m_sizeModeComboBox.SelectedIndex;
            m_imagePanel.SnapToGrid = m_snapToGridCheckBox.Checked;
            m_imagePanel.GridWidth = m_gridWidthUpDown.IntValue;
            m_imagePanel.GridHeight = m_gridHeightUpDown.IntValue;
            // The panel draws the marker numbers in its own Font. Its AutoScaleMode is None, as
            // Mono would otherwise rescale it for the new font and push its scroll bars away.
            m_imagePanel.Font = m_fontTextBox.TargetFont;
            // AutoSize gives the panel the picture's size, which docking would undo at once and
            // so repaint without end; the split panel scrolls over it instead.
            m_imagePanel.Dock = m_imagePanel.SizeMode == PictureBoxSizeMode.AutoSize ? DockStyle.None : DockStyle.Fill;
            // Repaints once, after every property is set.
            m_imagePanel.Invalidate();
        }

        /// <summary>
        /// Keeps the options in Settings.Default. Each one is assigned, because Mono saves a
        /// setting that was not assigned in this run as an empty value.
        /// </summary>
        private void StoreOptions()
        {
            Settings settings = Settings.Default;
            settings.NoteItemForegroundColor = m_foregroundColorTextBox.TargetColor;
            settings.NoteItemBackgroundColor = m_backgroundColorTextBox.TargetColor;
            settings.NoteItemFont = m_fontTextBox.TargetFont;
            settings.NoteItemWidth = m_noteItemWidthUpDown.IntValue;
            settings.NoteItemHeight = m_noteItemHeightUpDown.IntValue;
            settings.SnapToGrid = m_snapToGridCheckBox.Checked;
            settings.GridWidth = m_gridWidthUpDown.IntValue;
            settings.GridHeight = m_gridHeightUpDown.IntValue;
            // Uses the same index-to-value mapping as ApplyOptions: index 4 is stored as Zoom.
            settings.ImagePanelSizeMode = (PictureBoxSizeMode)m_sizeModeComboBox.SelectedIndex;
            // The HTML image size combo box has no change handler, so its choice reaches the
            // settings only here, on close.
            settings.ImageSizeMode = m_imageSizeModeComboBox.SizeModeValue;
        }

        /// <summary>
        /// Shared by the option controls' TextChanged, ValueChanged, CheckedChanged and
        /// SelectedIndexChanged events. Any one change reapplies every option.
        /// </summary>
        private void m_option_Changed(object sender, EventArgs e)
        {
            ApplyOptions();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Must run before Save, or the file would get the values loaded at start.
            StoreOptions();
            Settings.Default.Save();
        }

        private void m_imagePanel_DataChanged(object sender, EventArgs e)
        {
            // A dragged marker changed a note's position.
            m_gridView.UpdateView();
        }

        /// <summary>
        /// A grid edit may have moved, renamed, added or removed notes, so the panel redraws its
        /// markers from the shared data.
        /// </summary>
        private void m_gridView_DataChanged(object sender, EventArgs e)
        {
            m_imagePanel.Invalidate();
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Designer container disposed in Dispose; nothing in this class adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Panel1 of the horizontal split holds the image panel and scrolls; Panel2 holds the grid.
        /// The option controls sit in a flow panel docked above the split.
        /// </summary>
        private System.Windows.Forms.SplitContainer m_splitContainer;
        private System.Windows.Forms.FlowLayoutPanel m_optionPanel;
        private System.Windows.Forms.Label m_foregroundColorLabel;
        internal SellaTra.ColorTextBox m_foregroundColorTextBox;
        private System.Windows.Forms.Label m_backgroundColorLabel;
        internal SellaTra.ColorTextBox m_backgroundColorTextBox;
        private System.Windows.Forms.Label m_fontLabel;
        internal SellaTra.FontTextBox m_fontTextBox;
        private System.Windows.Forms.Label m_noteItemWidthLabel;
        internal SellaTra.IntUpDown m_noteItemWidthUpDown;
        private System.Windows.Forms.Label m_noteItemHeightLabel;
        internal SellaTra.IntUpDown m_noteItemHeightUpDown;
        internal System.Windows.Forms.CheckBox m_snapToGridCheckBox;
        private System.Windows.Forms.Label m_gridWidthLabel;
        internal SellaTra.IntUpDown m_gridWidthUpDown;
        private System.Windows.Forms.Label m_gridHeightLabel;
        internal SellaTra.IntUpDown m_gridHeightUpDown;
        private System.Windows.Forms.Label m_sizeModeLabel;
        internal System.Windows.Forms.ComboBox m_sizeModeComboBox;
        private System.Windows.Forms.Label m_imageSizeModeLabel;
        internal SellaTra.ImageHtmlSizeModeComboBox m_imageSizeModeComboBox;
        internal Bririrex.UI.NotedDataImagePanel m_imagePanel;
        internal Bririrex.UI.NotedDataGridView m_gridView;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false です。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on the finalizer path, and then managed components are left
            // alone.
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
            this.m_splitContainer = new System.Windows.Forms.SplitContainer();
            this.m_imagePanel = new Bririrex.UI.NotedDataImagePanel();
            this.m_gridView = new Bririrex.UI.NotedDataGridView();
            this.m_optionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_foregroundColorLabel = new System.Windows.Forms.Label();
            this.m_foregroundColorTextBox = new SellaTra.ColorTextBox();
            this.m_backgroundColorLabel = new System.Windows.Forms.Label();
            this.m_backgroundColorTextBox = new SellaTra.ColorTextBox();
            this.m_fontLabel = new System.Windows.Forms.Label();
            this.m_fontTextBox = new SellaTra.FontTextBox();
            this.m_noteItemWidthLabel = new System.Windows.Forms.Label();
            this.m_noteItemWidthUpDown = new SellaTra.IntUpDown();
            this.m_noteItemHeightLabel = new System.Windows.Forms.Label();
            this.m_noteItemHeightUpDown = new SellaTra.IntUpDown();
            this.m_snapToGridCheckBox = new System.Windows.Forms.CheckBox();
            this.m_gridWidthLabel = new System.Windows.Forms.Label();
            this.m_gridWidthUpDown = new SellaTra.IntUpDown();
            this.m_gridHeightLabel = new System.Windows.Forms.Label();
            this.m_gridHeightUpDown = new SellaTra.IntUpDown();
            this.m_sizeModeLabel = new System.Windows.Forms.Label();
            this.m_sizeModeComboBox = new System.Windows.Forms.ComboBox();
            this.m_imageSizeModeLabel = new System.Windows.Forms.Label();
            this.m_imageSizeModeComboBox = new SellaTra.ImageHtmlSizeModeComboBox();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            this.m_optionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainer.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainer.Name = "m_splitContainer";
            this.m_splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.AutoScroll = true;
            this.m_splitContainer.Panel1.Controls.Add(this.m_imagePanel);
            this.m_splitContainer.Panel2.Controls.Add(this.m_gridView);
            this.m_splitContainer.Size = new System.Drawing.Size(720, 560);
            this.m_splitContainer.SplitterDistance = 360;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_imagePanel
            // 
            this.m_imagePanel.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.m_imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imagePanel.Location = new System.Drawing.Point(0, 0);
            this.m_imagePanel.Name = "m_imagePanel";
            this.m_imagePanel.Size = new System.Drawing.Size(720, 360);
            this.m_imagePanel.TabIndex = 0;
            this.m_imagePanel.DataChanged += new System.EventHandler(this.m_imagePanel_DataChanged);
            // 
            // m_gridView
            // 
            this.m_gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridView.Location = new System.Drawing.Point(0, 0);
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.Size = new System.Drawing.Size(720, 196);
            this.m_gridView.TabIndex = 0;
            this.m_gridView.DataChanged += new System.EventHandler(this.m_gridView_DataChanged);
            // 
            // m_optionPanel
            // 
            this.m_optionPanel.AutoSize = true;
            this.m_optionPanel.Controls.Add(this.m_foregroundColorLabel);
            this.m_optionPanel.Controls.Add(this.m_foregroundColorTextBox);
            this.m_optionPanel.Controls.Add(this.m_backgroundColorLabel);
            this.m_optionPanel.Controls.Add(this.m_backgroundColorTextBox);
            this.m_optionPanel.Controls.Add(this.m_fontLabel);
            this.m_optionPanel.Controls.Add(this.m_fontTextBox);
            this.m_optionPanel.Controls.Add(this.m_noteItemWidthLabel);
            this.m_optionPanel.Controls.Add(this.m_noteItemWidthUpDown);
            this.m_optionPanel.Controls.Add(this.m_noteItemHeightLabel);
            this.m_optionPanel.Controls.Add(this.m_noteItemHeightUpDown);
            this.m_optionPanel.Controls.Add(this.m_snapToGridCheckBox);
            this.m_optionPanel.Controls.Add(this.m_gridWidthLabel);
            this.m_optionPanel.Controls.Add(this.m_gridWidthUpDown);
            this.m_optionPanel.Controls.Add(this.m_gridHeightLabel);
            this.m_optionPanel.Controls.Add(this.m_gridHeightUpDown);
            this.m_optionPanel.Controls.Add(this.m_sizeModeLabel);
            this.m_optionPanel.Controls.Add(this.m_sizeModeComboBox);
            this.m_optionPanel.Controls.Add(this.m_imageSizeModeLabel);
            this.m_optionPanel.Controls.Add(this.m_imageSizeModeComboBox);
            this.m_optionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_optionPanel.Location = new System.Drawing.Point(0, 0);
            this.m_optionPanel.Name = "m_optionPanel";
            this.m_optionPanel.Size = new System.Drawing.Size(720, 50);
            this.m_optionPanel.TabIndex = 1;
            // 
            // m_foregroundColorLabel
            // 
            this.m_foregroundColorLabel.AutoSize = true;
            this.m_foregroundColorLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_foregroundColorLabel.Name = "m_foregroundColorLabel";
            this.m_foregroundColorLabel.TabIndex = 0;
            this.m_foregroundColorLabel.Text = "文字色";
            // 
            // m_foregroundColorTextBox
            // 
            this.m_foregroundColorTextBox.Name = "m_foregroundColorTextBox";
            this.m_foregroundColorTextBox.Size = new System.Drawing.Size(70, 19);
            this.m_foregroundColorTextBox.TabIndex = 1;
            this.m_foregroundColorTextBox.TextChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_backgroundColorLabel
            // 
            this.m_backgroundColorLabel.AutoSize = true;
            this.m_backgroundColorLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_backgroundColorLabel.Name = "m_backgroundColorLabel";
            this.m_backgroundColorLabel.TabIndex = 2;
            this.m_backgroundColorLabel.Text = "背景色";
            // 
            // m_backgroundColorTextBox
            // 
            this.m_backgroundColorTextBox.Name = "m_backgroundColorTextBox";
            this.m_backgroundColorTextBox.Size = new System.Drawing.Size(70, 19);
            this.m_backgroundColorTextBox.TabIndex = 3;
            this.m_backgroundColorTextBox.TextChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_fontLabel
            // 
            this.m_fontLabel.AutoSize = true;
            this.m_fontLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_fontLabel.Name = "m_fontLabel";
            this.m_fontLabel.TabIndex = 4;
            this.m_fontLabel.Text = "フォント";
            // 
            // m_fontTextBox
            // 
            this.m_fontTextBox.Name = "m_fontTextBox";
            this.m_fontTextBox.Size = new System.Drawing.Size(140, 19);
            this.m_fontTextBox.TabIndex = 5;
            this.m_fontTextBox.TextChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_noteItemWidthLabel
            // 
            this.m_noteItemWidthLabel.AutoSize = true;
            this.m_noteItemWidthLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_noteItemWidthLabel.Name = "m_noteItemWidthLabel";
            this.m_noteItemWidthLabel.TabIndex = 6;
            this.m_noteItemWidthLabel.Text = "幅";
            // 
            // m_noteItemWidthUpDown
            // 
            this.m_noteItemWidthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_noteItemWidthUpDown.Name = "m_noteItemWidthUpDown";
            this.m_noteItemWidthUpDown.Size = new System.Drawing.Size(45, 19);
            this.m_noteItemWidthUpDown.TabIndex = 7;
            this.m_noteItemWidthUpDown.ValueChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_noteItemHeightLabel
            // 
            this.m_noteItemHeightLabel.AutoSize = true;
            this.m_noteItemHeightLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_noteItemHeightLabel.Name = "m_noteItemHeightLabel";
            this.m_noteItemHeightLabel.TabIndex = 8;
            this.m_noteItemHeightLabel.Text = "高さ";
            // 
            // m_noteItemHeightUpDown
            // 
            this.m_noteItemHeightUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_noteItemHeightUpDown.Name = "m_noteItemHeightUpDown";
            this.m_noteItemHeightUpDown.Size = new System.Drawing.Size(45, 19);
            this.m_noteItemHeightUpDown.TabIndex = 9;
            this.m_noteItemHeightUpDown.ValueChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_snapToGridCheckBox
            // 
            this.m_snapToGridCheckBox.AutoSize = true;
            this.m_snapToGridCheckBox.Margin = new System.Windows.Forms.Padding(9, 5, 0, 0);
            this.m_snapToGridCheckBox.Name = "m_snapToGridCheckBox";
            this.m_snapToGridCheckBox.TabIndex = 10;
            this.m_snapToGridCheckBox.Text = "グリッドにスナップ";
            this.m_snapToGridCheckBox.CheckedChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_gridWidthLabel
            // 
            this.m_gridWidthLabel.AutoSize = true;
            this.m_gridWidthLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_gridWidthLabel.Name = "m_gridWidthLabel";
            this.m_gridWidthLabel.TabIndex = 11;
            this.m_gridWidthLabel.Text = "グリッド幅";
            // 
            // m_gridWidthUpDown
            // 
            this.m_gridWidthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_gridWidthUpDown.Name = "m_gridWidthUpDown";
            this.m_gridWidthUpDown.Size = new System.Drawing.Size(45, 19);
            this.m_gridWidthUpDown.TabIndex = 12;
            this.m_gridWidthUpDown.ValueChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_gridHeightLabel
            // 
            this.m_gridHeightLabel.AutoSize = true;
            this.m_gridHeightLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_gridHeightLabel.Name = "m_gridHeightLabel";
            this.m_gridHeightLabel.TabIndex = 13;
            this.m_gridHeightLabel.Text = "グリッド高さ";
            // 
            // m_gridHeightUpDown
            // 
            this.m_gridHeightUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_gridHeightUpDown.Name = "m_gridHeightUpDown";
            this.m_gridHeightUpDown.Size = new System.Drawing.Size(45, 19);
            this.m_gridHeightUpDown.TabIndex = 14;
            this.m_gridHeightUpDown.ValueChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_sizeModeLabel
            // 
            this.m_sizeModeLabel.AutoSize = true;
            this.m_sizeModeLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_sizeModeLabel.Name = "m_sizeModeLabel";
            this.m_sizeModeLabel.TabIndex = 15;
            this.m_sizeModeLabel.Text = "表示モード";
            // 
            // m_sizeModeComboBox
            // 
            this.m_sizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_sizeModeComboBox.Items.AddRange(new object[] {
            System.Windows.Forms.PictureBoxSizeMode.Normal,
            System.Windows.Forms.PictureBoxSizeMode.StretchImage,
            System.Windows.Forms.PictureBoxSizeMode.AutoSize,
            System.Windows.Forms.PictureBoxSizeMode.CenterImage,
            System.Windows.Forms.PictureBoxSizeMode.Zoom});
            this.m_sizeModeComboBox.Name = "m_sizeModeComboBox";
            this.m_sizeModeComboBox.Size = new System.Drawing.Size(100, 19);
            this.m_sizeModeComboBox.TabIndex = 16;
            this.m_sizeModeComboBox.SelectedIndexChanged += new System.EventHandler(this.m_option_Changed);
            // 
            // m_imageSizeModeLabel
            // 
            this.m_imageSizeModeLabel.AutoSize = true;
            this.m_imageSizeModeLabel.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_imageSizeModeLabel.Name = "m_imageSizeModeLabel";
            this.m_imageSizeModeLabel.TabIndex = 17;
            this.m_imageSizeModeLabel.Text = "HTML 画像サイズ";
            // 
            // m_imageSizeModeComboBox
            // 
            this.m_imageSizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_imageSizeModeComboBox.Items.AddRange(new object[] {
            Bririrex.Data.EImageSizeMode.Tile,
            Bririrex.Data.EImageSizeMode.Percent});
            this.m_imageSizeModeComboBox.Name = "m_imageSizeModeComboBox";
            this.m_imageSizeModeComboBox.Size = new System.Drawing.Size(80, 19);
            this.m_imageSizeModeComboBox.TabIndex = 18;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 610);
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_optionPanel);
            this.Name = "MainForm";
            this.Text = "SellaTra - メモ付き画像";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.m_optionPanel.ResumeLayout(false);
            this.m_optionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
