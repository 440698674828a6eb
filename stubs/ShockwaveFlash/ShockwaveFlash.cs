// Stand-in for the Flash Player ActiveX control and its interop types. No Flash Player exists here:
// creating ShockwaveFlashClass fails as it does on a machine without the player, and the control
// only keeps its playing state.
using System;
using System.Runtime.InteropServices;

namespace ShockwaveFlashObjects
{
    public class ShockwaveFlashClass
    {
        public ShockwaveFlashClass()
        {
            throw new COMException("The Flash Player is not installed.");
        }
    }
}

namespace AxShockwaveFlashObjects
{
    public class _IShockwaveFlashEvents_OnReadyStateChangeEvent
    {
        public _IShockwaveFlashEvents_OnReadyStateChangeEvent(int newState)
        {
            this.newState = newState;
        }

        public int newState;
    }

    public delegate void _IShockwaveFlashEvents_OnReadyStateChangeEventHandler(object sender, _IShockwaveFlashEvents_OnReadyStateChangeEvent e);

    public class AxShockwaveFlash : System.Windows.Forms.Control
    {
        private bool playing;

        public event _IShockwaveFlashEvents_OnReadyStateChangeEventHandler OnReadyStateChange;

        public bool Menu { get; set; }
        public int ScaleMode { get; set; }

        /// <summary>Loads a movie into a layer; the movie is then complete (ready state 4) and playing.</summary>
        public void LoadMovie(int layer, string url)
        {
            playing = true;
            if (OnReadyStateChange != null)
            {
                OnReadyStateChange(this, new _IShockwaveFlashEvents_OnReadyStateChangeEvent(4));
            }
        }

        public bool IsPlaying()
        {
            return playing;
        }

        public void Play()
        {
            playing = true;
        }

        public void StopPlay()
        {
            playing = false;
        }

        public void GotoFrame(int frameNumber)
        {
        }
    }
}
