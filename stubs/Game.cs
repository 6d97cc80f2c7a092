/*
 * A plain stand-in for the game and the parts of Unity that the mod uses, not the game: it loads the
 * mods and draws their windows as text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;
using RimWorld.Planet;
using UnityEngine;

namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public float yMax => y + height;
    }
}

namespace Verse
{
    public class ModContentPack
    {
    }

    public abstract class Mod
    {
        private ModSettings settings;

        public Mod(ModContentPack content)
        {
        }

        private string SettingsFile => GetType().Name + ".xml";

        /// <summary>
        /// Each call makes a new settings object and rereads the file in this stub, unlike
        /// RimWorld, which keeps the first one and returns it again.
        /// </summary>
        public T GetSettings<T>() where T : ModSettings, new()
        {
            settings = new T();
            Scribe_Values.Node = File.Exists(SettingsFile) ? XElement.Load(SettingsFile) : null;
            Scribe_Values.Saving = false;
            settings.ExposeData();
            return (T)settings;
        }

        public void WriteSettings()
        {
            Scribe_Values.Node = new XElement("Settings");
            Scribe_Values.Saving = true;
            settings.ExposeData();
            Scribe_Values.Node.Save(SettingsFile);
        }

        public abstract string SettingsCategory();

        public abstract void DoSettingsWindowContents(Rect inRect);
    }

    public class ModSettings
    {
        public virtual void ExposeData()
        {
        }
    }

    public static class Scribe_Values
    {
        internal static XElement Node;
        internal static bool Saving;

        public static void Look<T>(ref T value, string label, T defaultValue)
        {
            // This stub writes a value even when it equals the default, unlike RimWorld, which
            // leaves such values out unless forced.
            if (Saving)
            {
                Node.Add(new XElement(label, value));
                return;
            }
            var element = Node?.Element(label);
            value = element == null ? defaultValue : (T)Convert.ChangeType(element.Value, typeof(T));
        }
    }

    public class Listing_Standard
    {
        public void Begin(Rect rect)
        {
        }

        public void Label(string text) => Console.WriteLine(text);

        /// <summary>
        /// A console line stands in for the dragged slider here; text that does not parse keeps the
        /// old value.
        /// </summary>
        public float Slider(float value, float min, float max) =>
            float.TryParse(Console.ReadLine(), out var read) ? Math.Clamp(read, min, max) : value;

        public void End()
        {
        }
    }

    public class StaticConstructorOnStartup : Attribute
    {
    }

    public static class Log
    {
        public static void Message(string text) => Console.WriteLine(text);

        public static void Error(string text) => Console.Error.WriteLine(text);
    }

    public static class Find
    {
        public static WorldGrid WorldGrid;
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var types = args.SelectMany(path => Assembly.LoadFrom(path).GetTypes()).ToList();
            var mods = types.Where(t => t.IsSubclassOf(typeof(Mod)))
                .Select(t => (Mod)Activator.CreateInstance(t, new ModContentPack())).ToList();
            foreach (var type in types.Where(t => t.IsDefined(typeof(StaticConstructorOnStartup))))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "options")
                {
                    foreach (var mod in mods)
                    {
                        Console.WriteLine(mod.SettingsCategory());
                        mod.DoSettingsWindowContents(default);
                        mod.WriteSettings();
                    }
                }
                else
                {
                    if (line == "create")
                    {
                        new Page_CreateWorldParams().DoWindowContents(default);
                    }
                    Find.WorldGrid = new WorldGrid { tiles = Console.ReadLine().Split(' ')
                        .Select(text => new Tile { temperature = float.Parse(text) }).ToArray() };
                    new World().FinalizeInit(line != "create");
                    Console.WriteLine(string.Join(" ", Find.WorldGrid.tiles.Select(tile => tile.temperature)));
                }
            }
        }
    }
}

namespace RimWorld.Planet
{
    public class Tile
    {
        public float temperature;
    }

    public class WorldGrid
    {
        public Tile[] tiles;

        public int TilesCount => tiles.Length;

        public Tile this[int index] => tiles[index];
    }

    public class World
    {
        /// <summary>
        /// The body is empty in this stub, where RimWorld sets up the world's parts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FinalizeInit(bool fromLoad)
        {
        }
    }
}

namespace RimWorld
{
    public class Page_CreateWorldParams
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoWindowContents(Rect rect)
        {
        }
    }
}
