///血量扣除的原因

public enum HPCHANGE_REASON
{
    /// <summary>
    /// Starts at zero, so each later reason is one more than the previous; SERVERKILL is 13.
    /// </summary>
    ATTACK=0 ,
    OVERSPEED ,
    OVERCLOCK ,
    POWEROVERFLOW ,
    MODULEOFFLINE ,
    DEC_AREA ,
    PUNISH ,
    UVA_ILLEGAL ,
    RFID_ADD_BLOOD ,
    TEST ,
    RUNE ,
    RECOVER ,
    SERVERRESET ,
    SERVERKILL ,
};
