// Stand-in for R2API's director module: keeps the monsters added to each stage where the host can read them.
using System.Collections.Generic;
using RoR2;

namespace R2API
{
    public static class DirectorAPI
    {
        public enum MonsterCategory { Invalid, BasicMonsters, Minibosses, Champions }

        public enum Stage { VoidCell }

        public class DirectorCardHolder
        {
            public DirectorCard Card;
            public MonsterCategory MonsterCategory;
        }

        public static class Helpers
        {
            public static readonly Dictionary<Stage, List<DirectorCardHolder>> AddedMonsters = new Dictionary<Stage, List<DirectorCardHolder>>();

            /// <summary>
            /// Only records the holder under its stage and ignores addToFamilies; R2API adds it to
            /// the stage's spawn pool.
            /// </summary>
            public static void AddNewMonsterToStage(DirectorCardHolder monsterCard, bool addToFamilies, Stage stage)
            {
                if (!AddedMonsters.TryGetValue(stage, out List<DirectorCardHolder> cards))
                {
                    AddedMonsters[stage] = cards = new List<DirectorCardHolder>();
                }
                cards.Add(monsterCard);
            }
        }
    }
}
