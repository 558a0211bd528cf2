/*
 * Holds the current and previous frame times in milliseconds in one shared instance, updated from
 * the game world's frame event. Dispatcher calls Initialize and Uninitialize. Both values stay 0
 * until the first frame event after Initialize.
 */
using System;

using Script;
using GameObject;
using GameEvent;

namespace StateMachine
{
    class GameTimer
    {
        private long currentFrameTime = 0;
        public long CurrentFrameTime
        {
            get { return currentFrameTime; }
            private set { currentFrameTime = value; }
        }

        private long prevFrameTime = 0;
        public long PrevFrameTime
        {
            get { return prevFrameTime; }
            private set { prevFrameTime = value; }
        }

        public static readonly GameTimer Instance = new GameTimer();

        public void Initialize()
        {
            GameWorldEvent.FrameActivateEvent += OnFrameActivate;
        }

        public void Uninitialize()
        {
            GameWorldEvent.FrameActivateEvent -= OnFrameActivate;
        }

        private void OnFrameActivate(object sender, EventArgs args)
        {
            GameWorldEvent.FrameActivateArgs frameActivateArgs = (GameWorldEvent.FrameActivateArgs)args;

            // The old current time moves to PrevFrameTime before being overwritten, so after
            // frames at 1000 and 1033 the pair reads 1000 and 1033.
            PrevFrameTime = CurrentFrameTime;
            CurrentFrameTime = frameActivateArgs.TimeMilliseconds;            
        }
    }
}
