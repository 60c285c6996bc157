-- The main script LuaManager runs at start.
require "DataManager"
require "LocalizationManager"
require "Game"
require "MainCtrl"
require "MessageBoxYesCtrl"
require "FinishCtrl"
function Main()
    print("Lua started, global action progress UI:", LuaFramework.GameManager.bShowGlobalActionProgressUI)
    CtrlManager.InitStore()
end
require "CtrlManager"
require "MainBarCtrl"
