/*
 * Safety control actions numbered from zero to five.
 */
using UnityEngine;

public enum SafetyControlType {
    ListUp,
    ListDown,
    FlycatGotoMiddle,
    FlycatGotoBorder,
    ResetEnv,
    RecycleEnv,
};
