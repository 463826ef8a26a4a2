/*
 * Tests how the plugin treats the Newt and SPEX bodies once both are enabled in the "[Buggy or
 * unused]" section of the config. In the arena they get arena stats and SPEX explodes and is
 * destroyed on death, while other scenes, other body indices and clients are left unchanged.
 * Monster log unlockables are made only for enabled bodies, and a catalog unlockable with the same
 * name is reused. The logbook shows arena stats, and the prefabs keep their own stats afterwards.
 */
using System;
using System.Linq;
using EntityStates.SolusVendor;
using RoR2;
using RoR2.UI.LogBook;
using UnityEngine;
using Xunit;

public class ArenaAndLogbookTests : GameTest
{
    /// <summary>
    /// Built once for the class and read again by every test that starts the game with it.
    /// </summary>
    static readonly string NewtAndSpexOn = ConfigFolder("[Buggy or unused]", "Add Newt = true", "Add SPEX = true");

    /// <summary>
    /// Order is health, health per level, regen, regen per level, armor, armor per level, so one
    /// Assert.Equal checks all six.
    /// </summary>
    static (float, float, float, float, float, float) Stats(CharacterBody body) => (body.baseMaxHealth, body.levelMaxHealth, body.baseRegen, body.levelRegen, body.baseArmor, body.levelArmor);

    [Fact]
    public void InTheArenaNewtAndSpexGetArenaStatsAndSpexExplodesOnDeath()
    {
        StartGame(NewtAndSpexOn);
        Game.EnterScene("arena");
        CharacterBody newt = Game.Spawn(Game.NewtBody);
        Assert.Equal((2800f, 840f, 1f, 0.2f, 20f, 0f), Stats(newt));
        // The special is turned off with no stock and a cooldown scale of 1e9.
        Assert.Equal((0, 0, 1e9f), (newt.skillLocator.special.maxStock, newt.skillLocator.special.stock, newt.skillLocator.special.cooldownScale));
        Assert.Equal(typeof(EntityStates.GenericCharacterMain), newt.GetComponent<EntityStateMachine>().mainStateType.stateType);

        CharacterBody spex = Game.Spawn(Game.SpexBody);
        Assert.Equal((900f, 270f, 0f, 0f, 20f, 0f), Stats(spex));
        Assert.Equal((CharacterBody.BodyFlags)1, spex.bodyFlags);
        Assert.True(spex.GetComponent<DeathRewards>() && spex.master.destroyOnBodyDeath && spex.GetComponent<SolusVendorController>().awake);
        Assert.Equal(0, spex.skillLocator.special.maxStock);

        // Killing SPEX should spawn exactly one effect at its core position, scaled by its radius,
        // and then destroy its GameObject, which the stub's bool conversion then reports as false.
        Game.Kill(spex);
        var (prefab, data) = Assert.Single(EffectManager.spawnedEffects);
        Assert.Equal(("OmniExplosionVFXDroneDeath", spex.corePosition, spex.radius), (prefab.name, data.origin, data.scale));
        Assert.False(spex.gameObject);
    }

    [Fact]
    public void OtherBodiesOtherScenesAndClientsAreLeftAlone()
    {
        StartGame(NewtAndSpexOn);
        // The prefab's stats are read before any arena scene is entered and serve as the baseline
        // for unchanged bodies.
        var prefabStats = Stats(Game.Prefab(Game.NewtBody));
        Game.EnterScene("golemplains");
        CharacterBody outside = Game.Spawn(Game.SpexBody);
        // Outside the arena SPEX keeps these values, keeps its special, and survives being killed.
        Assert.Equal((1200f, 300f, 1f, 0.2f, 5f, 1f), Stats(outside));
        Assert.Equal(1, outside.skillLocator.special.maxStock);
        Game.Kill(outside);
        Assert.True(outside.gameObject);

        Game.EnterScene("arena");
        // Clones of the Newt prefab get other body indices, and Awake and Start are sent by hand
        // because the stub's Instantiate runs neither.
        foreach (BodyIndex other in new[] { BodyIndex.None, (BodyIndex)7 })
        {
            GameObject body = UnityEngine.Object.Instantiate(Game.Prefab(Game.NewtBody).gameObject);
            body.GetComponent<CharacterBody>().bodyIndex = other;
            body.SendMessage("Awake");
            body.SendMessage("Start");
            Assert.Equal(prefabStats, Stats(body.GetComponent<CharacterBody>()));
            Assert.Equal(1, body.GetComponent<CharacterBody>().skillLocator.special.stock);
        }

        // With the server inactive the code runs as a client, so SPEX must not be set up,
        // destroyed or given an effect.
        UnityEngine.Networking.NetworkServer.active = false;
        CharacterBody onClient = Game.Spawn(Game.SpexBody);
        Assert.False(onClient.master.destroyOnBodyDeath || onClient.GetComponent<SolusVendorController>().awake);
        Game.Kill(onClient);
        Assert.True(onClient.gameObject);
        Assert.Empty(EffectManager.spawnedEffects);
    }

