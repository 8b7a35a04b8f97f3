// Stand-in for GTA.Script of the game's script host (ScriptHookVDotNet, v2 API). Waiting does not sleep here: it
// moves the game clock on.
using System;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event EventHandler Aborted;

        internal void OnTick()
        {
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }

        internal void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        internal void OnAborted()
        {
            if (Aborted != null)
            {
                Aborted(this, EventArgs.Empty);
            }
        }

        /// <summary>Moves the game clock on by ms; no control counts as just pressed after it.</summary>
        public static void Wait(int ms)
        {
            Game.GameTime += ms;
            Game.JustPressed.Clear();
        }

        public static void Yield()
        {
            Wait(Game.FrameTime);
        }
    }
}
