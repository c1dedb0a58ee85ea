// Stand-in for XLua built on NLua: the code-generation attributes and GenFlag.
// NLua reaches every public member by reflection, so these only mark code; nothing reads them.
using System;

namespace XLua
{
    /// <summary>How a type marked for Lua access should get its glue code (ignored by this stand-in).</summary>
    public enum GenFlag
    {
        No = 0,
        GCOptimize = 1,
    }

    /// <summary>Marks a type, or a static list of types, that Lua scripts call into.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
                    AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Field |
                    AttributeTargets.Property, AllowMultiple = false)]
    public class LuaCallCSharpAttribute : Attribute
    {
        private readonly GenFlag flag;

        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No)
        {
            this.flag = flag;
        }
    }

    /// <summary>Marks a delegate (or a static list of delegate types) that Lua functions are turned into.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
                    AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Field |
                    AttributeTargets.Property, AllowMultiple = false)]
    public class CSharpCallLuaAttribute : Attribute
    {
    }

    /// <summary>Marks a member, or a static list of members, left out of the glue code.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class BlackListAttribute : Attribute
    {
    }
}
