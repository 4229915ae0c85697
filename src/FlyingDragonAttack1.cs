/// <summary>
/// A level's black dragon: it flies its route, breathes fire and dies as flyingdragon1level does.
/// </summary>
public class FlyingDragonAttack1 : flyingdragon1level
{
}
