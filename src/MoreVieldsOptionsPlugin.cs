/*
 * Builds the config-backed list of extra Void Fields monsters, uses the Newt and SPEX entries to
 * decide whether BodyFixes runs and what Logbook receives, then adds the monsters once the game
 * finishes loading. Awake fills the monster list and subscribes the handler to
 * RoR2Application.onLoad, which later walks that same list. Only entries that are enabled and
 * unblocked have their factories called, and each non-null card joins the Void Cell stage with
 * weight 1.
 */
using System.Collections.Generic;
using System.Linq;

using BepInEx;
using R2API;
using RoR2;

namespace MoreVieldsOptions
{
    /// <summary>
    /// The soft dependencies make every mod that MonsterList checks load first, so its GUID is in
    /// the chainloader's table by the time Awake builds the list.
    /// </summary>
    [BepInPlugin("com.ixladex.MoreVieldsOptions", "MoreVieldsOptions", "1.0.0")]
    [BepInDependency("com.bepis.r2api.director")]
    [BepInDependency("prodzpod.RecoveredAndReformed", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("Phreel.RecoveredAndReformedStripped", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.rob.Direseeker", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("PlasmaCore.ForgottenRelics", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("HIFU.LunarConstruct", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.TeamMoonstorm", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.TeamMoonstorm.MSU", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.TeamSandswept.Sandswept", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.viliger.SM64BBF", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("BALLS.RaindropLobotomy", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.themysticsword.risingtides", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.Wolfo.VanillaArtifactsPlus", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.themysticsword.elitevariety", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.EnforcerGang.Enforcer", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("Wolfo.SimulacrumAdditions", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.rob.Belmont", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("com.Viliger.EnemiesReturns", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInDependency("pseudopulse.ROOU", BepInDependency.DependencyFlags.SoftDependency)]
    public sealed class MoreVieldsOptionsPlugin : BaseUnityPlugin
    {
        // Set once in Awake and read again by the onLoad handler, so both see the same entries and
        // the same bound config values.
        List<VoidFieldsMonster> monsters;

        void Awake()
        {
            monsters = MonsterList.Build(Config);
            // First throws if no entry is named exactly "Newt", so the list built by MonsterList
            // must contain it. Enabled reads the entry that BindConfig creates, so every monster
            // must already be bound here.
            bool newtEnabled = monsters.First(monster => monster.Name == "Newt").Enabled;
            bool spexEnabled = monsters.First(monster => monster.Name == "SPEX").Enabled;
            if (newtEnabled || spexEnabled)
            {
                BodyFixes.Init();
            }
            Logbook.Init(newtEnabled, spexEnabled);
            // Mods' spawn cards exist only once every mod has loaded its content.
            RoR2Application.onLoad += AddMonstersToVoidFields;
        }

        /// <summary>
        /// Only the factories of monsters that are on get called. A null card, such as a mod's
        /// monster that its own config leaves out, is skipped.
        /// </summary>
        void AddMonstersToVoidFields()
        {
            // BlockedReason overrides the config value. A monster turned on but blocked is still
            // skipped.
            foreach (VoidFieldsMonster monster in monsters.Where(monster => monster.Enabled && monster.BlockedReason == null))
            {
                SpawnCard spawnCard = monster.GetSpawnCard();
                // Unity's bool conversion also treats a destroyed object as missing, not only a
                // null reference.
                if (!spawnCard)
                {
                    continue;
                }
                // MinStage becomes minimumStageCompletions. With a value of 2, the card becomes
                // eligible only after two stages have been cleared.
                DirectorAPI.Helpers.AddNewMonsterToStage(new DirectorAPI.DirectorCardHolder
                {
                    Card = new DirectorCard { spawnCard = spawnCard, selectionWeight = 1, minimumStageCompletions = monster.MinStage },
                    MonsterCategory = monster.Category
                }, false, DirectorAPI.Stage.VoidCell);
            }
        }
    }
}
