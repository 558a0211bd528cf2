/*
 * Plain data holders describing a scripted scene. They record which job types an actor slot needs,
 * how actors move, look and turn, what each action carries, and timelines that group actions.
 * Every class only stores its constructor arguments in public fields. Lists and objects are kept
 * by reference, so later changes to a passed list or object show up in the holder.
 */
using System.Collections.Generic;
using Mathematics;

namespace GameObject
{
    public class DramaActorNpcNeed
    {
        public DramaActorNpcNeed(List<JobType> _job, bool _disposable, DramaActorStaticType _type)
        {
            job = _job;
            disposable = _disposable;
            type = _type;
            // The npc field starts as null; nothing in this constructor assigns it.
            npc = null;
        }

        public List<JobType> job;
        public Npc npc;
        public bool disposable;
        public DramaActorStaticType type;
    }

    public class DramaMove
    {
        public DramaMove(DramaMoveType _type, Vector3 _postion, int _direction, float _speed, int _playerID)
        {
            type = _type;
            position = _postion;
            direction = _direction;
            speed = _speed;
            playerID = _playerID;
        }

        public DramaMoveType type;
        public Vector3 position;
        public int direction;
        public float speed;
        public int playerID;
    }

    public class DramaLookAt
    {
        public DramaLookAt(DramaLookAtType _type, Vector3 _postion, int _playerID)
        {
            type = _type;
            position = _postion;
            playerID = _playerID;
        }

        public DramaLookAtType type;
        public Vector3 position;
        public int playerID;
    }

    public class DramaTurnTo
    {
        public DramaTurnTo(DramaTurnToType _type, Vector3 _position, int _direction, int _playerID)
        {
            type = _type;
            position = _position;
            direction = _direction;
            playerID = _playerID;
        }

        public DramaTurnToType type;
        public Vector3 position;
        public int direction;
        public int playerID;
    }

    /// <summary>
    /// Move, look-at and turn-to settings are held as references, so one DramaMove instance can be
    /// shared by several actions.
    /// </summary>
    public class DramaAction
    {
        public DramaAction(int _playerID, DramaMove _postion, DramaLookAt _lookat, DramaTurnTo _turn, string _message, DramaActorStaticType _type, int _pickID)
        {
            playerID = _playerID;
            position = _postion;
            lookat = _lookat;
            turnto = _turn;
            message = _message;
            type = _type;
            pickTempdateID = _pickID;
        }

        public int playerID;
        public DramaMove position;
        public DramaLookAt lookat;
        public DramaTurnTo turnto;
        public string message;
        public DramaActorStaticType type;
        public int pickTempdateID;
    }

    /// <summary>
    /// Pairs a time value with its wait values and actions; both lists are the caller's own
    /// instances.
    /// </summary>
    public class TimeLine
    {
        public TimeLine(int _time, List<int> _wait, List<DramaAction> _actionList)
        {
            time = _time;
            wait = _wait;
            actionList = _actionList;
        }

        public int time;
        public List<int> wait;
        public List<DramaAction> actionList;
    }
}
