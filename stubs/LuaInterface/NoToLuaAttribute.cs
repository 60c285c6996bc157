// Stand-in for toLua's runtime: the marker that keeps a member out of the generated bindings.
using System;

namespace LuaInterface
{
    public class NoToLuaAttribute : Attribute
    {
        public NoToLuaAttribute() { }
    }
}
