-- The game's level flow.
Game = Game or {}

-- The level in play is left and the named one loaded (bForce and bAsync change nothing here).
function Game.OnBattleLevelToBeUnloaded(level, bForce, bAsync)
    print("Game: loading " .. level)
    UnityEngine.SceneManagement.SceneManager.LoadScene(level)
end

return Game
