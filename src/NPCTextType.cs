/*
 * Defines the NPC text type as a string constant.
 */
using UnityEngine;

public class NPCTextType
{
    public static string NPCTextTypeNPC = "npc";
}
