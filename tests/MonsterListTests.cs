/*
 * Tests the monster list the plugin builds from its config file and the monster pool it hands to
 * DirectorAPI. Sections for the game always appear, while a mod's section appears only when its
 * exact GUID is in Chainloader.PluginInfos. Each monster gets one key, written with its default,
 * and edited values are read back on the next build. Tests that start the game inspect the
 * VoidCell stage pool to see which spawn cards were added.
 */
using System.IO;
using System.Linq;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using MoreVieldsOptions;
using R2API;
using RoR2;
using RoR2.Navigation;
using UnityEngine;
using Xunit;

public class MonsterListTests : GameTest
{
    /// <summary>
    /// The game's section headers, in the order they must appear in the written file.
    /// </summary>
    static readonly string[] GameSections = { "[Base Game Enemies]", "[Survivors of the Void]", "[Seekers of the Storm]", "[Alloyed Collective]", "[Hallowed Concepts]", "[Buggy or unused]" };

    /// <summary>
    /// Builds the list into the given folder's config file and returns its raw lines.
    /// </summary>
    static string[] Build(string folder)
    {
        MonsterList.Build(new ConfigFile(ConfigFile(folder), true));
        return File.ReadAllLines(ConfigFile(folder));
    }

    [Fact]
    public void ModSectionsFollowTheGameOnlyWhileTheirGuidsAreLoaded()
    {
        Chainloader.PluginInfos["com.rob.Direseeker"] = new BepInEx.PluginInfo();
        // A GUID that only begins like the Starstorm 2 one gives no section, and no Wayfarer key
        // is written.
        Chainloader.PluginInfos["com.TeamMoonstorm"] = new BepInEx.PluginInfo();
        string[] lines = Build(ConfigFolder());
        Assert.Equal(GameSections.Append("[Direseeker]"), lines.Where(line => line.StartsWith("[")));
        Assert.DoesNotContain("Add Wayfarer = True", lines);

        Chainloader.PluginInfos["com.TeamMoonstorm.MSU"] = new BepInEx.PluginInfo();
        Assert.Equal(GameSections.Append("[Direseeker]").Append("[Starstorm 2]"), Build(ConfigFolder()).Where(line => line.StartsWith("[")));
    }

    [Fact]
    public void EachMonsterHasOneKeyWithItsDefaultAndTheFileIsReadBack()
    {
        string folder = ConfigFolder();
        string[] lines = Build(folder);
        // A build into a separate file gives the count of monsters, which must match the count of
        // keys in the file.
        Assert.Equal(MonsterList.Build(new ConfigFile(Path.Combine(folder, "other.cfg"), true)).Count, lines.Count(line => line.Contains(" = ")));
        Assert.Contains("Add Lunar Chimera (Exploder) = True", lines);
        Assert.DoesNotContain(lines, line => line.StartsWith("Add Lunar Exploder"));
        Assert.Contains("Add Mithrix = False", lines);

        // Values written in lower case must still be read back as booleans on the next build.
        File.WriteAllLines(ConfigFile(folder), lines.Select(line => line.Replace("Add Mithrix = False", "Add Mithrix = true").Replace("Add Void Reaver = True", "Add Void Reaver = false")));
        var monsters = MonsterList.Build(new ConfigFile(ConfigFile(folder), true));
        Assert.True(monsters.Single(monster => monster.Name == "Mithrix").Enabled);
        Assert.False(monsters.Single(monster => monster.Name == "Void Reaver").Enabled);
    }

    [Fact]
    public void CustomCardsAreNetworkedMonsterCardsThatFlyUnlessTold()
    {
        GameObject master = new GameObject("Master");
        // With only name, prefab and cost given, a card is for human hulls on the air graph, is
        // sent over the network and forbids NoCharacterSpawn nodes.
        CharacterSpawnCard flying = SpawnCards.Custom("cscFlying", master, 15);
        Assert.Equal(("cscFlying", master, 15, HullClassification.Human, MapNodeGroup.GraphType.Air, true, NodeFlags.NoCharacterSpawn),
            (flying.name, flying.prefab, flying.directorCreditCost, flying.hullSize, flying.nodeGraphType, flying.sendOverNetwork, flying.forbiddenFlags));
        CharacterSpawnCard walking = SpawnCards.Custom("cscWalking", master, 235, HullClassification.Golem, MapNodeGroup.GraphType.Ground);
        Assert.Equal((HullClassification.Golem, MapNodeGroup.GraphType.Ground), (walking.hullSize, walking.nodeGraphType));
    }

    /// <summary>
    /// Gives null when no holder in the VoidCell pool has a spawn card with this name.
    /// </summary>
    static DirectorAPI.DirectorCardHolder InPool(string cardName) => DirectorAPI.Helpers.AddedMonsters[DirectorAPI.Stage.VoidCell].SingleOrDefault(holder => holder.Card.spawnCard.name == cardName);

    [Fact]
    public void PoolFollowsTheConfigFile()
    {
        string folder = ConfigFolder();
        StartGame(folder);
        // With the default file, cscNullifier is a miniboss from stage 0 with weight 1,
        // cscTitanGold needs 5 completed stages, and cscBrother is absent.
        Assert.Equal((DirectorAPI.MonsterCategory.Minibosses, 0, 1), (InPool("cscNullifier").MonsterCategory, InPool("cscNullifier").Card.minimumStageCompletions, InPool("cscNullifier").Card.selectionWeight));
        Assert.Equal(5, InPool("cscTitanGold").Card.minimumStageCompletions);
        Assert.Null(InPool("cscBrother"));

        string[] lines = File.ReadAllLines(ConfigFile(folder));
        // Turning Void Reaver off and Solus Heart on removes cscNullifier, yet cscSolusHeart still
        // does not appear.
        File.WriteAllLines(ConfigFile(folder), lines.Select(line => line.Replace("Add Void Reaver = True", "Add Void Reaver = false").Replace("Add Solus Heart = False", "Add Solus Heart = true")));
        NewGame();
        StartGame(folder);
        Assert.Null(InPool("cscNullifier"));
        Assert.Null(InPool("cscSolusHeart"));
        Assert.NotNull(InPool("cscTitanGold"));
    }

    [Fact]
    public void InstalledModsJoinThePoolAndNullCardsAreSkipped()
    {
        foreach (string guid in new[] { "com.rob.Direseeker", "com.TeamMoonstorm", "com.TeamMoonstorm.MSU" })
        {
            Chainloader.PluginInfos[guid] = new BepInEx.PluginInfo();
        }
        // The Direseeker card comes from a static field, and the Starstorm 2 cards from the asset
        // bundle below.
        DireseekerMod.Modules.SpawnCards.bossSpawnCard = new CharacterSpawnCard { name = "cscDireseeker" };
        AssetBundle monsters = new AssetBundle();
        monsters.assets.AddRange(new[] { "scRunshroom", "scLamp", "scLampBoss", "scMimic" }.Select(name => new CharacterSpawnCard { name = name }));
        SS2.SS2Assets.bundles[SS2.SS2Bundle.Monsters] = monsters;
        StartGame(ConfigFolder());
        Assert.Equal((DirectorAPI.MonsterCategory.Champions, 4), (InPool("cscDireseeker").MonsterCategory, InPool("cscDireseeker").Card.minimumStageCompletions));
        Assert.NotNull(InPool("scLampBoss"));
        // Every card in the pool must have a spawn card that tests true.
        Assert.All(DirectorAPI.Helpers.AddedMonsters[DirectorAPI.Stage.VoidCell], holder => Assert.True(holder.Card.spawnCard));
    }
}
