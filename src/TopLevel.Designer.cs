using System;
using System.Windows.Forms;
using System.Drawing;

namespace IconConverter
{
    partial class TopLevel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up resources after ourselves.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopLevel));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mImgSaveBtn = new System.Windows.Forms.Button();
            this.mFixedSelBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mTransparentBox = new IconConverter.ImageBox();
            this.mImageBox = new IconConverter.ImageBox();
            this.myToleranceBox = new System.Windows.Forms.TextBox();
            this.mSelTransBtn = new System.Windows.Forms.Button();
            this.mDrawTransBtn = new System.Windows.Forms.Button();
            this.mFreeSelBtn = new System.Windows.Forms.Button();
            this.mZoomBtn = new System.Windows.Forms.Button();
            this.mImgOpenBtn = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mHotPointBtn = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.mTransparencyPreview = new System.Windows.Forms.PictureBox();
            this.mIconOpenBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m48Check = new System.Windows.Forms.CheckBox();
            this.m256Check = new System.Windows.Forms.CheckBox();
            this.m128Check = new System.Windows.Forms.CheckBox();
            this.m64Check = new System.Windows.Forms.CheckBox();
            this.m32Check = new System.Windows.Forms.CheckBox();
            this.m16Check = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mIconPreview = new System.Windows.Forms.PictureBox();
            this.mIconSaveBtn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mInstructionBox = new System.Windows.Forms.GroupBox();
            this.mInstructionText = new System.Windows.Forms.TextBox();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIconPreview)).BeginInit();
            this.mInstructionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.mImgSaveBtn);
            this.groupBox2.Controls.Add(this.mFixedSelBtn);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Controls.Add(this.myToleranceBox);
            this.groupBox2.Controls.Add(this.mSelTransBtn);
            this.groupBox2.Controls.Add(this.mDrawTransBtn);
            this.groupBox2.Controls.Add(this.mFreeSelBtn);
            this.groupBox2.Controls.Add(this.mZoomBtn);
            this.groupBox2.Controls.Add(this.mImgOpenBtn);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.MinimumSize = new System.Drawing.Size(673, 350);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(673, 350);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Image";
            // 
            // mImgSaveBtn
            // 
            this.mImgSaveBtn.BackgroundImage = global::IconConverter.Properties.Resources.save;
            this.mImgSaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mImgSaveBtn.Location = new System.Drawing.Point(8, 61);
            this.mImgSaveBtn.Name = "mImgSaveBtn";
            this.mImgSaveBtn.Size = new System.Drawing.Size(36, 36);
            this.mImgSaveBtn.TabIndex = 29;
            this.toolTip1.SetToolTip(this.mImgSaveBtn, "Save the image");
            this.mImgSaveBtn.UseVisualStyleBackColor = true;
            this.mImgSaveBtn.Click += new System.EventHandler(this.onSaveImage);
            // 
            // mFixedSelBtn
            // 
            this.mFixedSelBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFixedSelBtn.BackgroundImage")));
            this.mFixedSelBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mFixedSelBtn.Location = new System.Drawing.Point(8, 191);
            this.mFixedSelBtn.Name = "mFixedSelBtn";
            this.mFixedSelBtn.Size = new System.Drawing.Size(36, 36);
            this.mFixedSelBtn.TabIndex = 28;
            this.toolTip1.SetToolTip(this.mFixedSelBtn, "Fixed selection: Pick the non-scaled, square region that will become the icon. U" +
        "ses the maximum icon size currently selected.");
            this.mFixedSelBtn.UseVisualStyleBackColor = true;
            this.mFixedSelBtn.Click += new System.EventHandler(this.onFixedBtnClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mTransparentBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mImageBox, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(48, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(619, 327);
            this.tableLayoutPanel1.TabIndex = 27;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(303, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Original Image";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(312, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(304, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Transparency Layer";
            // 
            // mTransparentBox
            // 
            this.mTransparentBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTransparentBox.DisplayedRegion = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.mTransparentBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTransparentBox.Image = null;
            this.mTransparentBox.Location = new System.Drawing.Point(312, 23);
            this.mTransparentBox.Mode = IconConverter.ImageBox.DisplayMode.NoImage;
            this.mTransparentBox.Name = "mTransparentBox";
            this.mTransparentBox.RectangleSize = 0;
            this.mTransparentBox.SelectedRegion = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.mTransparentBox.Size = new System.Drawing.Size(304, 301);
            this.mTransparentBox.TabIndex = 25;
            this.mTransparentBox.Twin = null;
            this.mTransparentBox.OnImageChanged += new IconConverter.ImageBox.ImageChanged(this.onTransparancyChange);
            // 
            // mImageBox
            // 
            this.mImageBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mImageBox.DisplayedRegion = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.mImageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mImageBox.Image = null;
            this.mImageBox.Location = new System.Drawing.Point(3, 23);
            this.mImageBox.Mode = IconConverter.ImageBox.DisplayMode.NoImage;
            this.mImageBox.Name = "mImageBox";
            this.mImageBox.RectangleSize = 0;
            this.mImageBox.SelectedRegion = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.mImageBox.Size = new System.Drawing.Size(303, 301);
            this.mImageBox.TabIndex = 26;
            this.mImageBox.Twin = null;
            this.mImageBox.OnDisplayChanged += new IconConverter.ImageBox.DisplayChanged(this.imageDisplayChanged);
            this.mImageBox.OnSelectionChanged += new IconConverter.ImageBox.SelectionChanged(this.imageSelectionChanged);
            // 
            // myToleranceBox
            // 
            this.myToleranceBox.Location = new System.Drawing.Point(8, 322);
            this.myToleranceBox.Name = "myToleranceBox";
            this.myToleranceBox.Size = new System.Drawing.Size(36, 20);
            this.myToleranceBox.TabIndex = 24;
            this.toolTip1.SetToolTip(this.myToleranceBox, "Set a tolerance for the transparency dropper. Larger numbers will include more co" +
        "lors in the transparency layer");
            // 
            // mSelTransBtn
            // 
            this.mSelTransBtn.BackgroundImage = global::IconConverter.Properties.Resources.draw_dropper;
            this.mSelTransBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mSelTransBtn.Location = new System.Drawing.Point(8, 277);
            this.mSelTransBtn.Name = "mSelTransBtn";
            this.mSelTransBtn.Size = new System.Drawing.Size(36, 36);
            this.mSelTransBtn.TabIndex = 26;
            this.toolTip1.SetToolTip(this.mSelTransBtn, "Dropper Tool: Pick the transparent color. This will reset the transparency layer" +
        "");
            this.mSelTransBtn.UseVisualStyleBackColor = true;
            this.mSelTransBtn.Click += new System.EventHandler(this.onPickColorBtn);
            // 
            // mDrawTransBtn
            // 
            this.mDrawTransBtn.BackgroundImage = global::IconConverter.Properties.Resources.Brush_bw;
            this.mDrawTransBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mDrawTransBtn.Location = new System.Drawing.Point(8, 234);
            this.mDrawTransBtn.Name = "mDrawTransBtn";
            this.mDrawTransBtn.Size = new System.Drawing.Size(36, 36);
            this.mDrawTransBtn.TabIndex = 25;
            this.toolTip1.SetToolTip(this.mDrawTransBtn, "Transparency brush: Left click a pixel to mark transparent, right click to un-ma" +
        "rk");
            this.mDrawTransBtn.UseVisualStyleBackColor = true;
            this.mDrawTransBtn.Click += new System.EventHandler(this.onBrushClick);
            // 
            // mFreeSelBtn
            // 
            this.mFreeSelBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mFreeSelBtn.BackgroundImage")));
            this.mFreeSelBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mFreeSelBtn.Location = new System.Drawing.Point(8, 148);
            this.mFreeSelBtn.Name = "mFreeSelBtn";
            this.mFreeSelBtn.Size = new System.Drawing.Size(36, 36);
            this.mFreeSelBtn.TabIndex = 24;
            this.toolTip1.SetToolTip(this.mFreeSelBtn, "Freeform selection: Pick the region that will become the icon");
            this.mFreeSelBtn.UseVisualStyleBackColor = true;
            this.mFreeSelBtn.Click += new System.EventHandler(this.onAreaClick);
            // 
            // mZoomBtn
            // 
            this.mZoomBtn.BackgroundImage = global::IconConverter.Properties.Resources.Search;
            this.mZoomBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mZoomBtn.Location = new System.Drawing.Point(8, 105);
            this.mZoomBtn.Name = "mZoomBtn";
            this.mZoomBtn.Size = new System.Drawing.Size(36, 36);
            this.mZoomBtn.TabIndex = 18;
            this.toolTip1.SetToolTip(this.mZoomBtn, "Zoom: Left click to zoom in, right click to zoom out, double click to zoom to se" +
        "lection");
            this.mZoomBtn.UseVisualStyleBackColor = true;
            this.mZoomBtn.Click += new System.EventHandler(this.mZoomBtn_Click);
            // 
            // mImgOpenBtn
            // 
            this.mImgOpenBtn.BackgroundImage = global::IconConverter.Properties.Resources.Open;
            this.mImgOpenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mImgOpenBtn.Location = new System.Drawing.Point(8, 19);
            this.mImgOpenBtn.Name = "mImgOpenBtn";
            this.mImgOpenBtn.Size = new System.Drawing.Size(36, 36);
            this.mImgOpenBtn.TabIndex = 0;
            this.toolTip1.SetToolTip(this.mImgOpenBtn, "Load an image");
            this.mImgOpenBtn.UseVisualStyleBackColor = true;
            this.mImgOpenBtn.Click += new System.EventHandler(this.onLoadImage);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.mHotPointBtn);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.mTransparencyPreview);
            this.groupBox3.Controls.Add(this.mIconOpenBtn);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.mIconPreview);
            this.groupBox3.Controls.Add(this.mIconSaveBtn);
            this.groupBox3.Location = new System.Drawing.Point(8, 355);
            this.groupBox3.MinimumSize = new System.Drawing.Size(450, 180);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(453, 182);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Icon";
            // 
            // mHotPointBtn
            // 
            this.mHotPointBtn.BackgroundImage = global::IconConverter.Properties.Resources.cross;
            this.mHotPointBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mHotPointBtn.Location = new System.Drawing.Point(0, 102);
            this.mHotPointBtn.Name = "mHotPointBtn";
            this.mHotPointBtn.Size = new System.Drawing.Size(36, 36);
            this.mHotPointBtn.TabIndex = 22;
            this.toolTip1.SetToolTip(this.mHotPointBtn, "Set the HotPoint for a cursor");
            this.mHotPointBtn.UseVisualStyleBackColor = true;
            this.mHotPointBtn.Click += new System.EventHandler(this.setHotpoint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(184, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Transparency Preview";
            // 
            // mTransparencyPreview
            // 
            this.mTransparencyPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTransparencyPreview.Location = new System.Drawing.Point(184, 36);
            this.mTransparencyPreview.MaximumSize = new System.Drawing.Size(128, 128);
            this.mTransparencyPreview.MinimumSize = new System.Drawing.Size(128, 128);
            this.mTransparencyPreview.Name = "mTransparencyPreview";
            this.mTransparencyPreview.Size = new System.Drawing.Size(128, 128);
            this.mTransparencyPreview.TabIndex = 20;
            this.mTransparencyPreview.TabStop = false;
            // 
            // mIconOpenBtn
            // 
            this.mIconOpenBtn.BackgroundImage = global::IconConverter.Properties.Resources.Open;
            this.mIconOpenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.mIconOpenBtn.Location = new System.Drawing.Point(0, 19);
            this.mIconOpenBtn.Name = "mIconOpenBtn";
            this.mIconOpenBtn.Size = new System.Drawing.Size(36, 36);
            this.mIconOpenBtn.TabIndex = 19;
            this.toolTip1.SetToolTip(this.mIconOpenBtn, "Load an Icon");
            this.mIconOpenBtn.UseVisualStyleBackColor = true;
            this.mIconOpenBtn.Click += new System.EventHandler(this.onLoadIcon);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m48Check);
            this.groupBox1.Controls.Add(this.m256Check);
            this.groupBox1.Controls.Add(this.m128Check);
            this.groupBox1.Controls.Add(this.m64Check);
            this.groupBox1.Controls.Add(this.m32Check);
            this.groupBox1.Controls.Add(this.m16Check);
            this.groupBox1.Location = new System.Drawing.Point(328, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(109, 147);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sizes";
            // 
            // m48Check
            // 
            this.m48Check.AutoSize = true;
            this.m48Check.Location = new System.Drawing.Point(6, 61);
            this.m48Check.Name = "m48Check";
            this.m48Check.Size = new System.Drawing.Size(61, 17);
            this.m48Check.TabIndex = 5;
            this.m48Check.Text = "48 x 48";
            this.toolTip1.SetToolTip(this.m48Check, "Windows XP standard");
            this.m48Check.UseVisualStyleBackColor = true;
            this.m48Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // m256Check
            // 
            this.m256Check.AutoSize = true;
            this.m256Check.Location = new System.Drawing.Point(6, 130);
            this.m256Check.Name = "m256Check";
            this.m256Check.Size = new System.Drawing.Size(73, 17);
            this.m256Check.TabIndex = 4;
            this.m256Check.Text = "256 x 256";
            this.toolTip1.SetToolTip(this.m256Check, "Windows Vista Standard");
            this.m256Check.UseVisualStyleBackColor = true;
            this.m256Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // m128Check
            // 
            this.m128Check.AutoSize = true;
            this.m128Check.Location = new System.Drawing.Point(6, 107);
            this.m128Check.Name = "m128Check";
            this.m128Check.Size = new System.Drawing.Size(73, 17);
            this.m128Check.TabIndex = 3;
            this.m128Check.Text = "128 x 128";
            this.m128Check.UseVisualStyleBackColor = true;
            this.m128Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // m64Check
            // 
            this.m64Check.AutoSize = true;
            this.m64Check.Location = new System.Drawing.Point(6, 84);
            this.m64Check.Name = "m64Check";
            this.m64Check.Size = new System.Drawing.Size(61, 17);
            this.m64Check.TabIndex = 2;
            this.m64Check.Text = "64 x 64";
            this.m64Check.UseVisualStyleBackColor = true;
            this.m64Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // m32Check
            // 
            this.m32Check.AutoSize = true;
            this.m32Check.Location = new System.Drawing.Point(6, 39);
            this.m32Check.Name = "m32Check";
            this.m32Check.Size = new System.Drawing.Size(61, 17);
            this.m32Check.TabIndex = 1;
            this.m32Check.Text = "32 x 32";
            this.toolTip1.SetToolTip(this.m32Check, "Large Cursor Size");
            this.m32Check.UseVisualStyleBackColor = true;
            this.m32Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // m16Check
            // 
            this.m16Check.AutoSize = true;
            this.m16Check.Location = new System.Drawing.Point(6, 16);
            this.m16Check.Name = "m16Check";
            this.m16Check.Size = new System.Drawing.Size(61, 17);
            this.m16Check.TabIndex = 0;
            this.m16Check.Text = "16 x 16";
            this.toolTip1.SetToolTip(this.m16Check, "Default Cursor Size");
            this.m16Check.UseVisualStyleBackColor = true;
            this.m16Check.CheckedChanged += new System.EventHandler(this.onSizeChecked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Icon Preview";
            // 
            // mIconPreview
            // 
            this.mIconPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mIconPreview.Location = new System.Drawing.Point(43, 37);
            this.mIconPreview.MaximumSize = new System.Drawing.Size(128, 128);
            this.mIconPreview.MinimumSize = new System.Drawing.Size(128, 128);
            this.mIconPreview.Name = "mIconPreview";
            this.mIconPreview.Size = new System.Drawing.Size(128, 128);
            this.mIconPreview.TabIndex = 16;
            this.mIconPreview.TabStop = false;
            this.mIconPreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onIconPreviewDown);
            // 
            // mIconSaveBtn
            // 
            this.mIconSaveBtn.BackgroundImage = global::IconConverter.Properties.Resources.save;
            this.mIconSaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mIconSaveBtn.Location = new System.Drawing.Point(0, 60);
            this.mIconSaveBtn.Name = "mIconSaveBtn";
            this.mIconSaveBtn.Size = new System.Drawing.Size(36, 36);
            this.mIconSaveBtn.TabIndex = 1;
            this.toolTip1.SetToolTip(this.mIconSaveBtn, "Save the icon or cursor");
            this.mIconSaveBtn.UseVisualStyleBackColor = true;
            this.mIconSaveBtn.Click += new System.EventHandler(this.onSaveIcon);
            // 
            // mInstructionBox
            // 
            this.mInstructionBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mInstructionBox.Controls.Add(this.mInstructionText);
            this.mInstructionBox.Location = new System.Drawing.Point(473, 361);
            this.mInstructionBox.MinimumSize = new System.Drawing.Size(190, 175);
            this.mInstructionBox.Name = "mInstructionBox";
            this.mInstructionBox.Size = new System.Drawing.Size(191, 176);
            this.mInstructionBox.TabIndex = 30;
            this.mInstructionBox.TabStop = false;
            this.mInstructionBox.Text = "Instructions";
            // 
            // mInstructionText
            // 
            this.mInstructionText.BackColor = System.Drawing.SystemColors.Control;
            this.mInstructionText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mInstructionText.Location = new System.Drawing.Point(3, 16);
            this.mInstructionText.Multiline = true;
            this.mInstructionText.Name = "mInstructionText";
            this.mInstructionText.ReadOnly = true;
            this.mInstructionText.Size = new System.Drawing.Size(182, 154);
            this.mInstructionText.TabIndex = 0;
            this.mInstructionText.Text = "Mode: Current instructions";
            // 
            // TopLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(676, 544);
            this.Controls.Add(this.mInstructionBox);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(692, 580);
            this.Name = "TopLevel";
            this.Text = "IconMaker 2.0";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mIconPreview)).EndInit();
            this.mInstructionBox.ResumeLayout(false);
            this.mInstructionBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Members
        /// <summary>
        /// The button to open an image
        /// </summary>
        private System.Windows.Forms.Button mImgOpenBtn;
        /// <summary>
        /// The button to save an icon
        /// </summary>
        private System.Windows.Forms.Button mIconSaveBtn;
        /// <summary>
        /// The image box
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// The icon box
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// The icon preview
        /// </summary>
        private System.Windows.Forms.PictureBox mIconPreview;
        /// <summary>
        /// The icon preview label
        /// </summary>
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The tolerance for the color dropper
        /// </summary>
        private System.Windows.Forms.TextBox myToleranceBox;
        /// <summary>
        /// The label for the transparency
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// The label for the image
        /// </summary>
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button mZoomBtn;
        /// <summary>
        /// Freeform selection button
        /// </summary>
        private System.Windows.Forms.Button mFreeSelBtn;
        /// <summary>
        /// Transparency Paint button
        /// </summary>
        private System.Windows.Forms.Button mDrawTransBtn;
        /// <summary>
        /// Transparency (Replace) color button
        /// </summary>
        private System.Windows.Forms.Button mSelTransBtn;
        /// <summary>
        /// The layout for the image
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// A button to select an area matching the selected icon dimentions
        /// </summary>
        private System.Windows.Forms.Button mFixedSelBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox m256Check;
        private System.Windows.Forms.CheckBox m128Check;
        private System.Windows.Forms.CheckBox m64Check;
        private System.Windows.Forms.CheckBox m32Check;
        private System.Windows.Forms.CheckBox m16Check;
        /// <summary>
        /// The button to load an icon
        /// </summary>
        private System.Windows.Forms.Button mIconOpenBtn;
        /// <summary>
        /// The button to save an image
        /// </summary>
        private System.Windows.Forms.Button mImgSaveBtn;
        /// <summary>
        /// The image with transparency
        /// </summary>
        private ImageBox mTransparentBox;
        /// <summary>
        /// Tool tip for the mouse over
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// One image for this application
        /// </summary>
        private ImageBox mImageBox;

        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The image that contains the transparency preview
        /// </summary>
        private System.Windows.Forms.PictureBox mTransparencyPreview;
        private GroupBox mInstructionBox;
        private TextBox mInstructionText;
        private CheckBox m48Check;
        private Button mHotPointBtn;
        #endregion
    }
}
