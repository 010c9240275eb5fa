/// <summary>
/// Subclass of Groupie that adds no members and so behaves exactly as its base.
/// </summary>
public class GroupieBM : Groupie
{
}
