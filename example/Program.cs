// Plays the game's part: loads the mod, draws cards, clicks and types as a player. The tests play through Game.
using System;
using System.Linq;
using System.Xml.Linq;
using RimWorld;
using UnityEngine;
using Verse;
using static Verse.PawnNameColorUtility;

var ann = new Pawn(Game.Human) { IsColonist = true };
var bob = new Pawn(Game.Human);
foreach (var def in DefDatabase<ThingDef>.AllDefsListForReading)
{
    Console.WriteLine($"{def.defName} carries ColorfulNameComp: {def.comps.Any()}");
}
Game.Card(ann, false);
Console.WriteLine($"Tooltip of Ann's card button: {TooltipHandler.Shown}");
Game.Card(ann, true);
Console.WriteLine($"Click on Ann's card opened: {Find.WindowStack.Windows.Single()}");
Game.Card(bob, true);
Console.WriteLine($"Click on Bob's card opened {Find.WindowStack.Windows.Count} windows");
Console.WriteLine($"Name colors: Ann {PawnNameColorOf(ann)}, Bob {PawnNameColorOf(bob)}");
var rgb = args.Length == 3 ? args : new[] { "255", "128", "0" };
Console.WriteLine($"Ann after typing and OK: {Game.ChooseColor(ann, true, rgb)}");
Console.WriteLine($"Ann after 0 0 0 and Cancel: {Game.ChooseColor(ann, false, "0", "0", "0")}, Bob {PawnNameColorOf(bob)}");
var loaded = Game.SaveAndLoad(ann);
Console.WriteLine($"Ann saved: {Scribe.node}\nloaded into a new pawn: {PawnNameColorOf(loaded)}");

public static class Game
{
    public static readonly ThingDef Human = new ThingDef { defName = "Human", race = new RaceProperties { Humanlike = true } };
    public static readonly ThingDef Animal = new ThingDef { defName = "Muffalo", race = new RaceProperties() };

    // Loads the mod once, on first use.
    static Game()
    {
        DefDatabase<ThingDef>.AllDefsListForReading.AddRange(new[] { Human, Animal });
        LoadedModManager.LoadMod();
    }

    // Draws the pawn's card alone, the pointer on its button.
    public static void Card(Pawn pawn, bool click)
    {
        Find.WindowStack.Windows.Clear();
        FrameInput.Set(385, 10, click);
        CharacterCardUtility.DrawCharacterCard(new Rect(0, 0, 400, 300), pawn);
    }

    // Types into Red, Green and Blue (null: nothing), then clicks OK or Cancel, a frame each.
    public static Color ChooseColor(Pawn pawn, bool ok, params string[] rgb)
    {
        Card(pawn, true);
        for (int i = 0; i < 4; i++)
        {
            FrameInput.Set(i < 3 ? 200 : ok ? 250 : 50, 10 + 45 * i, i == 3, i < 3 ? rgb[i] : null);
            Find.WindowStack.WindowStackOnGUI();
        }
        return PawnNameColorOf(pawn);
    }

    // Saves the pawn into Scribe.node and loads that into a new colonist.
    public static Pawn SaveAndLoad(Pawn pawn)
    {
        Scribe.mode = LoadSaveMode.Saving;
        Scribe.node = new XElement("Pawn");
        pawn.ExposeData();
        var loaded = new Pawn(Human) { IsColonist = true };
        Scribe.mode = LoadSaveMode.LoadingVars;
        loaded.ExposeData();
        return loaded;
    }
}
