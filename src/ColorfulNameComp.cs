/*
 * Holds a pawn's name color as three int channels, white by default, turns them into an opaque
 * Unity color, and saves and loads them with the pawn.
 */
using RimWorld;
using Verse;
using UnityEngine;

namespace MiteVia
{
    public class ColorfulNameComp : ThingComp
    {
        public int r = 255, g = 255, b = 255;

        public Color GetColor()
        {
            return new Color32((byte)r, (byte)g, (byte)b, 255);
        }
        
        public override void PostExposeData()
        {
            base.PostExposeData();
            Scribe_Values.Look<int>(ref this.r, "r");
            Scribe_Values.Look<int>(ref this.g, "g");
            Scribe_Values.Look<int>(ref this.b, "b");
        }
    }
}
