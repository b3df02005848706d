// Stand-in for Windows Media Player (WMPLib), the phone's sound output: it prints what it would play.
using System;

namespace WMPLib
{
	public enum WMPPlayState { wmppsStopped, wmppsPlaying }

	public class WindowsMediaPlayer
	{
		public string URL;
		public WMPPlayState playState;
		public WMPSettings settings = new WMPSettings();
		public WMPControls controls;

		public WindowsMediaPlayer()
		{
			controls = new WMPControls(this);
		}
	}

	public class WMPSettings
	{
		public int volume;
	}

	public class WMPControls
	{
		private WindowsMediaPlayer player;

		public WMPControls(WindowsMediaPlayer player)
		{
			this.player = player;
		}

		/// <summary>
		/// This stub only prints and sets playState at once, while Windows Media Player plays audio
		/// asynchronously.
		/// </summary>
		public void play()
		{
			player.playState = WMPPlayState.wmppsPlaying;
			Console.WriteLine("play " + player.URL + " volume " + player.settings.volume);
		}

		public void stop()
		{
			player.playState = WMPPlayState.wmppsStopped;
			Console.WriteLine("stop");
		}
	}
}
