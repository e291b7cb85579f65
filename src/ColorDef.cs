/*
 * Holds shared Unity colors; each channel given on the 0–255 scale is divided by 255.0f into the
 * 0–1 float range that Color expects, while alpha takes the three-argument constructor's default
 * of 1.
 */
using UnityEngine;

public class ColorDef
{

    /// <summary>
    /// A bare 1 is a full channel, the same as 255 / 255.0f.
    /// </summary>
    public static Color Blue = new Color(174 / 255.0f, 233 / 255.0f, 1);

    public static Color Yellow = new Color(1, 211 / 255.0f, 0);

    public static Color Green = new Color(85 / 255.0f, 180 / 255.0f, 155 / 255.0f);

    public static Color LightGreen = new Color(0, 1, 0);

    public static Color Red = new Color(1, 73 / 255.0f, 73 / 255.0f);

    public static Color LightRed = new Color(197 / 255.0f, 2 / 255.0f, 26 / 255.0f);

    public static Color Pink = new Color(1, 195 / 255.0f, 185 / 255.0f);

    public static Color White = new Color(1, 1, 1);

    public static Color Gray = new Color(109 / 255.0f, 110 / 255.0f, 111 / 255.0f);

    public static Color Black = new Color(44 / 255.0f, 45 / 255.0f, 49 / 255.0f);
}
