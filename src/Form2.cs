/*
 * A settings dialog for the main form. It reads its values from the shared Form1.myForm1 instance
 * into the controls on load. The lock and alarm sounds can be played or stopped through Form1's
 * player. Ok copies the values back and calls WriteIniFile, while Cancel only closes. The
 * constructor lays out each control relative to the one above it and sets the spinner ranges that
 * Form2_Load depends on. Always-on-top moves from Form1 to this dialog while it is open and goes
 * back to Form1 when it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace GyroAlarm
{
	public class Form2 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPIN;
        private System.Windows.Forms.Button btnPIN;
        private System.Windows.Forms.NumericUpDown UpDownDelay;
        private System.Windows.Forms.Button btnDelay;
        private System.Windows.Forms.Button btnUnlocking;
        private System.Windows.Forms.Button btnCheckIntervall;
        private System.Windows.Forms.NumericUpDown UpDownVolume;
        private System.Windows.Forms.NumericUpDown UpDownSensitivity;
        private System.Windows.Forms.RadioButton optFaceDown;
        private System.Windows.Forms.RadioButton optPIN;
        private System.Windows.Forms.NumericUpDown UpDownCheckIntervall;
        private System.Windows.Forms.Button btnVolume;
        private System.Windows.Forms.Button btnSensitivity;
        private System.Windows.Forms.TextBox txtAlarmSnd;
        private System.Windows.Forms.TextBox txtLockSnd;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnAlarmSnd;
        private System.Windows.Forms.Button btnLockSnd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
		public String sLockSoundPath;
		public String sAlarmSoundPath;
		
		/// <summary>
		/// Disposes the designer's component container only when disposal is explicit; otherwise it
		/// goes straight to the base class.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPIN = new System.Windows.Forms.TextBox();
            this.btnPIN = new System.Windows.Forms.Button();
            this.UpDownDelay = new System.Windows.Forms.NumericUpDown();
            this.btnDelay = new System.Windows.Forms.Button();
            this.btnUnlocking = new System.Windows.Forms.Button();
            this.btnCheckIntervall = new System.Windows.Forms.Button();
            this.UpDownVolume = new System.Windows.Forms.NumericUpDown();
            this.UpDownSensitivity = new System.Windows.Forms.NumericUpDown();
            this.optFaceDown = new System.Windows.Forms.RadioButton();
            this.optPIN = new System.Windows.Forms.RadioButton();
            this.UpDownCheckIntervall = new System.Windows.Forms.NumericUpDown();
            this.btnVolume = new System.Windows.Forms.Button();
            this.btnSensitivity = new System.Windows.Forms.Button();
            this.txtAlarmSnd = new System.Windows.Forms.TextBox();
            this.txtLockSnd = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnAlarmSnd = new System.Windows.Forms.Button();
            this.btnLockSnd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(107, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 20);
            this.label2.Text = "S";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(107, 151);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 20);
            this.label1.Text = "ms";
            // 
            // txtPIN
            // 
            this.txtPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.txtPIN.Location = new System.Drawing.Point(83, 247);
            this.txtPIN.Name = "txtPIN";
            this.txtPIN.Size = new System.Drawing.Size(100, 21);
            this.txtPIN.TabIndex = 55;
            // 
            // btnPIN
            // 
            this.btnPIN.Location = new System.Drawing.Point(4, 221);
            this.btnPIN.Name = "btnPIN";
            this.btnPIN.Size = new System.Drawing.Size(105, 20);
            this.btnPIN.TabIndex = 54;
            this.btnPIN.Text = "Enter PIN:";
            // 
            // UpDownDelay
            // 
            this.UpDownDelay.Location = new System.Drawing.Point(134, 181);
            this.UpDownDelay.Name = "UpDownDelay";
            this.UpDownDelay.Size = new System.Drawing.Size(100, 22);
            this.UpDownDelay.TabIndex = 49;
            // 
            // btnDelay
            // 
            this.btnDelay.Location = new System.Drawing.Point(4, 181);
            this.btnDelay.Name = "btnDelay";
            this.btnDelay.Size = new System.Drawing.Size(105, 20);
            this.btnDelay.TabIndex = 48;
            this.btnDelay.Text = "Delay:";
            // 
            // btnUnlocking
            // 
            this.btnUnlocking.Location = new System.Drawing.Point(3, 207);
            this.btnUnlocking.Name = "btnUnlocking";
            this.btnUnlocking.Size = new System.Drawing.Size(105, 20);
            this.btnUnlocking.TabIndex = 43;
            this.btnUnlocking.Text = "Disarming:";
            // 
            // btnCheckIntervall
            // 
            this.btnCheckIntervall.Location = new System.Drawing.Point(4, 154);
            this.btnCheckIntervall.Name = "btnCheckIntervall";
            this.btnCheckIntervall.Size = new System.Drawing.Size(105, 20);
            this.btnCheckIntervall.TabIndex = 42;
            this.btnCheckIntervall.Text = "Check Intervall:";
            // 
            // UpDownVolume
            // 
            this.UpDownVolume.Location = new System.Drawing.Point(134, 126);
            this.UpDownVolume.Name = "UpDownVolume";
            this.UpDownVolume.Size = new System.Drawing.Size(100, 22);
            this.UpDownVolume.TabIndex = 41;
            // 
            // UpDownSensitivity
            // 
            this.UpDownSensitivity.Location = new System.Drawing.Point(134, 98);
            this.UpDownSensitivity.Name = "UpDownSensitivity";
            this.UpDownSensitivity.Size = new System.Drawing.Size(100, 22);
            this.UpDownSensitivity.TabIndex = 40;
            // 
            // optFaceDown
            // 
            this.optFaceDown.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.optFaceDown.Location = new System.Drawing.Point(123, 229);
            this.optFaceDown.Name = "optFaceDown";
            this.optFaceDown.Size = new System.Drawing.Size(117, 20);
            this.optFaceDown.TabIndex = 31;
            this.optFaceDown.Text = "On Face-Down";
            this.optFaceDown.CheckedChanged += new System.EventHandler(this.optFaceDown_CheckedChanged);
            // 
            // optPIN
            // 
            this.optPIN.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.optPIN.Location = new System.Drawing.Point(123, 211);
            this.optPIN.Name = "optPIN";
            this.optPIN.Size = new System.Drawing.Size(117, 20);
            this.optPIN.TabIndex = 30;
            this.optPIN.Text = "PIN-Disarming";
            this.optPIN.CheckedChanged += new System.EventHandler(this.optPIN_CheckedChanged);
            // 
            // UpDownCheckIntervall
            // 
            this.UpDownCheckIntervall.Location = new System.Drawing.Point(134, 154);
            this.UpDownCheckIntervall.Maximum = new System.Decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.UpDownCheckIntervall.Name = "UpDownCheckIntervall";
            this.UpDownCheckIntervall.Size = new System.Drawing.Size(100, 22);
            this.UpDownCheckIntervall.TabIndex = 25;
            this.UpDownCheckIntervall.Value = new System.Decimal(new int[] {
            9999,
            0,
            0,
            0});
            // 
            // btnVolume
            // 
            this.btnVolume.Location = new System.Drawing.Point(4, 128);
            this.btnVolume.Name = "btnVolume";
            this.btnVolume.Size = new System.Drawing.Size(105, 20);
            this.btnVolume.TabIndex = 17;
            this.btnVolume.Text = "Volume:";
            // 
            // btnSensitivity
            // 
            this.btnSensitivity.Location = new System.Drawing.Point(4, 102);
            this.btnSensitivity.Name = "btnSensitivity";
            this.btnSensitivity.Size = new System.Drawing.Size(105, 20);
            this.btnSensitivity.TabIndex = 11;
            this.btnSensitivity.Text = "Sensitivity:";
            // 
            // txtAlarmSnd
            // 
            this.txtAlarmSnd.BackColor = System.Drawing.Color.LightGray;
            this.txtAlarmSnd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtAlarmSnd.Location = new System.Drawing.Point(0, 75);
            this.txtAlarmSnd.Name = "txtAlarmSnd";
            this.txtAlarmSnd.Size = new System.Drawing.Size(240, 21);
            this.txtAlarmSnd.TabIndex = 10;
            // 
            // txtLockSnd
            // 
            this.txtLockSnd.BackColor = System.Drawing.Color.LightGray;
            this.txtLockSnd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtLockSnd.Location = new System.Drawing.Point(0, 25);
            this.txtLockSnd.Name = "txtLockSnd";
            this.txtLockSnd.Size = new System.Drawing.Size(240, 21);
            this.txtLockSnd.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 38);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // btnAlarmSnd
            // 
            this.btnAlarmSnd.Location = new System.Drawing.Point(84, 49);
            this.btnAlarmSnd.Name = "btnAlarmSnd";
            this.btnAlarmSnd.Size = new System.Drawing.Size(90, 20);
            this.btnAlarmSnd.TabIndex = 4;
            this.btnAlarmSnd.Text = "Alarm Sound:";
            // 
            // btnLockSnd
            // 
            this.btnLockSnd.Location = new System.Drawing.Point(84, 3);
            this.btnLockSnd.Name = "btnLockSnd";
            this.btnLockSnd.Size = new System.Drawing.Size(90, 20);
            this.btnLockSnd.TabIndex = 3;
            this.btnLockSnd.Text = "Lock Sound:";
            this.btnLockSnd.Click += new System.EventHandler(this.btnLockSnd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(4, 247);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(165, 248);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(72, 20);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(30, 52);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(46, 38);
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(175, 54);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(46, 38);
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(175, 8);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(46, 38);
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPIN);
            this.Controls.Add(this.btnPIN);
            this.Controls.Add(this.UpDownDelay);
            this.Controls.Add(this.btnDelay);
            this.Controls.Add(this.btnUnlocking);
            this.Controls.Add(this.btnCheckIntervall);
            this.Controls.Add(this.UpDownVolume);
            this.Controls.Add(this.UpDownSensitivity);
            this.Controls.Add(this.optFaceDown);
            this.Controls.Add(this.optPIN);
            this.Controls.Add(this.UpDownCheckIntervall);
            this.Controls.Add(this.btnVolume);
            this.Controls.Add(this.btnSensitivity);
            this.Controls.Add(this.txtAlarmSnd);
            this.Controls.Add(this.txtLockSnd);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnAlarmSnd);
            this.Controls.Add(this.btnLockSnd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox4);
            this.Location = new System.Drawing.Point(0, 0);
            this.Menu = this.mainMenu1;
            this.Name = "Form2";
            this.Text = "Form2";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);

        }
		#endregion

		public Form2()
		{
			InitializeComponent();
            
			// Takes always-on-top from the main form for as long as this dialog is open; both Ok
			// and Cancel give it back.
			GyroAlarm.Form1.myForm1.TopMost = false;
			this.TopMost = true;
			// Ok goes to the bottom-right and Cancel to the bottom-left, using the form's size as
			// it is right after InitializeComponent.
			btnOk.Left = this.Width - btnOk.Width - 1;
			btnOk.Top = this.Height - btnOk.Height;
			btnCancel.Left = 1;
			btnCancel.Top = this.Height - btnOk.Height;

			btnLockSnd.Left = 1;
            pictureBox1.Top = btnLockSnd.Top;
            // The play icon sits 50 px to the right of the sound button, and the stop icon follows
            // straight after it.
            pictureBox1.Left = btnLockSnd.Left + btnLockSnd.Width + 50;
            pictureBox3.Top = btnLockSnd.Top;
            pictureBox3.Left = pictureBox1.Left + pictureBox1.Width;
			txtLockSnd.Top = btnLockSnd.Top + btnLockSnd.Height + 1;

			btnAlarmSnd.Left = 1;
            pictureBox2.Top = btnAlarmSnd.Top;
            pictureBox2.Left = btnAlarmSnd.Left + btnLockSnd.Width + 50;
            pictureBox4.Top = btnAlarmSnd.Top;
            pictureBox4.Left = pictureBox2.Left + pictureBox2.Width;
			txtAlarmSnd.Top = btnAlarmSnd.Top + btnAlarmSnd.Height + 1;

			btnSensitivity.Left = 1;
			// Each setting row starts 8 px below the one above; with txtAlarmSnd at Top 49+20+1=70
			// and Height 21, this row's Top is 70+21+8=99. Each spinner sits 2 px higher than its
			// button and 20 px to its right.
			btnSensitivity.Top = txtAlarmSnd.Top + txtAlarmSnd.Height + 8;
            UpDownSensitivity.Top = btnSensitivity.Top - 2;
			UpDownSensitivity.Left = btnSensitivity.Left + btnSensitivity.Width + 20;

			btnVolume.Left = 1;
			btnVolume.Top = btnSensitivity.Top + btnSensitivity.Height + 8;
            UpDownVolume.Top = btnVolume.Top - 2;
			UpDownVolume.Left = btnVolume.Left + btnVolume.Width + 20;

			btnCheckIntervall.Left = 1;
			btnCheckIntervall.Top = btnVolume.Top + btnVolume.Height + 8;
            UpDownCheckIntervall.Top = btnCheckIntervall.Top - 2;
			UpDownCheckIntervall.Left = btnCheckIntervall.Left + btnCheckIntervall.Width + 20;

			// The unit label sits at the spinner's right edge, 7 px below the spinner's top.
			label1.Top = UpDownCheckIntervall.Top + 7;
			label1.Left = UpDownCheckIntervall.Left + UpDownCheckIntervall.Width;

			btnDelay.Left = 1;
			btnDelay.Top = btnCheckIntervall.Top + btnCheckIntervall.Height + 8;
            UpDownDelay.Top = btnDelay.Top - 2;
			UpDownDelay.Left = btnDelay.Left + btnDelay.Width + 20;

			label2.Top = UpDownDelay.Top + 7;
			label2.Left =  UpDownDelay.Left + UpDownDelay.Width;
            
			btnUnlocking.Top = UpDownDelay.Top + UpDownDelay.Height + 18;
			btnUnlocking.Left = 1;

			btnPIN.Top = btnUnlocking.Top + btnUnlocking.Height + 15;
			btnPIN.Left = 1;
			// Stays hidden until Form2_Load knows which disarming mode is stored.
			btnPIN.Visible = false;
			txtPIN.Left = UpDownDelay.Left;
			txtPIN.Top = btnPIN.Top;


			optPIN.Top = UpDownDelay.Top + UpDownDelay.Height;
			optPIN.Left = btnUnlocking.Left + btnUnlocking.Width + 20;
            optFaceDown.Top = optPIN.Top + optPIN.Height - 5;
			optFaceDown.Left = optPIN.Left;

			// These ranges replace the designer's and must be set before Form2_Load assigns Value,
			// which throws ArgumentOutOfRangeException for a stored setting outside them, such as
			// a check interval below 50.
			this.UpDownSensitivity.Minimum = 0;
			this.UpDownSensitivity.Maximum = 100;
			this.UpDownVolume.Minimum = 0;
			this.UpDownVolume.Maximum = 100;
			this.UpDownCheckIntervall.Minimum = 50;
			this.UpDownCheckIntervall.Maximum = 10000;
			this.UpDownDelay.Minimum = 0;
			this.UpDownDelay.Maximum = 999;
		}

		private void Form2_Load(object sender, System.EventArgs e)
		{
            txtLockSnd.Text = GyroAlarm.Form1.myForm1.sLockSound;
            txtAlarmSnd.Text = GyroAlarm.Form1.myForm1.sAlarmSound;

            // Sensitivity is shown in tenths: a stored 2.5 appears as 25, rounded to the nearest
            // integer by Convert.ToInt32.
            UpDownSensitivity.Value = Convert.ToInt32(GyroAlarm.Form1.myForm1.dSensitivity * 10);
            UpDownVolume.Value = GyroAlarm.Form1.myForm1.iSoundVolume;
            UpDownCheckIntervall.Value = GyroAlarm.Form1.myForm1.iCheckDeviationIntervall;
            UpDownDelay.Value = GyroAlarm.Form1.myForm1.AlarmDelay;
            txtPIN.Text = GyroAlarm.Form1.myForm1.sPIN;
			// Only a stored 1 selects face-down; any other value shows the PIN option with its
			// label and text box.
			if(GyroAlarm.Form1.myForm1.iUnlocking == 1)
			{
				optFaceDown.Checked = true;
				btnPIN.Visible = false;
				txtPIN.Visible = false;
			}
			else
			{
				optPIN.Checked = true;
				btnPIN.Visible = true;
				txtPIN.Visible = true;
			}
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
            // The preview uses the volume saved in Form1, not the spinner's current value, and the
            // path exactly as typed in the box.
            GyroAlarm.Form1.myForm1.player.settings.volume = GyroAlarm.Form1.myForm1.iSoundVolume;
            GyroAlarm.Form1.myForm1.player.URL = txtLockSnd.Text;
            GyroAlarm.Form1.myForm1.player.controls.play();
		}

		private void label2_ParentChanged(object sender, System.EventArgs e)
		{
		
		}

        private void btnLockSnd_Click(object sender, EventArgs e)
        {
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            GyroAlarm.Form1.myForm1.player.settings.volume = GyroAlarm.Form1.myForm1.iSoundVolume;
            GyroAlarm.Form1.myForm1.player.URL = txtAlarmSnd.Text;
            GyroAlarm.Form1.myForm1.player.controls.play();
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            // Stops whatever the shared player is playing, whichever preview started it.
            GyroAlarm.Form1.myForm1.player.controls.stop();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            GyroAlarm.Form1.myForm1.player.controls.stop();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without changing any of Form1's settings, then gives the main form back
            // always-on-top.
            this.TopMost = false;
            this.Close();
            GyroAlarm.Form1.myForm1.TopMost = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
			GyroAlarm.Form1.myForm1.sLockSound = txtLockSnd.Text;
			 GyroAlarm.Form1.myForm1.sAlarmSound = txtAlarmSnd.Text;

			// Decimal division reverses the load scaling, so 25 becomes 2.5. The division happens
			// before the conversion to double, so the fraction is kept.
			GyroAlarm.Form1.myForm1.dSensitivity = Convert.ToDouble(UpDownSensitivity.Value / 10);
			GyroAlarm.Form1.myForm1.iSoundVolume = Convert.ToInt32(UpDownVolume.Value);
			GyroAlarm.Form1.myForm1.iCheckDeviationIntervall = Convert.ToInt32(UpDownCheckIntervall.Value);
			GyroAlarm.Form1.myForm1.AlarmDelay = Convert.ToInt32(UpDownDelay.Value);
            GyroAlarm.Form1.myForm1.sPIN = txtPIN.Text;
			// Stores 1 for face-down and 2 for PIN; Form2_Load reads 1 as face-down and anything
			// else as PIN.
			if(optFaceDown.Checked == true)
			{
				GyroAlarm.Form1.myForm1.iUnlocking = 1;
			}
			else
			{
				GyroAlarm.Form1.myForm1.iUnlocking = 2;
			}
            // Called only after every field has been copied, so the saved file holds the new
            // values.
            GyroAlarm.Form1.myForm1.WriteIniFile();
            this.TopMost = false;
            this.Close();
            GyroAlarm.Form1.myForm1.TopMost = true;
        }

		private void optFaceDown_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void optPIN_CheckedChanged(object sender, EventArgs e)
		{
			// Checking either radio button unchecks the other, which also raises this handler, so
			// this handler alone keeps the PIN controls in step with the choice.
			if(optPIN.Checked == true)
			{
				btnPIN.Visible = true;
				txtPIN.Visible = true;
			}
			else
			{
				btnPIN.Visible = false;
                txtPIN.Visible = false;
			}
		}
	}
}
