-- The main script LuaManager runs at start.
require "DataManager"
require "LocalizationManager"
require "FinishCtrl"
function Main()
    print("Lua started, global action progress UI:", LuaFramework.GameManager.bShowGlobalActionProgressUI)
end
