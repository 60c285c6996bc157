-- The main bar's controller.
MainBarCtrl = MainBarCtrl or {}

function MainBarCtrl.RefreshResourceUI()
    print("MainBar resources refreshed")
end

-- The leaderboard's result panel: the list (C# PlayerInfo objects) and its state.
function MainBarCtrl.OpenRankingResult(list, isFinish, isTop, range, online)
    print("Ranking: " .. tostring(list) .. ", finish " .. isFinish .. ", top " .. tostring(isTop) .. ", rank " .. range .. ", online " .. tostring(online))
end

function MainBarCtrl.RefreshUIExternal()
    print("MainBar refreshed")
end

function MainBarCtrl.OpenCatCtrl()
    print("Cat panel opened")
end

return MainBarCtrl
