/// <summary>
/// An empty subclass of VerticalRoller, so it behaves exactly as its base.
/// </summary>
public class PlayerBoxRoller : VerticalRoller
{
    
}
