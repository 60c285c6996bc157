using System.Collections.Generic;
using Xunit;

public class ConfigTests
{
    [Fact]
    public void ArtbookGroupsAreFoundByIdNameFolderAndSortOrder()
    {
        ArtbookGroupHelper groups = ArtbookGroupHelper.Instance;
        Assert.Equal(2, groups.GetArtBookGroupCount());
        string dir = null, poster = null;
        int groupId = 0;
        groups.GetPosterImageBySortIndex(1, ref dir, ref poster, ref groupId);
        Assert.Equal(new object[] { "Books/Cat", "poster_cat.png", 2 }, new object[] { dir, poster, groupId });
        Assert.Equal("sea", groups.GetGroupNameBySortId(2));
        Assert.Equal(3, groups.GetGroupIdByGroupName("forest"));
        Assert.Equal("poster_sea.png", groups.GetPosterImageByFolder("books/SEA"));
        Assert.Null(groups.GetGroupNameByGroupId(9));

        Assert.Equal(new List<int> { 2, 3 }, ArtbookUnlockHelper.Instance.GetAllCatTutorialGroup());
        Assert.Equal(0, ArtbookUnlockHelper.Instance.GetArtbookGroupIdByArtbookId(900001));
    }

    [Fact]
    public void LoginBonusGroupsComeOnceInOrderOfTheirFirstPrize()
    {
        Assert.Equal(new List<int> { 2, 1, 3 }, LoginBonusHelper.Instance.GetAllLoginBonus());
    }
}
