-- Picks the art level to load: the jigsaw level's scenes, in turn.
RandomArtLevelStream = RandomArtLevelStream or { scenes = { "JigsawLevel" }, index = 0 }

function RandomArtLevelStream.GetLoadSceneIndex()
    RandomArtLevelStream.index = RandomArtLevelStream.index % #RandomArtLevelStream.scenes + 1
    return RandomArtLevelStream.index
end

function RandomArtLevelStream.LoadSceneByIndex(index)
    UnityEngine.SceneManagement.SceneManager.LoadScene(RandomArtLevelStream.scenes[index])
end

function RandomArtLevelStream.LoadScene()
    RandomArtLevelStream.LoadSceneByIndex(RandomArtLevelStream.GetLoadSceneIndex())
end

return RandomArtLevelStream
