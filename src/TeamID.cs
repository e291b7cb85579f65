/// <summary>
/// Red is 0 and Blue is 1 implicitly, while All is pinned to 255.
/// </summary>
public enum TeamID
{
    Red,
    Blue,
    All = 255
}
