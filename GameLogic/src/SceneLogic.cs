/*
 * Connects scene lifecycle events and UI settings messages to the shared script table and the game
 * world. Scene load and destroy events update the scene manager, stop NPC behavior trees and
 * notify the UI, and camera and frame events rebuild the remote player nameplates. Most settings
 * handlers write into nested tables under _G, such as the render options or the fixed scene's
 * camera and weather tables, and then write the current millisecond into a refresh key beside
 * them. Initialize must store _G before any handler runs, because the settings and map handlers
 * read it through m_tabGlobal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mathematics;
using Script;

using GameEvent;
using GameObject;
using hbui = HummingbirdUIProxyx64;

namespace GameLogic
{
    using Vector3 = Mathematics.Vector3; // BehaviacAI 的 global::Vector3 之外
    partial class SceneLogic
    {
        /// <summary>
        /// The _G table passed to Initialize, where every settings path starts.
        /// </summary>
        private Table m_tabGlobal;

        SceneMgr m_scene;

        /// <summary>
        /// The key under sceneList used by every scene-data lookup here, whichever scene is
        /// actually loaded.
        /// </summary>
        private const string SCENE_NAME = "testMap";

		public bool Initialize(Table G)
		{
			// An exception during subscription skips the remaining registrations and returns
			// false.
			try
			{
                m_tabGlobal = G;

                m_scene = SceneMgr.GetInstance();

				GameWorldEvent.ScriptReadyEvent += new GameWorldEvent.EventHandler(OnGameStart);
                GameWorldEvent.SceneLoadedEvent += new GameWorldEvent.EventHandler(OnSceneLoaded);
                GameWorldEvent.SceneDestroyEvent += new GameWorldEvent.EventHandler(OnSceneDestroy);
                GameWorldEvent.UpdateCameraInfoEvent += new GameWorldEvent.EventHandler(OnUpdateCameraInfo);
                GameWorldEvent.AfterFrameActivateEvent += new GameWorldEvent.EventHandler(OnAfterFrameActive);

                HBUIEvent.Register(HBUIEvent.UI2S_ReturnToStartGame, ReturnToStartGame);

                HBUIEvent.Register(HBUIEvent.UI2S_UpdateMapInfo, UpdateMapInfo);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingTAAStatus, UpdateSettingTAAStatus);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingKMSCSpeed, UpdateSettingKMSCSpeed);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingDistance, UpdateSettingViewDistance);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingShadow, UpdateSettingShadowType);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingWater, UpdateSettingWaterEffectLevel);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingWeatherType, UpdateSettingWeatherType);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingWeatherIntensity, UpdateSettingWeatherIntensity);
                HBUIEvent.Register(HBUIEvent.UI2S_UpdateSettingWindSpeed, UpdateSettingWindSpeed);

                HBUIEvent.Register(HBUIEvent.UI2S_RefreshSceneLoadingProgress, RefreshSceneLoadingProgress);
            }
			catch (Exception e)
			{
				Debug.Error(e.ToString());
				return false;
			}

			return true;
		}

		public bool Uninitialize()
		{
			try
			{
                // Scene objects are destroyed before the handlers are removed; a throw here leaves
                // every subscription in place and returns false.
                m_scene.Destroy();

                GameFinish();

				GameWorldEvent.ScriptReadyEvent -= new GameWorldEvent.EventHandler(OnGameStart);
                GameWorldEvent.SceneLoadedEvent -= new GameWorldEvent.EventHandler(OnSceneLoaded);
                GameWorldEvent.SceneDestroyEvent -= new GameWorldEvent.EventHandler(OnSceneDestroy);
                GameWorldEvent.UpdateCameraInfoEvent -= new GameWorldEvent.EventHandler(OnUpdateCameraInfo);
                GameWorldEvent.AfterFrameActivateEvent -= new GameWorldEvent.EventHandler(OnAfterFrameActive);

                HBUIEvent.Unregister(HBUIEvent.UI2S_ReturnToStartGame, ReturnToStartGame);

                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateMapInfo, UpdateMapInfo);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingTAAStatus, UpdateSettingTAAStatus);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingKMSCSpeed, UpdateSettingKMSCSpeed);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingDistance, UpdateSettingViewDistance);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingShadow, UpdateSettingShadowType);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingWater, UpdateSettingWaterEffectLevel);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingWeatherType, UpdateSettingWeatherType);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingWeatherIntensity, UpdateSettingWeatherIntensity);
                HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateSettingWindSpeed, UpdateSettingWindSpeed);

                HBUIEvent.Unregister(HBUIEvent.UI2S_RefreshSceneLoadingProgress, RefreshSceneLoadingProgress);
            }
			catch (Exception e)
			{
				Debug.Error(e.ToString());
				return false;
			}
			return true;
		}

        void OnGameStart(object sender, EventArgs args)
        {
        }

        void OnSceneLoaded(object sender, EventArgs args)
        {
            GameWorldEvent.SceneLoadedArgs arg = (GameWorldEvent.SceneLoadedArgs)args;
            // Scene ID and name are recorded only for non-login scenes, so a login scene keeps the
            // previous values.
            if (!arg.LoginScene)
            {
                m_scene.ID = arg.SceneID;
                m_scene.SceneName = arg.SceneName;
            }

            // Stored for the nameplate update. Horse mode is then reset on every scene load.
            m_bLogicScene = arg.LoginScene;

            HBUIEvent.S2UI_OnSceneLoaded(m_bLogicScene);
            HBUIEvent.S2UI_ForceRepaintWithTimeout(1000);

			GameObject.InputControl.Instance.IsHorseMode = false;
        }

        void OnSceneDestroy(object sender, EventArgs args)
        {
            GameWorldEvent.SceneDestroyArgs arg = (GameWorldEvent.SceneDestroyArgs)args;
            if (!arg.IsLoginScene)
            {
                // Each NPC's tree is killed before Destroy, while GetAllNpc can still list them;
                // login scenes skip both steps.
                foreach (Npc tNpc in m_scene.GetAllNpc())
                    behaviac.BehaviacRuntime.Instance.KillBehavior(tNpc, tNpc.AI); // NPC 销毁前停止其行为树
                m_scene.Destroy();
            }

            // The UI is notified for login and non-login scenes alike, with the flag passed
            // through.
            HBUIEvent.S2UI_OnSceneDestroy(arg.IsLoginScene);
        }

        private void GameFinish()
        {

        }

        /// <summary>
        /// Set from LoginScene on each scene load and true before the first one.
        /// </summary>
        private bool m_bLogicScene = true;

        void OnUpdateCameraInfo(object sender, EventArgs args)
        {
            UpdateRemotePlayerNameplates();
        }

        void OnAfterFrameActive(object sender, EventArgs args)
        {
            UpdateRemotePlayerNameplates();
        }

        /// <summary>
        /// Builds a table keyed "0", "1", and so on, holding screen position and name for each
        /// remote player whose head point projects to the screen, plus "length" as that count. It
        /// returns early only in a login scene with no remote players; anywhere else an empty list
        /// still sends a table with length 0. Called on both camera updates and after frame
        /// activation.
        /// </summary>
        void UpdateRemotePlayerNameplates()
        {
            Table tTable = new Table();
            int tIndex = 0;

			System.Collections.Generic.Dictionary<UInt64, Player>.ValueCollection tRemotePlayerList = RemotePlayerMgr.GetInstance().GetRemotePlayerList().Values;
            
            if (m_bLogicScene && tRemotePlayerList.Count == 0)
            {
                return;
            }

			foreach (Player plyr in tRemotePlayerList)
            {
				if(plyr != null)
				{
					Vector2 m_nameUIPos = new Vector2(0, 0);
					Vector3 tPos = plyr.Position;
					tPos.Y += plyr.lookAtHeight + 50;
				
					if (GameWorld.Instance.ScenePosToScreenPos(tPos, ref m_nameUIPos))
					{
						// The index advances only for projected players, so keys stay contiguous
						// when some players are off screen.
						Table t = tTable.Set(Convert.ToString(tIndex));
						t.Set("sPos", m_nameUIPos);
						t.Set("name", plyr.name);
						tIndex ++;
					}
				}
            }
            tTable.Set("length", tIndex);
            HBUIEvent.S2UI_UpdateRemotePlayerNameplates(tTable);
        }

        void ReturnToStartGame(Table data)
        {
            GameWorld.Instance.ReturnToStartGame();
            HBUIEvent.S2UI_ReturnToStartGame();
        }

        void UpdateMapInfo(Table data)
        {
            // Scene type comes from _G under the fixed scene key. The origin is sent in zones,
            // truncated toward zero: origin X 5000 with zone size 1024 gives (int)4.88 = 4, and
            // -3000 gives -2.
            string tDesc = m_tabGlobal.GetTable("sceneList").GetTable(SCENE_NAME).GetString("sceneType");
            int tSceneZoneColumns = GameWorld.Instance.GetSceneZoneColumns();
            int tSceneZoneSize = GameWorld.Instance.GetSceneZoneSize();
            float tSceneOriginX = GameWorld.Instance.GetSceneOriginX();
            float tSceneOriginY = GameWorld.Instance.GetSceneOriginY();

            HBUIEvent.S2UI_UpdateMapInfo(tDesc, tSceneZoneColumns, (int)(tSceneOriginX / tSceneZoneSize), (int)(tSceneOriginY / tSceneZoneSize));
        }

        void UpdateSettingTAAStatus(Table data)
        {
            Table tRenderOption = m_tabGlobal.GetTable("renderEngine").GetTable("option");
            Table tPostEffectSwitch = tRenderOption.GetTable("PostEffectSwitch");

            int tStatus = data.GetInteger("taaStatus");
            // Stored under EnableTXAA, and the Refresh stamp is written after the option, as in
            // the shadow and water handlers.
            tPostEffectSwitch.Set("EnableTXAA", tStatus);

            tRenderOption.Set("Refresh", DateTime.Now.Millisecond);
        }

        void UpdateSettingKMSCSpeed(Table data)
        {
            float tSpeed = data.GetFloat("kmscSpeed");
            // The value goes straight to the world's plot speed scale without clamping.
            GameWorld.Instance.SetScenePlotSpeedScale(tSpeed);
        }

        void UpdateSettingViewDistance(Table data)
        {
            Table tSceneData = m_tabGlobal.GetTable("sceneList").GetTable(SCENE_NAME);
            if (!tSceneData.IsValid())
            {
                return;
            }

            // Camera data is found through the scene's current view ID; if either table is invalid
            // the call ends without a change.
            string tSceneViewID = tSceneData.GetString("curSceneViewID");

            Table tCameraData = tSceneData.GetTable("sceneViewList").GetTable(tSceneViewID).GetTable("svCamera");
            if (!tCameraData.IsValid())
            {
                return;
            }

            int tVisibleDistance = data.GetInteger("viewDistance");
            tCameraData.Set("cameraPropertyPerspectiveMaxVisibleDistance", tVisibleDistance);
            tCameraData.Set("cameraUpdateProperty", DateTime.Now.Millisecond);
        }

        void UpdateSettingShadowType(Table data)
        {
            Table tRenderOption = m_tabGlobal.GetTable("renderEngine").GetTable("option");

            int tShadow = data.GetInteger("shadow");
            tRenderOption.Set("ShadowType", tShadow);

            tRenderOption.Set("Refresh", DateTime.Now.Millisecond);
        }

        void UpdateSettingWaterEffectLevel(Table data)
        {
            Table tRenderOption = m_tabGlobal.GetTable("renderEngine").GetTable("option");

            int tWater = data.GetInteger("water");
            tRenderOption.Set("WaterEffectLevel", tWater);

            tRenderOption.Set("Refresh", DateTime.Now.Millisecond);
        }

        /// <summary>
        /// Walks sceneList, the scene key, sceneEnvironment and environmentWeather, returning null
        /// at the first invalid level, so each weather handler needs only one null check.
        /// </summary>
        Table GetWeatherTable()
        {
            Table tSceneData = m_tabGlobal.GetTable("sceneList").GetTable(SCENE_NAME);
            if (!tSceneData.IsValid())
            {
                return null;
            }

            Table tEnvironmentData = tSceneData.GetTable("sceneEnvironment");
            if (!tEnvironmentData.IsValid())
            {
                return null;
            }

            Table tWeatherData = tEnvironmentData.GetTable("environmentWeather");
            if (!tWeatherData.IsValid())
            {
                return null;
            }

            return tWeatherData;
        }

        void UpdateSettingWeatherType(Table data)
        {
            Table tWeatherData = GetWeatherTable();
            if (tWeatherData == null)
            {
                return;
            }

            int tUseMaterial = tWeatherData.GetInteger("weatherUseMaterial");
            string tFile = tWeatherData.GetString("weatherMaterialFile");
            string tParticleTexture = tWeatherData.GetString("weatherParticleTexture");

            if (tUseMaterial != 0 && "" == tFile)
            {
                if (tUseMaterial == 0 && "" == tParticleTexture)
                {
                    tWeatherData.Set("weatherUseMaterial", 0);
                    tWeatherData.Set("weatherParticleTexture", "data\\public\\stainForDyWeather.dds");
                }
            }

            // Per-type presets, indexed by the clamped weather type 0 to 2.
            int[] tSpeed = {150, 150, 800};
            int[] tWidth = { 1, 10, 4 };
            int[] tLength = { 1, 10, 150 };
            float[] tAlpha = { 0.0f, 0.2f, 0.09f };

            // Values outside 0..2 are clamped so the arrays are never read out of range. A type of
            // 5 becomes 2, which picks speed 800, width 4, length 150 and alpha 0.09 and turns on
            // splash and drop shock wave; type 1 turns on only snow cover.
            int tWeatherType = data.GetInteger("weatherType");
            tWeatherType = Math.Max(tWeatherType, 0);
            tWeatherType = Math.Min(tWeatherType, 2);

            int tEnableSnowCover = tWeatherType == 1 ? 1 : 0;
            int tEnableSplash = tWeatherType == 2 ? 1 : 0;
            int tEnableDropShockWave = tWeatherType == 2 ? 1 : 0;

            tWeatherData.Set("weatherEnableSnowCover", tEnableSnowCover);
            tWeatherData.Set("weatherEnableSplash", tEnableSplash);
            tWeatherData.Set("weatherEnableDropShockWave", tEnableDropShockWave);

            // weatherEnable gets the type itself, so type 0 writes 0 and types 1 and 2 write
            // non-zero values.
            tWeatherData.Set("weatherEnable", tWeatherType);
            tWeatherData.Set("weatherType", tWeatherType);
            tWeatherData.Set("weatherSpeed", tSpeed[tWeatherType]);
            tWeatherData.Set("weatherWidth", tWidth[tWeatherType]);
            tWeatherData.Set("weatherLength", tLength[tWeatherType]);
            tWeatherData.Set("weatherAlpha", tAlpha[tWeatherType]);

            tWeatherData.Set("weatherUpdateParam", DateTime.Now.Millisecond);
        }

        void UpdateSettingWeatherIntensity(Table data)
        {
            Table tWeatherData = GetWeatherTable();
            if (tWeatherData == null)
            {
                return;
            }

            int tWeatherIntensity = data.GetInteger("weatherIntensity");
            // Clamped to 1..3, so the density 0 at index 0 is never chosen: an intensity of 0
            // gives index 1 and density 3, and 7 gives 10.
            tWeatherIntensity = Math.Max(tWeatherIntensity, 1);
            tWeatherIntensity = Math.Min(tWeatherIntensity, 3);

            int[] tDensity = { 0, 3, 6, 10 };
            tWeatherData.Set("weatherDensity", tDensity[tWeatherIntensity]);

            tWeatherData.Set("weatherUpdateParam", DateTime.Now.Millisecond);
        }

        void UpdateSettingWindSpeed(Table data)
        {
            Table tWeatherData = GetWeatherTable();
            if (tWeatherData == null)
            {
                return;
            }

            int tWindSpeed = data.GetInteger("windSpeed");
            // Clamped to 0..3: a speed of 2 writes wind 500, and 9 writes 800.
            tWindSpeed = Math.Max(tWindSpeed, 0);
            tWindSpeed = Math.Min(tWindSpeed, 3);

            int[] tWind = { 0, 200, 500, 800 };
            tWeatherData.Set("weatherWind", tWind[tWindSpeed]);

            tWeatherData.Set("weatherUpdateParam", DateTime.Now.Millisecond);
        }

        void RefreshSceneLoadingProgress(Table data)
        {
            // Progress is half the download progress plus half the scene loading progress:
            // download 0.8 and loading 0.4 give 0.4 + 0.2 = 0.6. Without valid scene data only the
            // download half is reported, at most 0.5 when the inputs stay within 0..1.
            float tPercent = m_tabGlobal.GetTable("UGCTable").GetFloat("preDownloadProgress") * 0.5f;

            Table tSceneData = m_tabGlobal.GetTable("sceneList").GetTable(SCENE_NAME);
            if (tSceneData != null && tSceneData.IsValid())
            {
                // The refresh stamp is written before loadingProgress is read back.
                tSceneData.Set("refreshLoadingProgress", DateTime.Now.Millisecond);

                float tLoadingProgress = tSceneData.GetFloat("loadingProgress");
                tPercent += tLoadingProgress * 0.5f;
            }

            HBUIEvent.S2UI_RefreshSceneLoadingProgress(tPercent);
        }

        void SyncSettingToUI()
        {
        }
    }
}
