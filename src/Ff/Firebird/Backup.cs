/*
 * Declares an empty Backup class with no members or behavior.
 */
namespace Alrato.Ff.Firebird
{
    public class Backup
    {
    }
}
