using System;
using System.Drawing;

namespace Comptabilité_V2
{
    /// <summary>
    /// Main window: one button for each job, the two lists and the two entry forms.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnDepense;

        private System.Windows.Forms.Button btnCredit;

        private System.Windows.Forms.Button btnAjoutDepense;

        private System.Windows.Forms.Button btnAjoutCredit;

        public Form1()
        {
            this.InitializeComponent();
        }

        private void btnDepense_Click(object sender, EventArgs e)
        {
            Form2 form = new Form2();
            form.Show();
        }

        private void btnCredit_Click(object sender, EventArgs e)
        {
            Form3 form = new Form3();
            form.Show();
        }

        /// <summary>
        /// Form4 takes the side as an int: 0 enters an expense, 1 a credit.
        /// </summary>
        private void btnAjoutDepense_Click(object sender, EventArgs e)
        {
            Form4 form = new Form4(0);
            form.Show();
        }

        private void btnAjoutCredit_Click(object sender, EventArgs e)
        {
            Form4 form = new Form4(1);
            form.Show();
        }

        /// <summary>
        /// The parts in components are released only on an explicit Dispose, not when the finalizer
        /// calls with disposing false.
        /// </summary>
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
            this.btnDepense = new System.Windows.Forms.Button();
            this.btnCredit = new System.Windows.Forms.Button();
            this.btnAjoutDepense = new System.Windows.Forms.Button();
            this.btnAjoutCredit = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.btnDepense.Location = new System.Drawing.Point(40, 30);
            this.btnDepense.Name = "btnDepense";
            this.btnDepense.Size = new System.Drawing.Size(206, 68);
            this.btnDepense.TabIndex = 0;
            this.btnDepense.Text = "Liste des dépenses";
            this.btnDepense.UseVisualStyleBackColor = true;
            this.btnDepense.Click += new System.EventHandler(btnDepense_Click);
            this.btnCredit.Location = new System.Drawing.Point(276, 30);
            this.btnCredit.Name = "btnCredit";
            this.btnCredit.Size = new System.Drawing.Size(206, 68);
            this.btnCredit.TabIndex = 1;
            this.btnCredit.Text = "Liste des crédits";
            this.btnCredit.UseVisualStyleBackColor = true;
            this.btnCredit.Click += new System.EventHandler(btnCredit_Click);
            this.btnAjoutDepense.Location = new System.Drawing.Point(40, 128);
            this.btnAjoutDepense.Name = "btnAjoutDepense";
            this.btnAjoutDepense.Size = new System.Drawing.Size(206, 68);
            this.btnAjoutDepense.TabIndex = 2;
            this.btnAjoutDepense.Text = "Ajout de dépenses";
            this.btnAjoutDepense.UseVisualStyleBackColor = true;
            this.btnAjoutDepense.Click += new System.EventHandler(btnAjoutDepense_Click);
            this.btnAjoutCredit.Location = new System.Drawing.Point(276, 128);
            this.btnAjoutCredit.Name = "btnAjoutCredit";
            this.btnAjoutCredit.Size = new System.Drawing.Size(206, 68);
            this.btnAjoutCredit.TabIndex = 3;
            this.btnAjoutCredit.Text = "Ajout de crédits";
            this.btnAjoutCredit.UseVisualStyleBackColor = true;
            this.btnAjoutCredit.Click += new System.EventHandler(btnAjoutCredit_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(522, 226);
            base.Controls.Add(this.btnAjoutCredit);
            base.Controls.Add(this.btnAjoutDepense);
            base.Controls.Add(this.btnCredit);
            base.Controls.Add(this.btnDepense);
            base.Name = "Form1";
            this.Text = "Comptabilité";
            base.ResumeLayout(false);
        }
    }
}
