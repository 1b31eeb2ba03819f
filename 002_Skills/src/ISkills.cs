/// <summary>
/// Marks the object that the skills act on (the stage).
/// </summary>
public interface ISkills
{
}
