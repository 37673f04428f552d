using System;
using System.Media;
using System.IO;
using WMPLib;
using System.Threading;

namespace AdvancedSchedulePro
{
public class MusicPlayer
{
WindowsMediaPlayer _wplayer;
SoundPlayer simpleSound;

public event EventHandler PlayEnded;
public MusicPlayer()
{
	simpleSound = new SoundPlayer();
	_wplayer = new WindowsMediaPlayer();
	_wplayer.PlayStateChange += MP3_PlayStateChange;
}
public void Play(string fileName)
{
	// The extension match is case-sensitive, so ".WAV" or any other type plays nothing.
	if (Path.GetExtension(fileName) == ".wav")
	{
		// PlaySync blocks, so it runs on a background thread. For wav files PlayEnded is raised on
		// that thread, not the UI thread.
		Thread playWavThread = new Thread(
			s => 
			{ 
				simpleSound.SoundLocation = fileName; 
				simpleSound.PlaySync(); 
				if (PlayEnded != null)
					PlayEnded(this, EventArgs.Empty);
			});
		playWavThread.IsBackground = true;
		playWavThread.Priority = ThreadPriority.Normal;
		playWavThread.Start();
	}
	else if (Path.GetExtension(fileName) == ".mp3")
	{
		_wplayer.URL = fileName;
		_wplayer.controls.play();
	}
}
/// <summary>
/// Each stop has its own try, so a failure in one player still lets the other stop.
/// </summary>
public void Stop()
{
	try
	{
		_wplayer.controls.stop();
	}
	catch
	{
	}
	try
	{
		simpleSound.Stop();
	}
	catch
	{
	}
}

private void MP3_PlayStateChange(int NewState)
{
	if (NewState == 8)
	{
		if (PlayEnded != null)
			PlayEnded(this, EventArgs.Empty);
	}
}
}
}
