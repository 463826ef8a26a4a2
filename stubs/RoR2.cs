// Stand-in for the game's assembly (RoR2 and EntityStates): plain types whose catalogs and global events the host fills and raises.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using RoR2.ExpansionManagement;
using RoR2.Navigation;

namespace RoR2
{
    public enum BodyIndex { None = -1 }

    public enum HullClassification { Human, Golem, BeetleQueen }

    public class ResourceAvailability
    {
        public bool available;
        Action onAvailable;

        public void CallWhenAvailable(Action callback)
        {
            if (available)
            {
                callback();
            }
            else
            {
                onAvailable += callback;
            }
        }

        public void MakeAvailable()
        {
            available = true;
            onAvailable?.Invoke();
            onAvailable = null;
        }
    }

    public static class BodyCatalog
    {
        public static ResourceAvailability availability = new ResourceAvailability();
        public static CharacterBody[] allBodyPrefabBodyBodyComponents = new CharacterBody[0];

        public static void SetBodyPrefabs(GameObject[] bodyPrefabs)
        {
            allBodyPrefabBodyBodyComponents = bodyPrefabs.Select(prefab => prefab.GetComponent<CharacterBody>()).ToArray();
            for (int i = 0; i < allBodyPrefabBodyBodyComponents.Length; i++)
            {
                allBodyPrefabBodyBodyComponents[i].bodyIndex = (BodyIndex)i;
            }
        }

        public static BodyIndex FindBodyIndex(string bodyName) => (BodyIndex)Array.FindIndex(allBodyPrefabBodyBodyComponents, body => body.gameObject.name == bodyName);
    }

    public class CharacterBody : MonoBehaviour
    {
        [Flags]
        public enum BodyFlags : uint { None = 0 }

        public static Action<CharacterBody> onBodyAwakeGlobal;
        public static Action<CharacterBody> onBodyStartGlobal;

        public BodyIndex bodyIndex = BodyIndex.None;
        public BodyFlags bodyFlags;
        public string baseNameToken;
        public float baseMaxHealth, levelMaxHealth, baseRegen, levelRegen, baseArmor, levelArmor;
        public float radius;
        public Vector3 corePosition;
        public Texture portraitIcon;
        public CharacterMaster master;

        public SkillLocator skillLocator => GetComponent<SkillLocator>();

        /// <summary>
        /// Awake and Start here only raise the global events, while the game's CharacterBody also
        /// sets up the body's state.
        /// </summary>
        void Awake() => onBodyAwakeGlobal?.Invoke(this);

        void Start() => onBodyStartGlobal?.Invoke(this);
    }

    public class CharacterMaster : MonoBehaviour
    {
        public bool destroyOnBodyDeath;
    }

    public class SkillLocator : MonoBehaviour
    {
        public GenericSkill special;
    }

    public class GenericSkill : MonoBehaviour
    {
        public int maxStock = 1;
        public int stock = 1;
        public float cooldownScale = 1f;

        public void OverrideMaxStock(int newMaxStock) => maxStock = newMaxStock;
    }

    public class EntityStateMachine : MonoBehaviour
    {
        public string customName;
        public EntityStates.SerializableEntityStateType mainStateType;

        public static EntityStateMachine FindByCustomName(GameObject gameObject, string customName) => gameObject.components.OfType<EntityStateMachine>().FirstOrDefault(machine => machine.customName == customName);
    }

    public class DeathRewards : MonoBehaviour
    {
        public UnlockableDef logUnlockableDef;
    }

    public class DamageReport
    {
        public CharacterBody victimBody;
    }

    public static class GlobalEventManager
    {
        public static Action<DamageReport> onCharacterDeathServer;
    }

    public class EffectData
    {
        public Vector3 origin;
        public float scale;
    }

    public static class EffectManager
    {
        public static readonly List<(GameObject prefab, EffectData data)> spawnedEffects = new List<(GameObject, EffectData)>();

        /// <summary>
        /// Only records the prefab and data, and ignores transmit; the game spawns the effect.
        /// </summary>
        public static void SpawnEffect(GameObject effectPrefab, EffectData effectData, bool transmit) => spawnedEffects.Add((effectPrefab, effectData));
    }

    public class SceneDef : ScriptableObject
    {
        public string cachedName;
    }

    public static class SceneCatalog
    {
        public static SceneDef mostRecentSceneDef;
    }

    public class UnlockableDef : ScriptableObject
    {
        public string cachedName;
        public string nameToken;
    }

    public static class UnlockableCatalog
    {
        public static ResourceAvailability availability = new ResourceAvailability();
        static readonly Dictionary<string, UnlockableDef> unlockables = new Dictionary<string, UnlockableDef>();

        public static void SetUnlockableDefs(IEnumerable<UnlockableDef> unlockableDefs)
        {
            unlockables.Clear();
            foreach (UnlockableDef unlockable in unlockableDefs)
            {
                unlockables.TryAdd(unlockable.cachedName, unlockable);
            }
        }

