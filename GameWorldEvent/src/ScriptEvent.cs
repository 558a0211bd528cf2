/*
 * Defines static delegate fields on ScriptEvent that gameplay code raises for kills, NPCs entering
 * or leaving range, missions, per-frame input, skills, sounds and animations, several paired with
 * an EventArgs subclass carrying object IDs. HBUIEvent bridges to the H5 UI: its string fields
 * name events the UI sends, and its S2UI_ methods pack values into a Table under fixed keys and
 * pass them to App.TriggerEvent. The quest-panel helpers build a ScriptEventArgs whose Name is
 * "Open", "Update" or "Close" and invoke the matching delegate. Initialize attaches
 * S2UI_QuestPanel to those three delegates, which turns the Name into a UI event name. Initialize
 * must run before those helpers, and Uninitialize detaches the handler again.
 */
using System;
using Script;
using hbui;

namespace GameEvent
{
    /// <summary>
    /// Members take the values 0 to 4 in declaration order, so inserting or reordering members
    /// changes the number behind every later member.
    /// </summary>
    public enum BrhaviorEventPriority
    {
        Ignored, // Ignore.
        Daily,    // Random Daily Dialog.
        Urgent,
        Event,
        Priority
    }

    /// <summary>
    /// Only instance state is serialized, and the class holds only static delegate fields, so none
    /// of the subscribers become part of serialized data.
    /// </summary>
    [Serializable]
    public class ScriptEvent
    {
        /// <summary>
        /// This nested delegate hides System.EventHandler inside ScriptEvent. The fields below are
        /// plain public static delegates rather than events, so any code can invoke them or
        /// overwrite them with "=", which drops every existing subscriber.
        /// </summary>
        public delegate void EventHandler(object sender, System.EventArgs args);
        /// <summary>
        /// Name is the only shared payload. The quest helpers set it to an action word, and
        /// S2UI_QuestPanel builds the UI event name from it.
        /// </summary>
        public class ScriptEventArgs : EventArgs
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// 玩家杀死某人的事件.
        /// </summary>
        public class KillArgs : ScriptEventArgs
        {
            public ulong DeathObjectID { get; set; }
            public ulong KillerObjectID { get; set; }
        }

        /// <summary>
        /// Handlers receive the arguments typed as EventArgs and must cast them to KillArgs to read
        /// the two object IDs.
        /// </summary>
        public static EventHandler KillEvent;

        /// <summary>
        /// 指定玩家指定距离内出现NPC的事件,离开.
        /// </summary>
        public class NpcAroundLeftArgs : ScriptEventArgs
        {
            public ulong ObjectID { get; set; }
            public int distance { get; set; }
        }

        /// <summary>
        /// NpcAroundLeftArgs and NpcAroundRightArgs carry identical fields, so a handler tells
        /// leaving from entering only by which delegate invoked it.
        /// </summary>
        public static EventHandler NpcAroundLeftEvent;

        /// <summary>
        /// 指定玩家指定距离内出现NPC的事件,进入.
        /// </summary>
        public class NpcAroundRightArgs : ScriptEventArgs
        {
            public ulong ObjectID { get; set; }
            public int distance { get; set; }
        }

        public static EventHandler NpcAroundRightEvent;

        /// <summary>
        /// 场景数据读取完成的消息.
        /// </summary>
        public static EventHandler SceneDataLoadedFinishEvent;

        /// <summary>
        /// 任务成功完成的事件
        /// </summary>
        public class MissionCompleteArgs : ScriptEventArgs
        {
            public int missionTemplateID { get; set; }
        }

        public static EventHandler MissionCompleteEvent;

        /// <summary>
        /// 任务失败的事件
        /// </summary>
        public class MissionFailArgs : ScriptEventArgs
        {
            public int missionTemplateID { get; set; }
        }

        public static EventHandler MissionFailEvent;



        /// <summary>
        /// 打开任务面板的事件
        /// </summary>
        public static EventHandler OpenQuestPanel;

        /// <summary>
        /// Precondition: at least one subscriber must be attached, because the delegate is invoked
        /// without a null check and throws NullReferenceException when empty.
        /// </summary>
        public static void OpenQuestPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Open";
            OpenQuestPanel(sender, arg);
        }

