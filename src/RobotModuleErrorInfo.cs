/*
 * Per-robot module status report. For each module kind there is a count byte followed by a fixed
 * number of status bytes: one power, two rfid, three blood, two small shooter, one big shooter,
 * one uwb, ten strike, one camera and one cap. The report ends with an inline error code
 * structure.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotModuleErrorInfo
{
    public int robotid;

    public byte powerNum;
    public byte power;

    public byte rfidNum;
    public byte rfid0;
    public byte rfid1;

    public byte bloodNum;
    public byte blood0;
    public byte blood1;
    public byte blood2;

    public byte ishasExShooter;

    public byte smallShooterDetectNum;
    public byte smallshooterDetect0;
    public byte smallshooterDetect1;

    public byte bigShooterDetectNum;
    public byte bigshooterDetect;

    public byte uwbNum;
    public byte uwb;

    /// <summary>
    /// Ten fixed slots, strike0 to strike9, follow in the layout whatever value strikeNum holds.
    /// </summary>
    public byte strikeNum;
    public byte strike0;
    public byte strike1;
    public byte strike2;
    public byte strike3;
    public byte strike4;
    public byte strike5;
    public byte strike6;
    public byte strike7;
    public byte strike8;
    public byte strike9;

    public byte cameraNum;
    public byte camera;

    public byte capNum;
    public byte cap;

    public module_errorcode error_code;

};
