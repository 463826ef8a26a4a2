using System.Collections.Generic;
using System.IO;
using BepInEx.Bootstrap;
using R2API;
using RoR2;
using RoR2.ContentManagement;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-ins keep the game's state in statics, so each test starts from a new game.
/// </summary>
public abstract class GameTest
{
    protected GameTest() => NewGame();

    protected static void NewGame()
    {
        Chainloader.PluginInfos.Clear();
        Addressables.assets.Clear();
        DirectorAPI.Helpers.AddedMonsters.Clear();
        EffectManager.spawnedEffects.Clear();
        // Event hooks are nulled so handlers added by an earlier test's plugin load don't run
        // again.
        CharacterBody.onBodyAwakeGlobal = CharacterBody.onBodyStartGlobal = null;
        GlobalEventManager.onCharacterDeathServer = null;
        Language.onCurrentLanguageChanged = null;
        ContentManager.collectContentPackProviders = null;
        RoR2Application.onLoad = null;
        BodyCatalog.availability = new ResourceAvailability();
        UnlockableCatalog.availability = new ResourceAvailability();
        SceneCatalog.mostRecentSceneDef = null;
        NetworkServer.active = false;
    }

    protected static string ConfigFolder(params string[] lines)
    {
        // A new temporary directory for each call keeps tests from reading each other's config
        // files.
        string folder = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllLines(ConfigFile(folder), lines);
        return folder;
    }

    protected static string ConfigFile(string folder) => Path.Combine(folder, "com.ixladex.MoreVieldsOptions.cfg");

    protected static List<UnlockableDef> StartGame(string configFolder, params UnlockableDef[] gameUnlockables)
    {
        Game.RegisterAssets();
        Game.LoadPlugin(configFolder);
        // The tests read the returned list as the unlockables the plugin added.
        return Game.Start(gameUnlockables);
    }
}
