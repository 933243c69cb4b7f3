/*
 * Declares three melee roles (defense only, attack only, or both) and numbers sixteen humanoid
 * bones 0 to 15, in the order right arm, left arm, right leg, left leg, then chest and head.
 */
using UnityEngine;

public enum vMeleeType { OnlyDefense = 0, OnlyAttack = 1, AttackAndDefense = 2 }

public enum vHumanBones
{
    RightHand = 0,
    RightLowerArm = 1,
    RightUpperArm = 2,
    RightShoulder = 3,
    LeftHand = 4,
    LeftLowerArm = 5,
    LetfUpperArm = 6,
    LeftShoulder = 7,
    RightFoot = 8,
    RightLowerLeg = 9,
    RightUpperLeg = 10,
    LeftFoot = 11,
    LeftLowerLeg = 12,
    LeftUpperLeg = 13,
    Chest = 14,
    Head = 15
}
