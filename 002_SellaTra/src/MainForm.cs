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
            InitializeComponent();

            // The panel and the grid show one NotedData, so a change made through either one is
            // the other's to show.
            m_data.Image = image;
            m_imagePanel.Data = m_data;
            m_gridView.Data = m_data;
            ApplySettings();
            m_gridView.UpdateView();
        }

        /// <summary>
        /// 表示しているデータ。
        /// </summary>
        internal readonly NotedData m_data = new NotedData();

        /// <summary>
        /// Gives the panel its look from Settings.Default and repaints it.
        /// </summary>
        private void ApplySettings()
        {
            Settings settings = Settings.Default;
            m_imagePanel.NoteItemWidth = settings.NoteItemWidth;
            m_imagePanel.NoteItemHeight = settings.NoteItemHeight;
            m_imagePanel.NoteItemForegroundColor = settings.NoteItemForegroundColor;
            m_imagePanel.NoteItemBackgroundColor = settings.NoteItemBackgroundColor;
            m_imagePanel.SizeMode = settings.ImagePanelSizeMode;
            m_imagePanel.SnapToGrid = settings.SnapToGrid;
            m_imagePanel.GridWidth = settings.GridWidth;
            m_imagePanel.GridHeight = settings.GridHeight;
            // The panel draws the marker numbers in its own Font.
            m_imagePanel.Font = settings.NoteItemFont;
            // AutoSize gives the panel the picture's size, which docking would undo at once and
            // so repaint without end; the split panel scrolls over it instead.
            m_imagePanel.Dock = settings.ImagePanelSizeMode == PictureBoxSizeMode.AutoSize ? DockStyle.None : DockStyle.Fill;
            m_imagePanel.Invalidate();
        }

        private void m_imagePanel_DataChanged(object sender, EventArgs e)
        {
            // A dragged marker changed a note's position.
            m_gridView.UpdateView();
        }

        private void m_gridView_DataChanged(object sender, EventArgs e)
        {
            m_imagePanel.Invalidate();
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.SplitContainer m_splitContainer;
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
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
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
            this.m_splitContainer.Size = new System.Drawing.Size(640, 560);
            this.m_splitContainer.SplitterDistance = 360;
            this.m_splitContainer.TabIndex = 0;
            // 
            // m_imagePanel
            // 
            this.m_imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imagePanel.Location = new System.Drawing.Point(0, 0);
            this.m_imagePanel.Name = "m_imagePanel";
            this.m_imagePanel.Size = new System.Drawing.Size(640, 360);
            this.m_imagePanel.TabIndex = 0;
            this.m_imagePanel.DataChanged += new System.EventHandler(this.m_imagePanel_DataChanged);
            // 
            // m_gridView
            // 
            this.m_gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridView.Location = new System.Drawing.Point(0, 0);
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.Size = new System.Drawing.Size(640, 196);
            this.m_gridView.TabIndex = 0;
            this.m_gridView.DataChanged += new System.EventHandler(this.m_gridView_DataChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.m_splitContainer);
            this.Name = "MainForm";
            this.Text = "SellaTra - メモ付き画像";
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
