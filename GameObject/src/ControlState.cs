/*
 * Defines the control effects a skill can apply to a target: a base class holding the type tag,
 * and subclasses carrying distances, timings and rise settings. SkillState.Init builds one of four
 * of these subclasses from a skill's ControlState table by matching its type string.
 */
using System;

namespace GameObject
{
    public class ControlState
    {
        public ControlStateTypes Type { get; set; }
    }

    public class ControlStateLaunch : ControlState
    {
    }

    public class ControlStateKnockBack : ControlState
    {
        public float Distance { get; set; }

        public long DurationTime { get; set; }
    }

    public class ControlStateKnockBackAir : ControlState
    {
        public float Distance { get; set; }
    }

    public class ControlStateKnockDown : ControlState
    {
        public long GroundTime { get; set; }
    }

    public class ControlStateFloat : ControlState
    {
        public float RiseDistance { get; set; }

        public float RiseVelocity { get; set; }

        /// <summary>
        /// SkillState.Init sets this from an integer parameter: 0 gives false and any other value
        /// gives true.
        /// </summary>
        public bool GroundBounce { get; set; }
    }
}
