/// <summary>
/// Level6's second black dragon: it flies its route, breathes fire and dies as flyingdragon1level does.
/// </summary>
public class FlyingDragonAttack2 : flyingdragon1level
{
}
