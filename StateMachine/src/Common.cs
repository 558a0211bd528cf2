/*
 * Sets or clears each owner's NeedUpdateBeHitAnimation flag as it enters or leaves the hit, block
 * and parry states, and logs each change with the owner ID at output level 6. Dispatcher reaches
 * these static methods by class and method name. Entering any of the three states sets the flag.
 */
using System;

using Script;
using GameObject;
using GameEvent;

namespace StateMachine
{
    class Common
    {
        /// <summary>
        /// 进入受击 
        /// </summary>
        public static void OnBeHitEnter(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[OSM]Step 2: Logic state changed - Common::OnBeHitEnter: " + owner.ID.ToString(), 6);                       
            owner.NeedUpdateBeHitAnimation = true;

        }

        /// <summary>
        /// 退出受击 
        /// </summary>
        public static void OnBeHitLeave(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[OSM]Step 2: Logic state changed - Common::OnBeHitLeave: " + owner.ID.ToString(), 6);                       
            // Leaving the hit state is the only place in this class that clears the flag.
            owner.NeedUpdateBeHitAnimation = false;
        }

        /// <summary>
        /// 进入吸招
        /// </summary>
        public static void OnBlockEnter(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[OSM]Step 2: Logic state changed - Common::OnBlockEnter: " + owner.ID.ToString(), 6);                       
            // Block and parry entry set the same flag as a hit, and nothing in this class clears
            // it when those states end.
            owner.NeedUpdateBeHitAnimation = true;
        }

        /// <summary>
        /// 进入招架
        /// </summary>
        public static void OnParryEnter(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[OSM]Step 2: Logic state changed - Common::OnParryEnter: " + owner.ID.ToString(), 6);                       
            owner.NeedUpdateBeHitAnimation = true;
        }        
    }
}
