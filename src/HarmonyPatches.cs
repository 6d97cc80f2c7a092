/*
 * Adds the offset to generated worlds and puts a second slider for it on the world-creation page.
 * A static field holds the live value. It is seeded from settings at startup, written by either
 * slider, and added to every tile's temperature when a new world finishes initializing.
 */
using HarmonyLib;
using RimWorld;
using RimWorld.Planet;
using UnityEngine;
using Verse;

namespace ColdIt
{
    [StaticConstructorOnStartup]
    public static class HarmonyPatches
    {
        public static float CurrentTemperatureModifier;

        static HarmonyPatches()
        {
            // The field is seeded before patching so the first world uses the saved value.
            CurrentTemperatureModifier = ColdItMod.Settings.TemperatureModifier;

            var harmony = new Harmony("sydador.coldit");
            harmony.PatchAll();
        }
    }

    [HarmonyPatch(typeof(World), "FinalizeInit")]
    public static class Patch_World_FinalizeInit
    {
        private static void Postfix(bool fromLoad)
        {
            if (fromLoad)
            {
                return;
            }
            var worldGrid = Find.WorldGrid;
            if (worldGrid == null)
            {
                Log.Error("[ColdIt] WorldGrid is not initialized.");
                return;
            }

            // The offset is added to each tile's existing temperature, so a tile at 15°C with an
            // offset of -100 ends at -85°C.
            for (int i = 0; i < worldGrid.TilesCount; i++)
            {
                var tile = worldGrid[i];
                if (tile != null)
                {
                    tile.temperature += HarmonyPatches.CurrentTemperatureModifier;
                }
            }

            Log.Message($"[ColdIt] Applied temperature modifier: {HarmonyPatches.CurrentTemperatureModifier}°C");
        }
    }

    [HarmonyPatch(typeof(Page_CreateWorldParams), "DoWindowContents")]
    public static class Patch_Page_CreateWorldParams
    {
        private static void Postfix(Rect rect)
        {
            var listing = new Listing_Standard();
            // The slider is drawn in a 100-unit strip along the bottom of the page's rect.
            listing.Begin(new Rect(rect.x, rect.yMax - 100f, rect.width, 100f));
            listing.Label($"Global Temperature Modifier: {HarmonyPatches.CurrentTemperatureModifier:F0}°C");
            HarmonyPatches.CurrentTemperatureModifier = listing.Slider(
                HarmonyPatches.CurrentTemperatureModifier, -1488f, 1488f);
            listing.End();

            // The value is written back to settings so the mod settings window shows the same
            // number.
            ColdItMod.Settings.TemperatureModifier = HarmonyPatches.CurrentTemperatureModifier;
        }
    }
}
