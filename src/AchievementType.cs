/// <summary>
/// Compared by name with the catalogue's Achievement.type.
/// </summary>
public enum AchievementType
{
    TOY_COLLECTED
}
