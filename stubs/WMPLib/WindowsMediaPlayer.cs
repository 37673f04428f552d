// Stand-in for Windows Media Player, which this machine does not have. It decodes nothing and
// plays no sound: play() reports the media as playing at once and as ended (state 8) after the
// time the file would take at 128 kbit/s; stop() reports it stopped (state 1).
using System.IO;
using System.Threading;

namespace WMPLib
{
    public delegate void PlayStateChangeHandler(int NewState);

    public class WindowsMediaPlayer
    {
        private int _playNumber;

        public WindowsMediaPlayer()
        {
            controls = new Controls(this);
        }

        public string URL { get; set; }

        public Controls controls { get; private set; }

        public event PlayStateChangeHandler PlayStateChange;

        internal void Play()
        {
            int playNumber = Interlocked.Increment(ref _playNumber);
            long milliseconds = new FileInfo(URL).Length * 8 / 128;
            Report(3);
            ThreadPool.QueueUserWorkItem(s =>
            {
                Thread.Sleep((int)milliseconds);
                // A stop or a newer play in the meantime ends this one without a report.
                if (playNumber == _playNumber)
                {
                    Report(8);
                }
            });
        }

        internal void Stop()
        {
            Interlocked.Increment(ref _playNumber);
            Report(1);
        }

        private void Report(int state)
        {
            PlayStateChangeHandler handler = PlayStateChange;
            if (handler != null)
            {
                handler(state);
            }
        }
    }

    public class Controls
    {
        private readonly WindowsMediaPlayer _player;

        internal Controls(WindowsMediaPlayer player)
        {
            _player = player;
        }

        public void play()
        {
            _player.Play();
        }

        public void stop()
        {
            _player.Stop();
        }
    }
}
