// Stand-in for the optional mods whose monsters MonsterList adds: each member it reads, which the host fills as that mod would when it loads.
using System.Collections.Generic;
using RoR2;
using UnityEngine;

namespace DireseekerMod.Modules
{
    /// <summary>
    /// Every field here starts null or empty and nothing in this stub fills it; each mod sets its
    /// own as it loads, and here the host must.
    /// </summary>
    public static class SpawnCards { public static CharacterSpawnCard bossSpawnCard; }
}

namespace FRCSharp
{
    public static class VF2ContentPackProvider { public static CharacterSpawnCard cscBrassMonolith, cscFrostWisp, cscCoilGolem, cscSanctumWisp; }
}

namespace LunarConstruct.Enemies
{
    public abstract class EnemyBase<T> where T : EnemyBase<T>
    {
        public static T Instance;
        public CharacterSpawnCard isc;
    }

    public class LunarConstruct : EnemyBase<LunarConstruct> { }
}

namespace MSU.Config
{
    public class ConfiguredBool { public bool value; }
}

namespace SS2
{
    public enum SS2Bundle { Monsters, Indev }

    public static class SS2Assets
    {
        public static readonly Dictionary<SS2Bundle, AssetBundle> bundles = new Dictionary<SS2Bundle, AssetBundle>();

        public static T LoadAsset<T>(string name, SS2Bundle bundle) where T : Object => bundles[bundle].LoadAsset<T>(name);
    }

    public static class SS2Config { public static MSU.Config.ConfiguredBool enableBeta = new MSU.Config.ConfiguredBool(); }
}

namespace Sandswept
{
    public static class Main { public static AssetBundle assets; }
}

namespace SM64BBF
{
    public static class SM64BBFContent
    {
        public static class CharacterSpawnCards { public static CharacterSpawnCard cscKingBobomb; }
    }
}

namespace RaindropLobotomy
{
    public static class Main { public static AssetBundle MainAssets; }
}

namespace MysticsRisky2Utils.BaseAssetTypes
{
    public static class BaseCharacterMaster { public static readonly Dictionary<string, CharacterSpawnCard> characterSpawnCards = new Dictionary<string, CharacterSpawnCard>(); }
}

namespace VanillaArtifactsPlus
{
    public static class Soul { public static GameObject SoulLesserWispMaster, SoulGreaterWispMaster, SoulLunarWispMaster; }
}

namespace EnforcerPlugin
{
    public static class NemforcerPlugin { public static GameObject bossMaster; }
}

namespace SimulacrumAdditions
{
    public static class SuperMegaCrab { public static GameObject SuperCrabMaster; }

    public static class GiantGup { public static GameObject GiantMaster; }
}

namespace BelmontMod.Content.Enemies
{
    public static class Gargoyle { public static CharacterSpawnCard characterSpawnCard; }

    public static class GreatGargoyle { public static CharacterSpawnCard characterSpawnCard; }
}

namespace EnemiesReturns.Enemies.Judgement.Arraign
{
    public static class ArraignBody { public static CharacterSpawnCard cscArraignP1; }
}

namespace ROOU
{
    public static class ROOU
    {
        public static AssetBundle assets;

        public static T Load<T>(string name) where T : Object => assets.LoadAsset<T>(name);
    }
}
