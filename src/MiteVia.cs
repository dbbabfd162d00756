/*
 * At startup, applies this assembly's Harmony patches and adds ColorfulNameComp to every humanlike
 * race def, so those pawns carry the color.
 */
using RimWorld;
using Verse;
using UnityEngine;
using HarmonyLib;

namespace MiteVia
{
    [StaticConstructorOnStartup]
    public static class MiteVia
    {
        static MiteVia()
        {
            var harmony = new Harmony("com.rimworld.Evtevel.MiteVia");
            harmony.PatchAll();

            DefDatabase<ThingDef>.AllDefsListForReading.FindAll(x => x.race != null && x.race.Humanlike).ForEach(x => x.comps.Add(new CompProperties(typeof(ColorfulNameComp))));
        }
    }
}
