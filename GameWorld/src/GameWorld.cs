/*
 * Gives scripts one shared GameWorld object whose methods forward requests to Module1 functions:
 * logging and chat, navigation and waypoints, debug lines and points, object and NPC creation,
 * anchors, obstacles, effects, sound, camera and physics queries. Managed strings are turned into
 * sbyte pointers with Module1.ToNativeString before a call, and some methods release them
 * afterwards with FreeNativeString. Pointers coming back from Module1 are wrapped in Table
 * objects, and Table arguments are unwrapped with GetReferencePtr or GetKVTablePtr. Most methods
 * catch and discard every exception and then return a fallback such as null, 0, false or a zero
 * vector, so to the caller a failure looks the same as a genuine result of that value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Mathematics;

/// <summary>
/// GameWorld的摘要说明
/// </summary>
namespace Script
{
    /// <summary>
    /// Marked serializable, but the class's only field is static and static fields are not
    /// serialized, so a serialized instance carries no data.
    /// </summary>
    [Serializable]
    public class GameWorld
    {
        /// <summary>
        /// The single instance, created by the static initializer when the type is first used. Both
        /// constructors are private, so Instance is the only way to reach an object.
        /// </summary>
        private static readonly GameWorld m_Instance = new GameWorld();

        /// <summary>
        /// Invoking this copy constructor always throws InvalidOperationException, so it can never
        /// produce a second instance.
        /// </summary>
        private GameWorld(GameWorld other) { throw new InvalidOperationException("singleton cannot be copy-constructed"); }


        /// <summary>
        /// Private and empty: code outside the class cannot create a GameWorld, and the shared
        /// instance needs no setup.
        /// </summary>
        private GameWorld()
        {
          
        }

        /// <summary>
        /// Returns the same object on every call. No locking is needed because the static
        /// initializer has already built the instance before any caller can read it.
        /// </summary>
        public static GameWorld Instance {  get { return m_Instance;} }

        /// <summary>
        /// The U1 attribute marshals the bool as a single byte when this method is reached through
        /// interop. Managed callers see an ordinary bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Initialize()
        {
            // Always reports success, since there is nothing to set up.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Uninitialize ()
        {
            // Always reports success, since nothing is held that needs releasing.
            return true;
        }

        /// <summary>
        /// Prints only when the output type from Module1 is nonzero and is either 1 or equal to
        /// nOutputType, which defaults to 1. Example: with output type 3, a call with nOutputType 3
        /// prints and a call with the default 1 does not; with output type 1 every message prints;
        /// with 0 nothing prints.
        /// </summary>
        public void Output (String strMessage, int nOutputType = 1)
        {
            #region InExcept
            // Any exception, including one from the string conversion, is swallowed, so a failure
            // here does not reach the script that asked for output.
            try
            {
                unsafe
                {
                    // A null conversion result skips both the printing and the freeing.
                    sbyte* szMessage = Module1.ToNativeString(strMessage);
                    if (szMessage != null)
                    {
                        // GetScriptOutputType is called again for each comparison, up to three
                        // times per message, rather than being read once.
                        if (Module1.GetScriptOutputType() != 0)
                        {
                            if (Module1.GetScriptOutputType() == 1 || Module1.GetScriptOutputType() == nOutputType)
                            {
                                Module1.Output( szMessage );

                            }
                        }

                        // Runs outside the type checks, so the native copy is freed whether or not
                        // the message was printed.
                        Module1.FreeNativeString(szMessage);
                        szMessage = null;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
            return;
        }



        public uint GetCurrentSceneID()
        {
            #region tryexcept
            try
            {
                // Any exception returns 0, the same value a real scene ID of 0 would give.
                return Module1.cGetCurrentSceneID();
            }
            catch (System.Exception)
            {
                return 0;
            }
            #endregion

        }
        /// <summary>
        /// Splits both vectors into components and makes the same Module1 call as the float
        /// overload below. No result is returned to the caller.
        /// </summary>
        public void Navigate(ulong ID, Vector3 f3Begin, Vector3 f3End)
        {
            #region tryexcept
            try
            {
                Module1.Navigate(ID, f3Begin.X, f3Begin.Y, f3Begin.Z, f3End.X, f3End.Y, f3End.Z);
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// For callers that already hold separate coordinates: b-prefixed values are the start and
        /// e-prefixed values are the end, forwarded in that order.
        /// </summary>
        public void Navigate(ulong ID, float bx, float by, float bz, float ex, float ey, float ez)
        {
            #region tryexcept
            try
            {
                Module1.Navigate(ID, bx, by, bz, ex, ey, ez);
            }
            #endregion
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// 创建世界直线
        /// </summary>
        /// <param name="_start">起始点</param>
        /// <param name="_end">结束点</param>
        /// <param name="_col">颜色</param>
        /// <returns>直线唯一标识</returns>
        public int CreateLine(Vector3 _start, Vector3 _end, Vector4 _col)
        {
            // Not wrapped in try, so an exception from Module1 reaches the caller. The color goes
            // across as X, Y, Z, W. The returned int is the handle that UpdateLine and DestroyLine
            // take.
            return Module1.CreateLine(
                _start.X, _start.Y, _start.Z,
                _end.X, _end.Y, _end.Z,
                _col.X, _col.Y, _col.Z, _col.W);
        }

        /// <summary>
        /// 更新世界直线
        /// </summary>
        /// <param name="_id">直线唯一标识</param>
        /// <param name="_start">起始点</param>
        /// <param name="_end">结束点</param>
        /// <param name="_col">颜色</param>
        public void UpdateLine(int _id, Vector3 _start, Vector3 _end, Vector4 _col)
        {
            // Both endpoints and the color are resent together; there is no way to change only one
            // of them.
            Module1.UpdateLine(_id,
                _start.X, _start.Y, _start.Z,
                _end.X, _end.Y, _end.Z,
                _col.X, _col.Y, _col.Z, _col.W);
        }

        /// <summary>
        /// 删除世界直线
        /// </summary>
        /// <param name="_id">直线唯一标识</param>
        public void DestroyLine(int _id)
        {
            // Not wrapped in try; an exception from Module1 propagates.
            Module1.DestroyLine(_id);
        }

        /// <summary>
        /// 创建世界点
        /// </summary>
        /// <param name="_pos">位置</param>
        /// <param name="_radius">半径</param>
        /// <param name="_col">颜色</param>
        /// <returns>点唯一标识</returns>
        public int CreatePoint(Vector3 _pos, float _radius, Vector4 _col)
        {
            // The radius is passed between the position and the color components.
            return Module1.CreatePoint(_pos.X, _pos.Y, _pos.Z, _radius, _col.X, _col.Y, _col.Z, _col.W);
        }

        /// <summary>
        /// 更新世界点坐标
        /// </summary>
        /// <param name="_id">点唯一标识</param>
        /// <param name="_pos">位置</param>
        public void UpdatePoint(int _id, Vector3 _pos)
        {
            // Only the new position is sent; the radius and color given to CreatePoint are not
            // part of this call.
            Module1.UpdatePoint(_id, _pos.X, _pos.Y, _pos.Z);
        }

        /// <summary>
        /// 删除世界点
        /// </summary>
        /// <param name="_id">点唯一标识</param>
        public void DestroyPoint(int _id)
        {
            Module1.DestroyPoint(_id);
        }

        /// <summary>
        /// Returns a Table wrapping the NPC pointer that Module1 creates from the path, or null
        /// when that pointer is null or an exception occurs.
        /// </summary>
        public Table CreateSceneNpc( string szPath )
        {
            #region InExcept
            try
            {
                unsafe
                {
                    sbyte* szNpcPath = Module1.ToNativeString(szPath);
                    void* pRetVal = Module1.CreateSceneNpc(szNpcPath);
                    // The path string is freed as soon as CreateSceneNpc returns, before its
                    // result is examined.
                    Module1.FreeNativeString(szNpcPath);
                    // A null pointer falls through to the final return null instead of producing
                    // an empty Table.
                    if (pRetVal != null)
                        return new Table(pRetVal);
                }
            }
            catch (System.Exception)
            {
            }         
            #endregion
            return null;
        }

        /// <summary>
        /// uTemplateID defaults to 0. As in CreateSceneNpc, a null pointer gives null rather than a
        /// Table.
        /// </summary>
        public Table CreateObject(uint uTemplateID = 0)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    void* pRetVal = Module1.CreateObject(uTemplateID);
                    if (pRetVal != null)
                        return new Table(pRetVal);
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
            return null;
        }

        public void DestroyObject(Table tabObj)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    // A null tabObj makes GetReferencePtr throw NullReferenceException; that
                    // exception is caught, so the call silently does nothing.
                    Module1.DestroyObject(tabObj.GetReferencePtr());
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
        }

        /// <summary>
        /// Both Table arguments are unwrapped before the native call. If either is null, the
        /// exception is caught and ActObject is never reached.
        /// </summary>
        public void ActObject(Table tabObj, Table tabApplication)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    void* pObject = tabObj.GetReferencePtr();
                    void* pApplication = tabApplication.GetReferencePtr();
                    Module1.ActObject(pObject, pApplication);
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
        }

        public void DepriveObject(Table tabObj)
        {
             #region InExcept
            try
            {
                unsafe
                {
                    // Passes the unwrapped object pointer; a null tabObj is handled by the catch
                    // and the call does nothing.
                    Module1.DepriveObject(tabObj.GetReferencePtr());
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
        }

        public Table GetGameObject ( ulong ID )
        {
            #region
            try
            {
                unsafe
                {
                    // Wraps the returned pointer directly, without the null check used in
                    // CreateObject. Null is returned only when an exception is caught.
                    return new Script.Table(Module1.GetGameObject(ID));
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public ulong NormalizeID(Table tabObj)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    // Returns 0 when tabObj is null or Module1 throws, so 0 is also the fallback
                    // ID.
                    return Module1.NormalizeID(tabObj.GetReferencePtr());
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
            return 0;
        }

        public Table GetNavigateResult(Vector3 f3Begin, Vector3 f3End)
        {
            #region
            try
            {
                unsafe
                {
                    // The start and end vectors are split into six floats, and the Module1 result
                    // is wrapped in a Table without a null check.
                    return new Table(Module1.GetNavigateResult(f3Begin.X, f3Begin.Y, f3Begin.Z, f3End.X, f3End.Y, f3End.Z));
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public Table GetCurvedNavigateResult(Vector3 f3Begin, Vector3 f3End, int sectionLength, float turnRatio1, float turnRatio2, int minPathPointCountForCurve)
        {
            #region
            try
            {
                unsafe
                {
                    // The four shaping parameters are forwarded unchanged with no range checks
                    // here. The result is wrapped the same way as in GetNavigateResult.
                    return new Table(Module1.GetCurvedNavigateResult(f3Begin.X, f3Begin.Y, f3Begin.Z, f3End.X, f3End.Y, f3End.Z, sectionLength, turnRatio1, turnRatio2, minPathPointCountForCurve));
                }
            }
            #endregion
            catch (System.Exception)
            {
            }

            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool EnableObstacle(Int64 obstacle, [MarshalAs(UnmanagedType.U1)]bool enable)
        {
            #region
            try
            {
                // The obstacle is identified by an Int64, the same type AddObstacle returns. false
                // means either a false result from Module1 or an exception.
                return Module1.EnableObstacle(obstacle, enable);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RemoveObstacle(Int64 obstacle)
        {
            #region
            try
            {
                // Returns false on exception as well as on a false result from Module1.
                return Module1.RemoveObstacle(obstacle);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        public Int64 FindNearestWayPointWithRadius(float x, float y, float z, float radius)
        {
            // Starting at 0 makes 0 the result whenever Module1 throws.
            Int64 retval = 0;
            #region
            try
            {
                retval = Module1.FindNearestWayPointWithRadius(x, y, z, radius);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return retval;
        }

        public Table FindPathWithWayPoint(float sx, float sy, float sz, float ex, float ey, float ez, float radius, float cosAngleForPathPointProcess, int maxProcessCount)
        {
            #region
            try
            {
                unsafe
                {
                    // All nine arguments are passed through in order and the result is wrapped in
                    // a Table; null is returned only on exception.
                    return new Table(Module1.FindPathWithWayPoint(sx, sy, sz, ex, ey, ez, radius, cosAngleForPathPointProcess, maxProcessCount));
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool FindWayPointPath(Int64 from, Int64 to)
        {
            #region
            try
            {
                // Only a success flag comes back from this call; an exception also yields false.
                return Module1.FindWayPointPath(from, to);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        public Table GetWayPoints()
        {
            #region
            try
            {
                unsafe
                {
                    // The pointer is wrapped in a Table without a null check; null comes back only
                    // on exception.
                    return new Table(Module1.GetWayPoints());
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public void LogPrint(String szMsg)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    // A null conversion skips both the log call and the free.
                    sbyte* szText = Module1.ToNativeString(szMsg);
                    if (szText != null)
                    {
                        Module1.LogPrint( szText );
                        
                        // Freed only inside the non-null branch, after LogPrint has used the text.
                        Module1.FreeNativeString(szText);
                        szText = null;
                    }
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Same convert, call and free sequence as LogPrint, without the output-type filter that
        /// Output applies.
        /// </summary>
        public void Chat(string szMsg)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    sbyte* szText = Module1.ToNativeString(szMsg);
                    if (szText != null)
                    {
                        Module1.Chat(szText);
                        Module1.FreeNativeString(szText);
                    }
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool RayTest(Vector3 src, Vector3 dest, [MarshalAs(UnmanagedType.U1)]bool ignoreCharacter)
        {
            #region
            try
            {
                // ignoreCharacter is forwarded as given; a caught exception returns false.
                return Module1.RayTest(src.X, src.Y, src.Z, dest.X, dest.Y, dest.Z, ignoreCharacter);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        public int GetFloor(Vector3 position)
        {
            #region
            try
            {
                // Returns 0 on exception, which cannot be told apart from a floor value of 0.
                return Module1.GetFloor(position.X, position.Y, position.Z);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// These scene getters and setters, down to SetScenePlotStaticTime, have no try block, so
        /// an exception from Module1 reaches the caller.
        /// </summary>
        public int GetSceneSize()
        {
            return Module1.GetSceneSize();
        }

        public int GetSceneZoneSize()
        {
            return Module1.GetSceneZoneSize();
        }

        public int GetSceneZoneColumns()
        {
            return Module1.GetSceneZoneColumns();
        }

        public float GetSceneOriginX()
        {
            return Module1.GetSceneOriginX();
        }

        public float GetSceneOriginY()
        {
            return Module1.GetSceneOriginY();
        }

        public int SetScenePlotSpeedScale(float fScale)
        {
            // Returns Module1's int status unchanged; fScale is not checked here.
            return Module1.SetScenePlotSpeedScale( fScale );
        }

        public int SetScenePlotStaticTime(int nMinite)
        {
            // nMinite is forwarded unchanged.
            return Module1.SetScenePlotStaticTime( nMinite );
        }

        public float GetDistanceToGround(Vector3 position)
        {
            #region
            try
            {
                // 0.0f on exception, the same value as a position exactly at ground level.
                return Module1.GetDistanceToGround(position.X, position.Y, position.Z);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0.0f;
        }

        public float GetTerrinSlope(Vector3 position, float direction)
        {
            #region
            try
            {
                // direction is forwarded unchanged; 0.0f on exception.
                return Module1.GetTerrinSlope(position.X, position.Y, position.Z, direction);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0.0f;
        }

        public Table GetGameSavedData()
        {
            #region
            try
            {
                unsafe
                {
                    // The saved-data pointer is wrapped without a null check; null comes back only
                    // on exception.
                    return new Table(Module1.GetGameSavedData());
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public void SaveGame()
        {
            #region InExcept
            try
            {
                // Exceptions are swallowed, so the caller gets no sign of whether the save ran.
                Module1.SaveGame();
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public void ReturnToStartGame()
        {
            // No try block: an exception from Module1 propagates to the caller.
            Module1.ReturnToStartGame();
        }

        public void SwitchScene(int nSceneID)
        {
            #region InExcept
            try
            {
                // The scene ID is forwarded unchanged and exceptions are discarded.
                Module1.SwitchScene(nSceneID);
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public void AttachBlendShape(ulong _id, String strFile)
        {
            #region
            try
            {
                unsafe
                {
                    // The file name is converted to a native string and passed along with the
                    // object id.
                    sbyte* strfilename = Module1.ToNativeString(strFile);
                    Module1.AttachBlendShape(_id, strfilename);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Uses GetKVTablePtr, not GetReferencePtr, to hand Module1 the parameter table. A null
        /// tabParam or a throwing call leaves retval at 0.
        /// </summary>
        public unsafe uint Play3DSound( Script.Table tabParam )
        {
            uint retval = default(UInt32);
            #region
            try
            {
                retval = Module1.Play3DSound( tabParam.GetKVTablePtr() );
            }
            #endregion
            catch (System.Exception)
            {
            }
            return retval;
        }
        /// <summary>
        /// Builds an effect from a key/value Table and returns its ulong id, which DestroyEffect
        /// takes. The result is 0 when an exception is caught.
        /// </summary>
        public unsafe ulong CreateEffect(Script.Table tabParam)
        {
            ulong uRetVal = default(UInt64);
            #region
            try
            {
                uRetVal = Module1.CreateEffect(tabParam.GetKVTablePtr());
            }
            #endregion
            catch (System.Exception)
            {
            }
            return uRetVal;
        }

        public void DestroyEffect(ulong _id)
        {
            #region
            // The region holds no try block, so an exception from Module1 propagates here.
            Module1.DestroyEffect( _id );
            #endregion
        }

        public void EnableAnimParam(ulong _id, string strTagName, [MarshalAs(UnmanagedType.U1)]bool bEnable)
        {
            #region
            try
            {
                unsafe
                {
                    // The tag name is converted to a native string and passed with the id and the
                    // enable flag.
                    sbyte* strtag = Module1.ToNativeString(strTagName);
                    Module1.EnableAnimParam(_id, strtag, bEnable);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public void EnableAnimMessage(ulong _id, string strTagName, [MarshalAs(UnmanagedType.U1)]bool bEnable)
        {
            #region
            try
            {
                unsafe
                {
                    // Same pattern as EnableAnimParam, forwarded to EnableAnimMessage.
                    sbyte* strtag = Module1.ToNativeString(strTagName);
                    Module1.EnableAnimMessage(_id, strtag, bEnable);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public int AnchorAddTag(uint uID, string strTag)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* sztag = Module1.ToNativeString(strTag);
                    // Module1's bool is mapped to 1 or 0. An exception also gives 0, the same as a
                    // refused tag.
                    return Module1.AnchorAddTag(uID, sztag) ? 1 : 0;
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0;
        }

        public int AnchorRemoveTag ( uint uID, string strTag )
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* sztag = Module1.ToNativeString(strTag);
                    // Same bool-to-int mapping as AnchorAddTag; 0 also covers exceptions.
                    return Module1.AnchorRemoveTag(uID, sztag) ? 1 : 0;
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0;
        }

        public Table AnchorGetPropertyTable(uint uID)
        {
            #region
            try
            {

                unsafe
                {
                    // A null property pointer returns null instead of an empty Table.
                    void* pRetVal = Module1.AnchorGetPropertyTable(uID);
                    if (pRetVal != null)
                        return new Table(pRetVal);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Overload resolution picks the native setter from the value's static type. For example, a
        /// string goes to AnchorSetPropertyString, 5 to the int overload, 5u to the uint overload
        /// and 5f to the float overload. Every overload returns false on exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, String szValue)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    sbyte* szvalue = Module1.ToNativeString(szValue);
                    return Module1.AnchorSetPropertyString(uID, szkey, szvalue);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, Vector4 f4Value)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    // All four Vector4 components are sent in X, Y, Z, W order.
                    return Module1.AnchorSetPropertyFloat4(uID, szkey, f4Value.X, f4Value.Y, f4Value.Z, f4Value.W);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, Vector3 f3Value)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    // Three components are sent; there is no W.
                    return Module1.AnchorSetPropertyFloat3(uID, szkey, f3Value.X, f3Value.Y, f3Value.Z);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, Vector2 f2Value)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    // Only X and Y are sent.
                    return Module1.AnchorSetPropertyFloat2(uID, szkey, f2Value.X, f2Value.Y);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, uint uValue)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    // The uint overload is chosen only for unsigned arguments; a plain int literal
                    // binds to the int overload instead.
                    return Module1.AnchorSetPropertyUInt(uID, szkey, uValue);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, int nValue)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    return Module1.AnchorSetPropertyInt(uID, szkey, nValue);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorSetProperty(uint uID, string szKey, float fValue)
        {
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    // A double argument does not bind here without an explicit cast, because there
                    // is no implicit conversion from double to float.
                    return Module1.AnchorSetPropertyFloat(uID, szkey, fValue);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CameraSetLock(ulong TargetID)
        {
            #region
            try
            {
                // Returns false on exception, the same value as an unsuccessful lock.
                return Module1.CameraSetLock(TargetID);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;

        }

        public int QueryTerrainSituation(float _srcx, float _srcy, float _srcz)
        {
            #region InExcept
            try
            {
                // Returns 0 on exception, which overlaps a real situation code of 0.
                return Module1.QueryTerrainSituation(_srcx, _srcy, _srcz);
            }
            catch (System.Exception)
            {
            }
            #endregion
            return 0;
        }

        public void SetPlayerHorseModel(string szHorseModel)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    // The converted model name is freed right after SetPlayerHorseModel returns.
                    sbyte* t = Module1.ToNativeString(szHorseModel);
                    Module1.SetPlayerHorseModel(t);
                    Module1.FreeNativeString(t);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public Vector3 GetBonePos(ulong ID, string strBoneName)
        {
            #region InExcept
            try
            {
                unsafe
                {
                    sbyte* szBone = Module1.ToNativeString(strBoneName);
                    // Module1 returns the Vector3 directly. The bone name is freed before the
                    // value is handed back.
                    Vector3 f3Pos = Module1.GetBonePos(ID, szBone);
                    Module1.FreeNativeString(szBone);
                    return f3Pos;
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            // A zero vector on exception, which is indistinguishable from a bone that sits at the
            // origin.
            return new Vector3();
        }

        public RayCastHit RayCastSingle(Vector3 origin, Vector3 direction, float fLength, [MarshalAs(UnmanagedType.U1)]bool ignoreCharacter = false)
        {
            #region
            try
            {
                // ignoreCharacter defaults to false. null is returned only when an exception is
                // caught.
                return Module1.RayCastSingle(origin, direction, fLength, ignoreCharacter);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public Vector3 RayQuery2(Vector3 position, float fDirection, float fLength, [MarshalAs(UnmanagedType.U1)]bool ignoreCharacter, out bool bBlock)
        {
            // An out parameter must be assigned on every path, including the catch path;
            // presetting false makes that path report no block.
            bBlock = false;
            #region
            try
            {
                return Module1.RayQuery2(position, fDirection, fLength, ignoreCharacter, out bBlock);
            }
            #endregion
            catch (System.Exception)
            {
            }
            // On an exception the starting position comes back unchanged.
            return position;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AnchorGetProperty(uint uID, string szKey, out Vector3 f3Value)
        {
            // Presetting a zero vector satisfies the out rule on the catch path, so a failed
            // lookup yields false and (0,0,0).
            f3Value = new Vector3();
            #region
            try
            {
                unsafe
                {
                    sbyte* szkey = Module1.ToNativeString(szKey);
                    return Module1.AnchorGetPropertyFloat3(uID, szkey, out f3Value);
                }
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        public void QueryAnchorPoint(Vector3 f3Pos, float fDistance, uint uTagMask, int nType, System.Collections.Generic.List<uint> listResult, int nMaxNum)
        {
            #region
            try
            {
                // Results come back only through listResult, which is handed to Module1 as is. The
                // list is not cleared here, and nMaxNum is forwarded without checks.
                Module1.QueryAnchorPoint(f3Pos.X, f3Pos.Y, f3Pos.Z, fDistance, uTagMask, nType, listResult, nMaxNum);
            }
            #endregion
            catch (System.Exception)
            {
            }
        }

        public Int64 AddObstacle(System.Collections.Generic.List<int> listBound, [MarshalAs(UnmanagedType.U1)]bool enable, float x, float y, float z)
        {
            #region
            try
            {
                // The bound list is passed through as is. The returned Int64 is the handle
                // EnableObstacle and RemoveObstacle take, and 0 on exception.
                return Module1.AddObstacle(listBound, enable, x, y, z);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ScenePosToScreenPos(Vector3 f3ScenePos, ref Vector2 f2ScreenPos)
        {
            #region
            try
            {
                // f2ScreenPos is passed by ref, so on an exception it keeps whatever value it held
                // before the call or was given by Module1.
                return Module1.ScenePosToScreenPos(f3ScenePos.X, f3ScenePos.Y, f3ScenePos.Z, ref f2ScreenPos);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return false;
        }

        public ObstCheckResult ObstCheck(float fHeight, float fLength)
        {
            #region
            try
            {
                // null on exception; otherwise whatever ObstCheckResult Module1 returns.
                return Module1.ObstCheck(fHeight, fLength);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return null;
        }

        public Vector3 JumpCheck(int nType, ref bool bSucceed)
        {
            #region
            try
            {
                // Unlike RayQuery2's out flag, bSucceed is not reset here, so on an exception it
                // keeps the caller's value while a zero vector is returned.
                return Module1.JumpCheck(nType, ref bSucceed);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return new Vector3();
        }

        public Vector3 ClimbCheck(ref bool bSucceed)
        {
            #region
            try
            {
                // Same ref and zero-vector fallback behavior as JumpCheck, without a type
                // argument.
                return Module1.ClimbCheck(ref bSucceed);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return new Vector3();
        }

        public Vector3 EaveCheck(ref bool bSucceed)
        {
            #region
            try
            {
                // Same ref and zero-vector fallback behavior as ClimbCheck.
                return Module1.EaveCheck(ref bSucceed);
            }
            #endregion
            catch (System.Exception)
            {
            }
            return new Vector3();
        }
    }
}
