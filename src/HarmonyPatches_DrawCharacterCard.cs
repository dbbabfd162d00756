/*
 * Adds a color button to the pawn character card. In DrawCharacterCard, after each short
 * false-branch that follows an IsColonist call, the transpiler inserts a call to DrawButton with
 * the card's x cursor and the pawn. The button opens the color dialog and moves the cursor left.
 */
using System.Collections.Generic;
using Verse;
using RimWorld;
using HarmonyLib;
using UnityEngine;
using System.Reflection.Emit;

namespace MiteVia
{
	[HarmonyPatch(typeof(CharacterCardUtility))]
	[HarmonyPatch("DrawCharacterCard")]
	public static class HarmonyPatches_DrawCharacterCard
	{
		[HarmonyTranspiler]
		private static IEnumerable<CodeInstruction> Transpiler(IEnumerable<CodeInstruction> codes, ILGenerator il)
		{
			// Nested types of CharacterCardUtility, found by name fragment; the first holds a
			// reference to the second, which holds the pawn.
			var outerClosure = AccessTools.FirstInner(typeof(CharacterCardUtility), x => x.Name.Contains("14_1"));
			var innerClosure = AccessTools.FirstInner(typeof(CharacterCardUtility), x => x.Name.Contains("14_0"));
			bool sawIsColonist = false;

			foreach (var code in codes)
			{
				yield return code;

				if (code.opcode == OpCodes.Callvirt && code.operand.ToString().Contains("IsColonist"))
				{
					sawIsColonist = true;
				}

				if (code.opcode == OpCodes.Brfalse_S && sawIsColonist)
				{
					sawIsColonist = false;
					// Loads local 11's address as the ref num, then reads the pawn from local 1
					// through both nested fields.
					yield return new CodeInstruction(OpCodes.Ldloca_S, 11);
					yield return new CodeInstruction(OpCodes.Ldloc_1);
					yield return new CodeInstruction(OpCodes.Ldfld, AccessTools.Field(outerClosure, "CS$<>8__locals1"));
					yield return new CodeInstruction(OpCodes.Ldfld, AccessTools.Field(innerClosure, "pawn"));
					yield return new CodeInstruction(OpCodes.Call, AccessTools.Method(typeof(HarmonyPatches_DrawCharacterCard), nameof(DrawButton)));
				}
			}
		}

		private static void DrawButton(ref float num, Pawn pawn)
		{
			Rect rect = new Rect(num, 0, 30, 30);
			TooltipHandler.TipRegionByKey(rect, "MiteVia");
			if (Widgets.ButtonImage(rect, button))
			{
				Find.WindowStack.Add(new Dialog_ColorPawn(pawn));
			}
			// The 40 covers the 30-wide button plus 10 of gap.
			num = num - 40;
		}

		private static Texture2D button = ContentFinder<Texture2D>.Get("MiteVia");
	}
}
