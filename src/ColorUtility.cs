/*
 * Darkens or brightens a color by a percentage of each RGB channel and leaves alpha as it is.
 */
using UnityEngine;

public static class ColorUtility {
    
    public static Color ChangeColorLuminosity(Color rgb, float percentage, bool increase = false)
    {
        // Channels run 0–1, so r = 0.8 with percentage 25 gives percR 0.2, which yields 0.6 darker
        // or 1.0 brighter.
        float percR = (rgb.r / 100) * percentage;
        float percG = (rgb.g / 100) * percentage;
        float percB = (rgb.b / 100) * percentage;
        if (!increase)
        {
            rgb.r -= percR;
            rgb.g -= percG;
            rgb.b -= percB;
        }
        else
        {
            rgb.r += percR;
            rgb.g += percG;
            rgb.b += percB;
        }

        return rgb;

    }

}
