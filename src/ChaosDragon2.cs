/// <summary>
/// Level10's second chaos dragon: it wakes, walks up, bites and dies as GroundDragonIdle1 does.
/// </summary>
public class ChaosDragon2 : GroundDragonIdle1
{
}
