using System;

namespace AnimationDriver
{
    // 标记由引擎AnimationDriverScript事件调用的驱动方法
    [AttributeUsage(AttributeTargets.Method)]
    class DriverMethodAttribute : Attribute
    {
    }
}
