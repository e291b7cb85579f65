/*
 * Shared values: the online flag values for exchange stations, and the numeric action codes placed
 * after the robot ID in -exchangeproaction GM commands.
 */
using UnityEngine;

public class ExchangeOnline
{
    public const int Online = 1;
    public const int Offline = 0;
}
public class ExchangeCommand
{
    /// <summary>
    /// These are static fields rather than const, so each value is read when a command string is
    /// built.
    /// </summary>
    public static int Start = 1;
    public static int Finish = 2;
    public static int Force = 3;
    public static int Confirm = 4;
    public static int Reset = 5;
    public static int Clear = 6;
    public static int Stop = 7;
    public static int Boot = 8;
    public static int Level0 = 100;
    public static int Level1 = 101;
    public static int Level2 = 102;
    public static int Level3 = 103;
    public static int Level4 = 104;



}
