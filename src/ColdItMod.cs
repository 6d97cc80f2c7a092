/*
 * Saves the temperature offset with the mod settings and edits it with a slider in the settings
 * window, copying each change into the value the world patch applies.
 */
using UnityEngine;
using Verse;

namespace ColdIt
{
    public class ColdItMod : Mod
    {
        public static ColdItSettings Settings;

        public ColdItMod(ModContentPack content) : base(content)
        {
            Settings = GetSettings<ColdItSettings>();
        }

        public override string SettingsCategory() => "ColdIt";

        public override void DoSettingsWindowContents(Rect inRect)
        {
            var listing = new Listing_Standard();
            listing.Begin(inRect);
            listing.Label($"Default Temperature Modifier: {Settings.TemperatureModifier:F0}°C");
            Settings.TemperatureModifier = listing.Slider(Settings.TemperatureModifier, -1488f, 1488f);
            listing.End();

            // This runs on every redraw, so the patch value follows the slider live.
            HarmonyPatches.CurrentTemperatureModifier = Settings.TemperatureModifier;
        }
    }

    public class ColdItSettings : ModSettings
    {
        public float TemperatureModifier = -100f;

        public override void ExposeData()
        {
            base.ExposeData();
            // If the key is missing on load, the value falls back to -100, which matches the field
            // default.
            Scribe_Values.Look(ref TemperatureModifier, "TemperatureModifier", -100f);
        }
    }
}
