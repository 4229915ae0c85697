/// <summary>
/// A level's chaos dragon: it wakes, walks up, bites and dies as GroundDragonIdle1 does.
/// </summary>
public class ChaosDragon1 : GroundDragonIdle1
{
}
