using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerUIState
{
    /// int
    public int robotUsrid;

    public int uiRobotBkImgState;

    /// unsigned char
    public byte uiTopbarState;

    /// unsigned char
    public byte uiTriCricState;

    /// unsigned char
    public byte uiBloodState;

    /// unsigned char
    public byte uiBuffGridState;

    /// unsigned char
    public byte uiSelfCheckLayerState;

    /// int
    public int uiExceptionBoxState;

    /// float
    public float uiExceptionTime;

    /// ServerLogicState
    public ServerLogicState m_logicState;
}
