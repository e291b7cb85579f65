/*
 * Robot base data: identity fields, then rated hp, power and shooter values for two small shooters
 * and one big shooter, followed by experience rates and rebirth timers.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotBaseDataSync
{
    public ushort userid;					// short unsigned int
    public byte id;							//	char unsigned
    public byte type;						//	char unsigned
    public byte level;						//	char unsigned
    /// <summary>
    /// Because of one-byte packing, cpuID begins at offset 5, right after the three single bytes.
    /// </summary>
    public uint cpuID;						//	unsigned int
    /// <summary>
    /// fixHp sits at offset 9, and the float run begins at 13.
    /// </summary>
    public int fixHp;						//  int unsigned
    public float fixPower;					//	float
    public float fixPowerBufferRecoverable; //	float
    public float fixPowerBufferUnrecoverable;//	float
    public float fixSmallSpeed;				//	float
    public float fixSmallFreq;				//	float
    public float fixSmallHeatEnergy;		//	float
    public float fixSmallHeatEnergyCoolRate;//	float
    /// <summary>
    /// The second small shooter's four values repeat the first group's order.
    /// </summary>
    public float fixSmallSpeed2;			//	float
    public float fixSmallFreq2;				//	float
    public float fixSmallHeatEnergy2;		//	float
    public float fixSmallHeatEnergyCoolRate2;//	float
    public float fixBigSpeed;					//	float
    public float fixBigFreq;					//	float
    public float fixBigHeatEnergy;				//	float
    public float fixBigHeatEnergyCoolRate;		//	float
    public float expOffer;						//	float
    public float curExpAddRate;					//	float
    /// <summary>
    /// An int at offset 81 between float fields; the struct ends after fixRebornCD at 97 bytes.
    /// </summary>
    public int curRebornCD;						//  int
    public float fixExpUpgradeNeed;				//	float
    public float fixExpAddRate;					//	float
    public int fixRebornCD;						//	int
}
