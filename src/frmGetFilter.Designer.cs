namespace Bravalio.OL
{
    partial class frmGetFilter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGetFilter));
            this.coHeaders = new System.Windows.Forms.ComboBox();
            this.txFilter = new System.Windows.Forms.TextBox();
            this.buGo = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // coHeaders
            // 
            this.coHeaders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coHeaders.FormattingEnabled = true;
            resources.ApplyResources(this.coHeaders, "coHeaders");
            this.coHeaders.Name = "coHeaders";
            // 
            // txFilter
            // 
            resources.ApplyResources(this.txFilter, "txFilter");
            this.txFilter.Name = "txFilter";
            // 
            // buGo
            // 
            resources.ApplyResources(this.buGo, "buGo");
            this.buGo.Name = "buGo";
            this.buGo.UseVisualStyleBackColor = true;
            this.buGo.Click += new System.EventHandler(this.buGo_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buCancel
            // 
            resources.ApplyResources(this.buCancel, "buCancel");
            this.buCancel.Name = "buCancel";
            this.buCancel.UseVisualStyleBackColor = true;
            this.buCancel.Click += new System.EventHandler(this.buCancel_Click);
            // 
            // frmGetFilter
            // 
            this.AcceptButton = this.buGo;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buGo);
            this.Controls.Add(this.txFilter);
            this.Controls.Add(this.coHeaders);
            this.Name = "frmGetFilter";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox coHeaders;
        private System.Windows.Forms.TextBox txFilter;
        private System.Windows.Forms.Button buGo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buCancel;

    }
}
