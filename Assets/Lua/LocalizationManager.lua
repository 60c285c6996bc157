-- LocalizationManager: texts the Lua side shows, per language tag; a missing key comes back as itself.
LocalizationManager = LocalizationManager or {}
local this = LocalizationManager

this.language = "en"
this.Texts = {
    en = { OK = "OK", Loading = "Loading..." },
    cn = { OK = "确定", Loading = "加载中..." },
}

function LocalizationManager.Localize(key)
    local texts = this.Texts[this.language] or this.Texts.en
    return texts[key] or key
end

return LocalizationManager
