/// <summary>
/// Byte ids for field devices, used as indexes into EnvWidget's error array. Min (0) and Max (25)
/// are bounds, not devices. AddError accepts only ids strictly between them, and the array is sized
/// Max, so ids 1 to 24 each have a slot.
/// </summary>
public class EnvId
{
    public const byte Min = 0;
    public const byte RedSupply1 = 1;
    public const byte RedSupply2 = 2;
    public const byte BlueSupply1 = 3;
    public const byte BlueSupply2 = 4;
    public const byte RedBase = 5;
    public const byte BlueBase2 = 6;
    public const byte RedRune = 7;
    public const byte BlueRune = 8;
    public const byte Elevator = 9;
    public const byte RedAirport = 10;
    public const byte BlueAirport = 11;
    public const byte RedSafety = 12;
    public const byte BlueSafety = 13;
    public const byte RedSilo = 14;
    public const byte BlueSilo = 15;
    public const byte RedMotoDoor = 16;
    public const byte BlueMotoDoor = 17;
    public const byte Gripper = 18;
    public const byte RedExchangeStation = 19;
    public const byte BlueExchangeStation = 20;
    public const byte RedFlycat = 21;
    public const byte BlueFlycat = 22;
    public const byte RedOutpost = 23;
    public const byte BlueOutpost = 24;
    public const byte Max = 25;
}
