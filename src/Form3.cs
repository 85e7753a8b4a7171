/*
 * Shows the credits of one period, the same way Form2 shows expenses, in green. The constructor
 * fills the period combo and calls Affiche. Affiche lists the period's credit lines and total, and
 * it runs again whenever the period selection changes.
 */
using System;
using System.Drawing;

namespace Comptabilité_V2
{
    public class Form3 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTaux;

        private System.Windows.Forms.ComboBox cbxPeriode;

        private System.Windows.Forms.Label lblTitre;

        private System.Windows.Forms.ListBox lstListe;

        public Form3()
        {
            this.InitializeComponent();
            SQLServer sqlServer = new SQLServer();
            foreach (string current in sqlServer.Periode())
            {
                this.cbxPeriode.Items.Add(current);
                // Here the item is added before Text is set. The last period returned is still the
                // one left showing for the first Affiche call.
                this.cbxPeriode.Text = current;
            }
            this.Affiche();
        }

        private void Form3_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The title stays "Crédit" from InitializeComponent, because this method never sets
        /// lblTitre.
        /// </summary>
        public void Affiche()
        {
            // The list is cleared so that only the newly chosen period's credits remain.
            this.lstListe.Items.Clear();
            SQLServer sqlServer = new SQLServer();
            foreach (string current in sqlServer.ListeCredit(this.cbxPeriode.Text))
            {
                this.lstListe.Items.Add(current);
            }
            // Only one sum row comes back, so lblTaux receives exactly one total, or 0 when the
            // period has no credits.
            foreach (decimal num in sqlServer.Crédit(this.cbxPeriode.Text))
            {
                this.lblTaux.Text = Convert.ToString(num);
            }
            this.lstListe.ForeColor = System.Drawing.Color.Green;
            this.lblTaux.ForeColor = System.Drawing.Color.Green;
        }

        private void cbxPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Affiche();
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTaux = new System.Windows.Forms.Label();
            this.cbxPeriode = new System.Windows.Forms.ComboBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.lstListe = new System.Windows.Forms.ListBox();
            base.SuspendLayout();
            this.lblTaux.AutoSize = true;
            this.lblTaux.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.lblTaux.Location = new System.Drawing.Point(836, 63);
            this.lblTaux.Name = "lblTaux";
            this.lblTaux.Size = new System.Drawing.Size(53, 20);
            this.lblTaux.TabIndex = 7;
            this.lblTaux.Text = "label2";
            this.cbxPeriode.FormattingEnabled = true;
            this.cbxPeriode.Location = new System.Drawing.Point(75, 59);
            this.cbxPeriode.Name = "cbxPeriode";
            this.cbxPeriode.Size = new System.Drawing.Size(229, 24);
            this.cbxPeriode.TabIndex = 6;
            this.cbxPeriode.SelectedIndexChanged += new System.EventHandler(this.cbxPeriode_SelectedIndexChanged);
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f);
            this.lblTitre.Location = new System.Drawing.Point(437, 27);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(80, 29);
            this.lblTitre.TabIndex = 5;
            this.lblTitre.Text = "Crédit";
            this.lstListe.FormattingEnabled = true;
            this.lstListe.ItemHeight = 16;
            this.lstListe.Location = new System.Drawing.Point(19, 104);
            this.lstListe.Name = "lstListe";
            this.lstListe.Size = new System.Drawing.Size(995, 484);
            this.lstListe.TabIndex = 4;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1033, 614);
            base.Controls.Add(this.lblTaux);
            base.Controls.Add(this.cbxPeriode);
            base.Controls.Add(this.lblTitre);
            base.Controls.Add(this.lstListe);
            base.Name = "Form3";
            this.Text = "Form3";
            base.Load += new System.EventHandler(Form3_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
