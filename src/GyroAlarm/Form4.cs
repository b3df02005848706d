/*
 * Shows an information screen with the program name and the version taken from the assembly's full
 * name. While it is open it takes TopMost from the main form and gives it back when Ok is pressed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sensors;

namespace GyroAlarm
{
	public class Form4 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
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
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(19, 175);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(203, 28);
			this.label4.Text = "label4";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(19, 147);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(203, 28);
			this.label3.Text = "label3";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(19, 119);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(203, 28);
			this.label2.Text = "label2";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(19, 91);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(203, 28);
			this.label1.Text = "label1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(84, 244);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 20);
			this.btnOK.TabIndex = 8;
			this.btnOK.Text = "Ok";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// Form4
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.Name = "Form4";
			this.Text = "Form4";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form4_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public Form4()
		{
			InitializeComponent();

			// The main form is TopMost, so it gives that up here; otherwise this window would stay
			// hidden behind it.
			Form1.myForm1.TopMost=false;
			this.TopMost=true;	// Because of the digitizer resolution issue with e.g. config windows 
		}

		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.TopMost=false;	// Because of the digitizer resolution issue with e.g. config windows 
			this.Close();
			// Returns TopMost to the main form after this window closes.
			Form1.myForm1.TopMost=true;
		}

		private void Form4_Load(object sender, System.EventArgs e)
		{
			int iApplLength=1;
			int iVersionLength=7;
			string sName="";
			string sVersion="";

			iApplLength=("GyroAlarm").Length;
			iVersionLength=("Version=0.0.0.0").Length;
			
			label1.Text="Gyro Alarm";
			label2.Text="programmed by Jordan K.";

			System.Reflection.Assembly myExecutingAssembly=System.Reflection.Assembly.GetExecutingAssembly();

			sName=myExecutingAssembly.FullName;	// Version, Culture, Public Key Token, Custom Attributes
			
			// The full name begins "GyroAlarm, " and the version field follows it, so this takes
			// 15 characters starting at index 11 (9 + 2), the length of "Version=" plus a
			// four-part number with single-digit parts.
			sVersion=sName.Substring(iApplLength+2,iVersionLength);
			
			label3.Text=sVersion;
			label4.Text="© 2008";
		}
	}
}
