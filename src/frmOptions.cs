/*
 * Lets the user edit two day counts, backwards and forward, held in StaticData. On Load both boxes
 * are filled from StaticData. Save parses both values and rejects bad input with one resource
 * message; only then does it persist through Options.Save, copy the values back into StaticData
 * and close. Cancel closes without changing anything.
 */
#region Using directives

using System;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Net.Sockets;
using System.Text;


#endregion

namespace Bravalio.OL
{
    /// <summary>
    /// Summary description for frmOptions.
    /// </summary>
    public class frmOptions : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txBackwards;
        private System.Windows.Forms.TextBox txForward;
        private System.Windows.Forms.Button buCancel;
        private System.Windows.Forms.Button buSave;
        /// <summary>
        /// Looks up user-facing messages in the embedded resource set; every validation error uses
        /// the same key.
        /// </summary>
        private ResourceManager rm = new ResourceManager("Bravalio.OL.Texte", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void frmOptions_Load(object sender, System.EventArgs e)
        {
            // Shows the current in-memory values, so reopening the dialog reflects the last saved
            // or startup values.
            txBackwards.Text = StaticData.DaysBackwards.ToString();
            txForward.Text = StaticData.DaysForward.ToString();
        }

        private void buCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void buSave_Click(object sender, System.EventArgs e)
        {
            // The zero defaults are never used: any parse failure returns before the values are
            // read.
            long DaysB=0, DaysF=0;
            try
            {
                 // long.Parse throws on empty, non-numeric or out-of-range text such as "" or
                 // "abc"; the catch moves focus to the offending box so the user can correct it.
                 DaysB = long.Parse(txBackwards.Text);
            }
            catch
            {
                MessageBox.Show(rm.GetString("Falsche_Eingabe"));
                txBackwards.Focus();
                return;
            }

            try
            {
                 DaysF = long.Parse(txForward.Text);
            }
            catch
            {
                MessageBox.Show(rm.GetString("Falsche_Eingabe"));
                txForward.Focus();
                return;
            }
            // Zero or negative input, for example 0 or -3, is rejected and the form stays open
            // because Close is not reached.
            if (DaysF <= 0 || DaysB <= 0)
                MessageBox.Show(rm.GetString("Falsche_Eingabe"));
            else
            {
                // Persisting comes first, so if Save throws, StaticData keeps its old values and
                // the form stays open.
                Options o = new Options();
                o.DaysBackwards = DaysB;
                o.DaysForward = DaysF;
                o.Save();
                StaticData.DaysBackwards = DaysB;
                StaticData.DaysForward = DaysF;
                Close();
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of
        /// this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txBackwards = new System.Windows.Forms.TextBox();
            this.txForward = new System.Windows.Forms.TextBox();
            this.buCancel = new System.Windows.Forms.Button();
            this.buSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ImageKey = Texte.txRestzeit02 ;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ImageKey = Texte.txRestzeit02 ;
            this.label2.Name = "label2";
            // 
            // txBackwards
            // 
            resources.ApplyResources(this.txBackwards, "txBackwards");
            this.txBackwards.Name = "txBackwards";
            // 
            // txForward
            // 
            resources.ApplyResources(this.txForward, "txForward");
            this.txForward.Name = "txForward";
            // 
            // buCancel
            // 
            resources.ApplyResources(this.buCancel, "buCancel");
            this.buCancel.ImageKey = Texte.txRestzeit02 ;
            this.buCancel.Name = "buCancel";
            this.buCancel.UseVisualStyleBackColor = true;
            this.buCancel.Click += new System.EventHandler(this.buCancel_Click);
            // 
            // buSave
            // 
            resources.ApplyResources(this.buSave, "buSave");
            this.buSave.ImageKey = Texte.txRestzeit02 ;
            this.buSave.Name = "buSave";
            this.buSave.UseVisualStyleBackColor = true;
            this.buSave.Click += new System.EventHandler(this.buSave_Click);
            // 
            // frmOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buSave);
            this.Controls.Add(this.buCancel);
            this.Controls.Add(this.txForward);
            this.Controls.Add(this.txBackwards);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "frmOptions";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
