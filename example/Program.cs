// The start: loads the plug-in with its config in the folder given, runs the game's start, and prints what the plug-in did.
using System;
using System.Collections.Generic;
using R2API;
using RoR2;
using RoR2.UI.LogBook;

// Needs exactly one argument, the config folder; anything else prints the usage line and exits
// with code 1.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <config folder>");
    return 1;
}

Game.RegisterAssets();
Game.LoadPlugin(args[0]);
// No game unlockables are passed, so every monster log printed below comes from the content packs.
List<UnlockableDef> unlockables = Game.Start();

Console.WriteLine("Void Fields monster pool:");
// GetValueOrDefault gives an empty list when nothing was added to VoidCell, so the heading prints
// with no entries instead of throwing.
foreach (DirectorAPI.DirectorCardHolder holder in DirectorAPI.Helpers.AddedMonsters.GetValueOrDefault(DirectorAPI.Stage.VoidCell, new List<DirectorAPI.DirectorCardHolder>()))
{
    SpawnCard card = holder.Card.spawnCard;
    Console.WriteLine($"  {card.name}: {holder.MonsterCategory}, min stage completions {holder.Card.minimumStageCompletions}, cost {card.directorCreditCost}, {card.hullSize}, {card.nodeGraphType}");
}

Console.WriteLine("Monster logs:");
foreach (UnlockableDef unlockable in unlockables)
{
    Console.WriteLine($"  {unlockable.cachedName}, {unlockable.nameToken}: \"{Language.english.GetLocalizedStringByToken(unlockable.nameToken)}\"");
}
foreach (string key in new[] { Game.NewtBody, Game.SpexBody })
{
    CharacterBody prefab = Game.Prefab(key);
    // The ?. chain prints "none" when there is no DeathRewards or no log def. The portrait test
    // uses Unity's bool conversion, so a null texture is false.
    Console.WriteLine($"  {prefab.gameObject.name}: log {prefab.GetComponent<DeathRewards>()?.logUnlockableDef?.cachedName ?? "none"}, portrait {(prefab.portraitIcon ? $"{prefab.portraitIcon.name} {prefab.portraitIcon.width}x{prefab.portraitIcon.height}" : "none")}");
}

// The Newt is printed once in "arena" and once in "golemplains", so the two lines can be compared.
Game.EnterScene("arena");
Console.WriteLine("In the Void Fields:");
CharacterBody newt = Game.Spawn(Game.NewtBody);
PrintBody(newt);
Console.WriteLine($"    main state {newt.GetComponent<EntityStateMachine>().mainStateType.stateType?.Name ?? "none"}");
CharacterBody spex = Game.Spawn(Game.SpexBody);
PrintBody(spex);
// The flags are cast to uint so they print as hex. The DeathRewards test uses Unity's bool
// conversion of the component.
Console.WriteLine($"    body flags 0x{(uint)spex.bodyFlags:X}, DeathRewards {(spex.GetComponent<DeathRewards>() ? "yes" : "no")}, master destroyOnBodyDeath {spex.master.destroyOnBodyDeath}, vendor awake {spex.GetComponent<EntityStates.SolusVendor.SolusVendorController>().awake}");
Game.Kill(spex);
// The stub EffectManager records each SpawnEffect call instead of showing it, so this lists every
// effect spawned so far, including any from Kill.
foreach (var (prefab, data) in EffectManager.spawnedEffects)
{
    Console.WriteLine($"  effect {prefab.name} at {data.origin}, scale {data.scale}");
}
// A destroyed Unity object compares equal to null, so this prints true once something destroyed
// SPEX's object during Kill.
Console.WriteLine($"  SPEX body destroyed: {!spex.gameObject}");

Game.EnterScene("golemplains");
Console.WriteLine("Outside the Void Fields:");
PrintBody(Game.Spawn(Game.NewtBody));

Console.WriteLine("Logbook monster list:");
// The stub builds this list from BodyCatalog and keeps only bodies with DeathRewards and a log
// unlockable. extraData is the body itself, hence the cast.
foreach (Entry entry in LogBookController.OpenMonsterList())
{
    Console.WriteLine($"  {Language.english.GetLocalizedStringByToken(entry.nameToken)}: prefab health {((CharacterBody)entry.extraData).baseMaxHealth}");
}
PageBuilder page = new PageBuilder();
page.AddBodyStatsPanel(Game.Prefab(Game.NewtBody));
Console.WriteLine("Logbook page of the Newt:");
page.lines.ForEach(line => Console.WriteLine("  " + line));
Console.WriteLine("Prefabs afterwards:");
// These are the catalog's prefabs from Start, not the spawned copies, so this shows what the
// plug-in changed on the prefabs themselves.
Array.ForEach(BodyCatalog.allBodyPrefabBodyBodyComponents, PrintBody);
return 0;

// Assumes skillLocator and special are both present, which Game.Body gives every body it makes.
static void PrintBody(CharacterBody body)
{
    GenericSkill special = body.skillLocator.special;
    Console.WriteLine($"  {body.gameObject.name}: health {body.baseMaxHealth} (+{body.levelMaxHealth}), regen {body.baseRegen} (+{body.levelRegen}), armor {body.baseArmor} (+{body.levelArmor}); special max stock {special.maxStock}, stock {special.stock}, cooldown scale {special.cooldownScale}");
}
