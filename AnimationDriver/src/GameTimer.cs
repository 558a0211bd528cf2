/*
 * Keeps the current and previous frame times in milliseconds, updated from the game world's
 * frame-activate event. Initialize subscribes to that event and Uninitialize unsubscribes; until
 * Initialize runs, both times stay 0.
 */
using System;
using GameEvent;

namespace AnimationDriver
{
    class GameTimer
    {
        // Singleton
        public static readonly GameTimer Instance = new GameTimer();

        // Current time in milliseconds
        long currentFrameTime = 0;
        public long CurrentFrameTime
        {
            get { return currentFrameTime; }
            private set { currentFrameTime = value; }
        }

        // Previous time in milliseconds
        long prevFrameTime = 0;
        public long PrevFrameTime
        {
            get { return prevFrameTime; }
            private set { prevFrameTime = value; }
        }

        // Initialize
        public void Initialize()
        {
            GameWorldEvent.FrameActivateEvent += new GameWorldEvent.EventHandler(OnFrameActivate);
        }

        // Uninitialize
        public void Uninitialize()
        {
            // Removal works with a new delegate because delegates compare equal when they have the
            // same target and method.
            GameWorldEvent.FrameActivateEvent -= new GameWorldEvent.EventHandler(OnFrameActivate);
        }

        // Frame activate
        private void OnFrameActivate(object sender, EventArgs args)
        {
            // The event args must be FrameActivateArgs; any other type throws
            // InvalidCastException.
            GameWorldEvent.FrameActivateArgs frameActivateArgs = (GameWorldEvent.FrameActivateArgs)args;
            // The old current time is copied before it is overwritten, so 1000 then 1016 leave
            // Prev 1000 and Current 1016, a 16 ms frame.
            PrevFrameTime = CurrentFrameTime;
            CurrentFrameTime = frameActivateArgs.TimeMilliseconds;
        }
    }
}
