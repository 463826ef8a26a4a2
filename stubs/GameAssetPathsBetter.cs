// Stand-in for RoR2BepInExPack's GameAssetPathsBetter: the game's addressable keys that this plug-in loads.
namespace RoR2BepInExPack
{
    /// <summary>
    /// Lists only a few of the game's keys, unlike the real class, which names a constant for every
    /// addressable asset.
    /// </summary>
    public static class GameAssetPathsBetter
    {
        public static class RoR2_Base_Brother { public const string cscBrother_asset = "RoR2/Base/Brother/cscBrother.asset"; }
        public static class RoR2_Base_Common_VFX { public const string OmniExplosionVFXDroneDeath_prefab = "RoR2/Base/Common/VFX/OmniExplosionVFXDroneDeath.prefab"; }
        public static class RoR2_Base_ElitePoison { public const string UrchinTurretMaster_prefab = "RoR2/Base/ElitePoison/UrchinTurretMaster.prefab"; }
        public static class RoR2_Base_LunarExploder { public const string cscLunarExploder_asset = "RoR2/Base/LunarExploder/cscLunarExploder.asset"; }
        public static class RoR2_Base_LunarGolem { public const string cscLunarGolem_asset = "RoR2/Base/LunarGolem/cscLunarGolem.asset"; }
        public static class RoR2_Base_LunarWisp { public const string cscLunarWisp_asset = "RoR2/Base/LunarWisp/cscLunarWisp.asset"; }
        public static class RoR2_Base_Nullifier { public const string cscNullifier_asset = "RoR2/Base/Nullifier/cscNullifier.asset"; }
        public static class RoR2_Base_RoboBallBoss { public const string cscSuperRoboBallBoss_asset = "RoR2/Base/RoboBallBoss/cscSuperRoboBallBoss.asset"; }
        public static class RoR2_Base_ScavLunar { public const string cscScavLunar_asset = "RoR2/Base/ScavLunar/cscScavLunar.asset"; }
        public static class RoR2_Base_Shopkeeper { public const string ShopkeeperBody_prefab = "RoR2/Base/Shopkeeper/ShopkeeperBody.prefab"; public const string ShopkeeperMaster_prefab = "RoR2/Base/Shopkeeper/ShopkeeperMaster.prefab"; }
        public static class RoR2_Base_Titan { public const string cscTitanGold_asset = "RoR2/Base/Titan/cscTitanGold.asset"; }
        public static class RoR2_DLC1_Assassin2 { public const string cscAssassin2_asset = "RoR2/DLC1/Assassin2/cscAssassin2.asset"; }
        public static class RoR2_DLC1_EliteEarth { public const string AffixEarthHealerMaster_prefab = "RoR2/DLC1/EliteEarth/AffixEarthHealerMaster.prefab"; }
        public static class RoR2_DLC1_EliteVoid { public const string cscVoidInfestor_asset = "RoR2/DLC1/EliteVoid/cscVoidInfestor.asset"; }
        public static class RoR2_DLC1_MajorAndMinorConstruct { public const string cscMajorConstruct_asset = "RoR2/DLC1/MajorAndMinorConstruct/cscMajorConstruct.asset"; }
        public static class RoR2_DLC1_VoidBarnacle { public const string cscVoidBarnacle_asset = "RoR2/DLC1/VoidBarnacle/cscVoidBarnacle.asset"; }
        public static class RoR2_DLC1_VoidJailer { public const string cscVoidJailer_asset = "RoR2/DLC1/VoidJailer/cscVoidJailer.asset"; }
        public static class RoR2_DLC1_VoidMegaCrab { public const string cscVoidMegaCrab_asset = "RoR2/DLC1/VoidMegaCrab/cscVoidMegaCrab.asset"; }
        public static class RoR2_DLC1_VoidRaidCrab { public const string cscMiniVoidRaidCrabPhase1_asset = "RoR2/DLC1/VoidRaidCrab/cscMiniVoidRaidCrabPhase1.asset"; }
        public static class RoR2_DLC2_Child { public const string cscChild_asset = "RoR2/DLC2/Child/cscChild.asset"; }
        public static class RoR2_DLC2_FalseSonBoss { public const string cscFalseSonBoss_asset = "RoR2/DLC2/FalseSonBoss/cscFalseSonBoss.asset"; }
        public static class RoR2_DLC2_Halcyonite { public const string cscHalcyonite_asset = "RoR2/DLC2/Halcyonite/cscHalcyonite.asset"; }
        public static class RoR2_DLC2_Scorchling { public const string cscScorchling_asset = "RoR2/DLC2/Scorchling/cscScorchling.asset"; }
        public static class RoR2_DLC3 { public const string SolusVendorBody_prefab = "RoR2/DLC3/SolusVendorBody.prefab"; public const string SolusVendorMaster_prefab = "RoR2/DLC3/SolusVendorMaster.prefab"; }
        public static class RoR2_DLC3_DefectiveUnit { public const string cscDefectiveUnit_asset = "RoR2/DLC3/DefectiveUnit/cscDefectiveUnit.asset"; }
        public static class RoR2_DLC3_ExtractorUnit { public const string cscExtractorUnit_asset = "RoR2/DLC3/ExtractorUnit/cscExtractorUnit.asset"; }
        public static class RoR2_DLC3_IronHauler { public const string cscIronHauler_asset = "RoR2/DLC3/IronHauler/cscIronHauler.asset"; }
        public static class RoR2_DLC3_MinePod { public const string cscMinePod_asset = "RoR2/DLC3/MinePod/cscMinePod.asset"; }
        public static class RoR2_DLC3_SolusAmalgamator { public const string cscSolusAmalgamatorFlamethrowerCannon_asset = "RoR2/DLC3/SolusAmalgamator/cscSolusAmalgamatorFlamethrowerCannon.asset"; public const string cscSolusAmalgamatorMissilePod_asset = "RoR2/DLC3/SolusAmalgamator/cscSolusAmalgamatorMissilePod.asset"; public const string cscSolusAmalgamatorThruster_asset = "RoR2/DLC3/SolusAmalgamator/cscSolusAmalgamatorThruster.asset"; public const string cscSolusAmalgamator_asset = "RoR2/DLC3/SolusAmalgamator/cscSolusAmalgamator.asset"; }
        public static class RoR2_DLC3_SolusHeart { public const string cscSolusHeart_asset = "RoR2/DLC3/SolusHeart/cscSolusHeart.asset"; }
        public static class RoR2_DLC3_SolusMine { public const string cscSolusMine_asset = "RoR2/DLC3/SolusMine/cscSolusMine.asset"; }
        public static class RoR2_DLC3_SolusWing { public const string cscSolusWing_asset = "RoR2/DLC3/SolusWing/cscSolusWing.asset"; }
        public static class RoR2_DLC3_Tanker { public const string cscTanker_asset = "RoR2/DLC3/Tanker/cscTanker.asset"; }
        public static class RoR2_DLC3_VultureHunter { public const string cscVultureHunter_asset = "RoR2/DLC3/VultureHunter/cscVultureHunter.asset"; }
        public static class RoR2_DLC3_WorkerUnit { public const string cscWorkerUnit_asset = "RoR2/DLC3/WorkerUnit/cscWorkerUnit.asset"; }
        public static class RoR2_DLC4 { public const string cscGildedWurmLaser_asset = "RoR2/DLC4/cscGildedWurmLaser.asset"; public const string cscPlantMush_asset = "RoR2/DLC4/cscPlantMush.asset"; public const string cscProvidenceDesperation_asset = "RoR2/DLC4/cscProvidenceDesperation.asset"; }
        public static class RoR2_DLC4_BigMush { public const string cscBigMush_asset = "RoR2/DLC4/BigMush/cscBigMush.asset"; }
        public static class RoR2_DLC4_Lynx2 { public const string cscLynx2_asset = "RoR2/DLC4/Lynx2/cscLynx2.asset"; }
        public static class RoR2_DLC4_LynxAmbusher { public const string cscLynxAmbusher_asset = "RoR2/DLC4/LynxAmbusher/cscLynxAmbusher.asset"; }
        public static class RoR2_DLC4_LynxArcher { public const string cscLynxArcher_asset = "RoR2/DLC4/LynxArcher/cscLynxArcher.asset"; }
        public static class RoR2_DLC4_Mimic { public const string cscMimic_asset = "RoR2/DLC4/Mimic/cscMimic.asset"; }
        public static class RoR2_DLC4_ReaperBoss { public const string cscReaperBoss_asset = "RoR2/DLC4/ReaperBoss/cscReaperBoss.asset"; }
        public static class RoR2_DLC4_Swift { public const string cscSwift_asset = "RoR2/DLC4/Swift/cscSwift.asset"; }
        public static class RoR2_DLC4_Totem { public const string cscTotem_asset = "RoR2/DLC4/Totem/cscTotem.asset"; }
    }
}
