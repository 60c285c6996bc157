-- The main script LuaManager runs at start.
require "FinishCtrl"
function Main()
    print("Lua started, global action progress UI:", LuaFramework.GameManager.bShowGlobalActionProgressUI)
end
