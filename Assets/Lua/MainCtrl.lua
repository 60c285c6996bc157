-- The main level's controller.
MainCtrl = MainCtrl or {}

function MainCtrl.OnEnterJigsaw(itemId, groupId)
    print("MainCtrl: enter jigsaw " .. itemId .. " of group " .. groupId)
end

function MainCtrl.PurchaseVIPUpdateUI()
    print("MainCtrl: VIP updated")
end

return MainCtrl
