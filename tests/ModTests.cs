/*
 * Checks the mod through Game, and relies on its one-time start-up having run: start-up adds the
 * comp to humanlike defs only and patches two methods, the card button opens the color dialog for
 * colonists only, OK stores a typed color clamped to 255 while Cancel keeps the stored one, and
 * the color survives a save and load.
 */
using System.Linq;
using HarmonyLib;
using UnityEngine;
using Verse;
using Xunit;
using static Verse.PawnNameColorUtility;

// The game's state is static: the example's Game loads the mod once, and these tests run in turn.
public class ModTests
{
    private static Pawn Colonist() => new Pawn(Game.Human) { IsColonist = true };

    [Fact]
    public void StartupAddsTheCompToHumansAndPatches()
    {
        Assert.Contains(Game.Human.comps, c => c.compClass.Name == "ColorfulNameComp");
        Assert.Empty(Game.Animal.comps);
        Assert.Equal(2, Harmony.GetAllPatchedMethods().Count());
    }

    [Fact]
    public void CardButtonOpensTheDialogForColonistsOnly()
    {
        Game.Card(new Pawn(Game.Human), true);
        Assert.Empty(Find.WindowStack.Windows);
        Game.Card(Colonist(), true);
        Assert.Equal("Dialog_ColorPawn", Assert.Single(Find.WindowStack.Windows).GetType().Name);
        Assert.Equal("Name color", TooltipHandler.Shown);
    }

    [Fact]
    public void OkStoresTheTypedColorUpTo255AndCancelKeepsIt()
    {
        var pawn = Colonist();
        Assert.Equal(new Color32(255, 128, 0, 255), Game.ChooseColor(pawn, true, "300", "128", "0"));
        Assert.Equal(new Color32(255, 128, 0, 255), Game.ChooseColor(pawn, false, "1", "2", "3"));
        // Null types nothing, so Red and Green keep the stored 255 and 128, and only Blue changes
        // to 64.
        Assert.Equal(new Color32(255, 128, 64, 255), Game.ChooseColor(pawn, true, null, null, "64"));
        Assert.Empty(Find.WindowStack.Windows);
    }

    [Fact]
    public void NewColonistIsWhiteAndOthersKeepTheGameColor()
    {
        // A colonist with no chosen color shows white, not the stub's light blue, so the patch
        // changes colonists' default.
        Assert.Equal(new Color(1, 1, 1), PawnNameColorOf(Colonist()));
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f), PawnNameColorOf(new Pawn(Game.Human)));
    }

    [Fact]
    public void SavedColorComesBackOnLoad()
    {
        var pawn = Colonist();
        Game.ChooseColor(pawn, true, "10", "20", "30");
        var loaded = Game.SaveAndLoad(pawn);
        // The comp saves exactly three elements, named r, g and b in that order.
        Assert.Equal("rgb", string.Concat(Scribe.node.Elements().Select(e => e.Name)));
        Assert.Equal(new Color32(10, 20, 30, 255), PawnNameColorOf(loaded));
    }
}
