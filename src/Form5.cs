/*
 * Stores one new category name for either credits or expenses. The side is chosen by the flag
 * given to the constructor, which also sets the matching title.
 */
using System;
using System.Drawing;

namespace Comptabilité_V2
{
    /// <summary>
    /// Adds a category name. The credit flag follows Form4's convention: zero for expense, nonzero
    /// for credit.
    /// </summary>
    public class Form5 : System.Windows.Forms.Form
    {
        private int credit;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblTitre;

        private System.Windows.Forms.TextBox tbxType;

        private System.Windows.Forms.Button btnValider;

        public Form5(int credit)
        {
            this.InitializeComponent();
            this.credit = credit;
            bool flag = this.credit != 0;
            if (flag)
            {
                this.lblTitre.Text = "Ajout de type de crédit";
            }
            else
            {
                this.lblTitre.Text = "Ajout de type de dépense";
            }
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused. Whitespace, or a name that already exists, is not
            // checked here and goes straight to the database call.
            bool flag = this.tbxType.Text == "";
            if (flag)
            {
                System.Windows.Forms.MessageBox.Show("Vous devez saisir le type s'il vous plaît!");
            }
            else
            {
                SQLServer sqlServer = new SQLServer();
                // This test uses == 0, while the constructor tests != 0. Both place zero on the
                // expense side, so the title and the stored side always agree.
                bool flag2 = this.credit == 0;
                if (flag2)
                {
                    // The box keeps its text after a save, so clicking again sends the same name a
                    // second time.
                    sqlServer.AjoutTypeDepense(this.tbxType.Text);
                    System.Windows.Forms.MessageBox.Show("Votre type de dépense a été ajouté");
                }
                else
                {
                    // A failing call throws out of the handler, and the confirmation message is
                    // then never shown.
                    sqlServer.AjoutTypeCrédit(this.tbxType.Text);
                    System.Windows.Forms.MessageBox.Show("Votre type de crédit a été ajouté");
                }
            }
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
            this.lblTitre = new System.Windows.Forms.Label();
            this.tbxType = new System.Windows.Forms.TextBox();
            this.btnValider = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f);
            this.lblTitre.Location = new System.Drawing.Point(97, 19);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(81, 29);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "label1";
            this.tbxType.Location = new System.Drawing.Point(90, 106);
            this.tbxType.Name = "tbxType";
            this.tbxType.Size = new System.Drawing.Size(310, 22);
            this.tbxType.TabIndex = 1;
            this.btnValider.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.btnValider.Location = new System.Drawing.Point(162, 177);
            this.btnValider.Name = "btnValider";
            this.btnValider.Size = new System.Drawing.Size(152, 51);
            this.btnValider.TabIndex = 2;
            this.btnValider.Text = "Valider";
            this.btnValider.UseVisualStyleBackColor = true;
            this.btnValider.Click += new System.EventHandler(btnValider_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(496, 291);
            base.Controls.Add(this.btnValider);
            base.Controls.Add(this.tbxType);
            base.Controls.Add(this.lblTitre);
            base.Name = "Form5";
            this.Text = "Form5";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
