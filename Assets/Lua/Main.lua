-- The main script LuaManager runs at start.
function Main()
    print("Lua started, global action progress UI:", LuaFramework.GameManager.bShowGlobalActionProgressUI)
end
