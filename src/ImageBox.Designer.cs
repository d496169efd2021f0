namespace IconConverter
{
    partial class ImageBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ImageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImageBox";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.onMouseMove);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.onDblClick);
            this.Resize += new System.EventHandler(this.onResize);
            this.MouseEnter += new System.EventHandler(this.onMouseEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.onPaint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
