/*
 * Postfix on PawnNameColorOf: when a colonist would get the standard colony name color, it returns
 * the color from its ColorfulNameComp instead and leaves other colors untouched.
 */
using HarmonyLib;
using Verse;
using UnityEngine;

namespace MiteVia
{
    [HarmonyPatch(typeof(PawnNameColorUtility))]
    [HarmonyPatch("PawnNameColorOf")]
    public static class HarmonyPatches_PawnNameColorOf
    {
        [HarmonyPostfix]
        private static void Postfix(Pawn pawn, Color ___ColorColony, ref Color __result)
        {
            if (pawn.IsColonist && __result == ___ColorColony)
            {
                __result = pawn.GetComp<ColorfulNameComp>().GetColor();
            }
        }
    }
}
