/*
 * Wraps a game-world AI object as a behaviac agent. Each boolean game call becomes BT_SUCCESS or
 * BT_FAILURE, and world reload events are passed on to the wrapped object's ReLoadDrama.
 */
using System;

using GameObject;
using Mathematics;
using GameEvent;
using behaviac;

namespace behaviac
{
    public class ONLYAI : Agent, IDisposable
    {
        private GameObject.OnlyAI _GameWorldAI;

        public EBTStatus BeginDrama()
        {
            // Returns success only when the wrapped object's BeginDrama reports true. Any false
            // result becomes failure.
            if (_GameWorldAI.BeginDrama())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public int GetPassersNpcTime()
        {
            return (int)_GameWorldAI.GetPassersNpcTime();
        }

        public EBTStatus PickDrama()
        {
            if (_GameWorldAI.PickDrama())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }


        public EBTStatus Say(string sMessage1, string sMessage2, string sMessage3,
                              string sMessage4, string sMessage5, string sMessage6)
        {
            // All six arguments are always joined with ", ". A null argument concatenates as an
            // empty string, so ("a", null, "c", "d", "e", "f") yields "a, , c, d, e, f". The
            // result is always success.
            _GameWorldAI.Say(sMessage1 + ", " + sMessage2 + ", " + sMessage3 + ", " + sMessage4 + ", " + sMessage5 + ", " + sMessage6);
            return EBTStatus.BT_SUCCESS;
        }

        public ONLYAI(GameObject.OnlyAI ai)
        {
            _GameWorldAI = ai;
            // The static ReloadEvent holds a delegate to this instance, so the instance stays
            // reachable and keeps reloading until Dispose removes the handler.
            GameWorldEvent.ReloadEvent += new GameWorldEvent.EventHandler(_OnReload);
        }

        public void Dispose()
        {
            _GameWorldAI = null;
            // A freshly built delegate removes the earlier subscription because delegate equality
            // compares target and method.
            GameWorldEvent.ReloadEvent -= new GameWorldEvent.EventHandler(_OnReload);
        }

        void _OnReload(object sender, EventArgs args)
        {
            _GameWorldAI.ReLoadDrama();
        }
    }
}
