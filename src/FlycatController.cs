/*
 * Enums for commanding and reporting a per-team device's control mode, command, state, error level
 * and red/blue index, all counting from zero, plus a six-byte packed status record.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public enum FlycatControlType {
    Auto,
    Manual,
}

public enum FlycatCommand {
    None = 0,
    Reset,
    Prepared,
    Recycle
}

public enum FlycatState {
    Running,
    Resetted,
    PREPARED,
    Recycled,
    Error
}

public enum FlycatErrorLevel {
    Normal,
    Warning,
    Error
}

public enum FlycateIndex {
    red = 0,
    blue = 1
}

// 飞机架状态
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FlycatStatusSync {
    public byte team_id;
    public byte online;
    public byte sys_state;
    public byte ctrl_state;
    public byte work_state;
    public byte battery;
};
