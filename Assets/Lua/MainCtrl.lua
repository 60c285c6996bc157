-- The main level's controller.
MainCtrl = MainCtrl or {}

function MainCtrl.OnEnterJigsaw(itemId, groupId)
    print("MainCtrl: enter jigsaw " .. itemId .. " of group " .. groupId)
end

return MainCtrl
