-- The UI controllers' manager: pops the panels C# asks for (shown here as printed lines).
CtrlManager = CtrlManager or {}

-- The cat-back tip. No tip object stays open here, so C# treats it as dismissed at once.
function CtrlManager.PopCatTip(text, onClose)
    print("CatTip: " .. tostring(text))
    return nil
end

function CtrlManager.SetPopCat(bPop)
    CtrlManager.bPopCat = bPop
end

function CtrlManager.PopPurchaseSpritePanel()
    print("PurchaseSpritePanel")
end

function CtrlManager.PopPurchaseDiamondPanel()
    print("PurchaseDiamondPanel")
end

function CtrlManager.RefreshMainBarRedPoint()
    print("MainBarRedPoint refreshed")
end

-- The main atlas's sprites; none are loaded without the asset bundles.
CtrlManager.mainSprites = CtrlManager.mainSprites or {}
function CtrlManager.GetMainSpriteByName(name)
    return CtrlManager.mainSprites[name]
end

return CtrlManager
