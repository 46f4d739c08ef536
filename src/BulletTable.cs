/// <summary>
/// Singleton table of RecBulletTable records keyed by int, with no members of its own.
/// </summary>
public class BulletTable : SingletonSD< BulletTable, int, RecBulletTable >
{
}
