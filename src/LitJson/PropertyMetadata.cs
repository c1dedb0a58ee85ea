/*
 * Holds a member's reflection info, whether it is a field, and its Type.
 */
using System;
using System.Reflection;

namespace LitJson {

    internal struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }
}