        /// <summary>
        /// 更新任务面板的事件,目前用于日常任务的刷新
        /// </summary>
        public static EventHandler UpdateQuestPanel;

        public static void UpdateQuestPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Update";
            // For example, with HBUIEvent initialized, Name "Update" reaches S2UI_QuestPanel,
            // which fires "S2UI_UpdateQuestPanel".
            UpdateQuestPanel(sender, arg);
        }
        
		/// <summary>
        /// 关闭任务面板的事件.
        /// </summary>
        public static EventHandler CloseQuestPanel;

        public static void CloseQuestPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Close";
            CloseQuestPanel(sender, arg);
        }

        /// <summary>
        /// 打开轻功面板的事件
        /// </summary>
        public static EventHandler OpenQinggongPanel;

        /// <summary>
        /// These three qinggong helpers follow the quest-panel pattern, but HBUIEvent.Initialize
        /// attaches nothing to the qinggong delegates, so a subscriber must be added before they
        /// are called.
        /// </summary>
        public static void OpenQinggongPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Open";
            OpenQinggongPanel(sender, arg);
        }

        /// <summary>
        /// 更新轻功面板的事件
        /// </summary>
        public static EventHandler UpdateQinggongPanel;

        public static void UpdateQinggongPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Update";
            UpdateQinggongPanel(sender, arg);
        }

        /// <summary>
        /// 关闭轻功面板的事件.
        /// </summary>
        public static EventHandler CloseQinggongPanel;

        public static void CloseQinggongPanelEvent(object sender)
        {
            ScriptEventArgs arg = new ScriptEventArgs();
            arg.Name = "Close";
            CloseQinggongPanel(sender, arg);
        }

        /// <summary>
        /// 轻功开始(成功和失败都会发送事件)
        /// </summary>
        public static EventHandler StoreQinggongTableEvent;

        /// <summary>
        /// 每帧的输入状态发送一次
        /// </summary>
        public class CommitInputArgs : ScriptEventArgs
        {
            public int InputState { get; set; }
            public bool IsDown { get; set; }
        }
        public static EventHandler CommitInputEvent;

        /// <summary>
        /// Npc即将被回收事件
        /// </summary>
        public class NpcDestroyArgs : ScriptEventArgs
        {
            /// <summary>
            /// ID is a public field, unlike the auto-properties used in the other argument classes.
            /// </summary>
            public ulong ID;
        }
        public static EventHandler NpcDestroyEvent;

        /// <summary>
        /// 可以运行AI事件
        /// </summary>
        public class StartAiArgs : ScriptEventArgs
        {
            public ulong ID;
        }
        public static EventHandler NpcStartAiEvent;
        public static EventHandler OnlyAIStartAiEvent;//只有客户端运行AI的事件

        //NPC施放技能
        public class CastSkillArgs : ScriptEventArgs
        {
            public ulong AttackID{get;set;}
            public ulong TargetID{get;set;}
            public int SkillID{get;set;}
            public int Index{get;set;}
        }
        public static EventHandler CastSkill;
        //声音事件
        public class ListenedSoundArgs : ScriptEventArgs
        {
            public ulong ObjectID { get; set; }
            public int SoundType { get; set; }
        }
        public static EventHandler ListenedSound;

        //动画改变事件
        public class AnimationChangeArgs : ScriptEventArgs
        {
            public ulong ObjectID { get; set; }
            public string Animation { get; set; }
            public bool IsLeave { get; set; }
        }
        public static EventHandler AnimationChange;
    }

    /// <summary>
    /// H5UI事件定义和自定义事件分发（请勿关闭代码优化选项）
    /// </summary>
    public class HBUIEvent
    {
        // ---------------- UI发送的事件(Lua侧依然可以发送，请不要补充) ----------------

        // 设置界面触发开关TAA
        public static string UI2S_UpdateSettingTAAStatus = "UI2S_UpdateSettingTAAStatus"; 
            // param: open（int）: 是否开启

        // 设置界面触发视角旋转速度修改
        public static string UI2S_UpdateSettingKMSCSpeed = "UI2S_UpdateSettingKMSCSpeed";
            // param: speed（int） 默认是170

        // 设置界面（图像质量 - KMS）
        public static string UI2S_UpdateSettingSpeed = "UI2S_UpdateSettingSpeed";

        // 设置界面（图像质量 - 建筑物）
        public static string UI2S_UpdateSettingDistance = "UI2S_UpdateSettingDistance";

        // 设置界面（图像质量 - 阴影）
        public static string UI2S_UpdateSettingShadow = "UI2S_UpdateSettingShadow";

        // 设置界面（图像质量 - 水面）
        public static string UI2S_UpdateSettingWater = "UI2S_UpdateSettingWater";

        // 设置界面的天气类型切换
        public static string UI2S_UpdateSettingWeatherType = "UI2S_UpdateSettingWeatherType";
        
        // 设置界面的天气强度切换
        public static string UI2S_UpdateSettingWeatherIntensity = "UI2S_UpdateSettingWeatherIntensity";

        // 设置界面的风力变化
        public static string UI2S_UpdateSettingWindSpeed = "UI2S_UpdateSettingWindSpeed";

        // 地图 更新定位
        public static string UI2S_UpdateMapLocation = "UI2S_UpdateMapLocation";
        
        // 地图 瞬间移动玩家到坐标
        public static string UI2S_RelocatePlayer = "UI2S_RelocatePlayer";

        // 返回
        public static string UI2S_ReturnToStartGame = "UI2S_ReturnToStartGame";

        // 当前地图信息
        public static string UI2S_UpdateMapInfo = "UI2S_UpdateMapInfo";

        // 当前地图读条进度
        public static string UI2S_RefreshSceneLoadingProgress = "UI2S_RefreshSceneLoadingProgress";

        // 设置玩家坐骑
        public static string  UI2S_SetPlayerHorseModel = "UI2S_SetPlayerHorseModel";



                                 
        // 下面的事件都是H5UI接收的

        //-- H5UI强制刷新的超时处理
        public static void S2UI_ForceRepaintWithTimeout(uint uTimeout)
        {
            // The uint is widened to long, so a timeout such as 4000000000 stays positive, whereas
            // an int cast would wrap it to a negative number.
            Table param = new Table();
            param.Set("timeout", (long)uTimeout);
            App.TriggerEvent("S2UI_ForceRepaintWithTimeout", param, false);
        }

        //-- 设置界面（图像质量 - KMS）
        public static void S2UI_UpdateSettingSpeed(float fSpeedUp)
        {
            Table param = new Table();
            // The UI reads each value by its key string, so a key here and on the UI side must
            // change together.
            param.Set("speedUp", fSpeedUp);
            App.TriggerEvent("S2UI_UpdateSettingSpeed", param, false);
        }

        public static void S2UI_UpdateSettingDistance(int nDistance)
        {
            Table param = new Table();
            param.Set("viewDistance", nDistance);
            App.TriggerEvent("S2UI_UpdateSettingDistance", param, false);
        }

        public static void S2UI_UpdateSettingShadow(int nShadowType)
        {
            Table param = new Table();
            param.Set("shadow", nShadowType);
            App.TriggerEvent("S2UI_UpdateSettingShadow", param, false);
        }

        public static void S2UI_UpdateSettingWater(int nWaterEffectLevel)
        {
            Table param = new Table();
            param.Set("water", nWaterEffectLevel);
            App.TriggerEvent("S2UI_UpdateSettingWater", param, false);
        }

        public static void S2UI_UpdateMapLocation(float fLocationX, float fLocationY, float fDirection)
        {
            Table param = new Table();
            // The three map values go out in a single event, so the UI receives position and
            // direction together rather than in separate updates.
            param.Set("locationX", fLocationX);
            param.Set("locationY", fLocationY);
            param.Set("direction", fDirection);
            App.TriggerEvent("S2UI_UpdateMapLocation", param, false);
        }

        //收到此事件后由UI启动返回流程（弹窗确认）；UI衔接业务后触发primer restart机制
        public static void S2UI_ReturnToStartGame()
        {
            // This is the only trigger in the class sent without a parameter table.
            App.TriggerEvent("S2UI_ReturnToStartGame");
        }

        public static void S2UI_UpdateMapInfo(string strMapPath, int nTileColumns, int nOffsetTileCol, int nOffsetTileRow)
        {
            Table param = new Table();
            param.Set("path", strMapPath);
            param.Set("tileColumns", nTileColumns);
            param.Set("offsetTileCol", nOffsetTileCol);
            param.Set("offsetTileRow", nOffsetTileRow);
            // This is the only trigger in the class that passes true as the third argument. The
            // others pass false or use the two-argument overload.
            App.TriggerEvent("S2UI_UpdateMapInfo", param, true);
        }

        public static void S2UI_OnSceneLoaded(bool bIsLogicScene)
        {
            Table param = new Table();
            // The flag is sent as an integer: true becomes 1 and false becomes 0.
            // S2UI_OnSceneDestroy uses the same encoding under the same key.
            param.Set("isLogicScene", bIsLogicScene ? 1 : 0);
            App.TriggerEvent("S2UI_OnSceneLoaded", param, false);
        }

        public static void S2UI_OnPlayerCreated(float x, float y, float z, float dir)
        {
            Table param = new Table();
            param.Set("X", x);
            param.Set("Y", y);
            param.Set("Z", z);
            // The facing direction travels under the key "W", beside the X, Y and Z coordinates.
            param.Set("W", dir);
            App.TriggerEvent("S2UI_OnPlayerCreated", param, false);
        }

        //新地图卸载、错误或取消进入时触发
        public static void S2UI_OnSceneDestroy(bool bIsLogicScene)
        {
            Table param = new Table();
            param.Set("isLogicScene", bIsLogicScene ? 1 : 0);
            App.TriggerEvent("S2UI_OnSceneDestroy", param, false);
        }

        public static void S2UI_RefreshSceneLoadingProgress(float fProgress)
        {
            Table param = new Table();
            param.Set("progress", fProgress);
            App.TriggerEvent("S2UI_RefreshSceneLoadingProgress", param, false);
        }

        //-- 任务面板的打开、更新（日常任务刷新）和关闭
        public static void S2UI_QuestPanel(object sender, EventArgs args)
        {
            // The cast throws InvalidCastException if args is not a ScriptEventArgs. For example,
            // Name "Close" yields "S2UI_CloseQuestPanel", while a null Name concatenates as empty
            // and yields "S2UI_QuestPanel".
            App.TriggerEvent("S2UI_" + ((ScriptEvent.ScriptEventArgs)args).Name + "QuestPanel");
        }

        //客户端更新玩家名称和自定义怪物血条
        public static void S2UI_UpdateRemotePlayerNameplates(Table nameplatesTab)
        {
            // The caller's Table is forwarded as given, so its keys must already match what the UI
            // expects.
            App.TriggerEvent("S2UI_UpdateRemotePlayerNameplates", nameplatesTab, false);
        }


        /// <summary>
        /// 初始化H5UI事件
        /// </summary>
        public static void Initialize()
        {
            // Each call adds another copy of the handler, so calling Initialize twice makes every
            // quest-panel raise fire the UI event twice.
            ScriptEvent.OpenQuestPanel += S2UI_QuestPanel;
            ScriptEvent.UpdateQuestPanel += S2UI_QuestPanel;
            ScriptEvent.CloseQuestPanel += S2UI_QuestPanel;
        }

        /// <summary>
        /// 反初始化H5UI事件
        /// </summary>
        public static void Uninitialize()
        {
            // Each "-=" removes one occurrence of the handler, and removing a handler that is not
            // attached leaves the delegate unchanged.
            ScriptEvent.OpenQuestPanel -= S2UI_QuestPanel;
            ScriptEvent.UpdateQuestPanel -= S2UI_QuestPanel;
            ScriptEvent.CloseQuestPanel -= S2UI_QuestPanel;
        }

        /// <summary>
        ///  小众遗留接口，仍然启用
        /// </summary>
        public static void Register(string strEventName, hbui.EventHandler handler)
        {
            // To remove this registration, Unregister must be called later with the same event
            // name and the same handler instance.
            App.RegisterForEvent(strEventName, handler);
        }

        /// <summary>
        /// 小众遗留接口，仍然启用
        /// </summary>
        public static void Unregister(string strEventName, hbui.EventHandler handler)
        {
            App.UnregisterFromEvent(strEventName, handler);
        }
    }
}
