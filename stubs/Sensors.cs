// Stand-in for the phone's G-sensor driver (Sensors), a device this machine lacks.
// Its readings come from GSensor.txt beside the program, one line "X Y Z" (invariant culture),
// read again on every GetGVector(); with no file the phone lies still face up, 0 0 -9.8.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Sensors
{
	public enum ScreenOrientation { PortraitDown, FaceDown }

	public struct GVector
	{
		public double X, Y, Z;
	}

	public delegate void OrientationChangedHandler(IGSensor sender);

	public interface IGSensor : IDisposable
	{
		ScreenOrientation Orientation { get; }
		event OrientationChangedHandler OrientationChanged;
		GVector GetGVector();
	}

	public static class GSensorFactory
	{
		public static IGSensor CreateGSensor()
		{
			return new FileGSensor();
		}
	}

	class FileGSensor : IGSensor
	{
		private string sPath = Path.Combine(Path.GetDirectoryName(typeof(FileGSensor).Assembly.Location), "GSensor.txt");
		private Timer myWatchTimer = new Timer();

		public ScreenOrientation Orientation { get; private set; }
		public event OrientationChangedHandler OrientationChanged;

		public FileGSensor()
		{
			myWatchTimer.Interval = 100;
			myWatchTimer.Tick += new EventHandler(myWatchTimer_Tick);
			myWatchTimer.Enabled = true;
		}

		private void myWatchTimer_Tick(object sender, EventArgs e)
		{
			GVector v = GetGVector();
			ScreenOrientation now = v.Z > 0 && v.Z >= Math.Abs(v.X) && v.Z >= Math.Abs(v.Y) ? ScreenOrientation.FaceDown : ScreenOrientation.PortraitDown;
			if (now != Orientation)
			{
				Orientation = now;
				if (OrientationChanged != null)
					OrientationChanged(this);
			}
		}

		public GVector GetGVector()
		{
			GVector v = new GVector();
			v.Z = -9.8;
			if (File.Exists(sPath))
			{
				string[] parts = File.ReadAllText(sPath).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				v.X = double.Parse(parts[0], CultureInfo.InvariantCulture);
				v.Y = double.Parse(parts[1], CultureInfo.InvariantCulture);
				v.Z = double.Parse(parts[2], CultureInfo.InvariantCulture);
			}
			return v;
		}

		public void Dispose()
		{
			myWatchTimer.Dispose();
		}
	}
}
