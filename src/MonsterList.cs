/*
 * Assembles the list of optional extra monsters and binds a set of config entries for each one.
 * Build walks a fixed series of sections. Each section is a factory method that returns an array
 * of VoidFieldsMonster entries, and Build feeds every array through AddSection, which binds each
 * entry's config under the section name and appends the entry to a shared list carried in
 * BuildState. The first six sections are always added; the rest are added only when a plugin with
 * the matching GUID is registered in the BepInEx chainloader. Every entry carries a lambda that
 * yields its spawn card, so building the arrays fetches no card or asset.
 */
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using RoR2;
using RoR2.Navigation;
using RoR2BepInExPack;
using System.Collections.Generic;
using System.Linq;
using R2API;
using static R2API.DirectorAPI;
using static MoreVieldsOptions.SpawnCards;
using System.Runtime.CompilerServices;

namespace MoreVieldsOptions
{
    /// <summary>
    /// Builds the list of extra monsters, binding each one's config under the section of the game or mod it comes from.
    /// </summary>
    static class MonsterList
    {
        /// <summary>
        /// Returns a new list on each call, ordered by section and then by array order within a
        /// section. IsLoaded reads PluginInfos at the moment it is called, so a plugin not yet
        /// registered there is treated as absent and its section is skipped.
        /// </summary>
        public static List<VoidFieldsMonster> Build(ConfigFile config)
        {
            // BuildState is a struct declared without an initializer; assigning both of its fields
            // on the next line makes it definitely assigned, which lets it be passed by ref.
            BuildState state;
            state.config = config; state.list = new List<VoidFieldsMonster>();

            // The unconditional sections come first, so their entries lead the list and their
            // config sections are bound before any mod-gated section.
            AddSection("Base Game Enemies", BaseGame(), ref state);
            AddSection("Survivors of the Void", SurvivorsOfTheVoid(), ref state);
            AddSection("Seekers of the Storm", SeekersOfTheStorm(), ref state);
            AddSection("Alloyed Collective", AlloyedCollective(), ref state);
            AddSection("Hallowed Concepts", HallowedConcepts(), ref state);
            AddSection("Buggy or unused", BuggyOrUnused(), ref state);
            // Either of the two GUIDs enables this section. Its array uses only game asset paths,
            // yet it is still added only when one of those plugins is present.
            if (IsLoaded("prodzpod.RecoveredAndReformed") || IsLoaded("Phreel.RecoveredAndReformedStripped")) AddSection("Recovered and Reformed", RecoveredAndReformed(), ref state);
            // Each gated section method is called only inside its if, so a mod's types are touched
            // only after its GUID has been found; the NoInlining attribute on those methods serves
            // the same end.
            if (IsLoaded("com.rob.Direseeker")) AddSection("Direseeker", Direseeker(), ref state);
            if (IsLoaded("PlasmaCore.ForgottenRelics")) AddSection("Forgotten Relics", ForgottenRelics(), ref state);
            if (IsLoaded("HIFU.LunarConstruct")) AddSection("Lunar Construct", LunarConstructMod(), ref state);
            // Both GUIDs must be present; if only one is loaded, the section is skipped.
            if (IsLoaded("com.TeamMoonstorm") && IsLoaded("com.TeamMoonstorm.MSU")) AddSection("Starstorm 2", Starstorm2(), ref state);
            if (IsLoaded("com.TeamSandswept.Sandswept")) AddSection("Sandswept", Sandswept(), ref state);
            if (IsLoaded("com.viliger.SM64BBF")) AddSection("Bob-omb Battlefield", BobombBattlefield(), ref state);
            if (IsLoaded("BALLS.RaindropLobotomy")) AddSection("Raindrop Lobotomy", RaindropLobotomy(), ref state);
            if (IsLoaded("com.themysticsword.risingtides")) AddSection("Rising Tides", RisingTides(), ref state);
            if (IsLoaded("com.Wolfo.VanillaArtifactsPlus")) AddSection("VanillaArtifactsPlus", VanillaArtifactsPlus(), ref state);
            if (IsLoaded("com.themysticsword.elitevariety")) AddSection("EliteVariety", EliteVariety(), ref state);
            if (IsLoaded("com.EnforcerGang.Enforcer")) AddSection("Enforcer", Enforcer(), ref state);
            if (IsLoaded("Wolfo.SimulacrumAdditions")) AddSection("SimulacrumAdditions", SimulacrumAdditions(), ref state);
            if (IsLoaded("com.rob.Belmont")) AddSection("Belmont", Belmont(), ref state);
            if (IsLoaded("com.Viliger.EnemiesReturns")) AddSection("Enemies Returns", EnemiesReturns(), ref state);
            if (IsLoaded("pseudopulse.ROOU")) AddSection("Risk of Overuse", RiskOfOveruse(), ref state);
			// Hands back the list held by the local struct; the struct itself goes out of scope
			// here.
			return state.list;

			// Static local function. ContainsKey needs the GUID to match a registered key exactly,
			// so a misspelled GUID silently leaves that section out.
			static bool IsLoaded(string guid) => Chainloader.PluginInfos.ContainsKey(guid);
		}

