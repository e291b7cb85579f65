/*
 * Door command values: open is zero, close is one.
 */
using UnityEngine;

public enum MotoDoorControlType {
    OpenDoor = 0,
    CloseDoor
};
