-- The main bar's controller.
MainBarCtrl = MainBarCtrl or {}

function MainBarCtrl.RefreshResourceUI()
    print("MainBar resources refreshed")
end

return MainBarCtrl
