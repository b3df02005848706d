/*
 * Asks for a PIN and compares it with Form1.myForm1.sPIN; a match calls DeactivateAlarm. Every Ok
 * press clears bEnterPin and closes the form. While the prompt is open, it and Form1 swap TopMost
 * so only one is on top.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GyroAlarm
{
	public class Form3 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPIN;
		private System.Windows.Forms.Button btnOK;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPIN = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(19, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(203, 28);
			this.label1.Text = "Enter PIN:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// txtPIN
			// 
			this.txtPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.txtPIN.Location = new System.Drawing.Point(70, 130);
			this.txtPIN.Name = "txtPIN";
			this.txtPIN.Size = new System.Drawing.Size(100, 21);
			this.txtPIN.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(84, 244);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// Form3
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtPIN);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "Form3";
			this.Text = "Form3";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
		#endregion

		public Form3()
		{
			InitializeComponent();

			// Form1.myForm1 must already be set before this form is built.
			Form1.myForm1.TopMost=false;
			this.TopMost=true;	// Because of the digitizer resolution issue with e.g. config windows 
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (txtPIN.Text==Form1.myForm1.sPIN)
			{
				Form1.myForm1.DeactivateAlarm();
			}
			// Runs whether or not the PIN matched, so a wrong entry closes the prompt and leaves
			// the alarm active.
			Form1.myForm1.bEnterPin=false;

			this.TopMost=false;	// Because of the digitizer resolution issue with e.g. config windows 
			this.Close();
			Form1.myForm1.TopMost=true;
		}
	}
}