    [Fact]
    public void MonsterLogsAreAddedForTheBodiesThatAreOn()
    {
        var unlockables = StartGame(NewtAndSpexOn);
        // One unlockable per enabled body, Newt first, with cached names and name tokens in that
        // order.
        Assert.Equal(new[] { ("Logs.ShopkeeperBody.0", "MVO_UNLOCKABLE_LOG_SHOPKEEPER"), ("Logs.SolusVendorBody.0", "MVO_UNLOCKABLE_LOG_SOLUSVENDOR") }, unlockables.Select(unlockable => (unlockable.cachedName, unlockable.nameToken)));
        // Each body's DeathRewards must point at the very unlockable that was returned.
        Assert.Equal(unlockables, new[] { Game.NewtBody, Game.SpexBody }.Select(key => Game.Prefab(key).GetComponent<DeathRewards>().logUnlockableDef));
        Assert.Equal("Monster Log: SPEX", Language.english.GetLocalizedStringByToken("MVO_UNLOCKABLE_LOG_SOLUSVENDOR"));
        Texture portrait = Game.Prefab(Game.SpexBody).portraitIcon;
        Assert.Equal(("texSpexIcon", 128, 128), (portrait.name, portrait.width, portrait.height));

        // State is reset so the second start sees only Newt enabled and no SPEX log.
        NewGame();
        unlockables = StartGame(ConfigFolder("[Buggy or unused]", "Add Newt = true"));
        Assert.Equal("Logs.ShopkeeperBody.0", Assert.Single(unlockables).cachedName);
        Assert.Null(Game.Prefab(Game.SpexBody).GetComponent<DeathRewards>());
        Assert.Equal("Monster Log: Newt", Language.english.GetLocalizedStringByToken("MVO_UNLOCKABLE_LOG_SHOPKEEPER"));
    }

    [Fact]
    public void AnUnlockableOfTheSameNameInTheCatalogIsUsedInstead()
    {
        // A catalog unlockable with the Newt log's name is passed in, so the plugin should adopt
        // it and set its token rather than make a new one.
        UnlockableDef gameLog = new UnlockableDef { cachedName = "Logs.ShopkeeperBody.0" };
        StartGame(NewtAndSpexOn, gameLog);
        Assert.Same(gameLog, Game.Prefab(Game.NewtBody).GetComponent<DeathRewards>().logUnlockableDef);
        Assert.Equal("MVO_UNLOCKABLE_LOG_SHOPKEEPER", gameLog.nameToken);
        Assert.Equal("Logs.SolusVendorBody.0", Game.Prefab(Game.SpexBody).GetComponent<DeathRewards>().logUnlockableDef.cachedName);
    }

    [Fact]
    public void LogbookShowsArenaStatsAndThePrefabsKeepTheirOwn()
    {
        StartGame(NewtAndSpexOn);
        CharacterBody newt = Game.Prefab(Game.NewtBody), spex = Game.Prefab(Game.SpexBody);
        var newtStats = Stats(newt);
        var spexStats = Stats(spex);
        // The monster list lists SPEX before Newt, with the prefabs themselves as the entries'
        // extra data.
        Assert.Equal(new object[] { spex, newt }, LogBookController.OpenMonsterList().Select(entry => entry.extraData));
        PageBuilder page = new PageBuilder();
        page.AddBodyStatsPanel(newt);
        Assert.Equal(new[] { "Health: 2800 (+840 per level)", "Regen: 1 (+0.2 per level)", "Armor: 20 (+0 per level)" }, page.lines);
        Assert.Equal((newtStats, spexStats), (Stats(newt), Stats(spex)));

        // A null body in the catalog makes the list throw, and the prefabs must still hold their
        // own stats after that failure.
        BodyCatalog.allBodyPrefabBodyBodyComponents = BodyCatalog.allBodyPrefabBodyBodyComponents.Append(null).ToArray();
        Assert.Throws<NullReferenceException>(() => LogBookController.OpenMonsterList());
        Assert.Equal((newtStats, spexStats), (Stats(newt), Stats(spex)));
    }
}
