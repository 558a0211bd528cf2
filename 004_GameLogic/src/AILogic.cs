using System.Diagnostics;
using behaviac;

namespace GameLogic
{
	class AILogic
	{
		Stopwatch m_sWatcher;
        public bool Initialize()
        {
            BehaviacRuntime.Instance.Initialize();

            GameObject.DramaMgr.GetInstance();

            m_sWatcher = new Stopwatch();
            m_sWatcher.Start();

            return true;
        }

        public bool Uninitialize()
        {
			if(m_sWatcher!=null && m_sWatcher.IsRunning)
			{
				m_sWatcher.Stop();
				m_sWatcher = null;
			}
            BehaviacRuntime.Instance.UnInitialize();

            return true;
        }

        public void Activate()
        {
            BehaviacRuntime.Instance.Activate(m_sWatcher.ElapsedMilliseconds);
        }
	}
}
