/*
 * Enums for a lift's control mode, command, reported position state and error severity; None is
 * zero.
 */
using UnityEngine;

public enum LiftControlType {
    Auto,
    Manual,
}

public enum LiftCommand {
    None = 0,
    Rise,
    Fall
}

public enum LiftState {
    Running,
    Up,
    Down,
    Error
}

public enum LiftErrorLevel {
    Normal,
    Warning,
    Error
}
