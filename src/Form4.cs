/*
 * Records one movement as a credit or an expense, chosen by the flag given to the constructor. The
 * constructor loads the category combo from TypeCredit or TypeDepense to match that flag. On
 * Valider, the typed amount, description and category go to AjoutCredit or AjoutDepense. The type
 * button opens Form5 with the same flag. Categories added there do not appear in this combo, since
 * the combo is filled only in the constructor.
 */
using System;
using System.Drawing;

namespace Comptabilité_V2
{
    /// <summary>
    /// Entry form for one movement. The credit flag chooses the side: nonzero for credits, zero for
    /// expenses. The same flag goes to Form5, so new categories land on the same side.
    /// </summary>
    public class Form4 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The flag is read again at save time, so the side chosen at construction also decides
        /// which SQLServer write runs.
        /// </summary>
        private int credit;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button button1;

        private System.Windows.Forms.TextBox tbxMontant;

        private System.Windows.Forms.TextBox tbxDescription;

        private System.Windows.Forms.ComboBox cbxType;

        private System.Windows.Forms.Label lblTitre;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Button btnType;

        public Form4(int credit)
        {
            this.InitializeComponent();
            this.credit = credit;
            SQLServer sqlServer = new SQLServer();
            this.cbxType.Items.Clear();
            bool flag = this.credit != 0;
            if (flag)
            {
                foreach (string current in sqlServer.TypeCredit())
                {
                    this.cbxType.Items.Add(current);
                }
                this.lblTitre.Text = "Ajout de crédits";
            }
            else
            {
                foreach (string current in sqlServer.TypeDepense())
                {
                    this.cbxType.Items.Add(current);
                }
                this.lblTitre.Text = "Ajout de dépenses";
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked. The amount is passed on as the typed string, with no
            // numeric check here. A category typed into the combo that is not in its list is also
            // accepted.
            bool flag = this.tbxDescription.Text == "" || this.tbxMontant.Text == "" || this.cbxType.Text == "";
            if (flag)
            {
                System.Windows.Forms.MessageBox.Show("Veuillez remplir toutes les cases s'il vous plait!");
            }
            else
            {
                SQLServer sqlServer = new SQLServer();
                bool flag2 = this.credit != 0;
                if (flag2)
                {
                    // If this call throws, the exception leaves the handler before the
                    // confirmation box and before the fields are cleared.
                    sqlServer.AjoutCredit(this.tbxMontant.Text, this.tbxDescription.Text, this.cbxType.Text);
                    System.Windows.Forms.MessageBox.Show("Votre crédit a été enregistré");
                }
                else
                {
                    sqlServer.AjoutDepense(this.tbxMontant.Text, this.tbxDescription.Text, this.cbxType.Text);
                    System.Windows.Forms.MessageBox.Show("Votre dépenses a été enregistré");
                }
                // The amount and description are emptied after a save, while the category stays
                // selected for the next entry.
                this.tbxMontant.Text = null;
                this.tbxDescription.Text = null;
            }
        }

        private void btnType_Click(object sender, EventArgs e)
        {
            // Show is not modal, so this form stays usable and each click opens a further Form5.
            Form5 form = new Form5(this.credit);
            form.Show();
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
            this.button1 = new System.Windows.Forms.Button();
            this.tbxMontant = new System.Windows.Forms.TextBox();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.cbxType = new System.Windows.Forms.ComboBox();
            this.lblTitre = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnType = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.button1.Location = new System.Drawing.Point(107, 485);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(206, 68);
            this.button1.TabIndex = 0;
            this.button1.Text = "Valider";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(button1_Click);
            this.tbxMontant.Location = new System.Drawing.Point(70, 107);
            this.tbxMontant.Name = "tbxMontant";
            this.tbxMontant.Size = new System.Drawing.Size(276, 22);
            this.tbxMontant.TabIndex = 1;
            this.tbxDescription.Location = new System.Drawing.Point(70, 188);
            this.tbxDescription.Multiline = true;
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.Size = new System.Drawing.Size(276, 161);
            this.tbxDescription.TabIndex = 2;
            this.cbxType.FormattingEnabled = true;
            this.cbxType.Location = new System.Drawing.Point(70, 405);
            this.cbxType.Name = "cbxType";
            this.cbxType.Size = new System.Drawing.Size(276, 24);
            this.cbxType.TabIndex = 3;
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 15f);
            this.lblTitre.Location = new System.Drawing.Point(131, 9);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(81, 29);
            this.lblTitre.TabIndex = 4;
            this.lblTitre.Text = "label1";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.label2.Location = new System.Drawing.Point(172, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "Montant";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.label3.Location = new System.Drawing.Point(161, 156);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Description";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f);
            this.label4.Location = new System.Drawing.Point(183, 371);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Type";
            this.btnType.Location = new System.Drawing.Point(347, 550);
            this.btnType.Name = "btnType";
            this.btnType.Size = new System.Drawing.Size(75, 45);
            this.btnType.TabIndex = 8;
            this.btnType.Text = "Ajout Type";
            this.btnType.UseVisualStyleBackColor = true;
            this.btnType.Click += new System.EventHandler(btnType_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(434, 607);
            base.Controls.Add(this.btnType);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.lblTitre);
            base.Controls.Add(this.cbxType);
            base.Controls.Add(this.tbxDescription);
            base.Controls.Add(this.tbxMontant);
            base.Controls.Add(this.button1);
            base.Name = "Form4";
            this.Text = "Form4";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
