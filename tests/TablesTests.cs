/*
 * Checks that the shipped JSON tables, read through Resources and parsed by LitJson, fill the
 * shared GameConfigure lookups and GameInfomation counts, and that their IDs point at each other
 * correctly. Each Load call passes one parsed table to its reset delegate. The state this builds
 * up carries over from one test to the next.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

// The engine stand-in is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TablesTests
{
    /// <summary>
    /// A missing asset ends the test with a NullReferenceException rather than a failed assertion,
    /// because the cast null is dereferenced.
    /// </summary>
    static void Load(string path, System.Action<JsonData> reset)
    {
        TextAsset text = (TextAsset)Resources.Load(path, typeof(TextAsset));
        reset(JsonMapper.ToObject(text.text));
    }

    [Fact]
    public void ShippedTablesLoadAsMainSceneAwakeLoadsThem()
    {
        Load(LoadingPath.catcherInfo, GameConfigure.resetCatcherData);
        Load(LoadingPath.dollInfo, GameConfigure.resetDollData);
        Load(LoadingPath.groupInfo, GameConfigure.resetGroupData);
        Load(LoadingPath.probabilityInfo, GameConfigure.resetProbabilityData);

        Assert.Equal(3, GameInfomation.CatcherNum);
        Assert.Equal(8, GameInfomation.DollNum);
        Assert.NotNull(GameConfigure.catcherData.getCatcherInfoForID("3"));
        Assert.NotNull(GameConfigure.dollData.getDollInfoForID("2"));
        // There are only eight dolls, so an unknown ID makes the lookup return null instead of
        // throwing.
        Assert.Null(GameConfigure.dollData.getDollInfoForID("9"));

        CatcherInfo catcher = GameConfigure.catcherData.getCatcherInfoForID("1");
        // Adding string.Empty turns the catcher's group ID into a string key. The group stores its
        // doll IDs as one comma-separated field, so "1,2,3" would give three IDs.
        string[] dollIds = GameConfigure.groupData.getGroupInfoForID(catcher.Catcher_DollID + string.Empty).Group_DollID.Split(',');
        Assert.Equal(8, dollIds.Length);
        foreach (string id in dollIds)
        {
            DollInfo doll = GameConfigure.dollData.getDollInfoForID(id);
            Assert.NotEmpty(doll.Doll_name);
            Assert.NotNull(Resources.Load("dollIcon/" + id, typeof(Texture2D)));
        }

        // The eight "from,to" ranges follow on from each other and cover 1 to 10000.
        ProbabilityInfo probability = GameConfigure.probability.getProbabilityInfoForID(catcher.Catcher_probability);
        var ranges = new[] { probability.Pro_DollR1, probability.Pro_DollR2, probability.Pro_DollR3, probability.Pro_DollR4,
            probability.Pro_DollR5, probability.Pro_DollR6, probability.Pro_DollR7, probability.Pro_DollR8 };
        // Each "to" must equal the next range's "from", so "to" is exclusive. For example, 1,1251
        // followed by 1251,2501 and so on, ending at 10001, covers 1 to 10000.
        int next = 1;
        foreach (var range in ranges)
        {
            Assert.Equal(next, int.Parse(range[0]));
            next = int.Parse(range[1]);
        }
        Assert.Equal(10001, next);
    }

    [Fact]
    public void TheFirstEntryOfAnIdWinsAndTheCountKeepsDuplicates()
    {
        // Loading the shipped table first means the expected name does not depend on which test
        // ran before.
        Load(LoadingPath.dollInfo, GameConfigure.resetDollData);
        GameConfigure.resetDollData(JsonMapper.ToObject(
            "[{\"Doll_ID\":1,\"Pokedex_ID\":\"1\",\"Doll_name\":\"x\",\"Doll_prefab\":\"x\",\"Doll_bonus\":0,\"Doll_star\":\"\"}," +
            " {\"Doll_ID\":1,\"Pokedex_ID\":\"1\",\"Doll_name\":\"y\",\"Doll_prefab\":\"y\",\"Doll_bonus\":0,\"Doll_star\":\"\"}]"));

        // The lookup still returns the shipped name for ID 1, not "x" or "y", while DollNum counts
        // both rows of the new array.
        Assert.Equal("小熊", GameConfigure.dollData.getDollInfoForID("1").Doll_name);
        Assert.Equal(2, GameInfomation.DollNum);
    }
}
