/*
 * Runs a motion alarm: after a countdown it records a baseline accelerometer reading, then polls
 * the sensor and sounds an alarm once the X or Y reading leaves baseline ± sensitivity. Timers
 * drive every step: button1_Click starts the delay and countdown timers, myAlarmDelayTimer_Tick
 * captures the baseline and enables sampling, and CheckDeviation calls AlarmTriggered, which
 * starts the sound-loop, flashing and stop-check timers. DeactivateAlarm returns everything to the
 * idle start screen. Settings come from GSAlarm.ini beside the executable, and all sounds share
 * one WindowsMediaPlayer, so setting its URL replaces whatever is playing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

using Microsoft.Win32;

using Sensors;
using WMPLib;
using ScreenOrientation = Sensors.ScreenOrientation;

namespace GyroAlarm
{
	public class Form1 : System.Windows.Forms.Form
	{
		public MainMenu menu = new MainMenu();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.Button btnAlarmActive;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer myCheckDeviationTimer;
		private System.Windows.Forms.Timer myAlarmDelayTimer;
		private System.Windows.Forms.Timer myCountdownTimer;
		private System.Windows.Forms.Timer myStopAlarmTimer;
		private System.Windows.Forms.Timer ColorChangeTimer;
		private System.Windows.Forms.Timer myCheckPlayStateTimer;
		private System.Windows.Forms.Timer myWrongSideDownTimer;

		public int iStartCounter=0;
		/// <summary>
		/// Running extremes kept by MinMaxValues; the fields below ending in Fix hold the baseline
		/// captured when arming completes.
		/// </summary>
		public double dXMax=0;
		public double dXMin=0;
		public double dXValue=0;
		public double dYMax=0;
		public double dYMin=0;
		public double dYValue=0;
		public double dZMax=0;
		public double dZMin=0;
		public double dZValue=0;
		public double dXFix=0;
		public double dYFix=0;
		public double dZFix=0;
		
		public bool bAlarmActive=false;
		public bool bAlarmTriggered=false;
		/// <summary>
		/// Set by btnAlarmActive_Click; while true, the sampling tick skips reading the sensor.
		/// </summary>
		public bool bEnterPin=false;

		/// <summary>
		/// Static handle to the running main form, assigned in the constructor; Form4 uses it to
		/// hand over TopMost.
		/// </summary>
		internal static Form1 myForm1;

		public string psApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
		public WMPLib.WindowsMediaPlayer player = new WindowsMediaPlayer();

		public string sLockSound="\\Programme\\GyroAlarm\\beepbeep.mp3";
		public string sAlarmSound="\\Programme\\GyroAlarm\\Alarm1.mp3";
		public string sBeepSound="\\Programme\\GyroAlarm\\beep.mp3";

		/// <summary>
		/// Threshold in sensor units; the ini file stores ten times this value, so "Sensitivity:
		/// 15" reads as 1.5.
		/// </summary>
		public double dSensitivity=1.5;
		public int iSoundVolume=100;
		public int iCheckDeviationIntervall=250;
		public int AlarmDelay=3;
		/// <summary>
		/// 1 means the alarm is stopped by turning the device face down, and 2 means the armed
		/// button opens Form3 even after the alarm has fired.
		/// </summary>
		public int iUnlocking=1;
		public string sPIN="1234";

		private IGSensor mySensor = GSensorFactory.CreateGSensor();

		/// <summary>
		/// Only mySensor_OrientationChanged updates this, so it stays PortraitDown until the first
		/// orientation event.
		/// </summary>
		private ScreenOrientation myOrientation=ScreenOrientation.PortraitDown;		// Assume a default value

		/// <summary>
		/// CoreDll call that resets the system idle timer so the device does not suspend while
		/// sampling.
		/// </summary>
		[DllImport("CoreDll.dll")]
		public static extern void SystemIdleTimerReset();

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
			this.btnAlarmActive = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.myCheckDeviationTimer = new System.Windows.Forms.Timer();
			this.myAlarmDelayTimer = new System.Windows.Forms.Timer();
			this.myCountdownTimer = new System.Windows.Forms.Timer();
			this.myStopAlarmTimer = new System.Windows.Forms.Timer();
			this.ColorChangeTimer = new System.Windows.Forms.Timer();
			this.myCheckPlayStateTimer = new System.Windows.Forms.Timer();
			this.myWrongSideDownTimer = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// btnAlarmActive
			// 
			this.btnAlarmActive.BackColor = System.Drawing.Color.Red;
			this.btnAlarmActive.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.btnAlarmActive.Location = new System.Drawing.Point(5, 180);
			this.btnAlarmActive.Name = "btnAlarmActive";
			this.btnAlarmActive.Size = new System.Drawing.Size(230, 88);
			this.btnAlarmActive.TabIndex = 19;
			this.btnAlarmActive.Text = "System Armed";
			this.btnAlarmActive.Click += new System.EventHandler(this.btnAlarmActive_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 72F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(78, 117);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 112);
			this.label1.Text = "3";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.Lime;
			this.button1.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
			this.button1.Location = new System.Drawing.Point(10, 26);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(210, 88);
			this.button1.TabIndex = 18;
			this.button1.Text = "Arm System";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// myCheckDeviationTimer
			// 
			this.myCheckDeviationTimer.Enabled = true;
			this.myCheckDeviationTimer.Interval = 250;
			this.myCheckDeviationTimer.Tick += new System.EventHandler(this.myCheckDeviationTimer_Tick);
			// 
			// myAlarmDelayTimer
			// 
			this.myAlarmDelayTimer.Interval = 3000;
			this.myAlarmDelayTimer.Tick += new System.EventHandler(this.myAlarmDelayTimer_Tick);
			// 
			// myCountdownTimer
			// 
			this.myCountdownTimer.Interval = 1000;
			this.myCountdownTimer.Tick += new System.EventHandler(this.myCountdownTimer_Tick);
			// 
			// myStopAlarmTimer
			// 
			this.myStopAlarmTimer.Interval = 175;
			this.myStopAlarmTimer.Tick += new System.EventHandler(this.myStopAlarmTimer_Tick);
			// 
			// ColorChangeTimer
			// 
			this.ColorChangeTimer.Interval = 300;
			this.ColorChangeTimer.Tick += new System.EventHandler(this.ColorChangeTimer_Tick);
			// 
			// myCheckPlayStateTimer
			// 
			this.myCheckPlayStateTimer.Interval = 5000;
			this.myCheckPlayStateTimer.Tick += new System.EventHandler(this.myCheckPlayStateTimer_Tick);
			// 
			// myWrongSideDownTimer
			// 
			this.myWrongSideDownTimer.Interval = 900;
			this.myWrongSideDownTimer.Tick += new System.EventHandler(this.myWrongSideDownTimer_Tick);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.btnAlarmActive);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Location = new System.Drawing.Point(0, 0);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "Form1";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
			this.TopMost = true;
		}
		#endregion

		public Form1()
		{
			InitializeComponent();

			// Must run before the timer intervals below use iCheckDeviationIntervall; if
			// GSAlarm.ini is missing, the StreamReader constructor throws and the form is never
			// created.
			ReadIniFile();

			myForm1 = this;

			label1.Visible=false;
			btnAlarmActive.Visible=false;
			// Centers each control on the form; label1 and btnAlarmActive start hidden and share
			// the centre spot with button1.
			button1.Left=this.Width/2-button1.Width/2;
			button1.Top=this.Height/2-button1.Height/2;
			label1.Left=this.Width/2-label1.Width/2;
			label1.Top=this.Height/2-label1.Height/2;
			btnAlarmActive.Left=this.Width/2-btnAlarmActive.Width/2;
			btnAlarmActive.Top=this.Height/2-btnAlarmActive.Height/2;

			// Overrides the designer's Enabled=true so sampling starts only after arming
			// completes.
			myCheckDeviationTimer.Enabled=false;
			myCheckDeviationTimer.Interval=iCheckDeviationIntervall;
			myAlarmDelayTimer.Enabled=false;
			myCountdownTimer.Enabled=false;
			myStopAlarmTimer.Enabled=false;
			ColorChangeTimer.Enabled=false;
			myCheckPlayStateTimer.Enabled=false;
			// Replaces the designer interval of 5000, so a stopped alarm sound restarts within
			// about 150 ms.
			myCheckPlayStateTimer.Interval=150;

			mySensor.OrientationChanged += new OrientationChangedHandler(mySensor_OrientationChanged);	

			CreateMenue();

			this.Menu=menu;
		}

		/// <summary>
		/// Appends to the shared menu rather than creating a new one, so it relies on button1_Click
		/// having cleared the items before DeactivateAlarm rebuilds them.
		/// </summary>
		public void CreateMenue()
		{
			MenuItem MyMenuItem = new MenuItem();
			MyMenuItem.Text="Menue";
			menu.MenuItems.Add(MyMenuItem);

			MenuItem MyMenuSubItem = new MenuItem();
			MyMenuSubItem.Text="Exit";
			MyMenuSubItem.Click += new EventHandler(OnExit);
			MyMenuItem.MenuItems.Add(MyMenuSubItem);

			MenuItem MyMenuSubItem1 = new MenuItem();
			MyMenuSubItem1.Text="Info";
			MyMenuSubItem1.Click += new EventHandler(OnInfo);
			MyMenuItem.MenuItems.Add(MyMenuSubItem1);

			MenuItem MyMenuSubItem2 = new MenuItem();
			MyMenuSubItem2.Text="Setup";
			MyMenuSubItem2.Click += new EventHandler(OnSetup);
			MyMenuItem.MenuItems.Add(MyMenuSubItem2);

		}

		private void mySensor_OrientationChanged(IGSensor sender)
		{
			myOrientation=sender.Orientation;			
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Removes Exit, Info and Setup while arming or armed; DeactivateAlarm puts them back.
			Menu.MenuItems.Clear();
			myForm1.bEnterPin=false;
			button1.Visible=false;
			
			btnAlarmActive.Visible=false;
			label1.Visible=true;
			// The countdown label and the one-shot delay share AlarmDelay, so with AlarmDelay 3
			// the label shows 3, 2, 1, 0 while the delay timer fires once at 3000 ms.
			label1.Text=AlarmDelay.ToString();
			myAlarmDelayTimer.Interval=AlarmDelay * 1000;		// Initial delay
			myAlarmDelayTimer.Enabled=true;
			myCountdownTimer.Enabled=true;
		}
		
		private void Form1_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			myCheckDeviationTimer.Enabled=false;
			myAlarmDelayTimer.Enabled=false;
			myCountdownTimer.Enabled=false;

			base.OnClosing (e);
			if (mySensor != null)
			{
				mySensor.Dispose();
				mySensor = null;
			}
		}

		/// <summary>
		/// The first sample that reaches the current X maximum also seeds the three minimums from
		/// it, and iStartCounter ensures this seeding happens once.
		/// </summary>
		private void MinMaxValues()
		{
			if (dXValue>=dXMax)
			{
				dXMax=dXValue;
				if (iStartCounter==0)
				{
					dXMin=dXMax;
					dYMin=dXMax;
					dZMin=dXMax;
					iStartCounter=1;
				}
			}
			if (dXValue<=dXMin)
				dXMin=dXValue;
			
			if (dYValue>=dYMax)
				dYMax=dYValue;
			if (dYValue<=dYMin)
				dYMin=dYValue;
			if (dZValue>=dZMax)
				dZMax=dZValue;
			if (dZValue<=dZMin)
				dZMin=dZValue;
		}

		private void myCheckDeviationTimer_Tick(object sender, System.EventArgs e)
		{
			if (bEnterPin==false)
			{
				this.Invalidate();

				GVector m_ret = mySensor.GetGVector();
				dXValue=m_ret.X;
				dYValue=m_ret.Y;
				dZValue=m_ret.Z;

				MinMaxValues();

				if (bAlarmActive==true)
				{
					CheckDeviation();
				}

				// Keep device awake
				SystemIdleTimerReset();
			}
		}

		/// <summary>
		/// Disables itself, so it acts once per arming.
		/// </summary>
		private void myAlarmDelayTimer_Tick(object sender, System.EventArgs e)
		{
			player.URL = sLockSound;		// Sound when alarm locked
			player.settings.volume=iSoundVolume;		
			player.controls.play();
			
			myAlarmDelayTimer.Enabled=false;
			label1.Visible=false;			
			btnAlarmActive.Visible=true;
	
			// Baseline that CheckDeviation compares every later sample against.
			GVector m_ret = mySensor.GetGVector();
			dXFix=m_ret.X;
			dYFix=m_ret.Y;
			dZFix=m_ret.Z;

			if (iUnlocking==1)
			{
				// In face-down unlocking mode, a device already face down at this point refuses to
				// arm: the beep repeats every 150 ms through myWrongSideDownTimer until the device
				// is turned over, and then the form returns to the start screen.
				if (myOrientation==ScreenOrientation.FaceDown)
				{
					DeactivateAllTimers();
					
					bAlarmActive=false;
					player.URL = sBeepSound;	// Sound when ready for unlocking
					player.settings.volume=100;
					player.controls.play();
					
					myWrongSideDownTimer.Interval=150;
					myWrongSideDownTimer.Enabled=true;

					btnAlarmActive.Text="Flip Mobile 180°";
				}
				else
				{
					bAlarmActive=true;				
					myCheckDeviationTimer.Enabled=true;				
				}
			}
			else
			{
				bAlarmActive=true;
				myCheckDeviationTimer.Enabled=true;
			}
		
		}


		private void myCountdownTimer_Tick(object sender, System.EventArgs e)
		{
			// The label text is the countdown state itself, so it must hold an integer when this
			// runs.
			int iTemp = int.Parse(label1.Text);
			
			iTemp=iTemp-1;

			label1.Text=iTemp.ToString();
			
			if (iTemp<=0)
				myCountdownTimer.Enabled=false;
		}

		/// <summary>
		/// Keeps replaying the current sound, the beep set in myAlarmDelayTimer_Tick, while the
		/// device stays face down.
		/// </summary>
		private void myWrongSideDownTimer_Tick(object sender, System.EventArgs e)
		{
			if (myOrientation==ScreenOrientation.FaceDown)
			{
				player.controls.play();
			}
			else
			{
				myWrongSideDownTimer.Enabled=false;			
				DeactivateAlarm();
			}

		}

		/// <summary>
		/// Only X and Y are tested, and each bound that is exceeded calls AlarmTriggered; with
		/// dXFix 0.2 and dSensitivity 1.5 the alarm fires for X above 1.7 or below -1.3.
		/// </summary>
		private void CheckDeviation()
		{
			if (dXValue > (dXFix + dSensitivity))
			{
				btnAlarmActive.Text="Disarm System";
				AlarmTriggered();
			}
			if (dXValue < (dXFix - dSensitivity))
			{
				btnAlarmActive.Text="Disarm System";
				AlarmTriggered();
			}

			if (dYValue > (dYFix + dSensitivity))
			{
				btnAlarmActive.Text="Disarm System";
				AlarmTriggered();
			}
			if (dYValue < (dYFix - dSensitivity))
			{
				btnAlarmActive.Text="Disarm System";
				AlarmTriggered();
			}

		}

		/// <summary>
		/// Stops sampling and starts three timers: myStopAlarmTimer polls for the unlock gesture
		/// every 175 ms, ColorChangeTimer flashes the background, and myCheckPlayStateTimer
		/// restarts the sound when it ends. bAlarmTriggered stays true until DeactivateAlarm clears
		/// it.
		/// </summary>
		public void AlarmTriggered()
		{
			bAlarmActive=false;
			bAlarmTriggered=true;
			myCheckDeviationTimer.Enabled=false;
			myAlarmDelayTimer.Enabled=false;
			myCountdownTimer.Enabled=false;
			myStopAlarmTimer.Enabled=true;		
			ColorChangeTimer.Enabled=true;
			player.URL = sAlarmSound;		// Your alarm sound when phone is moving
			player.settings.volume=iSoundVolume;
			player.controls.play();
			
			myCheckPlayStateTimer.Enabled=true;
			

		}

		/// <summary>
		/// Returns to the idle screen from any state: it stops the sound, every timer and both
		/// flags, then restores the menu and the button caption that CheckDeviation changed.
		/// </summary>
		public void DeactivateAlarm()
		{
			player.controls.stop();		// Stop the current sound
			bAlarmActive=false;
			bAlarmTriggered=false;
			this.BackColor=System.Drawing.SystemColors.ControlDark;
			
			DeactivateAllTimers();
			
			label1.Visible=false;			
			btnAlarmActive.Visible=false;
			button1.Visible=true;

			CreateMenue();
			this.Menu=menu;

			btnAlarmActive.Text ="System Armed";
		}

		private void myStopAlarmTimer_Tick(object sender, System.EventArgs e)
		{
			// Only unlocking mode 1 can stop the alarm here; in other modes this tick does
			// nothing.
			if (iUnlocking==1)	// Ok by turning phone upside down
			{
				if (myOrientation==ScreenOrientation.FaceDown)
				{
					DeactivateAlarm();
					myStopAlarmTimer.Enabled=false;
					ColorChangeTimer.Enabled=false;
					this.BackColor=System.Drawing.SystemColors.ControlDark;
				}
			}
		}

		private void ColorChangeTimer_Tick(object sender, System.EventArgs e)
		{
			if (this.BackColor!=Color.Red)
			{
				this.BackColor=Color.Red;
			}
			else
			{
				this.BackColor=System.Drawing.SystemColors.ControlDark;
			}
		}

		/// <summary>
		/// Ends the process outright after releasing the sensor, rather than closing the form.
		/// </summary>
		public void OnExit(object sender, EventArgs e)
		{
			myCheckDeviationTimer.Enabled=false;
			myAlarmDelayTimer.Enabled=false;
			myCountdownTimer.Enabled=false;
			myStopAlarmTimer.Enabled=false;
			ColorChangeTimer.Enabled=false;
			
			if (mySensor != null)
			{
				mySensor.Dispose();
				mySensor = null;
			}

			System.Diagnostics.Process.GetCurrentProcess().Kill();
		}

		public void OnSetup(object sender, EventArgs e)
		{
			Form2 myForm2 = new Form2();
			myForm2.Show();
		}

		public void OnInfo(object sender, EventArgs e)
		{
			Form4 myForm4 = new Form4();
			myForm4.Show();

		}

		/// <summary>
		/// Each line is "Key: value"; the text after the key is trimmed and parsed. Unknown lines
		/// are ignored, a repeated key keeps its last value, and a value that is not a number makes
		/// Parse throw.
		/// </summary>
		private void ReadIniFile()
		{
			string line="";

			using(StreamReader sr=new StreamReader(Path.Combine(psApplicationPath, "GSAlarm.ini")))
			{
				while((line=sr.ReadLine() ) !=null )
				{
					if (line.StartsWith("LockSound:"))
					{
						sLockSound=line.Substring(10,line.Length-10).Trim();
					}
					if (line.StartsWith("AlarmSound:"))
					{
						sAlarmSound=line.Substring(11,line.Length-11).Trim();
					}
					if (line.StartsWith("Sensitivity:"))
					{
						dSensitivity=Double.Parse(line.Substring(12,line.Length-12).Trim());
						dSensitivity=dSensitivity/10;
					}
					if (line.StartsWith("SoundVolume:"))
					{
						iSoundVolume=int.Parse(line.Substring(12,line.Length-12).Trim());
					}
					if (line.StartsWith("CheckDeviationIntervall:"))
					{
						iCheckDeviationIntervall=int.Parse(line.Substring(24,line.Length-24).Trim());
					}
					if (line.StartsWith("AlarmDelay:"))
					{
						AlarmDelay=int.Parse(line.Substring(11,line.Length-11).Trim());
					}
					if (line.StartsWith("Unlocking:"))
					{
						iUnlocking=int.Parse(line.Substring(10,line.Length-10).Trim());
					}
					if (line.StartsWith("PIN:"))
					{
						sPIN=line.Substring(4,line.Length-4).Trim();
					}
				}
			}
		}

		public void WriteIniFile()
		{			
			// The file is deleted and rewritten with the same keys ReadIniFile expects;
			// sensitivity is multiplied by 10 so that reading it back divides to the same value.
			File.Delete(Path.Combine(psApplicationPath, "GSAlarm.ini"));

			using(StreamWriter sw=new StreamWriter(Path.Combine(psApplicationPath, "GSAlarm.ini")))
			{
				sw.WriteLine("LockSound: " + sLockSound);
				sw.WriteLine("AlarmSound: " + sAlarmSound);
				sw.WriteLine("Sensitivity: " + (dSensitivity*10));
				sw.WriteLine("SoundVolume: " + iSoundVolume);
				sw.WriteLine("CheckDeviationIntervall: " + iCheckDeviationIntervall);
				sw.WriteLine("AlarmDelay: " + AlarmDelay);
				sw.WriteLine("Unlocking: " + iUnlocking);
				sw.WriteLine("PIN: " + sPIN);
			}

		}

		private void myCheckPlayStateTimer_Tick(object sender, System.EventArgs e)
		{
			// Infinit loop play sound
			if (bAlarmTriggered==true)
			{
				// Replays the alarm sound while it is still triggered, so the sound loops until
				// the alarm is deactivated.
				if (player.playState==WMPPlayState.wmppsStopped)
				{
					AlarmTriggered();
				}
			}

		}

		private void DeactivateAllTimers()
		{
			myCheckDeviationTimer.Enabled=false;
			myAlarmDelayTimer.Enabled=false;
			myCountdownTimer.Enabled=false;
			myStopAlarmTimer.Enabled=false;
			ColorChangeTimer.Enabled=false;
			myWrongSideDownTimer.Enabled=false;
			myCheckPlayStateTimer.Enabled=false;
		}

		private void btnAlarmActive_Click(object sender, System.EventArgs e)
		{
			// In unlocking mode 2, the PIN form opens whether or not the alarm has fired; in other
			// modes it opens only before the alarm fires. Setting bEnterPin pauses sensor sampling
			// while it is shown.
			if (iUnlocking==2)
			{
				bEnterPin=true;
				Form3 myForm3 = new Form3();
				myForm3.Show();			
			}
			else
			{
				if (bAlarmTriggered==false)
				{
					bEnterPin=true;				
					Form3 myForm3 = new Form3();
					myForm3.Show();			
				}
			}
		}

	}
}
