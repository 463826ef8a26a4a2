using System;

using BepInEx.Configuration;
using RoR2;
using static R2API.DirectorAPI;

namespace MoreVieldsOptions
{
    /// <summary>
    /// One monster that can be added to the Void Fields pool, behind its own config key.
    /// </summary>
    sealed class VoidFieldsMonster
    {
        public readonly string Name;
        public readonly MonsterCategory Category;
        public string EnableKey;
        public bool EnabledByDefault = true;
        public int MinStage;
        /// <summary>
        /// A monster with a reason here is never added, whatever its key says.
        /// </summary>
        public string BlockedReason;

        readonly Func<SpawnCard> spawnCardFactory;
        ConfigEntry<bool> enabled;

        public VoidFieldsMonster(string name, MonsterCategory category, Func<SpawnCard> spawnCard)
        {
            Name = name;
            Category = category;
            spawnCardFactory = spawnCard;
        }

        public bool Enabled => enabled.Value;

        /// <summary>
        /// Calls the factory, so the monster's assets are loaded only here.
        /// </summary>
        public SpawnCard GetSpawnCard() => spawnCardFactory();

        public void BindConfig(ConfigFile config, string section)
        {
            string description = "Adds " + Name + " to the Void Fields monster pool.";
            if (BlockedReason != null)
            {
                description += " It is never added, whatever this says: " + BlockedReason + ".";
            }
            enabled = config.Bind(section, EnableKey ?? "Add " + Name, EnabledByDefault, description);
        }
    }
}
