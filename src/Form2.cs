/*
 * Shows the expenses of one period. The constructor fills the period combo from SQLServer.Periode
 * and then calls Affiche. Affiche reloads the list box with one line per expense and puts the
 * period's expense total in lblTaux. Choosing another period re-runs Affiche, which reads the
 * period from the combo's text rather than its selected index.
 */
using System;
using System.Drawing;

namespace Comptabilité_V2
{
    public class Form2 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListBox lstListe;

        private System.Windows.Forms.Label lblTitre;

        private System.Windows.Forms.ComboBox cbxPeriode;

        private System.Windows.Forms.Label lblTaux;

        public Form2()
        {
            this.InitializeComponent();
            SQLServer sqlServer = new SQLServer();
            foreach (string current in sqlServer.Periode())
            {
                // Text is set on every pass, so the last period returned is the one left showing,
                // and the first Affiche call loads it.
                this.cbxPeriode.Text = current;
                this.cbxPeriode.Items.Add(current);
            }
            this.Affiche();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
        }

        public void Affiche()
        {
            // The list is cleared first so that lines from the previous period do not stay when
            // the period changes.
            this.lstListe.Items.Clear();
            SQLServer sqlServer = new SQLServer();
            foreach (string current in sqlServer.ListeDepense(this.cbxPeriode.Text))
            {
                this.lstListe.Items.Add(current);
            }
            // The sum query returns a single row, so the label ends up with that one total. A
            // period with no expenses shows 0.
            foreach (decimal num in sqlServer.Depense(this.cbxPeriode.Text))
            {
                this.lblTaux.Text = Convert.ToString(num);
            }
            this.lblTitre.Text = "Liste des dépenses";
            this.lstListe.ForeColor = System.Drawing.Color.Red;
        }

        private void cbxPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Affiche();
        }

        private void lstListe_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lblTitre_Click(object sender, EventArgs e)
        {
        }

        private void lblTaux_Click(object sender, EventArgs e)
        {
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
            this.lstListe = new System.Windows.Forms.ListBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.cbxPeriode = new System.Windows.Forms.ComboBox();
            this.lblTaux = new System.Windows.Forms.Label();
            base.SuspendLayout();
            this.lstListe.FormattingEnabled = true;
            this.lstListe.ItemHeight = 16;
            this.lstListe.Location = new System.Drawing.Point(13, 86);
            this.lstListe.Name = "lstListe";
            this.lstListe.Size = new System.Drawing.Size(995, 484);
            this.lstListe.TabIndex = 0;
            this.lstListe.SelectedIndexChanged += new System.EventHandler(this.lstListe_SelectedIndexChanged);
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f);
            this.lblTitre.Location = new System.Drawing.Point(431, 9);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(81, 29);
            this.lblTitre.TabIndex = 1;
            this.lblTitre.Text = "label1";
            this.lblTitre.Click += new System.EventHandler(this.lblTitre_Click);
            this.cbxPeriode.FormattingEnabled = true;
            this.cbxPeriode.Location = new System.Drawing.Point(69, 41);
            this.cbxPeriode.Name = "cbxPeriode";
            this.cbxPeriode.Size = new System.Drawing.Size(229, 24);
            this.cbxPeriode.TabIndex = 2;
            this.cbxPeriode.SelectedIndexChanged += new System.EventHandler(this.cbxPeriode_SelectedIndexChanged);
            this.lblTaux.AutoSize = true;
            this.lblTaux.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.lblTaux.Location = new System.Drawing.Point(830, 45);
            this.lblTaux.Name = "lblTaux";
            this.lblTaux.Size = new System.Drawing.Size(53, 20);
            this.lblTaux.TabIndex = 3;
            this.lblTaux.Text = "label2";
            this.lblTaux.Click += new System.EventHandler(this.lblTaux_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(1020, 589);
            base.Controls.Add(this.lblTaux);
            base.Controls.Add(this.cbxPeriode);
            base.Controls.Add(this.lblTitre);
            base.Controls.Add(this.lstListe);
            base.Name = "Form2";
            this.Text = "Form2";
            base.Load += new System.EventHandler(Form2_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
