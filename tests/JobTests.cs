/*
 * xUnit tests that run the program's own forms in-process. Each test writes GSAlarm.ini and shows
 * a Form1, then moves the phone by writing GSensor.txt, which the sensor stub reads again on each
 * poll. After that it pumps the message loop until a condition holds. Helpers build on each other:
 * Start, then Armed, then Ringing, with EnterPin used last. Dispose closes every open form and
 * deletes GSensor.txt, so the next test starts with the phone lying still face up.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WMPLib;
using Xunit;

namespace GyroAlarm.Tests
{
	// Drives the program's own forms, moving the phone through GSensor.txt beside GyroAlarm.exe
	public class JobTests : IDisposable
	{
		/// <summary>
		/// Both files go into the directory of the assembly that holds Form1, where the program and
		/// the sensor stub look for them.
		/// </summary>
		static string sDir = Path.GetDirectoryName(typeof(Form1).Assembly.Location);
		/// <summary>
		/// Start fills {0} with the Unlocking value. Form1 divides Sensitivity by ten, so 20 is
		/// read as 2.0.
		/// </summary>
		const string sIni = "LockSound: lock.mp3\nAlarmSound: alarm.mp3\nSensitivity: 20\nSoundVolume: 70\nCheckDeviationIntervall: 50\nAlarmDelay: 1\nUnlocking: {0}\nPIN: 4321\n";

		/// <summary>
		/// The ini must be written before Form1 is created, or the form would load the settings
		/// left by an earlier test.
		/// </summary>
		static Form1 Start(int iUnlocking)
		{
			File.WriteAllText(Path.Combine(sDir, "GSAlarm.ini"), string.Format(sIni, iUnlocking));
			Form1 form = new Form1();
			form.Show();
			return form;
		}

		/// <summary>
		/// The file is overwritten, not appended to. The stub only sees the change on its next 100
		/// ms tick, which runs only while WaitFor pumps messages.
		/// </summary>
		static void Move(string sVector)
		{
			File.WriteAllText(Path.Combine(sDir, "GSensor.txt"), sVector);
		}

		/// <summary>
		/// Application.DoEvents lets the WinForms timers fire on this thread. Returns true as soon
		/// as the condition holds, or false after dSeconds. A short limit such as 0.5 is used to
		/// show that something does not happen.
		/// </summary>
		static bool WaitFor(Func<bool> condition, double dSeconds = 5)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				if (watch.Elapsed.TotalSeconds > dSeconds)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		static void Click(Form form, string sName)
		{
			// OnClick is protected, so reflection raises the Click event directly. This also works
			// for PictureBoxes and hidden buttons.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls[sName], new object[] { EventArgs.Empty });
		}

		static string Text(Form form, string sName)
		{
			return form.Controls[sName].Text;
		}

		static T Opened<T>() where T : Form
		{
			T form = null;
			// Waits at most one second and leaves form null when no such form opens.
			// Pin_OnlyTheRightPinDisarms relies on that null.
			WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault()) != null, 1);
			return form;
		}

		static Form2 Setup(Form1 form)
		{
			// Setup is the third entry under "Menue", after Exit and Info.
			form.Menu.MenuItems[0].MenuItems[2].PerformClick();
			return Opened<Form2>();
		}

		static Form1 Armed(int iUnlocking)
		{
			Form1 form = Start(iUnlocking);
			Click(form, "button1");
			Assert.True(WaitFor(() => form.bAlarmActive));
			return form;
		}

		static Form1 Ringing(int iUnlocking)
		{
			Form1 form = Armed(iUnlocking);
			// An X of 5 lies beyond the 2.0 sensitivity while the phone stays face up, so the
			// alarm triggers.
			Move("5 0 -9.8");
			Assert.True(WaitFor(() => form.bAlarmTriggered));
			return form;
		}

		static void EnterPin(Form1 form, string sPIN)
		{
			Click(form, "btnAlarmActive");
			Form3 pin = Opened<Form3>();
			pin.Controls["txtPIN"].Text = sPIN;
			Click(pin, "btnOK");
			// The dialog must close whether the PIN is right or wrong.
			Assert.DoesNotContain(pin, Application.OpenForms.Cast<Form>());
		}

		public void Dispose()
		{
			// The list is copied first because closing a form changes Application.OpenForms during
			// the loop.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Close();
			// With no file, the stub falls back to 0 0 -9.8.
			File.Delete(Path.Combine(sDir, "GSensor.txt"));
		}

		[Fact]
		public void Start_ReadsIniAndShowsArmSystemWithMenue()
		{
			Form1 form = Start(2);

			Assert.Equal("lock.mp3", form.sLockSound);
			Assert.Equal("alarm.mp3", form.sAlarmSound);
			Assert.Equal(2.0, form.dSensitivity);
			Assert.Equal(70, form.iSoundVolume);
			Assert.Equal(50, form.iCheckDeviationIntervall);
			Assert.Equal(1, form.AlarmDelay);
			Assert.Equal(2, form.iUnlocking);
			Assert.Equal("4321", form.sPIN);
			Assert.Equal("Arm System", Text(form, "button1"));
			Assert.Equal("Menue", form.Menu.MenuItems[0].Text);
			Assert.Equal(new[] { "Exit", "Info", "Setup" }, form.Menu.MenuItems[0].MenuItems.Cast<MenuItem>().Select(m => m.Text));
		}

		[Fact]
		public void Arm_CountsDownPlaysLockSoundAndArms()
		{
			Form1 form = Start(1);
			Click(form, "button1");
			// The countdown starts from AlarmDelay 1 at once, before any timer tick.
			Assert.Equal("1", Text(form, "label1"));

			Assert.True(WaitFor(() => form.Controls["btnAlarmActive"].Visible));
			Assert.Equal("System Armed", Text(form, "btnAlarmActive"));
			Assert.Equal("lock.mp3", form.player.URL);
			Assert.Equal(WMPPlayState.wmppsPlaying, form.player.playState);
			Assert.True(form.bAlarmActive);
		}

		[Fact]
		public void ArmFaceDown_AsksToFlipUntilTurnedBack()
		{
			// A positive Z that is larger than X and Y makes the stub report FaceDown.
			Move("0 0 9.8");
			Form1 form = Start(1);
			Click(form, "button1");

			Assert.True(WaitFor(() => Text(form, "btnAlarmActive") == "Flip Mobile 180°"));
			Assert.False(form.bAlarmActive);
			Move("0 0 -9.8");
			Assert.True(WaitFor(() => form.Controls["button1"].Visible));
		}

		[Fact]
		public void Motion_BeyondSensitivityRingsAndKeepsRinging()
		{
			Form1 form = Armed(1);
			// 1.5 and -1.5 stay below the 2.0 threshold, so no trigger is expected within half a
			// second.
			Move("1.5 -1.5 -9.8");
			Assert.False(WaitFor(() => form.bAlarmTriggered, 0.5));

			Move("5 0 -9.8");
			Assert.True(WaitFor(() => form.bAlarmTriggered));
			Assert.Equal("Disarm System", Text(form, "btnAlarmActive"));
			Assert.Equal("alarm.mp3", form.player.URL);
			Assert.Equal(70, form.player.settings.volume);
			Assert.True(WaitFor(() => form.BackColor == Color.Red));

			// While ringing, the form starts playback again after the test stops it.
			form.player.controls.stop();
			Assert.True(WaitFor(() => form.player.playState == WMPPlayState.wmppsPlaying));
		}

		[Fact]
		public void FaceDown_StopsTheRingingAlarm()
		{
			Form1 form = Ringing(1);
			Move("0 0 9.8");

			Assert.True(WaitFor(() => form.Controls["button1"].Visible));
			Assert.False(form.bAlarmTriggered);
			Assert.Equal(WMPPlayState.wmppsStopped, form.player.playState);
		}

		[Fact]
		public void Pin_OnlyTheRightPinDisarms()
		{
			Form1 form = Ringing(2);
			// With Unlocking 2, turning the phone face down does not silence the alarm; only the
			// PIN does.
			Move("0 0 9.8");
			Assert.False(WaitFor(() => !form.bAlarmTriggered, 0.5));

			EnterPin(form, "1111");
			Assert.False(form.bEnterPin);
			Assert.True(form.bAlarmTriggered);
			Assert.Equal("Disarm System", Text(form, "btnAlarmActive"));

			EnterPin(form, "4321");
			Assert.False(form.bAlarmTriggered);
			Assert.Equal(WMPPlayState.wmppsStopped, form.player.playState);
			Assert.Equal("Arm System", Text(form, "button1"));
			Assert.True(form.Controls["button1"].Visible);
		}

		[Fact]
		public void PinInFaceDownMode_OnlyWhileNotRinging()
		{
			// With Unlocking 1, the PIN dialog disarms only while armed and not ringing.
			Form1 form = Armed(1);
			EnterPin(form, "4321");
			Assert.True(form.Controls["button1"].Visible);

			form = Ringing(1);
			Click(form, "btnAlarmActive");
			Assert.Null(Opened<Form3>());
			Assert.False(form.bEnterPin);
		}

		[Fact]
		public void Setup_OkStoresAndCancelDrops()
		{
			Form1 form = Start(1);
			Form2 setup = Setup(form);
			Assert.Equal("alarm.mp3", Text(setup, "txtAlarmSnd"));
			Assert.Equal(20, ((NumericUpDown)setup.Controls["UpDownSensitivity"]).Value);
			Assert.False(setup.Controls["txtPIN"].Visible);

			((RadioButton)setup.Controls["optPIN"]).Checked = true;
			Assert.True(setup.Controls["txtPIN"].Visible);
			setup.Controls["txtPIN"].Text = "9999";
			setup.Controls["txtAlarmSnd"].Text = "siren.mp3";
			((NumericUpDown)setup.Controls["UpDownSensitivity"]).Value = 35;
			((NumericUpDown)setup.Controls["UpDownDelay"]).Value = 2;
			// OK stores Sensitivity 35 as 3.5 and switches Unlocking to 2, because the PIN option
			// is checked.
			Click(setup, "btnOk");
			Assert.Equal(3.5, form.dSensitivity);
			Assert.Equal(2, form.iUnlocking);

			// A fresh Form1 shows that OK also wrote the values to GSAlarm.ini.
			Form1 again = new Form1();
			again.Show();
			Assert.Equal("siren.mp3", again.sAlarmSound);
			Assert.Equal(3.5, again.dSensitivity);
			Assert.Equal(2, again.AlarmDelay);
			Assert.Equal(2, again.iUnlocking);
			Assert.Equal("9999", again.sPIN);

			setup = Setup(again);
			((NumericUpDown)setup.Controls["UpDownSensitivity"]).Value = 50;
			// Cancel leaves both the live value and the ini file unchanged.
			Click(setup, "btnCancel");
			Assert.Equal(3.5, again.dSensitivity);
			Assert.Contains("Sensitivity: 35", File.ReadAllText(Path.Combine(sDir, "GSAlarm.ini")));
		}

		[Fact]
		public void SetupPictures_PlayAndStopEachSound()
		{
			Form1 form = Start(1);
			Form2 setup = Setup(form);

			// pictureBox1 and pictureBox2 play the lock and alarm sounds; pictureBox3 and
			// pictureBox4 stop them.
			Click(setup, "pictureBox1");
			Assert.Equal("lock.mp3", form.player.URL);
			Assert.Equal(WMPPlayState.wmppsPlaying, form.player.playState);
			Click(setup, "pictureBox3");
			Assert.Equal(WMPPlayState.wmppsStopped, form.player.playState);

			Click(setup, "pictureBox2");
			Assert.Equal("alarm.mp3", form.player.URL);
			Assert.Equal(70, form.player.settings.volume);
			Click(setup, "pictureBox4");
			Assert.Equal(WMPPlayState.wmppsStopped, form.player.playState);
		}

		[Fact]
		public void Info_ShowsNameAuthorVersionAndYear()
		{
			Form1 form = Start(1);
			form.Menu.MenuItems[0].MenuItems[1].PerformClick();
			Form4 info = Opened<Form4>();

			// The four labels are compared with fixed texts, so changing the label text or the
			// assembly version breaks this test.
			Assert.Equal("Gyro Alarm", Text(info, "label1"));
			Assert.Equal("programmed by Jordan K.", Text(info, "label2"));
			Assert.Equal("Version=1.0.0.0", Text(info, "label3"));
			Assert.Equal("© 2008", Text(info, "label4"));
		}
	}
}