        public static UnlockableDef GetUnlockableDef(string name) => unlockables.TryGetValue(name, out UnlockableDef unlockable) ? unlockable : null;
    }

    public class Language
    {
        public static Language english;
        public static Language currentLanguage;
        public static Action onCurrentLanguageChanged;

        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public void SetStringByToken(string token, string localizedString) => strings[token] = localizedString;

        public string GetLocalizedStringByToken(string token) => strings.TryGetValue(token, out string localizedString) ? localizedString : token;
    }

    public static class RoR2Application
    {
        public static Action onLoad;
    }

    public class SpawnCard : ScriptableObject
    {
        public GameObject prefab;
        public bool sendOverNetwork;
        public HullClassification hullSize;
        public MapNodeGroup.GraphType nodeGraphType;
        public NodeFlags forbiddenFlags;
        public int directorCreditCost;
    }

    public class CharacterSpawnCard : SpawnCard { }

    public class DirectorCard
    {
        public SpawnCard spawnCard;
        public int selectionWeight;
        public int minimumStageCompletions;
    }
}

namespace RoR2.Navigation
{
    public class MapNodeGroup
    {
        public enum GraphType { Ground, Air }
    }

    [Flags]
    public enum NodeFlags { None = 0, NoCharacterSpawn = 1 }
}

namespace RoR2.ExpansionManagement
{
    public class ExpansionDef : ScriptableObject { }
}

namespace RoR2.ContentManagement
{
    public delegate void AddContentPackProviderDelegate(IContentPackProvider contentPackProvider);

    public interface IContentPackProvider
    {
        string identifier { get; }
        System.Collections.IEnumerator LoadStaticContentAsync(LoadStaticContentAsyncArgs args);
        System.Collections.IEnumerator GenerateContentPackAsync(GetContentPackAsyncArgs args);
        System.Collections.IEnumerator FinalizeAsync(FinalizeAsyncArgs args);
    }

    public static class ContentManager
    {
        public static Action<AddContentPackProviderDelegate> collectContentPackProviders;
    }

    public class LoadStaticContentAsyncArgs
    {
        /// <summary>
        /// Progress reports are dropped, as the body is empty.
        /// </summary>
        public void ReportProgress(float progress) { }
    }

    public class GetContentPackAsyncArgs : LoadStaticContentAsyncArgs
    {
        public ContentPack output = new ContentPack();
    }

    public class FinalizeAsyncArgs : LoadStaticContentAsyncArgs { }

    public class NamedAssetCollection<T> : List<T>
    {
        public void Add(T[] assets) => AddRange(assets);
    }

    public class ContentPack
    {
        public NamedAssetCollection<UnlockableDef> unlockableDefs = new NamedAssetCollection<UnlockableDef>();

        /// <summary>
        /// Copies only unlockableDefs, while the game's Copy copies every asset collection of the
        /// pack.
        /// </summary>
        public static void Copy(ContentPack src, ContentPack dest) => dest.unlockableDefs.Add(src.unlockableDefs.ToArray());
    }
}

namespace RoR2.UI.LogBook
{
    public class Entry
    {
        public string nameToken;
        public object extraData;
    }

    public class LogBookController : MonoBehaviour
    {
        public static Entry[] OpenMonsterList() => BuildMonsterEntries(new Dictionary<ExpansionDef, bool>());

        /// <summary>
        /// The expansionAvailability argument is ignored, so no body is filtered out by expansion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Entry[] BuildMonsterEntries(Dictionary<ExpansionDef, bool> expansionAvailability) => BodyCatalog.allBodyPrefabBodyBodyComponents
            .Where(body => body.GetComponent<DeathRewards>() && body.GetComponent<DeathRewards>().logUnlockableDef)
            .OrderBy(body => body.baseMaxHealth)
            .Select(body => new Entry { nameToken = body.baseNameToken, extraData = body })
            .ToArray();
    }

    public class PageBuilder
    {
        public readonly List<string> lines = new List<string>();

        /// <summary>
        /// Writes only three plain lines for health, regen and armor, unlike the game's stats
        /// panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBodyStatsPanel(CharacterBody bodyPrefabComponent)
        {
            lines.Add($"Health: {bodyPrefabComponent.baseMaxHealth} (+{bodyPrefabComponent.levelMaxHealth} per level)");
            lines.Add($"Regen: {bodyPrefabComponent.baseRegen} (+{bodyPrefabComponent.levelRegen} per level)");
            lines.Add($"Armor: {bodyPrefabComponent.baseArmor} (+{bodyPrefabComponent.levelArmor} per level)");
        }
    }
}

namespace EntityStates
{
    public struct SerializableEntityStateType
    {
        public Type stateType;

        public SerializableEntityStateType(Type stateType) { this.stateType = stateType; }
    }

    public class GenericCharacterMain { }
}

namespace EntityStates.SolusVendor
{
    public class SolusVendorController : UnityEngine.MonoBehaviour
    {
        public bool awake;

        public void WakeUp() => awake = true;
    }
}
