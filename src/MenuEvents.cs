/// <summary>
/// A static event for launching the ship. LaunchShip raises it only when something has subscribed.
/// </summary>
static public class MenuEvents
{
    public delegate void LaunchShipDelegate();
    public static event LaunchShipDelegate LaunchShipEvent;


    //EVENT CALLS

    public static void LaunchShip()
    {
        if (LaunchShipEvent != null)
            LaunchShipEvent();
    }
}
