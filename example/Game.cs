// Plays the game's and BepInEx's part for the plug-in: registers the game's assets, loads the plug-in, runs the game's start,
// and spawns and kills bodies.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BepInEx;
using MoreVieldsOptions;
using RoR2;
using RoR2.ContentManagement;
using RoR2BepInExPack;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;

/// <summary>
/// Program calls RegisterAssets, LoadPlugin and Start in that order. Start only reaches content
/// pack providers subscribed to ContentManager.collectContentPackProviders by then. Prefab, Spawn
/// and Kill work on the bodies that RegisterAssets stored under NewtBody and SpexBody.
/// </summary>
public static class Game
{
    public const string NewtBody = GameAssetPathsBetter.RoR2_Base_Shopkeeper.ShopkeeperBody_prefab;
    public const string SpexBody = GameAssetPathsBetter.RoR2_DLC3.SolusVendorBody_prefab;

    public static void RegisterAssets()
    {
        // Reads every constant of every nested class of GameAssetPathsBetter through reflection,
        // so each key listed there gets a placeholder. GetValue(null) works because const fields
        // are static, and the cast to string assumes every field is a string.
        foreach (string key in typeof(GameAssetPathsBetter).GetNestedTypes().SelectMany(type => type.GetFields()).Select(field => (string)field.GetValue(null)))
        {
            // Keys ending in ".asset" get an empty CharacterSpawnCard and all other keys an empty
            // GameObject.
            Object asset = key.EndsWith(".asset") ? ScriptableObject.CreateInstance<CharacterSpawnCard>() : new GameObject("");
            // "RoR2/Base/Brother/cscBrother.asset" becomes a card named "cscBrother", which is the
            // name Program prints for each Void Fields card.
            asset.name = Path.GetFileNameWithoutExtension(key);
            Addressables.assets[key] = asset;
        }
        // Replaces the bare GameObject the loop stored under the same key, so this must run after
        // the loop or the loop would overwrite the real body.
        Addressables.assets[NewtBody] = Body("ShopkeeperBody", "SHOPKEEPER_BODY_NAME", 100);
        GameObject spex = Body("SolusVendorBody", "SOLUS_VENDOR_BODY_NAME", 1200);
        CharacterBody spexBody = spex.GetComponent<CharacterBody>();
        // The stub's BodyFlags names only None, so the bits are set as a raw number; Program
        // prints them back in hex after spawning.
        spexBody.bodyFlags = (CharacterBody.BodyFlags)0x800001;
        // Only SPEX gets a master, on its own object, which Program reads through spex.master;
        // Newt's master stays null.
        spexBody.master = spex.AddComponent<CharacterMaster>();
        // The controller starts with awake false; Program prints the value after Spawn.
        spex.AddComponent<EntityStates.SolusVendor.SolusVendorController>();
        Addressables.assets[SpexBody] = spex;
    }

    /// <summary>
    /// Level health is a quarter of base health: Newt gets 100 with +25 per level, and SPEX gets
    /// 1200 with +300. Regen and armor are the same for both.
    /// </summary>
    static GameObject Body(string name, string nameToken, float health)
    {
        GameObject prefab = new GameObject(name);
        CharacterBody body = prefab.AddComponent<CharacterBody>();
        body.baseNameToken = nameToken;
        body.baseMaxHealth = health;
        body.levelMaxHealth = health / 4;
        body.baseRegen = 1f;
        body.levelRegen = 0.2f;
        body.baseArmor = 5f;
        body.levelArmor = 1f;
        body.radius = 2f;
        body.corePosition = new Vector3(0f, 1f, 0f);
        // PrintBody reads skillLocator.special without a null check, so every body built here
        // needs both components.
        prefab.AddComponent<SkillLocator>().special = prefab.AddComponent<GenericSkill>();
        // The name "Body" is what EntityStateMachine.FindByCustomName(gameObject, "Body") matches.
        // mainStateType is left at its default, so its stateType is null and Program prints "none"
        // unless something sets it.
        prefab.AddComponent<EntityStateMachine>().customName = "Body";
        return prefab;
    }

    public static void LoadPlugin(string configFolder)
    {
        // Must be set before AddComponent, because the stub BaseUnityPlugin constructor combines
        // Paths.ConfigPath with the plug-in's GUID to name its .cfg file.
        Paths.ConfigPath = configFolder;
        GameObject manager = new GameObject("BepInEx_Manager");
        manager.AddComponent<MoreVieldsOptionsPlugin>();
        // Unity would call Awake itself, so here it is sent by name right after the component is
        // added.
        manager.SendMessage("Awake");
    }

