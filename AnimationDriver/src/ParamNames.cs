/*
 * Holds string constants used as named values within the AnimationDriver code. Each is a
 * compile-time const, so its value is copied into every call site when that code is compiled, and
 * changing a value means rebuilding those callers. Most values repeat their member name exactly.
 * Some do not, so a search by member name text alone won't find them.
 */
using System;

namespace AnimationDriver
{
    /// <summary>
    /// With no access modifier the class is internal, so it is visible only inside its own
    /// assembly.
    /// </summary>
    class ParamNames
    {
        public const String Speed = "Speed";
        public const String SpeedUp = "SpeedUp";
        public const String Bank = "Bank";
        public const String SprintAngle = "SprintAngle";
        public const String DistanceToGround = "DistanceToGround";
        public const String FeatherWeight = "FeatherWeight";
        /// <summary>
        /// The value starts with a lowercase letter, unlike the member name, so a case-sensitive
        /// comparison with "HasWeapon" would not match.
        /// </summary>
        public const String HasWeapon = "hasWeapon";
        public const String TransformAboutJointBool = "TransformAboutJointBool";
        public const String ForwardSpeed = "ForwardSpeed";
        public const String PlaySpeed = "PlaySpeed";
        public const String SkillChooser = "SkillChooser";
        public const String CutTurnHeading = "CutTurnHeading";
        public const String Weapon = "Weapon";
        public const String WalkJumpHeight = "WalkJumpHeight";
        public const String WalkJumpThrough = "WalkJumpThrough";
        public const String JogJumpThrough = "JogJumpThrough";
        public const String JogJumpHeight = "JogJumpHeight";
        public const String JumpHeight = "JumpHeight";
        public const String JumpThrough = "JumpThrough";
        public const String SprintJumpHeight = "SprintJumpHeight";
        public const String SprintJumpThrough = "SprintJumpThrough";
        public const String ClimbHeight = "ClimbHeight";
        public const String RunToClimb = "RunToClimb";
        /// <summary>
        /// The value is the shorter "LeanDist", not the member name.
        /// </summary>
        public const String LeanDistance = "LeanDist";
        public const String StrafeAnimationWeight = "StrafeAnimationWeight";
        public const String BeAttackedType = "BeAttackedType";
        public const String BeAttackedVerticalDirection = "BeAttackedVerticalDirection";
        public const String GraspHeight = "GraspHeight";
        public const String ClimbToThrough = "ClimbToThrough";
        public const String ClimbToGetUp = "ClimbToGetUp";
        public const String AnimationDistanceToWall = "AnimationDistanceToWall";
        public const String AnimationHeightToWallTop = "AnimationHeightToWallTop";
        /// <summary>
        /// The value is spelled exactly as the member name, and both must stay in that form to keep
        /// the same text.
        /// </summary>
        public const String EaveHight = "EaveHight";
        public const String EaveThrough = "EaveThrough";
        public const String FallDistance = "FallDistance";
        public const String ClimbEaveType = "ClimbEaveType";
        /// <summary>
        /// This value and the next are lowercase abbreviations that do not repeat their member
        /// names.
        /// </summary>
        public const String QingGongChooser = "qgChooser";
        public const String QingGongDirection = "qgDirection";
        public const String WalkAngle = "WalkAngle";
        /// <summary>
        /// The member is JumpSitch but its value is "JumpSwitch", so the two texts differ.
        /// </summary>
        public const String JumpSitch = "JumpSwitch";
        public const String JumpToClimb = "JumpToClimb";
        public const String FallVelocity = "FallVelocity";
        public const String ClimbAngle = "ClimbAngle";
        public const String GKnockBackChooser = "GKnockBackChooser";

        public const String DodgeDirection = "DodgeDirection";
        public const String BlockDirection = "BlockDirection";
        public const String FloatChooser = "FloatChooser";

        public const String PushedDirection = "PushedDirection";
        public const String PushedSpeed = "PushedSpeed";
        public const String AvoidDirection = "AvoidDirection";
        /// <summary>
        /// As with LeanDistance, the value is the shorter "AvoidDist".
        /// </summary>
        public const String AvoidDistance = "AvoidDist";
        public const String RunAngle = "RunAngle";
        /// <summary>
        /// The member is LookAt but its value is "LookAtWeight".
        /// </summary>
        public const String LookAt = "LookAtWeight";
        public const String DodgeDistance = "DodgeDistance";

        public const String BlockButtonDown = "BlockButtonDown";
        public const String Backward = "Backward";
        public const String Strafe = "Strafe";
        public const String BlockType = "BlockType";
    }
}
