/*
 * Modal window for editing a pawn's name color. The constructor copies the pawn's ColorfulNameComp
 * channels into working fields. Each frame it draws a preview swatch and three numeric fields
 * clamped to 0-255. Only OK writes the fields back to the component; Cancel closes without saving.
 */
using Verse;
using UnityEngine;

namespace MiteVia
{
    public class Dialog_ColorPawn : Window
    {
        public override Vector2 InitialSize
        {
            get
            {
                return new Vector2(350, 175);
            }
        }

        public Dialog_ColorPawn(Pawn pawn)
        {
            this.pawn = pawn;
            cncomp = pawn.GetComp<ColorfulNameComp>();
            // The working ints are read back from the Color32, so they start as byte values in
            // 0-255.
            nowColor = new Color32((byte)cncomp.r, (byte)cncomp.g, (byte)cncomp.b, 255);
            red = nowColor.r;
            green = nowColor.g;
            blue = nowColor.b;
            // The game pauses while the window is open, clicks outside it are swallowed, and
            // accepting does not close it.
            forcePause = true;
            absorbInputAroundWindow = true;
            closeOnAccept = false;
        }

        public override void DoWindowContents(Rect inRect)
        {
            // The inner rect is split into 16 columns and 16 rows; with a 320-wide rect, f(8) is
            // 160.
            var s = new
            {
                width = inRect.width / 16f,
                height = inRect.height / 16f
            };

            // The swatch is drawn before nowColor is recomputed below, so it shows the values from
            // the previous frame.
            Widgets.DrawBoxSolid(new Rect(f(0), h(0), h(10), h(10)), nowColor);

            Widgets.Label(new Rect(f(5), h(0), f(4), h(3)), "Red");
            Widgets.TextFieldNumeric<int>(new Rect(f(8), h(0), f(6), h(3)), ref red, ref redText, 0, 255);

            Widgets.Label(new Rect(f(5), h(4), f(4), h(3)), "Green");
            Widgets.TextFieldNumeric<int>(new Rect(f(8), h(4), f(6), h(3)), ref green, ref greenText, 0, 255);

            Widgets.Label(new Rect(f(5), h(8), f(4), h(3)), "Blue");
            Widgets.TextFieldNumeric<int>(new Rect(f(8), h(8), f(6), h(3)), ref blue, ref blueText, 0, 255);

            nowColor = new Color32((byte)red, (byte)green, (byte)blue, 255);

            if (Widgets.ButtonText(new Rect(f(0), h(12), f(7), h(4)), "Cancel", true, false, true))
            {
                Find.WindowStack.TryRemove(this);
            }

            if (Widgets.ButtonText(new Rect(f(9), h(12), f(7), h(4)), "OK", true, false, true))
            {
                // The component changes only here, so Cancel leaves the saved color untouched.
                cncomp.r = this.red;
                cncomp.g = this.green;
                cncomp.b = this.blue;
                Find.WindowStack.TryRemove(this);
            }

            float f(int x)
            {
                return s.width * x;
            }
            float h(int y)
            {
                return s.height * y;
            }
        }

        private Pawn pawn;
        private ColorfulNameComp cncomp;
        private Color32 nowColor;
        private string redText;
        private int red;
        private string greenText;
        private int green;
        private string blueText;
        private int blue;
    }
}
