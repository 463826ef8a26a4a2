/*
 * Adds monster-log unlockables for the same two bodies as a content pack provider. Init builds one
 * MonsterLog per enabled body and, if there is at least one, registers the provider, a language
 * handler, an unlockable-catalog callback and two MonoMod hooks. While content loads, each body
 * prefab gets a new UnlockableDef wired into its DeathRewards and, optionally, an embedded
 * portrait. Later the catalog's own def under the same name can replace it. The hooks apply
 * BodyFixes stats to the prefabs only while the logbook builds a stats panel or its monster
 * entries, then restore the prior values.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

using RoR2;
using RoR2.ContentManagement;
using RoR2.ExpansionManagement;
using RoR2.UI.LogBook;

using MonoMod.RuntimeDetour;

namespace MoreVieldsOptions
{
    internal sealed class Logbook : IContentPackProvider
    {
        /// <summary>
        /// Set only when at least one log exists; SortByVoidFieldsStats reads it, and that hook is
        /// installed only in the same case.
        /// </summary>
        static Logbook instance;
        static Hook statsPanelHook;
        static Hook monsterEntriesHook;

        readonly ContentPack contentPack = new ContentPack();
        readonly List<MonsterLog> logs = new List<MonsterLog>();

        public string identifier => "com.ixladex.MoreVieldsOptions";

        public static void Init(bool newtEnabled, bool spexEnabled)
        {
            Logbook logbook = new Logbook();

            if (newtEnabled)
            {
                logbook.logs.Add(new MonsterLog
                {
                    BodyPrefabPath = RoR2BepInExPack.GameAssetPathsBetter.RoR2_Base_Shopkeeper.ShopkeeperBody_prefab,
                    BodyName = "ShopkeeperBody",
                    NameToken = "SHOPKEEPER_BODY_NAME",
                    LogToken = "MVO_UNLOCKABLE_LOG_SHOPKEEPER"
                });
            }
            if (spexEnabled)
            {
                logbook.logs.Add(new MonsterLog
                {
                    BodyPrefabPath = RoR2BepInExPack.GameAssetPathsBetter.RoR2_DLC3.SolusVendorBody_prefab,
                    BodyName = "SolusVendorBody",
                    NameToken = "SOLUS_VENDOR_BODY_NAME",
                    LogToken = "MVO_UNLOCKABLE_LOG_SOLUSVENDOR",
                    PortraitResource = "texSpexIcon.png"
                });
            }

            // With both options off nothing is registered and no hooks are installed.
            if (logbook.logs.Count == 0)
            {
                return;
            }

            instance = logbook;
            ContentManager.collectContentPackProviders += add => add(logbook);
            Language.onCurrentLanguageChanged += logbook.AddLanguageTokens;
            UnlockableCatalog.availability.CallWhenAvailable(logbook.UseCatalogUnlockables);
            // The hook methods are found by name through reflection: AddBodyStatsPanel as a public
            // member, and BuildMonsterEntries below as a static non-public one.
            statsPanelHook = new Hook(typeof(PageBuilder).GetMethod("AddBodyStatsPanel"), (Action<Action<PageBuilder, CharacterBody>, PageBuilder, CharacterBody>)ShowVoidFieldsStats);
            monsterEntriesHook = new Hook(typeof(LogBookController).GetMethod("BuildMonsterEntries", BindingFlags.Static | BindingFlags.NonPublic), (Func<Func<Dictionary<ExpansionDef, bool>, Entry[]>, Dictionary<ExpansionDef, bool>, Entry[]>)SortByVoidFieldsStats);
        }

        /// <summary>
        /// Polls each addressable load one frame at a time. A prefab that fails to load is skipped
        /// and gets no unlockable, so its BodyPrefab stays null.
        /// </summary>
        public IEnumerator LoadStaticContentAsync(LoadStaticContentAsyncArgs args)
        {
            List<UnlockableDef> unlockables = new List<UnlockableDef>();

            foreach (MonsterLog log in logs)
            {
                AsyncOperationHandle<GameObject> handle = Addressables.LoadAssetAsync<GameObject>(log.BodyPrefabPath);
                while (!handle.IsDone)
                {
                    yield return null;
                }

                GameObject bodyPrefab = handle.Result;
                if (!bodyPrefab)
                {
                    continue;
                }

                log.Unlockable = ScriptableObject.CreateInstance<UnlockableDef>();
                // For example, "ShopkeeperBody" gives "Logs.ShopkeeperBody.0".
                log.Unlockable.cachedName = "Logs." + log.BodyName + ".0";
                log.Unlockable.nameToken = log.LogToken;
                unlockables.Add(log.Unlockable);

                // An existing DeathRewards is reused rather than a second one added.
                DeathRewards deathRewards = bodyPrefab.GetComponent<DeathRewards>();
                if (!deathRewards)
                {
                    deathRewards = bodyPrefab.AddComponent<DeathRewards>();
                }
                deathRewards.logUnlockableDef = log.Unlockable;
                log.BodyPrefab = bodyPrefab.GetComponent<CharacterBody>();

                // Only logs with a PortraitResource, here just the vendor, get a portrait, and a
                // failed load leaves the existing icon.
                if (log.PortraitResource != null && log.BodyPrefab)
                {
                    Texture2D portrait = LoadEmbeddedTexture(log.PortraitResource);
                    if (portrait)
                    {
                        log.BodyPrefab.portraitIcon = portrait;
                    }
                }
            }

            contentPack.unlockableDefs.Add(unlockables.ToArray());
            args.ReportProgress(1f);
        }

        public IEnumerator GenerateContentPackAsync(GetContentPackAsyncArgs args)
        {
            ContentPack.Copy(contentPack, args.output);
            args.ReportProgress(1f);
            yield break;
        }

        public IEnumerator FinalizeAsync(FinalizeAsyncArgs args)
        {
            args.ReportProgress(1f);
            yield break;
        }

        /// <summary>
        /// If the catalog holds a different def under the same cached name, the log and the
        /// prefab's DeathRewards switch to it. GetComponent cannot come back empty here because
        /// BodyPrefab is only set after a DeathRewards is ensured.
        /// </summary>
        void UseCatalogUnlockables()
        {
            foreach (MonsterLog log in logs)
            {
                UnlockableDef unlockable = log.Unlockable ? UnlockableCatalog.GetUnlockableDef(log.Unlockable.cachedName) : null;
                if (!unlockable || unlockable == log.Unlockable || !log.BodyPrefab)
                {
                    continue;
                }
                unlockable.nameToken = log.LogToken;
                log.Unlockable = unlockable;
                log.BodyPrefab.GetComponent<DeathRewards>().logUnlockableDef = unlockable;
            }
        }

        /// <summary>
        /// Runs on every language change and writes the token into both English and the current
        /// language. SHOPKEEPER_BODY_NAME's localized name becomes "Monster Log: &lt;name&gt;"
        /// under MVO_UNLOCKABLE_LOG_SHOPKEEPER.
        /// </summary>
        void AddLanguageTokens()
        {
            foreach (MonsterLog log in logs)
            {
                Language.english?.SetStringByToken(log.LogToken, "Monster Log: " + Language.english.GetLocalizedStringByToken(log.NameToken));
                Language.currentLanguage?.SetStringByToken(log.LogToken, "Monster Log: " + Language.currentLanguage.GetLocalizedStringByToken(log.NameToken));
            }
        }

        /// <summary>
        /// Reads the whole stream into memory; a missing resource or a failed LoadImage gives null.
        /// The 2x2 size is replaced by the decoded image's size.
        /// </summary>
        static Texture2D LoadEmbeddedTexture(string resourceName)
        {
            using (Stream resource = typeof(Logbook).Assembly.GetManifestResourceStream(resourceName))
            {
                if (resource == null)
                {
                    return null;
                }

                byte[] data = new byte[resource.Length];
                resource.Read(data, 0, data.Length);
                Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
                texture.name = Path.GetFileNameWithoutExtension(resourceName);
                texture.wrapMode = TextureWrapMode.Clamp;
                return texture.LoadImage(data) ? texture : null;
            }
        }

        /// <summary>
        /// Other bodies go straight to the original; for these two, the panel is built with the
        /// changed stats.
        /// </summary>
        static void ShowVoidFieldsStats(Action<PageBuilder, CharacterBody> orig, PageBuilder self, CharacterBody body)
        {
            if (!BodyFixes.IsNewtOrSpex(body))
            {
                orig(self, body);
                return;
            }

            WithVoidFieldsStats(new CharacterBody[] { body }, () => orig(self, body));
        }

        /// <summary>
        /// Every loaded log prefab carries the changed stats while the original runs, so any stats
        /// it reads while building entries are those values.
        /// </summary>
        static Entry[] SortByVoidFieldsStats(Func<Dictionary<ExpansionDef, bool>, Entry[]> orig, Dictionary<ExpansionDef, bool> expansionAvailability)
        {
            Entry[] entries = null;
            // Logs whose prefab failed to load are left out.
            CharacterBody[] bodies = instance.logs.Select(log => log.BodyPrefab).Where(body => body).ToArray();
            WithVoidFieldsStats(bodies, () => entries = orig(expansionAvailability));
            return entries;
        }

        /// <summary>
        /// Takes a snapshot of the six stat fields per body, in the same order they are restored.
        /// The finally block puts them back even if the action throws. For example, the
        /// shopkeeper's baseMaxHealth reads 2800 only during the action.
        /// </summary>
        static void WithVoidFieldsStats(CharacterBody[] bodies, Action action)
        {
            float[][] statStates = bodies.Select(body => new float[] { body.baseMaxHealth, body.levelMaxHealth, body.baseRegen, body.levelRegen, body.baseArmor, body.levelArmor }).ToArray();
            try
            {
                foreach (CharacterBody body in bodies)
                {
                    BodyFixes.ApplyVoidFieldsStats(body);
                }
                action();
            }
            finally
            {
                for (int i = 0; i < bodies.Length; i++)
                {
                    bodies[i].baseMaxHealth = statStates[i][0];
                    bodies[i].levelMaxHealth = statStates[i][1];
                    bodies[i].baseRegen = statStates[i][2];
                    bodies[i].levelRegen = statStates[i][3];
                    bodies[i].baseArmor = statStates[i][4];
                    bodies[i].levelArmor = statStates[i][5];
                }
            }
        }

        /// <summary>
        /// The first five fields are set in Init. Unlockable and BodyPrefab are filled during
        /// content load, and Unlockable can later be replaced by the catalog's def.
        /// </summary>
        sealed class MonsterLog
        {
            public string BodyPrefabPath;
            public string BodyName;
            public string NameToken;
            public string LogToken;
            public string PortraitResource;
            public UnlockableDef Unlockable;
            public CharacterBody BodyPrefab;
        }
    }
}
