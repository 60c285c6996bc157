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

-- A purchase went through: the shop and the bars show the new amounts.
function CtrlManager.PurchaseSucceedRefreshUI()
    print("Purchase: UI refreshed")
end

-- The full-screen shade laid over the shop while a purchase runs.
function CtrlManager.CloseFullShade()
    print("FullShade closed")
end

-- The shop's IAP products go to the store, which then starts: VIP is a subscription (2), ad
-- removal is bought once (1), diamonds are consumed (0).
function CtrlManager.InitStore()
    local store = UnityEngine.Purchasing.IAPButtonStoreManager.CreateInstance()
    for iapID, iap in pairs(DataManager.IAPs) do
        local kind = iap.reward[1] == 900003 and 2 or (iap.reward[1] == 900007 and 1 or 0)
        store:AddMobileProduct(iapID, iap.appStoreId, iap.googlePlayId, kind)
    end
    store:OnClientLogin()
end

return CtrlManager