    /// <summary>
    /// The catalog takes the first unlockable of each name, so one of gameUnlockables wins over a
    /// content pack's. Returns the content packs' unlockables.
    /// </summary>
    public static List<UnlockableDef> Start(params UnlockableDef[] gameUnlockables)
    {
        List<IContentPackProvider> providers = new List<IContentPackProvider>();
        // Each subscriber gets providers.Add to register with. If nothing has subscribed, the
        // null-conditional call skips, the loop does nothing, and Start returns an empty list.
        ContentManager.collectContentPackProviders?.Invoke(providers.Add);
        List<UnlockableDef> unlockables = new List<UnlockableDef>();
        foreach (IContentPackProvider provider in providers)
        {
            // Each provider runs its three stages in the game's order (static content, pack
            // generation, finalize), each drained to the end by Run before the next begins.
            Run(provider.LoadStaticContentAsync(new LoadStaticContentAsyncArgs()));
            GetContentPackAsyncArgs args = new GetContentPackAsyncArgs();
            Run(provider.GenerateContentPackAsync(args));
            // args.output is the ContentPack the provider filled in; only its unlockableDefs are
            // collected.
            unlockables.AddRange(args.output.unlockableDefs);
            Run(provider.FinalizeAsync(new FinalizeAsyncArgs()));
        }
        // The stub numbers bodies by position, so Newt gets BodyIndex 0 and SPEX gets 1. No other
        // body is in the catalog.
        BodyCatalog.SetBodyPrefabs(new[] { Prefab(NewtBody).gameObject, Prefab(SpexBody).gameObject });
        // MakeAvailable runs the callbacks queued through CallWhenAvailable, so it comes after
        // SetBodyPrefabs for those callbacks to see the bodies.
        BodyCatalog.availability.MakeAvailable();
        // Program passes no game unlockables, so the catalog there holds only the content packs'
        // ones.
        UnlockableCatalog.SetUnlockableDefs(gameUnlockables.Concat(unlockables));
        UnlockableCatalog.availability.MakeAvailable();
        // english and currentLanguage are one object, so the strings set next are read through
        // either.
        Language.english = Language.currentLanguage = new Language();
        Language.english.SetStringByToken("SHOPKEEPER_BODY_NAME", "Newt");
        Language.english.SetStringByToken("SOLUS_VENDOR_BODY_NAME", "SPEX");
        // Raised after the two names are set, so handlers that look up tokens see "Newt" and
        // "SPEX".
        Language.onCurrentLanguageChanged?.Invoke();
        // onLoad comes last, after both catalogs are available and the language is set.
        RoR2Application.onLoad?.Invoke();
        return unlockables;
    }

    static void Run(IEnumerator coroutine)
    {
        // Steps the enumerator until it ends and discards every yielded value, so the whole stage
        // finishes synchronously.
        while (coroutine.MoveNext()) { }
    }

    /// <summary>
    /// Program enters "arena" and later "golemplains", so code that checks the scene name reads it
    /// from here.
    /// </summary>
    public static void EnterScene(string sceneName)
    {
        SceneCatalog.mostRecentSceneDef = ScriptableObject.CreateInstance<SceneDef>();
        SceneCatalog.mostRecentSceneDef.cachedName = sceneName;
        // Nothing resets this, so it stays true after the first call.
        NetworkServer.active = true;
    }

    /// <summary>
    /// The cast only works for body keys; a key ending in ".asset" holds a spawn card and throws
    /// InvalidCastException.
    /// </summary>
    public static CharacterBody Prefab(string bodyKey) => ((GameObject)Addressables.assets[bodyKey]).GetComponent<CharacterBody>();

    public static CharacterBody Spawn(string bodyKey)
    {
        // Awake and Start are sent by name in Unity's order. In the stub CharacterBody they raise
        // onBodyAwakeGlobal and then onBodyStartGlobal for the copy.
        GameObject body = Object.Instantiate((GameObject)Addressables.assets[bodyKey]);
        body.SendMessage("Awake");
        body.SendMessage("Start");
        return body.GetComponent<CharacterBody>();
    }

    /// <summary>
    /// Raises only the server death event, with just victimBody filled in. The body is not
    /// destroyed here, so Program checks afterwards whether a handler did it.
    /// </summary>
    public static void Kill(CharacterBody body) => GlobalEventManager.onCharacterDeathServer?.Invoke(new DamageReport { victimBody = body });
}
