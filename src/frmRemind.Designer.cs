namespace Bravalio.OL
{
    partial class frmRemind
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemind));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buRefresh = new System.Windows.Forms.ToolStripButton();
            this.buFilter = new System.Windows.Forms.ToolStripButton();
            this.buOptions = new System.Windows.Forms.ToolStripButton();
            this.dgItems = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.laStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buRefresh,
            this.buFilter,
            this.buOptions});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // buRefresh
            // 
            this.buRefresh.Image = ResImages.Refresh_01_20Pz;
            resources.ApplyResources(this.buRefresh, "buRefresh");
            this.buRefresh.Name = "buRefresh";
            this.buRefresh.Click += new System.EventHandler(this.buRefresh_Click);
            // 
            // buFilter
            // 
            this.buFilter.Image = ResImages.Lupe_01_20Pz;
            resources.ApplyResources(this.buFilter, "buFilter");
            this.buFilter.Name = "buFilter";
            this.buFilter.Click += new System.EventHandler(this.buFilter_Click);
            // 
            // buOptions
            // 
            this.buOptions.Image = ResImages.Bleistift_01_20Pz;
            resources.ApplyResources(this.buOptions, "buOptions");
            this.buOptions.Name = "buOptions";
            this.buOptions.Click += new System.EventHandler(this.buOptions_Click);
            // 
            // dgItems
            // 
            this.dgItems.AllowUserToAddRows = false;
            this.dgItems.AllowUserToDeleteRows = false;
            this.dgItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItems.Name = "dgItems";
            this.dgItems.ReadOnly = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.laStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // laStatus
            // 
            this.laStatus.Name = "laStatus";
            // 
            // frmRemind
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgItems);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmRemind";
            this.Load += new System.EventHandler(this.frmRemind_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItems)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton buRefresh;
        private System.Windows.Forms.ToolStripButton buFilter;
        private System.Windows.Forms.ToolStripButton buOptions;
        private System.Windows.Forms.DataGridView dgItems;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel laStatus;
    }
}
