-- The one-button message box (shown here as printed lines).
MessageBoxYesCtrl = MessageBoxYesCtrl or {}

function MessageBoxYesCtrl.PopToUpdate(text, canvasName)
    print("MessageBoxYes(update) on " .. canvasName .. ": " .. tostring(text))
end

function MessageBoxYesCtrl.PopMessageBox(text, canvasName)
    print("MessageBoxYes on " .. canvasName .. ": " .. tostring(text))
end

return MessageBoxYesCtrl
