using RoR2;
using RoR2.Navigation;

using UnityEngine;
using UnityEngine.AddressableAssets;

namespace MoreVieldsOptions
{
    /// <summary>
    /// Spawn cards for MonsterList: the game's own, loaded by addressable key, or new ones made
    /// from a master prefab.
    /// </summary>
    static class SpawnCards
    {
        public static CharacterSpawnCard Vanilla(string path) => Addressables.LoadAssetAsync<CharacterSpawnCard>(path).WaitForCompletion();

        public static GameObject VanillaPrefab(string path) => Addressables.LoadAssetAsync<GameObject>(path).WaitForCompletion();

        /// <summary>
        /// Sent over the network and kept off NoCharacterSpawn nodes, as the game's own monster
        /// cards are. The defaults suit a flying monster.
        /// </summary>
        public static CharacterSpawnCard Custom(string name, GameObject masterPrefab, int cost, HullClassification hull = HullClassification.Human, MapNodeGroup.GraphType graph = MapNodeGroup.GraphType.Air)
        {
            CharacterSpawnCard card = ScriptableObject.CreateInstance<CharacterSpawnCard>();
            card.name = name;
            card.prefab = masterPrefab;
            card.directorCreditCost = cost;
            card.hullSize = hull;
            card.nodeGraphType = graph;
            card.sendOverNetwork = true;
            card.forbiddenFlags = NodeFlags.NoCharacterSpawn;
            return card;
        }
    }
}
