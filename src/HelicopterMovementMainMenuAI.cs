/// <summary>
/// The menu intro's helicopter, shot down by the menu dragon as HelicopterMovement is.
/// </summary>
public class HelicopterMovementMainMenuAI : HelicopterMovement
{
}
