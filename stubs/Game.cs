// Stand-in for the game and its engine: what the mod calls and the example drives. It draws nothing. Its card is
// laid out as the mod's transpiler reads the game's (Optimize off): after 14 members, its closures are 14_0
// (pawn) and 14_1 (the inner scope, its local 1); locals 3 to 10 hold places, local 11 is the row's x.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using UnityEngine;
using Verse;
#pragma warning disable CS0168, CS0660, CS0661

namespace UnityEngine
{
    public class Texture2D { }
    public struct Vector2 { public float x, y; public Vector2(float x, float y) { this.x = x; this.y = y; } }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        /// <summary>
        /// Compares exactly, component by component; Unity's Color equality also counts colors
        /// whose difference is within a small epsilon as equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        /// <summary>
        /// Omits alpha; Unity's Color prints all four components.
        /// </summary>
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }
}

namespace RimWorld
{
    public static class CharacterCardUtility
    {
        public static float A, B, C, D, E, F, G, H, I, J, K, L, M, N;

        public static void DrawCharacterCard(Rect rect, Pawn pawn)
        {
            {
                Rect nameRect = rect;
                Action drawName = () => Widgets.Label(nameRect, pawn.LabelShort);
                drawName();
                float a, b, c, d, e, f, g, h;
                float x = rect.x + rect.width - 30;
                if (pawn.IsColonist)
                {
                }
            }
        }
    }
}

namespace Verse
{
    public class StaticConstructorOnStartupAttribute : Attribute { }
    public class RaceProperties { public bool Humanlike; }
    public class ThingDef { public string defName; public RaceProperties race; public List<CompProperties> comps = new List<CompProperties>(); }
    public class CompProperties { public Type compClass; public CompProperties(Type compClass) { this.compClass = compClass; } }
    public static class DefDatabase<T> { public static readonly List<T> AllDefsListForReading = new List<T>(); }
    public abstract class ThingComp { public virtual void PostExposeData() { } }
    public static class Find { public static readonly WindowStack WindowStack = new WindowStack(); }

    public class Pawn
    {
        public string LabelShort;
        public bool IsColonist { get; set; }
        private readonly List<ThingComp> comps;
        public Pawn(ThingDef def) { this.comps = def.comps.Select(p => (ThingComp)Activator.CreateInstance(p.compClass)).ToList(); }
        public T GetComp<T>() where T : ThingComp => this.comps.OfType<T>().FirstOrDefault();
        public void ExposeData() => this.comps.ForEach(c => c.PostExposeData());
    }

    public static class PawnNameColorUtility
    {
        private static readonly Color ColorColony = new Color(0.6f, 0.8f, 1f), ColorOther = new Color(0.8f, 0.8f, 0.8f);
        /// <summary>
        /// Only IsColonist decides the color here; the game's version tells apart more kinds of
        /// pawn.
        /// </summary>
        public static Color PawnNameColorOf(Pawn pawn) => pawn.IsColonist ? ColorColony : ColorOther;
    }

    public enum LoadSaveMode { Saving, LoadingVars }
    public static class Scribe { public static LoadSaveMode mode; public static XElement node; }

    public static class Scribe_Values
    {
        public static void Look<T>(ref T value, string label)
        {
            // Writes every value and, on load, leaves the value unchanged when its label is
            // missing; RimWorld's Look takes a default value, skips saving a value equal to it,
            // and assigns it when the label is absent.
            if (Scribe.mode == LoadSaveMode.Saving) Scribe.node.Add(new XElement(label, value));
            else if (Scribe.node.Element(label) is XElement e) value = (T)Convert.ChangeType(e.Value, typeof(T));
        }
    }

    public static class LoadedModManager
    {
        public static string RootDir;
        public static readonly Dictionary<string, string> Keyed = new Dictionary<string, string>();

        // Finds the mod folder above the program, reads its texts, loads its assemblies and runs their start-up.
        public static void LoadMod()
        {
            RootDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(RootDir + "/About/About.xml")) RootDir = Path.GetDirectoryName(RootDir);
            foreach (var file in Directory.GetFiles(RootDir + "/Languages/English/Keyed", "*.xml"))
                foreach (var e in XDocument.Load(file).Root.Elements()) Keyed[e.Name.LocalName] = e.Value;
            foreach (var file in Directory.GetFiles(RootDir + "/Assemblies", "*.dll"))
                foreach (var type in Assembly.LoadFrom(file).GetTypes().Where(t => t.IsDefined(typeof(StaticConstructorOnStartupAttribute))))
                    RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        }
    }

    public static class Translator { public static string Translate(this string key) => LoadedModManager.Keyed.TryGetValue(key, out var text) ? text : key; }

    public static class ContentFinder<T>
    {
        public static T Get(string path)
        {
            if (File.Exists($"{LoadedModManager.RootDir}/Textures/{path}.png")) return (T)(object)new Texture2D();
            Console.Error.WriteLine("No texture " + path);
            return default;
        }
    }

    // Input for the next frame.
    public static class FrameInput
    {
        public static Vector2 Pointer; public static bool Click; public static string Typed;
        public static void Set(float x, float y, bool click = false, string typed = null) { Pointer = new Vector2(x, y); Click = click; Typed = typed; TooltipHandler.Shown = null; }
    }

    public static class TooltipHandler
    {
        public static string Shown;
        public static void TipRegionByKey(Rect rect, string key) { if (rect.Contains(FrameInput.Pointer)) Shown = key.Translate(); }
    }

    public static class Widgets
    {
        public static bool ButtonImage(Rect rect, Texture2D tex) => FrameInput.Click && rect.Contains(FrameInput.Pointer);
        public static bool ButtonText(Rect rect, string label, bool background, bool sound, bool active) => ButtonImage(rect, null);
        public static void Label(Rect rect, string label) { }
        public static void DrawBoxSolid(Rect rect, Color color) { }

        public static void TextFieldNumeric<T>(Rect rect, ref T val, ref string buffer, float min, float max) where T : struct
        {
            buffer = buffer ?? val.ToString();
            if (FrameInput.Typed != null && rect.Contains(FrameInput.Pointer)) buffer = FrameInput.Typed;
            if (double.TryParse(buffer, out var v)) val = (T)Convert.ChangeType(Math.Min(Math.Max(v, min), max), typeof(T));
        }
    }

    public abstract class Window
    {
        public bool forcePause, absorbInputAroundWindow, closeOnAccept = true;
        public abstract Vector2 InitialSize { get; }
        public abstract void DoWindowContents(Rect inRect);
    }

    public class WindowStack
    {
        public readonly List<Window> Windows = new List<Window>();
        public void Add(Window window) => this.Windows.Add(window);
        public bool TryRemove(Window window) => this.Windows.Remove(window);
        /// <summary>
        /// Runs each window's contents once, in a rect at the origin that is exactly its initial
        /// size; the game places each window first and shrinks that rect by a margin.
        /// </summary>
        public void WindowStackOnGUI() { foreach (var w in this.Windows.ToList()) w.DoWindowContents(new Rect(0, 0, w.InitialSize.x, w.InitialSize.y)); }
    }
}
