// Stand-in for XLua built on NLua: LuaTable, a C# handle on one Lua table (an NLua.LuaTable inside).
// Reads and writes go through Lua's own indexing, so metatables (__index, __newindex) apply.
using System;

namespace XLua
{
    public class LuaTable : IDisposable
    {
        private readonly LuaEnv env;
        private NLua.LuaTable table;

        internal LuaTable(NLua.LuaTable table, LuaEnv env)
        {
            this.table = table;
            this.env = env;
        }

        /// <summary>The NLua table behind this handle (null once disposed).</summary>
        internal NLua.LuaTable Inner
        {
            get { return table; }
        }

        internal bool IsDisposed
        {
            get { return table == null; }
        }

        /// <summary>Reads t[key] and converts it to TValue (a Lua function becomes a delegate of
        /// that type; nil gives default(TValue)).</summary>
        public TValue Get<TValue>(string key)
        {
            return (TValue)env.ToClr(RawGet(key), typeof(TValue));
        }

        /// <summary>Reads t[key] into value, converted to TValue.</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            value = (TValue)env.ToClr(RawGet(key), typeof(TValue));
        }

        /// <summary>Writes t[key] = value. C# delegates stay callable from Lua, C# objects are
        /// reachable with obj.field and obj:Method(), and a LuaTable is stored as the table itself.</summary>
        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            lock (env.Sync)
            {
                CheckAlive();
                table[LuaEnv.ToLua(key)] = LuaEnv.ToLua(value);
            }
        }

        /// <summary>setmetatable(t, metaTable); null removes the metatable.</summary>
        public void SetMetaTable(LuaTable metaTable)
        {
            lock (env.Sync)
            {
                CheckAlive();
                env.CallHelper(env.SetMetaFunction, table, metaTable != null ? metaTable.Inner : null);
            }
        }

        /// <summary>Releases this handle's reference; the Lua table lives on while Lua still uses it.</summary>
        public void Dispose()
        {
            lock (env.Sync)
            {
                if (table == null) return;
                NLua.LuaTable t = table;
                table = null;
                if (!env.IsDisposed) t.Dispose();
            }
        }

        public override string ToString()
        {
            return table == null ? "table (disposed)" : "table :" + table.GetHashCode();
        }

        private object RawGet(object key)
        {
            lock (env.Sync)
            {
                CheckAlive();
                return table[LuaEnv.ToLua(key)];
            }
        }

        private void CheckAlive()
        {
            if (table == null) throw new ObjectDisposedException("LuaTable");
            env.CheckAlive();
        }
    }
}
