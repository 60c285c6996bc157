-- The finish panel's controller.
FinishCtrl = FinishCtrl or {}

-- The hearts have flown in and the reward bar has grown.
function FinishCtrl.OnHeartAdded()
    print("Finish: hearts added to the reward bar")
end

-- Ads were bought off from the finish panel.
function FinishCtrl.ChargeRemoveADSucceed()
    print("Finish: ads removed")
end

return FinishCtrl
