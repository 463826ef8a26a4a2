/*
 * Changes two specific bodies, the ones found in the body catalog as "ShopkeeperBody" and
 * "SolusVendorBody", but only while the most recent scene's cached name is "arena". Init resolves
 * both body indices and attaches global awake, start and server-death handlers. On awake the
 * bodies get fixed stats from ApplyVoidFieldsStats, and on start their special skill is emptied;
 * the vendor body also gets death rewards, a master destroyed with it and a woken controller. When
 * the vendor dies on the server, an explosion effect is spawned and its object destroyed. Logbook
 * also calls IsNewtOrSpex and ApplyVoidFieldsStats on prefabs.
 */
using System;

using RoR2;

using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Networking;
using RoR2BepInExPack;
using EntityStates.SolusVendor;

namespace MoreVieldsOptions
{
    static class BodyFixes
    {
        /// <summary>
        /// Both indices stay at BodyIndex.None until the body catalog is ready, so every check below
        /// first rules it out to avoid matching an unresolved body.
        /// </summary>
        static BodyIndex newtBodyIndex = BodyIndex.None;
        static BodyIndex spexBodyIndex = BodyIndex.None;
        /// <summary>
        /// Loaded on the first vendor death and reused after that; if the load yields nothing, the
        /// falsy check retries it on the next death.
        /// </summary>
        static GameObject spexDeathEffect = null;

        /// <summary>
        /// The catalog callback runs whenever the catalog becomes available, but the handlers are
        /// attached at once, so any body seen before then matches neither index.
        /// </summary>
        public static void Init()
        {
            BodyCatalog.availability.CallWhenAvailable(() =>
            {
                newtBodyIndex = BodyCatalog.FindBodyIndex("ShopkeeperBody");
                spexBodyIndex = BodyCatalog.FindBodyIndex("SolusVendorBody");
            });

            CharacterBody.onBodyAwakeGlobal += OnBodyAwake;
            CharacterBody.onBodyStartGlobal += OnBodyStart;
            GlobalEventManager.onCharacterDeathServer += OnCharacterDeath;
        }

        /// <summary>
        /// The Unity bool conversion rejects destroyed bodies as well as null, and ruling out None
        /// keeps an indexless body from matching an unresolved cache.
        /// </summary>
        public static bool IsNewtOrSpex(CharacterBody body) => body && body.bodyIndex != BodyIndex.None && (body.bodyIndex == newtBodyIndex || body.bodyIndex == spexBodyIndex);

        /// <summary>
        /// Writes only base and per-level fields on whatever body it is given, prefabs included,
        /// which is why Logbook snapshots and restores them; the body must be non-null.
        /// </summary>
        public static void ApplyVoidFieldsStats(CharacterBody body)
        {
            if (body.bodyIndex == BodyIndex.None)
            {
                // Do nothing
            }
            else if (body.bodyIndex == newtBodyIndex)
            {
                body.baseMaxHealth = 2800;
                body.levelMaxHealth = 840;
                body.baseArmor = 20;
                body.levelArmor = 0;
            }
            else if (body.bodyIndex == spexBodyIndex)
            {
                body.baseMaxHealth = 900;
                body.levelMaxHealth = 270;
                body.baseRegen = 0;
                body.levelRegen = 0;
                body.baseArmor = 20;
                body.levelArmor = 0;
            }
        }

        /// <summary>
        /// The null check covers the time before any scene definition has been recorded.
        /// </summary>
        static bool InVoidFields()
        {
            return SceneCatalog.mostRecentSceneDef != null && SceneCatalog.mostRecentSceneDef.cachedName == "arena";
        }

        static void OnBodyAwake(CharacterBody body)
        {
            if (body.bodyIndex == BodyIndex.None || !InVoidFields())
            {
                return;
            }

            ApplyVoidFieldsStats(body);

            if (body.bodyIndex == newtBodyIndex)
            {
                // Only a state machine named "Body" is changed, and nothing happens if the object
                // has none.
                EntityStateMachine stateMachine = EntityStateMachine.FindByCustomName(body.gameObject, "Body");
                if (stateMachine)
                {
                    stateMachine.mainStateType = new EntityStates.SerializableEntityStateType(typeof(EntityStates.GenericCharacterMain));
                }
            }
            else if (body.bodyIndex == spexBodyIndex)
            {
                body.bodyFlags &= ~(CharacterBody.BodyFlags)0x800000;
                // Added only on the server and only if absent, so there is never a second
                // component; when its log is enabled the prefab already carries one from Logbook.
                if (NetworkServer.active && !body.GetComponent<DeathRewards>())
                {
                    body.gameObject.AddComponent<DeathRewards>();
                }
            }
        }

        static void OnBodyStart(CharacterBody body)
        {
            if (body.bodyIndex == BodyIndex.None || !(body.bodyIndex == newtBodyIndex || body.bodyIndex == spexBodyIndex) || !InVoidFields())
            {
                return;
            }

            // Zero max stock, zero stock and a huge cooldown scale together keep the special skill
            // from ever becoming usable.
            GenericSkill special = body.skillLocator ? body.skillLocator.special : null;
            if (special)
            {
                special.OverrideMaxStock(0);
                special.stock = 0;
                special.cooldownScale = 1000000000.0f;
            }

            // Everything past this point is server-side and vendor-only.
            if (!NetworkServer.active || body.bodyIndex != spexBodyIndex)
            {
                return;
            }

            if (body.master)
            {
                // Lets the master be removed together with the destroyed body.
                body.master.destroyOnBodyDeath = true;
            }

            SolusVendorController vendorController = body.GetComponent<SolusVendorController>();
            if (vendorController)
            {
                vendorController.WakeUp();
            }
        }

        static void OnCharacterDeath(DamageReport report)
        {
            CharacterBody body = report.victimBody;
            // Also requires the arena scene, so a vendor dying anywhere else is left to the game.
            if (!NetworkServer.active || !body || body.bodyIndex == BodyIndex.None || body.bodyIndex != spexBodyIndex || !InVoidFields())
            {
                return;
            }

            if (!spexDeathEffect)
            {
                // WaitForCompletion blocks until the prefab has loaded, which happens only on the
                // first death that needs it.
                spexDeathEffect = Addressables.LoadAssetAsync<GameObject>(GameAssetPathsBetter.RoR2_Base_Common_VFX.OmniExplosionVFXDroneDeath_prefab).WaitForCompletion();
            }

            if (spexDeathEffect)
            {
                // The effect is scaled by the body radius and sent with transmit set to true, so
                // clients see it too.
                EffectManager.SpawnEffect(spexDeathEffect, new EffectData
                {
                    origin = body.corePosition,
                    scale = body.radius
                }, true);
            }

            // Runs after the effect is spawned, because the effect still reads the body's position
            // and radius.
            UnityEngine.Object.Destroy(body.gameObject);
        }
    }
}
