// Stand-in for the Windows Media Player ActiveX control (AxWMPLib / WMPLib), which Mono cannot host.
// It holds only what VideoPreviewPopup and EditPostDialog use: a plain control that keeps the URL
// and the mute setting, draws nothing, and raises PlayStateChange on the next turn of the message
// loop as the player does: Playing (3) once a URL is set, Stopped (1) once it is cleared. Nothing
// is played, so MediaEnded (8) is never reported. OcxState is kept but not read.
namespace WMPLib
{
    public interface IWMPSettings
    {
        bool mute { get; set; }
    }
}

namespace AxWMPLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private const int Stopped = 1;
        private const int Playing = 3;

        private readonly Settings playerSettings = new Settings();
        private readonly Timer playTimer = new Timer { Interval = 1 };
        private int pendingState;
        private string url;

        public AxWindowsMediaPlayer()
        {
            playTimer.Tick += OnPlayTimerTick;
        }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public AxHost.State OcxState { get; set; }

        public WMPLib.IWMPSettings settings
        {
            get { return playerSettings; }
        }

        /// <summary>
        /// Setting a location starts playing; null or empty stops.
        /// </summary>
        public string URL
        {
            get { return url ?? string.Empty; }
            set
            {
                url = value;
                pendingState = string.IsNullOrEmpty(value) ? Stopped : Playing;
                playTimer.Start();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                playTimer.Dispose();
            base.Dispose(disposing);
        }

        private void OnPlayTimerTick(object sender, EventArgs e)
        {
            playTimer.Stop();
            RaisePlayStateChange(pendingState);
        }

        private void RaisePlayStateChange(int state)
        {
            var handler = PlayStateChange;
            if (handler != null)
                handler(this, new _WMPOCXEvents_PlayStateChangeEvent(state));
        }

        private class Settings : WMPLib.IWMPSettings
        {
            public bool mute { get; set; }
        }
    }
}