        /// <summary>
        /// Every entry here loads a ready game card through Vanilla and a game asset path. The
        /// first three set an EnableKey that differs from their display name. MinStage rises 4, 5,
        /// 7, 8 down the champion entries, and the last two are off by default.
        /// </summary>
        static VoidFieldsMonster[] BaseGame() => new VoidFieldsMonster[] 
        {
            new("Lunar Exploder", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_Base_LunarExploder.cscLunarExploder_asset)){ EnableKey = "Add Lunar Chimera (Exploder)" },
            new("Lunar Golem", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_Base_LunarGolem.cscLunarGolem_asset)){ EnableKey = "Add Lunar Chimera (Golem)" },
            new("Lunar Wisp", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_Base_LunarWisp.cscLunarWisp_asset)){ EnableKey = "Add Lunar Chimera (Wisp)" },

            new("Void Reaver", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_Base_Nullifier.cscNullifier_asset)),
            new("Alloy Worship Unit", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_Base_RoboBallBoss.cscSuperRoboBallBoss_asset)){ MinStage = 4, },
            new("Aurelionite", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_Base_Titan.cscTitanGold_asset)){ MinStage = 5, },
            new("Lunar Scavenger", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_Base_ScavLunar.cscScavLunar_asset)){ EnabledByDefault = false, MinStage = 7, },
            new("Mithrix", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_Base_Brother.cscBrother_asset)){ EnabledByDefault = false, MinStage = 8, },
        };

        /// <summary>
        /// Healing Core is the only entry here that wraps a master prefab with Custom instead of
        /// loading a card. Its third argument, 15, sits in the slot where SimulacrumAdditions
        /// passes a card's directorCreditCost, so it is this card's cost value.
        /// </summary>
        static VoidFieldsMonster[] SurvivorsOfTheVoid() => new VoidFieldsMonster[]
        {
            new("Voidling", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidRaidCrab.cscMiniVoidRaidCrabPhase1_asset)){ EnabledByDefault = false, MinStage = 9, },

            new("Void Barnacle", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidBarnacle.cscVoidBarnacle_asset)),
            new("Void Jailer", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidJailer.cscVoidJailer_asset)),
            new("Void Devastator", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidMegaCrab.cscVoidMegaCrab_asset)),
            new("Void Infestor", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_EliteVoid.cscVoidInfestor_asset)),

            new("Healing Core", MonsterCategory.BasicMonsters, () => Custom("cscMVOHealingCore", VanillaPrefab(GameAssetPathsBetter.RoR2_DLC1_EliteEarth.AffixEarthHealerMaster_prefab), 15)){ EnabledByDefault = false }
        };

        /// <summary>
        /// All four load game cards directly; only False Son is off by default, with MinStage 8.
        /// </summary>
        static VoidFieldsMonster[] SeekersOfTheStorm() => new VoidFieldsMonster[]
        {
            new("Child", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC2_Child.cscChild_asset)),
            new("Scorch Wurm", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC2_Scorchling.cscScorchling_asset)),
            new("Halcyonite", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_DLC2_Halcyonite.cscHalcyonite_asset)),
            new("False Son", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC2_FalseSonBoss.cscFalseSonBoss_asset)){ EnabledByDefault = false, MinStage = 8 },
        };

        /// <summary>
        /// The three Severed entries load separate cards from the same SolusAmalgamator asset group
        /// as the Solus Amalgamator champion listed after them. Solus Mine and Solus Wing are the
        /// only ones off by default, and only Solus Wing sets MinStage.
        /// </summary>
        static VoidFieldsMonster[] AlloyedCollective() => new VoidFieldsMonster[]
        {
            new("Solus Prospector", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_WorkerUnit.cscWorkerUnit_asset)),
            new("Solus Scorcher", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_Tanker.cscTanker_asset)),
            new("Solus Extractor", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_ExtractorUnit.cscExtractorUnit_asset)),
            new("Solus Mine", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusMine.cscSolusMine_asset)){ EnabledByDefault = false },
            new("Solus Distributor", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_MinePod.cscMinePod_asset)),
            new("Solus Transporter", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_IronHauler.cscIronHauler_asset)),
            new("Solus Invalidator", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_DefectiveUnit.cscDefectiveUnit_asset)),

            new("Severed Scorcher", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusAmalgamator.cscSolusAmalgamatorFlamethrowerCannon_asset)),
            new("Severed Breaker", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusAmalgamator.cscSolusAmalgamatorMissilePod_asset)),
            new("Severed Probe", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusAmalgamator.cscSolusAmalgamatorThruster_asset)),

            new("Solus Amalgamator", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusAmalgamator.cscSolusAmalgamator_asset)),
            new("Alloy Hunter", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_VultureHunter.cscVultureHunter_asset)),
            new("Solus Wing", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusWing.cscSolusWing_asset)){ EnabledByDefault = false, MinStage = 8 }
        };

        /// <summary>
        /// Five of the eleven entries are off by default. Corroded Wurm and Anima Harvester share
        /// MinStage 5, while Echo of Providence needs 8.
        /// </summary>
        static VoidFieldsMonster[] HallowedConcepts() => new VoidFieldsMonster[]
        {
            new("Lynx Deadeye", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_LynxArcher.cscLynxArcher_asset)),
            new("Lynx Assassin", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_LynxAmbusher.cscLynxAmbusher_asset)),
            new("Lynx Berserker", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_Lynx2.cscLynx2_asset)),
            new("Mimic", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_Mimic.cscMimic_asset)),

            new("Echo of Providence", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4.cscProvidenceDesperation_asset)){ EnabledByDefault = false, MinStage = 8, },
            new("Corroded Wurm", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4.cscGildedWurmLaser_asset)){ EnabledByDefault = false, MinStage = 5 },
            new("Anima Harvester", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_ReaperBoss.cscReaperBoss_asset)){ EnabledByDefault = false, MinStage = 5 },
            new("Shruum", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_BigMush.cscBigMush_asset)),
            new("Lynx Totem", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_Totem.cscTotem_asset)),
            new("Mushling", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4.cscPlantMush_asset)){ EnabledByDefault = false },
            new("Swift", MonsterCategory.Minibosses, () => Vanilla(GameAssetPathsBetter.RoR2_DLC4_Swift.cscSwift_asset)){ EnabledByDefault = false },
        };

        /// <summary>
        /// Newt and SPEX pass 235 as the cost plus HullClassification.Golem and GraphType.Ground as
        /// fourth and fifth arguments to Custom. Malachite Urchin passes only a cost of 15 and
        /// leaves those out. Solus Heart alone sets BlockedReason.
        /// </summary>
        static VoidFieldsMonster[] BuggyOrUnused() => new VoidFieldsMonster[]
        {
             new("Malachite Urchin", MonsterCategory.Minibosses, () => Custom("cscMVOMalachiteUrchin", VanillaPrefab(GameAssetPathsBetter.RoR2_Base_ElitePoison.UrchinTurretMaster_prefab), 15)){ EnabledByDefault = false},
             new("Newt", MonsterCategory.Champions, () => Custom("cscMVONewt", VanillaPrefab(GameAssetPathsBetter.RoR2_Base_Shopkeeper.ShopkeeperMaster_prefab), 235, HullClassification.Golem, MapNodeGroup.GraphType.Ground)){ EnabledByDefault = false },
             new("SPEX", MonsterCategory.Champions, () => Custom("cscMVOSPEX", VanillaPrefab(GameAssetPathsBetter.RoR2_DLC3.SolusVendorMaster_prefab), 235, HullClassification.Golem, MapNodeGroup.GraphType.Ground)){ EnabledByDefault = false },
             new("Solus Heart", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC3_SolusHeart.cscSolusHeart_asset)){ EnabledByDefault = false, BlockedReason = "its fight is built around Neural Sanctum's arena (the grid floor, the lava and the boss mission), so it breaks anywhere else" },
         };

        /// <summary>
        /// NoInlining keeps this body a separate method, so the JIT compiles it only when Build
        /// calls it after the plugin check; the same attribute marks every mod-gated section below.
        /// Here every path is a game asset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static VoidFieldsMonster[] RecoveredAndReformed() => new VoidFieldsMonster[]
        {
             new("Iota Construct", MonsterCategory.Champions, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_MajorAndMinorConstruct.cscMajorConstruct_asset)),
             new("Assassin", MonsterCategory.BasicMonsters, () => Vanilla(GameAssetPathsBetter.RoR2_DLC1_Assassin2.cscAssassin2_asset)),
        };

		/// <summary>
		/// The card is read from a static field on the mod's SpawnCards class when the lambda runs,
		/// so it reflects whatever that field holds at that moment; MinStage 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] Direseeker() => new VoidFieldsMonster[]
        {
            new("Direseeker", MonsterCategory.Champions, () => DireseekerMod.Modules.SpawnCards.bossSpawnCard) { MinStage = 4 },
        };

		/// <summary>
		/// Reads four static card fields from the mod's content pack provider class. None of these
		/// entries sets EnabledByDefault or MinStage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] ForgottenRelics() => new VoidFieldsMonster[]
        {
            new("Brass Monolith", MonsterCategory.Champions, () => FRCSharp.VF2ContentPackProvider.cscBrassMonolith),
            new("Frost Wisp", MonsterCategory.Minibosses, () => FRCSharp.VF2ContentPackProvider.cscFrostWisp),
            new("Coil Golem", MonsterCategory.Minibosses, () => FRCSharp.VF2ContentPackProvider.cscCoilGolem),
            new("Sanctum Wisp", MonsterCategory.Minibosses, () => FRCSharp.VF2ContentPackProvider.cscSanctumWisp),
        };

		/// <summary>
		/// Reads isc off the mod's singleton Instance when the lambda runs. EnableKey follows the
		/// naming of the three lunar chimera entries in BaseGame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] LunarConstructMod() => new VoidFieldsMonster[]
        {
            new("Lunar Construct", MonsterCategory.BasicMonsters, () => LunarConstruct.Enemies.EnemyBase<LunarConstruct.Enemies.LunarConstruct>.Instance.isc){ EnableKey = "Add Lunar Chimera (Construct)" },
        };

        /// <summary>
        /// Each card is loaded by asset name from the mod's Monsters bundle every time its lambda
        /// runs. Clay Monger instead builds a custom card, at cost 45, around a master prefab from
        /// the Indev bundle, and only while enableBeta is on. Otherwise its lambda returns null.
        /// The flag is read at call time, not when the array is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static VoidFieldsMonster[] Starstorm2() => new VoidFieldsMonster[]
        {
            new("Rushrum", MonsterCategory.BasicMonsters, () => SS2.SS2Assets.LoadAsset<SpawnCard>("scRunshroom", SS2.SS2Bundle.Monsters)),
            new("Follower", MonsterCategory.BasicMonsters, () => SS2.SS2Assets.LoadAsset<SpawnCard>("scLamp", SS2.SS2Bundle.Monsters)),
            new("Wayfarer", MonsterCategory.Champions, () => SS2.SS2Assets.LoadAsset<SpawnCard>("scLampBoss", SS2.SS2Bundle.Monsters)),
            new("Security Chest", MonsterCategory.Minibosses, () => SS2.SS2Assets.LoadAsset<SpawnCard>("scMimic", SS2.SS2Bundle.Monsters)),
            new("Clay Monger", MonsterCategory.Minibosses, () => SS2.SS2Config.enableBeta.value ? Custom("cscMVOClayMonger", SS2.SS2Assets.LoadAsset<UnityEngine.GameObject>("ClayMongerMaster", SS2.SS2Bundle.Indev), 45) : null),
        };

		/// <summary>
		/// The global:: prefix is needed because, inside MonsterList, the bare name Sandswept binds
		/// to this method rather than to the mod's namespace; RaindropLobotomy,
		/// VanillaArtifactsPlus, SimulacrumAdditions and EnemiesReturns use it for the same reason.
		/// Each master prefab is loaded by file name from the mod's asset bundle, with costs 30,
		/// 40, 45 and 55; only Theta passes a hull, Golem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] Sandswept() => new VoidFieldsMonster[]
        {
            new("Cannonball Jellyfish", MonsterCategory.BasicMonsters, () => Custom("cscMVOCannonballJellyfish", global::Sandswept.Main.assets.LoadAsset<UnityEngine.GameObject>("CannonJellyMaster.prefab"), 30)),
            new("Gamma Construct", MonsterCategory.BasicMonsters, () => Custom("cscMVOGammaConstruct", global::Sandswept.Main.assets.LoadAsset<UnityEngine.GameObject>("GammaConstructMaster.prefab"), 40)),
            new("Delta Construct", MonsterCategory.BasicMonsters, () => Custom("cscMVODeltaConstruct", global::Sandswept.Main.assets.LoadAsset<UnityEngine.GameObject>("DeltaConstructMaster.prefab"), 45)),
            new("Theta Construct", MonsterCategory.Minibosses, () => Custom( "cscMVOThetaConstruct", global::Sandswept.Main.assets.LoadAsset<UnityEngine.GameObject>("ThetaConstructMaster.prefab"), 55, HullClassification.Golem)),
        };

		/// <summary>
		/// A single champion card read from a static field on the mod's content class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] BobombBattlefield() => new VoidFieldsMonster[]
        {
            new("King Bobomb", MonsterCategory.Champions, () => SM64BBF.SM64BBFContent.CharacterSpawnCards.cscKingBobomb),
        };

		/// <summary>
		/// Loads each CharacterSpawnCard by asset file name from the mod's MainAssets bundle.
		/// Unity's LoadAsset returns null for a name not found in the bundle, so a renamed asset
		/// would hand null to its entry.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] RaindropLobotomy() => new VoidFieldsMonster[]
        {
            new("Steam Transport Machine", MonsterCategory.Champions, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscSteamMachine.asset")),
            new("Singing Machine", MonsterCategory.Minibosses, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscSingingMachine.asset")),
            new("Fragment of the Universe", MonsterCategory.Minibosses, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscFragment.asset")),
            new("A Sweeper", MonsterCategory.Minibosses, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscSweeper.asset")),
            new("Process of Understanding", MonsterCategory.Minibosses, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscGreenNoon.asset")),
            new("Four Hundred Roses", MonsterCategory.Champions, () => global::RaindropLobotomy.Main.MainAssets.LoadAsset < CharacterSpawnCard > ("cscFHR.asset")),
        };

		/// <summary>
		/// Looks the card up by string key in a shared dictionary from the utility library. The
		/// indexer throws KeyNotFoundException if the key is absent, and that happens when the
		/// lambda runs, not here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] RisingTides() => new VoidFieldsMonster[]
        {
            new("Mother Mushrum", MonsterCategory.Minibosses, () => MysticsRisky2Utils.BaseAssetTypes.BaseCharacterMaster.characterSpawnCards["RisingTides_MushSupporter"]),
        };

		/// <summary>
		/// Wraps three master prefabs exposed as static fields. The lesser one costs 15 with no
		/// hull given; the two larger ones use the Golem hull at costs 200 and 240.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] VanillaArtifactsPlus() => new VoidFieldsMonster[]
        {
            new("Lesser Soul", MonsterCategory.BasicMonsters, () => Custom("cscMVOLesserSoul", global::VanillaArtifactsPlus.Soul.SoulLesserWispMaster, 15)),
            new("Greater Soul", MonsterCategory.Minibosses, () => Custom("cscMVOGreaterSoul", global::VanillaArtifactsPlus.Soul.SoulGreaterWispMaster, 200, HullClassification.Golem)),
            new("Archaic Soul", MonsterCategory.Minibosses, () => Custom("cscMVOAbundantSoul", global::VanillaArtifactsPlus.Soul.SoulLunarWispMaster, 240, HullClassification.Golem)),
        };

		/// <summary>
		/// Uses the same card dictionary as RisingTides, with a different key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] EliteVariety() => new VoidFieldsMonster[]
        {
            new("Tinkerers Drone", MonsterCategory.BasicMonsters, () => MysticsRisky2Utils.BaseAssetTypes.BaseCharacterMaster.characterSpawnCards["EliteVariety_TinkererDrone"]),
        };

		/// <summary>
		/// Builds a card around the mod's boss master at cost 400; it is off by default with
		/// MinStage 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] Enforcer() => new VoidFieldsMonster[]
        {
            new("Nemesis Enforcer", MonsterCategory.Champions, () => Custom("cscMVONemforcer", EnforcerPlugin.NemforcerPlugin.bossMaster, 400)){ EnabledByDefault = false, MinStage = 3 },
        };

		/// <summary>
		/// Both entries borrow directorCreditCost from the game's Void Devastator card, loaded
		/// through Vanilla inside the lambda, so they always cost exactly what that card costs when
		/// the lambda runs. Both use the BeetleQueen hull on the ground graph, are off by default
		/// and need MinStage 10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] SimulacrumAdditions() => new VoidFieldsMonster[]
        {
            new("Deepend Void Devastator", MonsterCategory.Champions, () => Custom("cscMVODeependVoidDevastator", global::SimulacrumAdditions.SuperMegaCrab.SuperCrabMaster, Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidMegaCrab.cscVoidMegaCrab_asset).directorCreditCost, HullClassification.BeetleQueen, MapNodeGroup.GraphType.Ground)) { EnabledByDefault = false, MinStage = 10 },
            new("Guap", MonsterCategory.Champions, () => Custom("cscMVOGuap", global::SimulacrumAdditions.GiantGup.GiantMaster, Vanilla(GameAssetPathsBetter.RoR2_DLC1_VoidMegaCrab.cscVoidMegaCrab_asset).directorCreditCost, HullClassification.BeetleQueen, MapNodeGroup.GraphType.Ground)) { EnabledByDefault = false, MinStage = 10 },
        };

		/// <summary>
		/// Two static card fields from the mod's enemy classes, one basic monster and one champion.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] Belmont() => new VoidFieldsMonster[]
		{
			new("Gargoyle", MonsterCategory.BasicMonsters, () => BelmontMod.Content.Enemies.Gargoyle.characterSpawnCard),
			new("Blue Fang", MonsterCategory.Champions, () => BelmontMod.Content.Enemies.GreatGargoyle.characterSpawnCard),
		};

		/// <summary>
		/// Reads a static card field from the mod's body class. It is listed as a miniboss, off by
		/// default, with MinStage 10.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] EnemiesReturns() => new VoidFieldsMonster[]
        {
            new("Arraign", MonsterCategory.Minibosses, () => global::EnemiesReturns.Enemies.Judgement.Arraign.ArraignBody.cscArraignP1){ EnabledByDefault = false, MinStage = 10 },
        };

		/// <summary>
		/// Loads each master prefab by file name through the mod's Load method and wraps it with
		/// Custom, using the Golem hull on the ground graph at costs 160, 250 and 140.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static VoidFieldsMonster[] RiskOfOveruse() => new VoidFieldsMonster[]
        {
            new("Toxapex", MonsterCategory.Minibosses, () => Custom("cscMVOToxapex", ROOU.ROOU.Load<UnityEngine.GameObject>("ToxapexMaster.prefab"), 160, HullClassification.Golem, MapNodeGroup.GraphType.Ground)),
            new("Kingambit", MonsterCategory.Minibosses, () => Custom("cscMVOKingambit", ROOU.ROOU.Load<UnityEngine.GameObject>("KingambitMaster.prefab"), 250, HullClassification.Golem, MapNodeGroup.GraphType.Ground)),
            new("Clodsire", MonsterCategory.Minibosses, () => Custom("cscMVOClodsire", ROOU.ROOU.Load<UnityEngine.GameObject>("ClodsireMaster.prefab"), 140, HullClassification.Golem, MapNodeGroup.GraphType.Ground)),
        };

        /// <summary>
        /// Carries the ConfigFile and the output list through the AddSection calls. Both fields are
        /// references, so entries appended inside AddSection land in the one list that Build
        /// returns.
        /// </summary>
        struct BuildState { public BepInEx.Configuration.ConfigFile config; public List<VoidFieldsMonster> list; }
#pragma warning disable Publicizer001 // Accessing a member that was not originally public
        static void AddSection(string configSection, VoidFieldsMonster[] monsters, ref BuildState state)
#pragma warning restore Publicizer001 // Accessing a member that was not originally public
        {
            // An empty array adds nothing; entries keep their array order.
            foreach(var monster in monsters)
            {
                // Binding comes before Add, so if BindConfig throws, that monster is not added and
                // the exception leaves Build without returning any list.
                monster.BindConfig(state.config, configSection);
                // The same instance that was just bound is appended, so every entry in the list
                // has had BindConfig called with its section name.
                state.list.Add(monster);
            }
        }
    }
}
