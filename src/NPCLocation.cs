/*
 * Location names for NPC dialogue texts. When two consecutive texts have different locations, the
 * NPC plays its show-out animation before the next text.
 */
using UnityEngine;

public class NPCLocation {
    public static string NPCLocationLeftUp = "leftup";
    
    public static string NPCPositionLeftDown = "leftdown";
    
    public static string NPCPositionLeftMiddle = "leftmiddle";

    public static string NPCLocationRightUp = "rightup";
    
    public static string NPCPositionRightDown = "rightdown";
    
    public static string NPCPositionRightMiddle = "rightmiddle";

}
