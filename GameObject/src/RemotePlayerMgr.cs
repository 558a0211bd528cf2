/*
 * Keeps the remote players in one shared registry, keyed by each player's ID. Other code reaches
 * the registry through GetInstance. CreateRemotePlayer builds and registers a player,
 * GetRemotePlayer looks one up, and DestroyRemotePlayer unregisters a player and then destroys it.
 */
using System;
using System.Collections.Generic;
using Script;

namespace GameObject
{
    public class RemotePlayerMgr
    {
        /// <summary>
        /// Shared instance, made on the first GetInstance call. The constructor is public, so
        /// instances made with new get their own separate registry.
        /// </summary>
        private static RemotePlayerMgr _Instance = null;
        private Dictionary<ulong, Player> _remotePlayerList = null;

        public RemotePlayerMgr()
        {
            _remotePlayerList = new Dictionary<ulong, Player>();
        }

        public static RemotePlayerMgr GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new RemotePlayerMgr();
            }
            return _Instance;
        }

        public Player GetRemotePlayer(ulong _ID)
        {
            try
            {
                if (_remotePlayerList.ContainsKey(_ID))
                {
                    return _remotePlayerList[_ID];
                }
                return null;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// The dictionary key is player.ID as it stands after UpdatePlayerData, not the _ID
        /// argument itself. Dictionary.Add throws on a key that is already present, and nothing
        /// here catches that exception.
        /// </summary>
        public Player CreateRemotePlayer(ulong _ID)
        {
            Player player = new Player();
            player.UpdatePlayerData(_ID);
            _remotePlayerList.Add(player.ID, player);
            return player;
        }

        public void DestroyRemotePlayer(ulong _ID)
        {
            try
            {
                if (_remotePlayerList.ContainsKey(_ID))
                {
                    Player player = _remotePlayerList[_ID];
                    // The entry is removed before Destroy runs, so the registry is already clear
                    // of the player if Destroy throws. Such an exception is caught below and
                    // logged.
                    _remotePlayerList.Remove(_ID);
                    player.Destroy();                    
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Returns the live dictionary itself, so a caller's changes alter the registry.
        /// </summary>
        public Dictionary<ulong, Player> GetRemotePlayerList()
        {
            return _remotePlayerList;
        }
    }
}
