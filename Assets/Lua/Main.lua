-- The main script LuaManager runs at start.
require "DataManager"
require "LocalizationManager"
function Main()
    print("Lua started, global action progress UI:", LuaFramework.GameManager.bShowGlobalActionProgressUI)
end
