/*
 * Declares an empty internal scene anchor class and a DeviceID alias for UInt32.
 */
using System;
using Script;
using Mathematics;


namespace GameObject
{
    namespace Anchor
    {
        using DeviceID = UInt32;

        class SceneAnchor
        {
        }
    };
};
